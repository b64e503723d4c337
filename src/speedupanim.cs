/*
 * Pulses the object's scale using the shared speedy, which notekebawah raises by 2 on each hit.
 * Every enabled mode on every instance takes 0.5 off speedy per frame while it is positive, so
 * several instances drain it faster.
 */
using UnityEngine;
using UnityEngine.UI;

public class speedupanim : MonoBehaviour {
		private Animator anim;
		public static float speedanim;
		public static float speedy;
		public bool textUI;
		public bool objek;
		public bool objekB;
		// Use this for initialization
		void Awake () {
				if(objek == true){
						anim = GetComponent<Animator> ();
				}

		}
		
		// Update is called once per frame
		void Update () {


				if(textUI == true){
						if(speedy > 0)
							speedy -= 0.5f;
						else {
								
						}

						// Above the threshold the scale shrinks by 0.1 per frame. At or below it,
						// the scale grows by speedy (a third for text), so with speedy 2 it grows
						// about 0.67 once, and with speedy 0 it stays.
						if(transform.localScale.x > 0.3f)
							transform.localScale -=  new Vector3(0.1f, 0.1f, 0);
						else 
							transform.localScale +=  new Vector3(speedy / 3, speedy / 3, 0);
						
				}
				if(objek == true){
						if(speedy > 0)
							speedy -= 0.5f;
						else {
								
						}

						if(transform.localScale.x > 1)
							transform.localScale -=  new Vector3(0.1f, 0.1f, 0);
						else 
							transform.localScale +=  new Vector3(speedy, speedy, 0);

				}
				if(objekB == true){
						if(speedy > 0)
							speedy -= 0.5f;
						else {
								
						}

						if(transform.localScale.x > 1)
							transform.localScale -=  new Vector3(0.1f, 0.1f, 0);
						else 
							transform.localScale +=  new Vector3(speedy, speedy, 0);

				}
		}

}

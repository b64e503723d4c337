/*
 * Moves a note-track object down each frame while Darah.darah is above 0, at a speed set by the
 * level string, and activates ObjectAktifkan when it touches a matching trigger.
 */
using UnityEngine;

public class noteantilag : MonoBehaviour {

		public GameObject ObjectAktifkan;
		public bool sinyalfinish;
		private float speedtambah;

		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
				// speedtambah starts at 0, so the object stays still until the level string is
				// "1", "2" or "3".
				if(scorelevel.SUDAHAKTIF == false){
						if (scorelevel.levelberapastatic == "1")
								speedtambah =  0.9f;
						if (scorelevel.levelberapastatic == "2")
								speedtambah = 1;
						if (scorelevel.levelberapastatic == "3")
								speedtambah =  1.2f;
				}
				if(Darah.darah > 0){

						transform.Translate (Vector3.down * Time.deltaTime * 10f * speedtambah);
				}
		}

		void OnTriggerEnter2D(Collider2D col){
				// With sinyalfinish set, only notepenghancurdarah counts, and it also sets
				// scorelevel.level to 1; otherwise only pengirimsinyal does.
				if(sinyalfinish == true){
						if(col.gameObject.tag == "notepenghancurdarah"){
								if(scorelevel.level != 1){
										scorelevel.level = 1;
								}
								ObjectAktifkan.SetActive(true);
						}
				}else {
						if(col.gameObject.tag == "pengirimsinyal"){
								ObjectAktifkan.SetActive(true);
						}
				}
		}
}

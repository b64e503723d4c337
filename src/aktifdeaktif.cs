using UnityEngine;
using System.Collections;

public class aktifdeaktif : MonoBehaviour {

		/// <summary>
		/// Each enable sets Darah.asalpencet to true. notekebawah sets it to false when a note is hit.
		/// </summary>
		void OnEnable(){
				Darah.asalpencet = true;
				StopCoroutine ("matikan");
				StartCoroutine ("matikan");
		}
		// Update is called once per frame
		void Update () {

		}
		/// <summary>
		/// After 0.1 s, if asalpencet is still true, the press counts as a miss: 0.1 health is lost
		/// and the combo resets to 1.
		/// </summary>
		IEnumerator matikan(){
				yield return new WaitForSeconds (0.1f);                
				if (Darah.asalpencet == true) {                        
						Darah.darah -= 0.1f;                        
						scorecombo.combo = 1;                

				} else {
						
				}
				gameObject.SetActive (false);

		}
		void OnTriggerEnter2D(Collider2D col){

				if(col.gameObject.tag =="note"){
						

						// Touching a note cancels the pending miss.
						StopCoroutine("matikan");
						gameObject.SetActive(false);

				}
		 
		}





}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class closeotomatisdalam : MonoBehaviour {
		private Text text;
		public int berapadetik;
		private int berapadetiksave;
		public GameObject objeknya;
		public bool TEXTUI;
		// Use this for initialization
		void OnEnable () {
				// Kept on the first enable so the count restores after reaching 0, or after a
				// countdown cut short by a disable.
				if(berapadetiksave == 0){
						berapadetiksave = berapadetik;
				}
				berapadetik = berapadetiksave;
				if(TEXTUI == true){
						text = GetComponent<Text>();
				}
				// Decrements exactly five times, once per second. With berapadetik at 5 it reaches
				// 0 after 5 s, and then Update restores it and hides objeknya.
				StartCoroutine("mulaiberkurang");
		}
	
		// Update is called once per frame
		void Update () {
				if(TEXTUI == true){
						text.text = "CLOSE IN "+berapadetik+" second";
				}
				if(berapadetik == 0){
						berapadetik = berapadetiksave;
						objeknya.SetActive(false);
				}
		}

		IEnumerator mulaiberkurang(){
				yield return new WaitForSeconds(1);
				berapadetik--;
				yield return new WaitForSeconds(1);
				berapadetik--;
				yield return new WaitForSeconds(1);
				berapadetik--;
				yield return new WaitForSeconds(1);
				berapadetik--;
				yield return new WaitForSeconds(1);
				berapadetik--;
				StopCoroutine("mulaiberkurang");
		}
}

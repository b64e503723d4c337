/*
 * Menu button handlers that load the scene named in namascene, reload the current scene or quit
 * the app. Both load paths first reset Time.timeScale to 1, because WaitForSeconds counts scaled
 * time and would never finish its half-second wait if the game was paused at scale 0.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {

		//namascene adalah nama scene yang diinginkan
		public string namascene;

		void Start () {
	
		}

		//Fungsi pindah scene
		public void KLIKLOADLEVEL(){
				Time.timeScale = 1;
				StartCoroutine (GantiMenu ());
				AdmobMIRETRA_Interstitial._showInterstitialImmediately ();
		}



		//Pindah ke scene yang scene itu	
		public void RETRY(){
				Time.timeScale = 1;
				StartCoroutine (Retrymenu ());
				AdmobMIRETRA_Interstitial._showInterstitialImmediately ();
		}
		public void RATE() {
				Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.identifier);
		}
		public void EXIT() {
				Application.Quit();
		}

		IEnumerator GantiMenu(){
				yield return new WaitForSeconds (0.5f);
				Application.LoadLevel (namascene);
				StopCoroutine ("GantiMenu");
		}

		IEnumerator Retrymenu(){
				yield return new WaitForSeconds (0.5f);
				Application.LoadLevel (Application.loadedLevel);
				StopCoroutine ("Retrymenu");
		}





}

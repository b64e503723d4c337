using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class bintangselectlevel : MonoBehaviour {
		
		private Image img;
		private Text text;
		private Button btn;
		private int highscore;
		private int level;
		private float noteterkenasekarang;
		private float noteterkena;
		private float notetotal;
		private float persen;
		private double persenfinal;
		public bool bintang;
		public bool hscore;
		public string  scorelevelberapa;
		private string levelberapanya;
		public bool totalnote;
		public bool totalpersen;
		public bool levellogic;
		public GameObject  bintangnya;



		// Use this for initialization
		void Start () {
				//menggambil data dari save, untuk tampilan round rect bintang score
				level = PlayerPrefs.GetInt ("level"+scorelevelberapa, level); //level itu di save untuk unlock level depan
				// Takes the last character, e.g. "level3" gives "3". An empty scorelevelberapa
				// throws here.
				levelberapanya = scorelevelberapa.Substring (scorelevelberapa.Length - 1 );
				highscore = PlayerPrefs.GetInt ("savehighscore"+scorelevelberapa, highscore);
				noteterkena = PlayerPrefs.GetFloat ("noteterkena"+scorelevelberapa, noteterkena);
				notetotal = PlayerPrefs.GetFloat ("notetotal"+scorelevelberapa, notetotal);

				//Persen untuk bar atau poin lainya
				persen = notetotal > 0 ? (noteterkena / notetotal) * 100 : 0;
				// Rounds to two places, e.g. 7 of 9 notes gives 77.78. With nothing saved it is 0.
				persenfinal = Math.Round(persen, 2);


				// levellogic takes priority over bintang, and everything else gets a Text. hscore,
				// totalnote and totalpersen need a Text, so they need both of those flags false.
				if(levellogic == true){
						btn = GetComponent<Button>();
				}else if (bintang == true) {
						img = GetComponent<Image>();
				} else {
						text = GetComponent<Text>();
				}
				if(levellogic == true){
						// A nonzero saved level shows bintangnya.
						if(level != 0){
								bintangnya.SetActive(true);
						}else{
								bintangnya.SetActive(false);
						}
				}

				if (hscore == true) {
						text.text = "highscore : "+highscore;
						
				}

				if (bintang == true) {
						// fillAmount runs from 0 to 1, so 77.78 becomes 0.7778.
						img.fillAmount = persen / 100;
				}

				if (totalnote == true) {
						text.text = "TOTAL HIT : " + noteterkena + " / " + notetotal; 
				}
				// If several text flags are set, the last one written wins.
				if (totalpersen == true) {
						text.text = string.Empty+persenfinal+" %";
				}
		}
		
		// Update is called once per frame
		void Update () {

		}

		public void CHANGESCENE(){
				StartCoroutine ("ganti");
				// Saved before the delayed load. aktiflevelberapa.Awake reads this key in the song
				// scene.
				PlayerPrefs.SetString ("levelberapa", scorelevelberapa);
				AdmobMIRETRA_Interstitial._showInterstitialImmediately ();
		}


		IEnumerator ganti(){
				yield return new WaitForSeconds (0.5f);
				Application.LoadLevel ("gameplay");
				StopCoroutine ("ganti");
		}
		

		

}

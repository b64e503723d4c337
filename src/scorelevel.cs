/*
 * Keeps the running score and hit counts in static fields that scorepalsu reads, and shows the
 * score on the attached Text. OnEnable clears them. Until the eight-second timer ends, Update
 * reloads the saved per-song values from PlayerPrefs, keyed by volumeupnote.save. After that it
 * only saves a new best score and, at level 1, new best hit and note totals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
public class scorelevel : MonoBehaviour {
	Text text;

	public static int score;
	public static int highscore;

	public static float noteterkenasekarang;
	public static float noteterkena;
	public static float notetotalsekarang;
	public static float notetotal;

	public static string levelberapastatic;
	public static int logicnya;

	public static int levelsebelum;
	public static int level;

	void OnEnable () 
    {
		score = 0;
		highscore = 0;
		
		noteterkenasekarang =0;
		noteterkena =0;
		notetotal=0;

		levelsebelum = 0;
		level = 0;

		logicnya = 0;
		SUDAHAKTIF =false;

		// The current song's total count starts again from 0.
		if(notetotalsekarang>0)//loadcounter
        {
			notetotalsekarang =0;
		}

		text = GetComponent<Text>();

	}
	
	/// <summary>
	/// Stays false until eight seconds after Update first starts the timer, and while false Update
	/// reloads the saved values every frame.
	/// </summary>
	public static bool SUDAHAKTIF;

	IEnumerator aktifkankesulitan(){

		yield return new WaitForSeconds(8);
		SUDAHAKTIF=true;
		StopCoroutine(aktifkankesulitan());

	}//gunakan untuk difficulity sesudah lagu jalan selama 8 detik

	// Update is called once per frame

    void Update() 
    {
		if(!SUDAHAKTIF)
        {
			// Keeps only the last character, e.g. "level3" becomes "3", and repeating this on a
			// one-character string leaves it unchanged.
			levelberapastatic = levelberapastatic.Substring(levelberapastatic.Length-1);

			levelsebelum = PlayerPrefs.GetInt("levelsebelum" + volumeupnote.save , levelsebelum);
			level = PlayerPrefs.GetInt("level" + volumeupnote.save, level);

			highscore = PlayerPrefs.GetInt("savehighscore" + volumeupnote.save, highscore);//saveperlagu
			
			noteterkena = PlayerPrefs.GetFloat("noteterkena" + volumeupnote.save, noteterkena);
			notetotal = PlayerPrefs.GetFloat("notetotal" + volumeupnote.save, notetotal);
			
			logicnya = PlayerPrefs.GetInt("logicnya" , logicnya);

			StartCoroutine(aktifkankesulitan());
		}
		if(score>=highscore)
        {
			highscore =score;
			PlayerPrefs.SetInt("savehighscore" + volumeupnote.save , highscore);
		}

		if(level==1)//level
        {
			level=1;
			PlayerPrefs.SetInt("level" + volumeupnote.save , level);

			// A total is stored only when it is at least as large as the saved one, so the saved
			// values are the best seen at level 1.
			if(notetotalsekarang>= notetotal)
            {
				notetotal = notetotalsekarang;
				PlayerPrefs.SetFloat("notetotal" + volumeupnote.save , notetotal);
			}
			if(noteterkenasekarang>= noteterkena)
            {
				noteterkena = noteterkenasekarang;
				PlayerPrefs.SetFloat("noteterkena" + volumeupnote.save , noteterkena);
			}
		}

		text.text ="Score : " + score;
	}
}

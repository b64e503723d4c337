/*
 * Copies scorelevel's static values every frame into one UI element, choosing the display by the
 * inspector flags: text for the score, best hits, current hits or a hit percentage, or an Image
 * fill for bintang. When several text flags are set, the last one checked wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class scorepalsu : MonoBehaviour {
	
	private int score;
	private int highscore;

	private float noteterkenasekarang;
	private float noteterkena;
	private float notetotal;

	private float persen;

	private double persenfinal;

	public bool scorehighscore;
	public bool totalnotesekarang;
	public bool totalnote;
	public bool totalpersen;
	public bool bintang;

	private Text text;
	private Image img;

	void Start () {
		if(bintang)
        {
			img = GetComponent<Image>();
		}
        else
            text = GetComponent<Text>();
	}
	
	void Update () {
		score = scorelevel.score;
		highscore = scorelevel.highscore;

		noteterkenasekarang= scorelevel.noteterkenasekarang;
		noteterkena = scorelevel.noteterkena;
		notetotal = scorelevel.notetotal;

		// Divides by the saved best total, 0 while none is saved. Example: 45 hit of 60 gives 75.
		persen = scorelevel.notetotal > 0 ? scorelevel.noteterkenasekarang/scorelevel.notetotal*100 : 0;
		// Rounds to two decimals, e.g. 66.6667 becomes 66.67.
		persenfinal = System.Math.Round(persen ,2);

		if(scorehighscore)
        {
			text.text = "YOUR SCORE\n" + score + "\nHIGHSCORE\n" + highscore;
		}
		if(totalnote)
        {
			text.text = "HIGHEST HIT : " + noteterkena + " / " + notetotal;
		}
		if(totalnotesekarang)
        {
			text.text = "HIT : " + noteterkenasekarang + " / " + notetotal;
		}
		if(totalpersen)
        {
			text.text = "" + persenfinal + " %";
		}
		if(bintang)
        {
			// Maps the percentage onto the fill range, so 75 fills three quarters.
			img.fillAmount = persen/100;
		}
	}
}

/*
 * Resets the saved saveaktifatautidak value to 0 on start, then after two seconds loads the scene
 * named by nextscene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class splashscreen : MonoBehaviour {
	public string nextscene;

	void Start () {
		StartCoroutine("startsplash");
		aktifatautidak.saveaktifatautidak =0;
		PlayerPrefs.SetInt("saveaktifatautidak" , aktifatautidak.saveaktifatautidak);
	}
	
	void Update () {
	}
	IEnumerator startsplash(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel(nextscene);
		StopCoroutine("startsplash");
		
	}
}

using UnityEngine;
using System.Collections;

public class aktifdestroy : MonoBehaviour {

		// Use this for initialization
		void OnEnable () {
				
				// Destroys its object 0.05 s after being enabled.
				StartCoroutine("deaktif");
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		IEnumerator deaktif(){
				yield return new WaitForSeconds(0.05f);
				Destroy(this.gameObject);
				StopCoroutine("deaktif");
		}

}

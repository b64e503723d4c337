using UnityEngine;

public class maincamera : MonoBehaviour {

		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
				// Rises 10 units per second independent of frame rate.
				transform.Translate (Vector3.up * Time.deltaTime * 10f);

		}
}

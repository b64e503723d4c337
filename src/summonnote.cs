/*
 * Handles a single lane's press, either from keypad 1, 2 or 3 or KeypadEnter (picked by noteberapa
 * 1 to 4) or from a PENCETNOTE call. A press fires the pencet animator trigger and activates
 * notcollider. In test mode it instead spawns a copy of note at this transform. If noteberapa is
 * outside 1 to 4, neither keys nor PENCETNOTE do anything.
 */
using UnityEngine;

public class summonnote : MonoBehaviour {
		public GameObject note;
		public GameObject notcollider;
		public int noteberapa;
		private Animator anim;
		public bool test;

		// Use this for initialization
		void Start () {
				// anim is fetched here, so this object needs an Animator before any press.
				anim = GetComponent<Animator>();
				if(test == true){
						// In test mode, one note is also spawned at start.
						Instantiate(note, transform.position, transform.rotation);
				}
		}
		
		// Update is called once per frame
		void Update () {


				if(noteberapa == 1 && Input.GetKeyDown(KeyCode.Keypad1)){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 2 && Input.GetKeyDown(KeyCode.Keypad2)){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 3 && Input.GetKeyDown(KeyCode.Keypad3)){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 4 && Input.GetKeyDown(KeyCode.KeypadEnter)){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}
		}

		/// <summary>
		/// Repeats the key branches without checking any key, so a UI button can trigger the same
		/// lane. Its branches differ only in the noteberapa value they test.
		/// </summary>
		public void PENCETNOTE(){

				if(noteberapa == 1){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 2){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 3){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}

				if(noteberapa == 4){
						anim.SetTrigger("pencet");
						if(test == true){
								Instantiate(note, transform.position, transform.rotation);
						}else {
								notcollider.SetActive(true);
						}
				}


		}

}

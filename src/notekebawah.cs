/*
 * Handles a single falling note, whose trigger contacts decide hit or miss. Touching
 * notepenghancur marks the note hit and raises health, score, combo, animation speed and volume.
 * Touching notepenghancurdarah afterwards counts the note as hit and hides it. If the note reaches
 * that tag unhit, it still counts toward the total, costs 0.1 health and resets the combo.
 */
using UnityEngine;

public class notekebawah : MonoBehaviour {

		private Animator anim;
		public bool test;
		private SpriteRenderer sprite;
		private bool sudahkena;
		private bool aktifpengurangalpha;
		private GameObject wayPoint;
		private Collider2D colider;
		// Use this for initialization
		void Start () {
				sprite = GetComponent<SpriteRenderer>();
				sudahkena = false;
				aktifpengurangalpha = false;
				wayPoint = GameObject.FindWithTag("Player");
				colider = GetComponent<Collider2D>();
		}

		// Update is called once per frame
		void Update () {

				if(test == true){
						transform.Translate (Vector3.down * Time.deltaTime * 10f);
				}else {
						if(aktifpengurangalpha){
								transform.localScale -= new Vector3(0.04f, 0.04f, 0);
						}
						if(Darah.darah <= 0){
								gameObject.SetActive(false);
						}
						// wayPoint is looked up only once in Start, so a Player-tagged object must
						// exist by then. Notes farther than 20 units from it neither draw nor
						// collide.
						if(Vector3.Distance(transform.position, wayPoint.transform.position) < 20){
								colider.enabled = true;
								sprite.enabled = true;
						}else{
								colider.enabled =false;
								sprite.enabled = false;
						}
				}

		}

		void OnTriggerEnter2D(Collider2D col){

				if(Darah.darah > 0){
						if(col.gameObject.tag == "notepenghancur"){

								Darah.darah += 0.05f;
								sudahkena = true;
								// Score takes the combo before it rises. For example, the third
								// hit in a row adds 3 to the score, then combo becomes 4.
								scorelevel.score += scorecombo.combo;
								scorecombo.combo += 1;
								speedupanim.speedy += 2;
								Darah.asalpencet = false;
								aktifpengurangalpha = true;
								if(volumeupnote.penambahvolume <= 1) {
								volumeupnote.penambahvolume += 1;
								}

						}
				}
				if(col.gameObject.tag == "pengirimsinyal"){



				}
				if(col.gameObject.tag == "notepenghancurdarah"){
						if(sudahkena == true){
								scorelevel.noteterkenasekarang += 1;
								scorelevel.notetotalsekarang +=1;
								gameObject.SetActive(false);
						}else {
								scorelevel.notetotalsekarang += 1;
								Darah.darah -= 0.1f;
								scorecombo.combo = 1;
								if(test == true){

								}else {
										gameObject.SetActive(false);
								}

						}
				}


		}
}

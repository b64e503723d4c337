/*
 * Shows the static combo as text. It activates a praise object when combo reaches set values, and
 * MISS when combo falls below combosave.
 */
using UnityEngine;
using UnityEngine.UI;

public class scorecombo : MonoBehaviour {
	
	public static int combo;
	private int combosave;
	private int highcombo;
	public GameObject NICE;
	public GameObject VERYGOOD;
	public GameObject OHYEAH;
	public GameObject PERFECT;
	public GameObject LETSROCK;
	public GameObject GODOFMUSIC;
	public GameObject MISS;
	private Text text;

	// Use this for initialization
	void Start () {
		combo = 1;
		text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		text.text = string.Empty+combo+"x";
		// combosave is 0 until the first milestone, so MISS cannot fire before then. After any
		// milestone it is 10. For example, a miss at combo 31 resets combo to 1, and since 1 is
		// less than 10, MISS shows and combosave returns to 0.
		if(combo < combosave){

			MISS.SetActive(true);
			combosave = 0;
		}
		// Each milestone adds 1 to combo at once so it matches only one frame. The text shows
		// "10x" this frame and "11x" on the next.
		if(combo == 10){

			NICE.SetActive(true);
			combosave = 10;
			combo = combo + 1;

		}
		if(combo == 30){
		
			VERYGOOD.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 50){
			
			OHYEAH.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 80){
			
			PERFECT.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 130){
			
			LETSROCK.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 200){
			
			GODOFMUSIC.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 250){
			
			GODOFMUSIC.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 300){
			
			GODOFMUSIC.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 350){
			
			GODOFMUSIC.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
		if(combo == 400){
			
			GODOFMUSIC.SetActive(true);
			combosave = 10;
			combo = combo + 1;
		}
	}
}

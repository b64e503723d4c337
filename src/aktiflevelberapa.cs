using UnityEngine;

public class aktiflevelberapa : MonoBehaviour {
		//levelberapa untuk musik di parameter
		public string levelberapa;
		private AudioSource audios;
	
		void Awake(){
				// Only the object whose levelberapa matches the chosen level survives.
				// Read from the key bintangselectlevel saves, as no Start has run yet.
				if(levelberapa != PlayerPrefs.GetString ("levelberapa"))
					Destroy(this.gameObject);
		}
		// Use this for initialization
		void Start () {
				audios = GetComponent<AudioSource>();
				// Published for the pitch and note-speed code.
				scorelevel.levelberapastatic = levelberapa;
		}
		
		// Update is called once per frame
		void Update () {
				// Level 1, 2 and 3 map to pitch 0.9, 1 and 1.2.
				if(scorelevel.SUDAHAKTIF == false){
						if (scorelevel.levelberapastatic == "1")
								audios.pitch = 0.9f;
						if (scorelevel.levelberapastatic == "2")
								audios.pitch = 1;
						if (scorelevel.levelberapastatic == "3")
								audios.pitch = 1.2f;
				}
		}




}

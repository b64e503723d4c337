/*
 * Sets the AudioSource volume from the shared penambahvolume, which starts at 0.2 and which
 * notekebawah raises by 1 on a hit while it is at most 1. Here the volume eases down by 0.02 per
 * frame while it is at least 0.3.
 */
using UnityEngine;

public class volumeupnote : MonoBehaviour {
		private AudioSource audios;
		public static float penambahvolume;
		public string savename;
		public static string save;

		// Use this for initialization
		void Start () {
				penambahvolume = 0.2f;
				audios = GetComponent<AudioSource>();
		}
		
		// Update is called once per frame
		void Update () {
				save = savename;
				audios.volume = penambahvolume;
				if(penambahvolume >= 0.3f){
						penambahvolume -= 0.02f;
				}

				// Pitch is 0.9, 1 or 1.2 for levels 1 to 3.
				if(scorelevel.SUDAHAKTIF == false){
						if (scorelevel.levelberapastatic == "1")
								audios.pitch = 0.9f;
						if (scorelevel.levelberapastatic == "2")
								audios.pitch = 1;
						if (scorelevel.levelberapastatic == "3")
								audios.pitch =  1.2f;
				}

		}
}

using UnityEngine;

public class mainmenuaktiflevelberapa : MonoBehaviour {
		//levelberapa untuk mengaktifkan level berapa di setiap menus types
		public static string levelberapa;
		public static int  menulaguberapa;


		// Use this for initialization
		void Start () {
				// Selection resets to 0 on load. The level is read from the key bintangselectlevel
				// saves.
				menulaguberapa = 0;
				levelberapa = PlayerPrefs.GetString ("levelberapa");
		}
		
		// Update is called once per frame
		void Update () {

		}

}

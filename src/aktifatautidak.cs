using UnityEngine;

public class aktifatautidak : MonoBehaviour {

		//disimpan dan di reset oleh splashscreen
		public static int saveaktifatautidak;
}

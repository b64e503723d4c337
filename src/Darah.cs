using UnityEngine;

public class Darah : MonoBehaviour {

		//darah adalah nyawa pemain, 1 penuh dan 0 habis
		public static float darah;
		//asalpencet jadi true setiap pencet, notekebawah mengembalikan ke false bila kena note
		public static bool asalpencet;

		// Full health on each start of the song, as scorelevel.OnEnable resets its own statics.
		void OnEnable(){
				darah = 1;
				asalpencet = false;
		}
}

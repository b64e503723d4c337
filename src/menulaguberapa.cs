using UnityEngine;

public class menulaguberapa : MonoBehaviour {

		//menulagunomor adalah menu lagu itu no berapanya inputan setiap menu types
		public int menulagunomor;
		//lagu yang keluar di inspector akan dimasukan di objek ini 
		public GameObject objeknya;
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
				//jika menu lagu yg di select di main menu sama dengan menu types nya
				//maka akan mengaktifkan ojek ind nspector di atas
				if(menulagunomor == mainmenuaktiflevelberapa.menulaguberapa){
						// Checked every frame, so only the menu whose number matches the shared
						// static stays active.
						objeknya.SetActive(true);
				}else{
						objeknya.SetActive(false);
				}
		}
		//Fungsi yg akan dipanggil di button
		public void GANTILAGU(){
				// The switch shows on the next frame's Update.
				mainmenuaktiflevelberapa.menulaguberapa = menulagunomor;
		}
}

// Stand-in for the interstitial ad plug-in: no ad service is reached; it prints the line that an
// interstitial ad would show.
public class AdmobMIRETRA_Interstitial {
	public static void _showInterstitialImmediately() {
		UnityEngine.Engine.log.WriteLine("interstitial ad would show");
	}
}

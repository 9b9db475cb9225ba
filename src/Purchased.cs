using UnityEngine;

[System.Serializable]
public class Purchased : MonoBehaviour {

	void Start () {
		// Survives scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
	}
	

	// When Player purchase the game this function will be called to generate the google analytics event and set the toggle in playerprefs
	public void OnPurchaseSuccess()
	{
		
		AppController.isPurchased = 1;
		// Saved before the analytics call so the purchase persists even if that Java call throws.
		PlayerPrefs.SetInt("GamePurchased",AppController.isPurchased);
		PlayerPrefs.Save();
		GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "Purchased", "Done", null);
		AppController.isDialogue = false;
		AppController.showPurchaseDialogue = false;
		
	}
}

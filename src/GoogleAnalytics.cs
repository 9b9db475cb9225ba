using UnityEngine;


[System.Serializable]
public class GoogleAnalytics : MonoBehaviour {
	[System.NonSerialized]
	public static AndroidJavaClass GAClass;
	[System.NonSerialized]
	public static AndroidJavaObject GAActivity;

    // Awake is called when the script instance is being loaded.

    void Awake() {
       // Cached statically so other scripts, like Purchased, can call the current Android
       // activity.
       GAClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	   GAActivity = GAClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

	void Update () {
	
	}
}

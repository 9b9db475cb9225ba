using UnityEngine;


[System.Serializable]
public class CallInApp : MonoBehaviour {
	[System.NonSerialized]
	public static AndroidJavaClass inAppClass;
	[System.NonSerialized]
	public static AndroidJavaObject inAppActivity;

    void Awake() {
       inAppClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	   inAppActivity = inAppClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

	// Asks the Android side for the one-off purchase that unlocks all items; billing calls
	// Purchased.OnPurchaseSuccess once it is paid.
	public static void CallInAppFun()
	{
		inAppActivity.Call("purchaseUnlockAll");
	}
}

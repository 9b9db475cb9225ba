using UnityEngine;


[System.Serializable]
public class CallInApp : MonoBehaviour {

	// Asks the Android side for the one-off purchase that unlocks all items; billing calls
	// Purchased.OnPurchaseSuccess once it is paid.
	public static void CallInAppFun()
	{
		SoundPoolInit.activity.Call("purchaseUnlockAll");
	}
}

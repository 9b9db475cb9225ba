using UnityEngine;


[System.Serializable]
public class SoundPoolInit : MonoBehaviour {
	[System.NonSerialized]
	public static AndroidJavaClass soundClass;
	[System.NonSerialized]
	public static AndroidJavaObject activity;

    // The sound pool lives on the Android side; the clicks reach it through the current activity.

    void Awake() {
       soundClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	   activity = soundClass.GetStatic<AndroidJavaObject>("currentActivity");
    }
}

/*
 * Holds game-wide static state that other scripts read and write, such as sound and music toggles,
 * ad flags, ingredient counts and the purchase flag, and converts sizes between a 1280x720
 * reference layout and the real screen. Purchased.OnPurchaseSuccess sets isPurchased and clears
 * the dialogue flags.
 */
using UnityEngine;


[System.Serializable]
public class AppController : MonoBehaviour {

	[System.NonSerialized]
	public static bool isSound = true;
	[System.NonSerialized]
	public static bool isMusic =  true;
	[System.NonSerialized]
	public static bool adMob;
	[System.NonSerialized]
	public static bool chartBoost;
	[System.NonSerialized]
	public static bool chartBoostMainMenu;
	[System.NonSerialized]
	public static int ingrediantsOnTableComplete;
	[System.NonSerialized]
	public static int ingrediantsInBlender;
	[System.NonSerialized]
	public static bool ingrediantsOnTableTouch;
	[System.NonSerialized]
	public static bool flavorTouchEnable;
	[System.NonSerialized]
	public static int flavorNumber;
	[System.NonSerialized]
	public static GameObject selectedObject;
	[System.NonSerialized]
	public static bool isDrinking;
	[System.NonSerialized]
	public static bool isDialogue;
	[System.NonSerialized]
	public static bool showPurchaseDialogue;
	/// <summary>
	/// Set to 1 on purchase and saved to PlayerPrefs under "GamePurchased".
	/// </summary>
	[System.NonSerialized]
	public static int isPurchased;
	[System.NonSerialized]
	public static UnityScript.Lang.Array decorationArray = new UnityScript.Lang.Array();
	[System.NonSerialized]
	public static int gamePlayed = 1;
	[System.NonSerialized]
	public static int toPlay = 1;

	void Start () {
    }

    void  Update (){

   }

	/// <summary>
	/// Scales a reference width to screen pixels, for example 640 on a 1920-wide screen gives
	/// 640*100/1280 = 50, then 0.5*1920 = 960.
	/// </summary>
	public static float getMWidth(float pWidth)
	{
		float loWidth=pWidth*100/1280;
		return ((loWidth/100)*Screen.width);
	}

	public static float getMHeight(float pHeight)
	{
		float loHeight=pHeight*100/720;
		return ((loHeight/100)*Screen.height);
	}

	/// <summary>
	/// Reverses getMWidth, for example 960 on a 1920-wide screen gives 50, then 0.5*1280 = 640.
	/// </summary>
	public static float getRWidth(float pWidth)
	{
		float loWidth=pWidth*100/Screen.width;
		return ((loWidth/100)*1280);
		
	}
	
	public static float getRHeight(float pHeight)
	{
		float loHeight=pHeight*100/Screen.height;
		return ((loHeight/100)*720);
	}
}

/*
 * Ends a play session when this collider is tapped while no dialogue is open. It counts the game
 * as played, saves the count to PlayerPrefs and logs it as an analytics event. It then shows the
 * cached GameLoopEnd interstitial through CBBinding, or enables the admob object if none is
 * cached, and finally swaps the scroller items for the buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class Done : MonoBehaviour
{

	private bool detected;

	public GameObject scrollerItems;

	public GameObject buttons;

	public GameObject admob;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!AppController.isDialogue && Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				AppController.gamePlayed++;
				PlayerPrefs.SetInt("GamePlayed", AppController.gamePlayed);
				PlayerPrefs.Save();
				GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "GamePlayed", AppController.gamePlayed.ToString(), null);
				if (Chartboost.CBBinding.hasCachedInterstitial("GameLoopEnd"))
					Chartboost.CBBinding.showInterstitial("GameLoopEnd");
				else
					admob.SetActive(true);
				buttons.SetActive(true);
				scrollerItems.SetActive(false);
				// The latch makes the tap act once for this object's lifetime; nothing here clears
				// it.
				detected = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}

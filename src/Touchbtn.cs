/*
 * Makes a sprite act as a menu button whose behaviour depends on btnType and lvlNumber. Type 0
 * caches two interstitial locations and loads scene lvlNumber. Type 1 toggles sound (lvlNumber 0)
 * or music (lvlNumber 1), swapping between changeSprite and the sprite captured in Start. Type 2
 * logs an analytics event and opens a store page. Unlike most taps here, detected is cleared when
 * the touch ends or is cancelled, so the button responds again to each new tap.
 */
using System;
using UnityEngine;

[Serializable]
public class Touchbtn : MonoBehaviour
{

	private bool detected;

	public int lvlNumber;

	public int btnType;

	public Sprite changeSprite;

	private SpriteRenderer spriteRend;

	private Sprite defaultSprite;

	/// <summary>
	/// Per-button toggle state, starting on; it is not read from AppController, so it follows only
	/// this button's own taps.
	/// </summary>
	private bool soundOn;

	private bool musicOn;

	public Touchbtn()
	{
		soundOn = true;
		musicOn = true;
	}

	public virtual void Awake()
	{
		spriteRend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Start()
	{
		// defaultSprite is read in Start, after Awake has fetched the renderer, so the toggles can
		// restore the original look.
		defaultSprite = spriteRend.sprite;
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (btnType == 0)
				{
					if (AppController.isSound)
					{
						Debug.Log(AppController.isSound);
						SoundPoolInit.activity.Call<int>("playSound", 0, false);
					}

					Chartboost.CBBinding.cacheInterstitial("GameLoopEnd");
					Chartboost.CBBinding.cacheInterstitial("MainMenu");
					Application.LoadLevel(lvlNumber);
				}
				else if (btnType == 1)
				{
					if (lvlNumber == 0)
					{
						// isSound is checked before it is cleared, so turning sound off still
						// plays the button's sound.
						if (soundOn)
						{
							if (AppController.isSound)
								SoundPoolInit.activity.Call<int>("playSound", 0, false);
							spriteRend.sprite = changeSprite;
							soundOn = false;
							AppController.isSound = false;
						}
						else
						{
							if (AppController.isSound)
								SoundPoolInit.activity.Call<int>("playSound", 0, false);
							spriteRend.sprite = defaultSprite;
							soundOn = true;
							AppController.isSound = true;
						}
					}
					else if (lvlNumber == 1)
					{
						if (musicOn)
						{
							if (AppController.isSound)
								SoundPoolInit.activity.Call<int>("playSound", 0, false);
							spriteRend.sprite = changeSprite;
							musicOn = false;
							AppController.isMusic = false;
							// Besides updating the isMusic flag, the toggle starts and stops the
							// music directly through MainMenuSound.
							MainMenuSound.StopSound();
						}
						else
						{
							if (AppController.isSound)
								SoundPoolInit.activity.Call<int>("playSound", 0, false);
							spriteRend.sprite = defaultSprite;
							musicOn = true;
							AppController.isMusic = true;
							MainMenuSound.PlaySound();
						}
					}
				}
				else if (btnType == 2)
				{
					if (lvlNumber == 0)
					{
						if (AppController.isSound)
							SoundPoolInit.activity.Call<int>("playSound", 0, false);
						GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "MoreGames", null);
						Application.OpenURL("market://search?q=pub:GARVAVEX");
					}

					if (lvlNumber == 1)
					{
						if (AppController.isSound)
							SoundPoolInit.activity.Call<int>("playSound", 0, false);
						GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "RateUs", null);
						Application.OpenURL("market://details?id=com.garvavex.icesmoothiesmakertwo");
					}
				}

				detected = true;
			}

			if (Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (detected)
					detected = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}

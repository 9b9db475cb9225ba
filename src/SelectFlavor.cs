/*
 * Handles a tap on one flavor choice. Start unlocks the choice when the purchase flag is 1 or
 * AppController.gamePlayed has reached unlockNumber, and hides the lock sprite. Update rechecks
 * the purchase flag every frame, so a purchase made during the scene unlocks the choice at once. A
 * tap counts only while flavorTouchEnable is set, no dialogue is open and the point hits this
 * collider on layerToDetect; it then either applies the flavor or opens the purchase dialogue.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectFlavor : MonoBehaviour
{

	private bool detected;

	private SpriteRenderer flavorItemPlateRenderer;

	private SpriteRenderer flavorSingleItemPlateRenderer;

	public GameObject tableItems;

	public GameObject tableItemsAnim;

	public GameObject flavorItemPlate;

	public GameObject flavorSingleItemPlate;

	public GameObject blenderFlav1;

	public GameObject blenderFlav2;

	public Sprite flavorSprite;

	public Sprite flavorSingleSprite;

	public int flavorNo;

	public LayerMask layerToDetect;

	public int unlockNumber;

	public GameObject lockItemSprite;

	private bool isLocked;

	private SpriteRenderer blenderFlavR1;

	private SpriteRenderer blenderFlavR2;

	public SelectFlavor()
	{
		isLocked = true;
	}

	public virtual void Awake()
	{
		flavorItemPlateRenderer = (SpriteRenderer)flavorItemPlate.GetComponent(typeof(SpriteRenderer));
		flavorSingleItemPlateRenderer = (SpriteRenderer)flavorSingleItemPlate.GetComponent(typeof(SpriteRenderer));
		blenderFlavR1 = (SpriteRenderer)blenderFlav1.GetComponent(typeof(SpriteRenderer));
		blenderFlavR2 = (SpriteRenderer)blenderFlav2.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Start()
	{
		if (AppController.isPurchased == 1)
		{
			isLocked = false;
			lockItemSprite.SetActive(false);
		}
		else if (unlockNumber <= AppController.gamePlayed)
		{
			isLocked = false;
			lockItemSprite.SetActive(false);
		}
		else
			isLocked = true;
	}

	public virtual void Update()
	{
		CheckUnlockedAll();
		if (!AppController.isDialogue && Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && AppController.flavorTouchEnable && this.collider2D == Physics2D.OverlapPoint(touchPos, layerToDetect))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				if (!isLocked)
					SelectionSucceed();
				else
					SelectionFailed();
			}
		}
	}

	public virtual void CheckUnlockedAll()
	{
		if (AppController.isPurchased == 1)
		{
			isLocked = false;
			lockItemSprite.SetActive(false);
		}
	}

	/// <summary>
	/// Stores flavorNo for FlavorBlender, which shows blenderFlavors[flavorNo - 1]. It also copies
	/// the flavor sprites to the plate and both blender renderers, advances the step counter and
	/// hides the parent object.
	/// </summary>
	public virtual void SelectionSucceed()
	{
		tableItems.SetActive(false);
		tableItemsAnim.SetActive(true);
		AppController.flavorNumber = flavorNo;
		flavorItemPlateRenderer.sprite = flavorSprite;
		blenderFlavR1.sprite = flavorSingleSprite;
		blenderFlavR2.sprite = flavorSingleSprite;
		flavorSingleItemPlateRenderer.sprite = flavorSingleSprite;
		AppController.ingrediantsOnTableComplete++;
		detected = true;
		transform.parent.gameObject.SetActive(false);
	}

	public virtual void SelectionFailed()
	{
		// The dialogue learns how many more games unlock this flavor: unlockNumber 5 with 2 games
		// played gives toPlay 3.
		AppController.toPlay = unlockNumber - AppController.gamePlayed;
		AppController.showPurchaseDialogue = true;
	}

	public virtual void Main()
	{
	}
}

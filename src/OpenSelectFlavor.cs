/*
 * Reveals the flavor selection when this collider is tapped at the step that matches itemNumber:
 * it hides Arrow and activates flavorItem. Like the other item taps, it compares with
 * AppController.ingrediantsOnTableComplete, fires once through the detected latch and leaves the
 * counter unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenSelectFlavor : MonoBehaviour
{

	private bool detected;

	public GameObject flavorItem;

	public GameObject Arrow;

	public int itemNumber;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && itemNumber == AppController.ingrediantsOnTableComplete && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				Arrow.SetActive(false);
				flavorItem.SetActive(true);
				detected = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Pours a table item into the blender when it is tapped while the step counter is 11.
 * AppController.ingrediantsOnTableTouch acts as a shared lock: a tap sets it, so no other item can
 * pour until ActivateTouch clears it. ActivateTouch also increments ingrediantsInBlender, which
 * FlavorBlender waits to see reach 6. PlaySound, StopSound and ActivateBlenderItem are public
 * hooks for the pour sequence.
 */
using System;
using UnityEngine;

[Serializable]
public class TableItemTap : MonoBehaviour
{

	private bool detected;

	private Animator anim;

	public GameObject blenderItem;

	public AudioClip objectSound;

	public virtual void Awake()
	{
		anim = (Animator)GetComponent(typeof(Animator));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (AppController.ingrediantsOnTableComplete == 11 && Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !AppController.ingrediantsOnTableTouch && !detected && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				anim.SetTrigger("Pour");
				AppController.ingrediantsOnTableTouch = true;
				detected = true;
			}
		}
	}

	public virtual void PlaySound()
	{
		if (AppController.isSound)
			audio.PlayOneShot(objectSound);
	}

	public virtual void StopSound()
	{
		audio.Stop();
	}

	public virtual void ActivateBlenderItem()
	{
		blenderItem.SetActive(true);
	}

	public virtual void ActivateTouch()
	{
		AppController.ingrediantsOnTableTouch = false;
		AppController.ingrediantsInBlender++;
	}

	public virtual void Main()
	{
	}
}

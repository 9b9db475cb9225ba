/*
 * Fades the drinking objects out while the player holds a touch on this collider during the
 * drinking phase, looping a sound for as long as the hold lasts. Awake caches each object's
 * SpriteRenderer and adds the looping AudioSource. Update starts the hold on a touch that begins
 * on the collider, ends it when the touch ends or is cancelled, and calls Drink each frame in
 * between.
 */
using System;
using UnityEngine;

[Serializable]
public class Drinking : MonoBehaviour
{

	private bool detected;

	private float alphaValue;

	private SpriteRenderer[] drinkingObjectsSprite;

	public GameObject[] drinkingObjects;

	public AudioClip SoundClip;

	private AudioSource SoundSource;

	public Drinking()
	{
		alphaValue = 1f;
		drinkingObjectsSprite = new SpriteRenderer[9];
	}

	public virtual void Awake()
	{
		for (int i = 0; i < drinkingObjects.Length; i++)
			drinkingObjectsSprite[i] = (SpriteRenderer)drinkingObjects[i].GetComponent(typeof(SpriteRenderer));
		SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		SoundSource.loop = true;
		SoundSource.clip = SoundClip;
	}

	public virtual void Update()
	{
		if (AppController.isDrinking)
		{
			if (Input.touchCount == 1)
			{
				Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && this.collider2D == Physics2D.OverlapPoint(touchPos))
				{
					if (AppController.isSound)
						SoundSource.Play();
					detected = true;
				}

				if (Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (detected)
					{
						detected = false;
						SoundSource.Stop();
					}
				}

				// Each held frame lowers alpha by 0.004, so starting from 1 the fade reaches zero
				// after about 250 frames; once alpha drops below zero the sound stops and Drink is
				// no longer called.
				if (detected && alphaValue >= 0)
					Drink();
				if (alphaValue < 0)
					SoundSource.Stop();
			}
			else
				detected = false;
		}
	}

	public virtual void Drink()
	{
		for (int i = 0; i < drinkingObjects.Length; i++)
		{
			Color spriteColor = drinkingObjectsSprite[i].color;
			spriteColor.a = alphaValue;
			drinkingObjectsSprite[i].color = spriteColor;
		}

		if (alphaValue >= 0)
			alphaValue -= 0.004f;
	}

	public virtual void Main()
	{
	}
}

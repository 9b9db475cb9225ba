/*
 * Runs the blending step once six ingredients have reached the blender. The first frame
 * AppController.ingrediantsInBlender equals 6, Update reveals the red button and blender top. A
 * tap on this collider at that count hides the button and blender items, plays a looping sound and
 * starts StartBlending.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FlavorBlender : MonoBehaviour
{

	private bool detected;

	private Animator buttonAnim;

	private Animator blenderFlavorAnim;

	public GameObject[] blenderFlavors;

	public GameObject redButton;

	public GameObject blenderTop;

	public GameObject blenderItems;

	public GameObject btnNext;

	private bool redButtonActive;

	public AudioClip SoundClip;

	private AudioSource SoundSource;

	public virtual void Awake()
	{
		buttonAnim = (Animator)redButton.GetComponent(typeof(Animator));
		SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		SoundSource.loop = true;
		SoundSource.clip = SoundClip;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (AppController.ingrediantsInBlender == 6 && !redButtonActive)
		{
			redButton.SetActive(true);
			blenderTop.SetActive(true);
			redButtonActive = true;
		}

		if (Input.touchCount == 1)
		{
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchWorldPos.x, touchWorldPos.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && AppController.ingrediantsInBlender == 6 && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundSource.Play();
				redButton.SetActive(false);
				blenderItems.SetActive(false);
				StartCoroutine(StartBlending());
				detected = true;
			}
		}
	}

	public virtual IEnumerator StartBlending()
	{
		// The index subtracts one, so flavorNumber 1 shows blenderFlavors[0].
		blenderFlavors[AppController.flavorNumber - 1].SetActive(true);
		blenderFlavorAnim = (Animator)blenderFlavors[AppController.flavorNumber - 1].GetComponent(typeof(Animator));
		// After five seconds the next button appears, the sound stops, and setting the flavor
		// animation's speed to zero freezes it on its current frame.
		yield return new WaitForSeconds(5);
		btnNext.SetActive(true);
		SoundSource.Stop();
		blenderFlavorAnim.speed = 0;
	}

	public virtual void Main()
	{
	}
}

/*
 * Plays the Doors trigger on the parent's Animator the first time this collider is tapped. Unlike
 * the item taps, it does not wait on the shared step counter, and the detected latch keeps it from
 * firing again.
 */
using System;
using UnityEngine;

[Serializable]
public class openDoor : MonoBehaviour
{

	private bool detected;

	private Animator openAnim;

	public virtual void Awake()
	{
		openAnim = (Animator)transform.parent.GetComponent(typeof(Animator));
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
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				openAnim.SetTrigger("Doors");
				detected = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Plays the Open trigger on the parent's Animator when this collider is tapped at the step that
 * matches itemNumber in AppController.ingrediantsOnTableComplete. The detected latch lets it fire
 * only once, and the counter is left for other components to advance.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenItems : MonoBehaviour
{

	private bool detected;

	private Animator openAnim;

	public int itemNumber;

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
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && itemNumber == AppController.ingrediantsOnTableComplete && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				if (AppController.isSound)
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
				openAnim.SetTrigger("Open");
				detected = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}

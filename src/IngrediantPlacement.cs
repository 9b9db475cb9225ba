/*
 * Lets the player drag one ingredient onto its table slot when the shared step counter equals
 * itemNumber. A touch that begins on the collider records the grab offset. While the touch is
 * held, the object follows the finger and the table item is shown. When the renderer bounds
 * overlap the table item, the ingredient is placed: the counter advances so the next item can be
 * dragged, its side bar item appears and this object deactivates. Releasing before that snaps the
 * ingredient back to where it started.
 */
using System;
using UnityEngine;

[Serializable]
public class IngrediantPlacement : MonoBehaviour
{

	private bool detected;

	private bool insideTableItem;

	private Vector3 initialPosition;

	private Vector2 offset;

	private SpriteRenderer tableItemSpriteRenderer;

	private SpriteRenderer tableItemShadowSpriteRenderer;

	public GameObject tableItem;

	public GameObject tableItemShadow;

	public GameObject sideBarItem;

	public int itemNumber;

	public virtual void Awake()
	{
		tableItemSpriteRenderer = (SpriteRenderer)tableItem.GetComponent(typeof(SpriteRenderer));
		tableItemShadowSpriteRenderer = (SpriteRenderer)tableItemShadow.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Start()
	{
		initialPosition = transform.position;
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
				// The offset keeps the grabbed point under the finger: an object at (2,1) grabbed
				// at (1.5,1) keeps a +0.5 x offset as it moves.
				offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
				detected = true;
			}

			if (detected)
			{
				tableItem.SetActive(true);
				transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
				if (this.gameObject.renderer.bounds.Intersects(tableItem.renderer.bounds))
				{
					if (AppController.isSound)
						SoundPoolInit.activity.Call<int>("playSound", 0, false);
					insideTableItem = true;
					Color itemColor = tableItemSpriteRenderer.color;
					itemColor.a = 255;
					tableItemSpriteRenderer.color = itemColor;
					Color shadowColor = tableItemShadowSpriteRenderer.color;
					shadowColor.a = 255;
					tableItemShadowSpriteRenderer.color = shadowColor;
					AppController.ingrediantsOnTableComplete++;
					sideBarItem.SetActive(true);

					this.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			if (!insideTableItem)
			{
				detected = false;
				transform.position = initialPosition;
				tableItem.SetActive(false);
			}
		}
	}

	public virtual void Main()
	{
	}
}

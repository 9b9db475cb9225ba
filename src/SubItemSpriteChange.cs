/*
 * Swaps this object's sprite for one loaded from a Resources path on request. SubItemScroller
 * activates the object before calling OnItemTapped, and a first activation runs Awake, so the
 * renderer is cached by then.
 */
using UnityEngine;
using System;

[Serializable]
public class SubItemSpriteChange : MonoBehaviour
{
    private SpriteRenderer spriteRend;

    public virtual void Awake()
    {
        spriteRend = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
    }

    public virtual void Start()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnItemTapped(string spritePath)
    {
        // A path with no matching sprite yields null, which leaves the renderer with no sprite.
        spriteRend.sprite = (Sprite)Resources.Load(spritePath, typeof(Sprite));
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

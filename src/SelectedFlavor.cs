/*
 * Shows the sprite for the chosen flavour. AppController.flavorNumber counts from 1, so flavour 1
 * maps to flavorSprite[0]. The renderer is fetched in Awake, so it is set before Start reads it.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectedFlavor : MonoBehaviour
{
    public Sprite[] flavorSprite;

    private SpriteRenderer spriteRend;

    public virtual void Awake()
    {
        spriteRend = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
    }

    public virtual void Start()
    {
        spriteRend.sprite = flavorSprite[AppController.flavorNumber - 1];
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

/*
 * Sets AppController.flavorTouchEnable, which SelectFlavor requires before it handles any flavor
 * tap; EnableFlavorTouch is public so outside code can call it.
 */
using System;
using UnityEngine;

[Serializable]
public class FlavorTouchEnabler : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void EnableFlavorTouch()
	{
		AppController.flavorTouchEnable = true;
	}

	public virtual void Main()
	{
	}
}

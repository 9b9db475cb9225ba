/*
 * Clears AppController's step counters and phase flags on Start, so the scene begins with no
 * ingredients placed or blended and with flavor and drinking input off.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetIngrediants : MonoBehaviour
{

	public virtual void Start()
	{
		AppController.ingrediantsOnTableComplete = 0;
		AppController.ingrediantsInBlender = 0;
		AppController.ingrediantsOnTableTouch = false;
		AppController.flavorTouchEnable = false;
		AppController.isDrinking = false;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

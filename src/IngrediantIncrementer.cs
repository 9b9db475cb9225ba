/*
 * Increment advances AppController.ingrediantsOnTableComplete, the shared step counter that the
 * item taps compare with their itemNumber.
 */
using System;
using UnityEngine;

[Serializable]
public class IngrediantIncrementer : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Increment()
	{
		AppController.ingrediantsOnTableComplete++;
	}

	public virtual void Main()
	{
	}
}

/*
 * Shows the loading scene for five seconds after Start, then a coroutine loads the scene at build
 * index 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadingYield : MonoBehaviour
{

	public virtual void Start()
	{
		StartCoroutine(LoadingFinished());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator LoadingFinished()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}
}

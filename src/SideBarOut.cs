/*
 * The first frame the step counter reaches 10, plays the side bar's Out trigger and shows the
 * arrow. ShowSideBar and HideSideBar turn the SideBar object on and off for outside callers.
 */
using System;
using UnityEngine;

[Serializable]
public class SideBarOut : MonoBehaviour
{

	public GameObject arrow;

	public GameObject SideBar;

	private Animator anim;

	private bool done;

	public virtual void Awake()
	{
		anim = (Animator)GetComponent(typeof(Animator));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (AppController.ingrediantsOnTableComplete == 10 && !done)
		{
			anim.SetTrigger("Out");
			arrow.SetActive(true);
			done = true;
		}
	}

	public virtual void ShowSideBar()
	{
		SideBar.SetActive(true);
	}

	public virtual void HideSideBar()
	{
		SideBar.SetActive(false);
	}

	public virtual void Main()
	{
	}
}

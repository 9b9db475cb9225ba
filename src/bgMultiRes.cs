/*
 * Sets the main camera to a fixed aspect ratio at scene start, whatever shape the device screen
 * has.
 */
using System;
using UnityEngine;

[Serializable]
public class bgMultiRes : MonoBehaviour
{
    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        Camera.main.aspect = 1.77777779f;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

/*
 * At scene start, reports one Google Analytics screen view named by the Inspector-set screenName
 * through GoogleAnalytics.GAActivity.
 */
using System;
using UnityEngine;

[Serializable]
public class GAScreenLog : MonoBehaviour
{
    public string screenName;

    public virtual void Start()
    {
        GoogleAnalytics.GAActivity.Call("generateGAScreenView", screenName);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

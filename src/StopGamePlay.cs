/*
 * When awake, destroys any active object named GamePlayM and first sets GamePlaySound.AudioBegin
 * to false.
 */
using System;
using UnityEngine;

[Serializable]
public class StopGamePlay : MonoBehaviour
{
    public virtual void Awake()
    {
        GameObject gamePlayMusic = GameObject.Find("GamePlayM");
        // Find returns null if no such object exists, leaving the flag unchanged.
        if (gamePlayMusic)
        {
            GamePlaySound.AudioBegin = false;
            Destroy(gamePlayMusic);
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

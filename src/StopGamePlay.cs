using System;
using UnityEngine;

[Serializable]
public class StopGamePlay : MonoBehaviour
{
    public virtual void Awake()
    {
        GameObject gameObject = GameObject.Find("GamePlayM");
        // False both when no such object exists and when it was already destroyed.
        if (gameObject)
        {
            // Reset the flag so gameplay music can start again later.
            GamePlaySound.AudioBegin = false;
            UnityEngine.Object.Destroy(gameObject);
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

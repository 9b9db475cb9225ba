/*
 * Loads scene lvlNumber when a single touch begins on this object's 2D collider, unless a dialogue
 * is open, playing a click first if sound is on. detected is set before loading and never cleared
 * here, so this object triggers once.
 */
using System;
using UnityEngine;

[Serializable]
public class btnNext : MonoBehaviour
{
    public int lvlNumber;

    private bool detected;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!AppController.isDialogue && Input.touchCount == 1) {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 pos = new Vector2(v.x, v.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(pos)) {
                if (AppController.isSound) {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                }
                detected = true;
                Application.LoadLevel(lvlNumber);
            }
        }
    }

    public virtual void Main()
    {
    }
}

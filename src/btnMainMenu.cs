/*
 * Loads scene lvlNumber when a single touch begins on this object's 2D collider. It plays a click
 * first and sets chartBoostMainMenu, so ChartBoostCall in the loaded scene attempts its
 * interstitial. Taps are ignored while a Chartboost ad is visible.
 */
using System;
using UnityEngine;

[Serializable]
public class btnMainMenu : MonoBehaviour
{
    private bool detected;

    public int lvlNumber;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1 && !Chartboost.CBBinding.isImpressionVisible()) {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 pos = new Vector2(v.x, v.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(pos)) {
                if (AppController.isSound) {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                }
                AppController.chartBoostMainMenu = true;
                Application.LoadLevel(lvlNumber);
                detected = true;
            }
            // While the touch is still down, the method returns here; detected clears only once
            // that touch ends or is cancelled, so one touch triggers at most once.
            if (Input.GetTouch(0).phase != TouchPhase.Ended && Input.GetTouch(0).phase != TouchPhase.Canceled) {
               return;
            }
            if (detected) {
               detected = false;
            }
        }
    }

    public virtual void Main()
    {
    }
}

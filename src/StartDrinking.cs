/*
 * Turns a tap on this object's 2D collider into the start of drinking: it plays a click, logs an
 * analytics touch event, sets AppController.isDrinking and hides the object. Taps are ignored
 * while a Chartboost ad is visible.
 */
using System;
using UnityEngine;

[Serializable]
public class StartDrinking : MonoBehaviour
{
    private bool detected;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1 && !Chartboost.CBBinding.isImpressionVisible()) {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 pos = new Vector2(v.x, v.y);
            // The touch is mapped to world space, and the collider that Physics2D.OverlapPoint
            // returns there must be this object's own.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(pos)) {
                if (AppController.isSound) {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                }
                GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "Drink", null);
                AppController.isDrinking = true;
                // The detected flag and the deactivation keep the action from firing twice.
                detected = true;
                gameObject.SetActive(false);
            }
        }
    }

    public virtual void Main()
    {
    }
}

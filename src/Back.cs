/*
 * Handles the Escape key for a scene. If Chartboost takes the press, nothing else reacts. An open
 * dialogue is closed. Otherwise the previous scene index loads, or the app quits when currentLvl
 * is 0.
 */
using System;
using UnityEngine;

[Serializable]
public class Back : MonoBehaviour
{
    public int currentLvl;

    public virtual void Start()
    {
        // Stops the device screen from dimming or sleeping.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (Chartboost.CBBinding.onBackPressed()) return;
            if (!AppController.isDialogue) {
                if (currentLvl == 0) {
                    Application.Quit();
                }
                else {
                    Application.LoadLevel(currentLvl - 1);
                }
            }
            else {
                AppController.isDialogue = false;
                AppController.showPurchaseDialogue = false;
            }
        }
    }
    public virtual void OnApplicationQuit()
    {
    }

    public virtual void Main()
    {
    }
}

/*
 * Copies the played count and the purchase flag from PlayerPrefs into AppController at scene
 * start. On first run it stores the defaults 1 and 0, so later unlock checks have values to read.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlayedCount : MonoBehaviour
{
    public virtual void Start()
    {
        if (!PlayerPrefs.HasKey("GamePlayed")) {
            PlayerPrefs.SetInt("GamePlayed", 1);
            AppController.gamePlayed = 1;
        }
        else {
            AppController.gamePlayed = PlayerPrefs.GetInt("GamePlayed");
        }
        // SubItemScroller treats 1 as bought and 0 as not bought.
        if (!PlayerPrefs.HasKey("GamePurchased")) {
            PlayerPrefs.SetInt("GamePurchased", 0);
            AppController.isPurchased = 0;
        }
        else {
            AppController.isPurchased = PlayerPrefs.GetInt("GamePurchased");
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

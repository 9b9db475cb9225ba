/*
 * At scene start, acts only while a main-menu visit is flagged. It shows the cached Chartboost
 * "MainMenu" interstitial, or activates the admob object if none is cached. It then clears the
 * flag, so each flagging shows at most one ad.
 */
using System;
using UnityEngine;

[Serializable]
public class ChartBoostCall : MonoBehaviour
{
    public GameObject admob;

    public virtual void Start()
    {
        if (AppController.chartBoostMainMenu) {
            if (Chartboost.CBBinding.hasCachedInterstitial("MainMenu")) {
                Chartboost.CBBinding.showInterstitial("MainMenu");
            }
            else {
                admob.SetActive(true);
            }
            AppController.chartBoostMainMenu = false;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

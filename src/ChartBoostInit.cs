/*
 * Keeps one object across scenes that starts Chartboost once, guarded by the shared
 * AppController.chartBoost flag. It tears Chartboost down and clears the flag on disable, forwards
 * the app's pause state, and passes Escape releases to Chartboost.
 */
using System;
using UnityEngine;

[Serializable]
public class ChartBoostInit : MonoBehaviour
{
    public virtual void Start()
    {
        // Survives scene loads, so a scene change does not fire OnDisable and destroy the SDK set
        // up in OnEnable.
        DontDestroyOnLoad(this);
    }

    public virtual void OnEnable()
    {
        // The flag stops a second init when another copy of this component is enabled.
        if (!AppController.chartBoost) {
            Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
            AppController.chartBoost = true;
        }
    }

    public virtual void OnDisable()
    {
        Chartboost.CBBinding.destroy();
        AppController.chartBoost = false;
    }

    public virtual void OnApplicationPause(bool paused)
    {
        Chartboost.CBBinding.pause(paused);
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            Chartboost.CBBinding.onBackPressed();
        }
    }

    public virtual void Main()
    {
    }
}

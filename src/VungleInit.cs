/*
 * Plays a Vungle ad and reports its outcome to a single pending callback.
 */
using UnityEngine;
using System;

public class VungleInit : MonoBehaviour
{
    static Action<bool> adCallback;

    public static bool IsAdOK()
    {
        return Vungle.isAdvertAvailable();
    }

    /// <summary>
    /// cb is told whether the ad was watched.
    /// </summary>
    public static void DisplayAd(Action<bool> cb)
    {
        // A newer call replaces a pending callback, and the replaced one then never runs.
        adCallback = cb;
        // Removing the handler first means repeated calls never stack it.
        Vungle.onAdFinishedEvent -= OnAdFinished;
        Vungle.onAdFinishedEvent += OnAdFinished;
        Vungle.playAd();
    }

    static void OnAdFinished(bool isWatched)
    {
        Vungle.onAdFinishedEvent -= OnAdFinished;
        Action<bool> cb = adCallback;
        adCallback = null;
        if (cb != null)
        {
            cb(isWatched);
        }
    }
}

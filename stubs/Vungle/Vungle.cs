// Stand-in for the Vungle ad SDK: an ad played when one is ready starts on the next frame and
// ends watched a second later in real time. isAdReady says whether an ad is ready.
using System;
using System.Collections;
using UnityEngine;

public static class Vungle
{
    public static bool isAdReady = true;
    public static event Action onAdStartedEvent;
    public static event Action<bool> onAdFinishedEvent;

    public static bool isAdvertAvailable()
    {
        return isAdReady;
    }

    public static void playAd()
    {
        if (isAdReady)
        {
            new GameObject("VungleAd").AddComponent<VungleAdPlayer>();
        }
    }

    class VungleAdPlayer : MonoBehaviour
    {
        void Awake()
        {
            StartCoroutine(Play());
        }

        IEnumerator Play()
        {
            yield return null;
            if (onAdStartedEvent != null)
            {
                onAdStartedEvent();
            }
            yield return new WaitForSecondsRealtime(1f);
            if (onAdFinishedEvent != null)
            {
                onAdFinishedEvent(true);
            }
            Destroy(gameObject);
        }
    }
}

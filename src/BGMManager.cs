using UnityEngine;
using System.Collections;

public class BGMManager : MonoBehaviour
{
    public static BGMManager instance;
    public AudioSource bgmSource;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Fades in real time, so it also runs while the time scale is 0.
    /// </summary>
    public void FadeBGM(float volume, float duration)
    {
        StopAllCoroutines();
        StartCoroutine(DoFade(volume, duration));
    }

    IEnumerator DoFade(float volume, float duration)
    {
        float from = bgmSource.volume;
        for (float t = 0; t < duration; t += Time.unscaledDeltaTime)
        {
            bgmSource.volume = from + (volume - from) * t / duration;
            yield return null;
        }
        bgmSource.volume = volume;
    }
}

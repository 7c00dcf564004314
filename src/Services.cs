/*
 * Static helpers used across the game: a global input flag, one-shot sound playback, analytics
 * events and a bridge to an Android Java plugin. PlayerInput only sets isInputEnabled, so any code
 * that should stop on disabled input has to read the flag itself. AndroidPlatformPay creates a new
 * AndroidJavaClass on each call. For requestUrl it also passes a UrlCallback proxy, and the
 * plugin's reply string reaches the caller's action through that proxy's onResponse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerInput
{
    public static bool isInputEnabled = true;

    public static void DisableInput()
    {
        isInputEnabled = false;
    }

    public static void EnableInput()
    {
        isInputEnabled = true;
    }
}

public class SoundCue
{
    /// <summary>
    /// Plays the clip at path on a new object that is destroyed when the clip ends.
    /// </summary>
    public static void PlayPrefabAndDestroy(string path)
    {
        // The path is relative to a Resources folder and has no file extension, which is what
        // Resources.Load expects.
        AudioClip clip = Resources.Load<AudioClip>(path);
        GameObject go = new GameObject(path);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        UnityEngine.Object.Destroy(go, clip.length);
    }
}

public class TalkingDataUtils
{
    public static void SendData_StartCombat(string theme)
    {
        TalkingDataGA.OnEvent("StartCombat", new Dictionary<string, object> { { "theme", theme } });
    }

    public static void SendData_CombatFinished(string theme)
    {
        TalkingDataGA.OnEvent("CombatFinished", new Dictionary<string, object> { { "theme", theme } });
    }

    public static void SendData_AddSoul_Combat(int level, int soul)
    {
        TalkingDataGA.OnEvent("AddSoul_Combat", new Dictionary<string, object> { { "level", level }, { "soul", soul } });
    }
}

public class AndroidPlatformPay
{
    const string JAVA_CLASS = "com.game.plugin.GamePlugin";

    public static void requestUrlFromJava(string method, string param, Action<string> cb)
    {
        new AndroidJavaClass(JAVA_CLASS).CallStatic("requestUrl", method, param, new UrlCallback(cb));
    }

    public static void SendMsgToJava(string method, string param)
    {
        new AndroidJavaClass(JAVA_CLASS).CallStatic("sendMsg", method, param);
    }

    /// <summary>
    /// Unity matches calls coming from Java to the proxy's C# methods by name, so onResponse must
    /// keep the method name of the Java interface.
    /// </summary>
    class UrlCallback : AndroidJavaProxy
    {
        readonly Action<string> cb;

        public UrlCallback(Action<string> cb) : base("com.game.plugin.UrlCallback")
        {
            this.cb = cb;
        }

        public void onResponse(string response)
        {
            cb(response);
        }
    }
}

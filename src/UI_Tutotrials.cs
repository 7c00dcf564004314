/*
 * Hides the panel on close and runs the callback from StartTutorial at most once.
 */
using UnityEngine;
using System;

public class UI_Tutotrials : MonoBehaviour
{
    Action closeCallback;

    public void StartTutorial(Action cb)
    {
        closeCallback = cb;
    }

    public void OnBTNCallback_Close()
    {
        gameObject.SetActive(false);
        Action cb = closeCallback;
        // The callback is cleared before it runs, so a repeated close runs nothing and the
        // callback may start a new tutorial.
        closeCallback = null;
        if (cb != null)
        {
            cb();
        }
    }
}

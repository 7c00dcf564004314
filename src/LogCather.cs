/*
 * A static instance set in Awake receives Unity's log callback until it is destroyed. An entry
 * repeats only when both its message and its stack match.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Catches every log into errors, warnings and plain logs; a repeat raises the entry's count.
/// </summary>
public class LogCather : MonoBehaviour
{
    public static LogCather instance;

    public List<LogCatherItem> errorOutput = new List<LogCatherItem>();
    public List<LogCatherItem> warningOutput = new List<LogCatherItem>();
    public List<LogCatherItem> logOutput = new List<LogCatherItem>();

    void Awake()
    {
        instance = this;
        Application.logMessageReceived += HandleLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string log, string stack, LogType type)
    {
        // Only Log and Warning have lists of their own; Error, Assert and Exception all go to
        // errorOutput.
        List<LogCatherItem> output = type == LogType.Log ? logOutput : type == LogType.Warning ? warningOutput : errorOutput;
        // Each message is searched linearly, and the same message with a different stack becomes a
        // separate entry.
        LogCatherItem item = output.Find(i => i.log == log && i.stack == stack);
        if (item != null)
        {
            item.count++;
        }
        else
        {
            output.Add(new LogCatherItem { log = log, stack = stack, count = 1 });
        }
    }
}

public class LogCatherItem
{
    public string log;
    public string stack;
    public int count;
}

/*
 * Computes countdowns and catch-up from tick stamps saved in RuntimeDataManager's data, measured
 * against the device's local clock. Awake stores the static instance, and SetTimeScale runs its
 * coroutines on that instance, so a TimeManager must have run Awake before that call.
 * RecalculateArenaTower and RecalculateIsNewGift change the saved data and call SaveData
 * themselves.
 */
using UnityEngine;
using System;
using System.Collections;

public class TimeManager : MonoBehaviour
{
    public static TimeManager instance;

    public static bool isDisconnet
    {
        get { return Application.internetReachability == NetworkReachability.NotReachable; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Seconds until the next arena tower ticket.
    /// </summary>
    public static double GetArenaTowerTicketTimeDif()
    {
        return Config.ARENATOWER_TICKET_REFILL_SEC - SecondsSince(RuntimeDataManager.arenaTowerData.lastTicketTicks);
    }

    /// <summary>
    /// Seconds until the daily missions refresh; 0 or less when due.
    /// </summary>
    public static double GetDailyMissionTimeDif()
    {
        return TimeSpan.FromDays(1).TotalSeconds - SecondsSince(RuntimeDataManager.dailyMissionData.lastRefreshTicks);
    }

    static double SecondsSince(long ticks)
    {
        // Both sides are local time, so the stored ticks must come from DateTime.Now as well.
        // Otherwise the difference is off by the time zone offset.
        return (DateTime.Now - new DateTime(ticks)).TotalSeconds;
    }

    public static string FormatTimeBySec(double sec)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(sec, 0));
        // TotalHours keeps counting past a day, so 90061 seconds gives 25:01:01. Negative input
        // shows 00:00:00.
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    /// <summary>
    /// With a duration, the time scale goes back to 1 after that many real seconds.
    /// </summary>
    public static void SetTimeScale(float value, float duration = 0f)
    {
        Time.timeScale = value;
        // Any pending reset is stopped first, so an earlier duration cannot undo a newer call.
        // This also stops every other coroutine on this object.
        instance.StopAllCoroutines();
        if (duration > 0f)
        {
            instance.StartCoroutine(DoResetTimeScale(duration));
        }
    }

    static IEnumerator DoResetTimeScale(float duration)
    {
        yield return new WaitForSecondsRealtime(duration);
        Time.timeScale = 1f;
    }

    public void RecalculateArenaTower()
    {
        RuntimeData_ArenaTower arenaData = RuntimeDataManager.arenaTowerData;
        if (arenaData.curTicket >= Config.ARENATOWER_TICKET_MAX)
        {
            return;
        }
        // Counts the whole refill periods since the stamp, then moves the stamp forward by exactly
        // those periods so leftover time carries over. With a 600 s period and 1500 s elapsed,
        // refilled is 2 and the next ticket needs 300 s more.
        int refilled = (int)(SecondsSince(arenaData.lastTicketTicks) / Config.ARENATOWER_TICKET_REFILL_SEC);
        if (refilled > 0)
        {
            arenaData.curTicket = Math.Min(arenaData.curTicket + refilled, Config.ARENATOWER_TICKET_MAX);
            arenaData.lastTicketTicks += TimeSpan.FromSeconds(refilled * Config.ARENATOWER_TICKET_REFILL_SEC).Ticks;
            arenaData.SaveData();
        }
    }

    public void RecalculateIsNewGift()
    {
        RuntimeData_World world = RuntimeDataManager.worldData;
        if (SecondsSince(world.lastGiftTicks) >= TimeSpan.FromDays(1).TotalSeconds)
        {
            world.isNewGift = true;
            world.SaveData();
        }
    }
}

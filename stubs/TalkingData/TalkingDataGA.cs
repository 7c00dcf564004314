// Stand-in for the TalkingData analytics SDK: it logs each event it is told.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnEvent(string eventId, Dictionary<string, object> parameters)
    {
        Debug.Log("[TalkingData] " + eventId + " " + string.Join(",", parameters.Select(kv => kv.Key + "=" + kv.Value)));
    }
}

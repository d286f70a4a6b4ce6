// Stands in for the GameAnalytics SDK (namespace GameAnalyticsSDK): keeps every event it is given in
// GameAnalytics.Events (tests read it) and logs it. The GA*Integration classes live in src/.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined = 0, Start = 1, Complete = 2, Fail = 3 }
    public enum GAResourceFlowType { Undefined = 0, Source = 1, Sink = 2 }

    public static class GameAnalytics
    {
        public static readonly List<string> Events = new List<string>();

        public static void Initialize() { }
        public static void NewDesignEvent(string eventName) => Add("design:" + eventName);
        public static void NewProgressionEvent(GAProgressionStatus status, string p1, string p2, string p3) =>
            Add($"progression:{status}:{p1}:{p2}:{p3}");
        public static void NewProgressionEvent(GAProgressionStatus status, string p1, string p2, string p3, int score) =>
            Add($"progression:{status}:{p1}:{p2}:{p3}:{score}");
        public static void NewResourceEvent(GAResourceFlowType flow, string currency, float amount, string itemType, string itemId) =>
            Add($"resource:{flow}:{currency}:{amount}:{itemType}:{itemId}");

        static void Add(string e)
        {
            Events.Add(e);
            Debug.Log("GA " + e);
        }
    }
}

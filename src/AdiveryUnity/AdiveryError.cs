/*
 * Event argument types carrying the placement id for an ad error reason or a reward outcome.
 */
using System;
using UnityEngine;

namespace AdiveryUnity
{
    public class AdiveryError : EventArgs
    {
        public string PlacementId;
        public string Reason;
    }
    public class AdiveryReward : EventArgs
    {
        public string PlacementId;
        public bool IsRewarded;
    }
}

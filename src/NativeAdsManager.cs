/*
 * Holds the Adivery placement ID for native ads and has no behavior.
 */
using UnityEngine;

public class NativeAdsManager : MonoBehaviour
{
    public string native_Id = "YOUR_ADIVERY_NATIVE_PLACEMENT_ID";
}

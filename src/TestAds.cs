/*
 * Requests a video from VidioManager on click and prints whether the callback reported success or
 * failure.
 */
using UnityEngine;

public class TestAds : MonoBehaviour
{
    public void OnClick() {

        VidioManager.Instance.PlayVideo((r) => {
            if (r)
            {
                print("SuccessAds");
            }
            else
            {
                print("failAds");
            }
        });
    }
}

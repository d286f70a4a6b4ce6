/*
 * Deactivates its own GameObject when DeActive is called.
 */
using UnityEngine;
public class Rope : MonoBehaviour
{
    public void DeActive() {
        gameObject.SetActive(false);
    }
}

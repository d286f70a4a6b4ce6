/*
 * Singleton-style component that shows or hides its own GameObject. Until Awake registers the live
 * object, Instance falls back to a scene search.
 */
using UnityEngine;

public class ErrorBuy : MonoBehaviour
{
    private static ErrorBuy _refrence;
    public static ErrorBuy Instance
    {
        get
        {
            if(_refrence == null)
                _refrence = FindObjectOfType<ErrorBuy>();
            return _refrence;

        }
    }

    private void Awake()
    {
        _refrence = this;
    }
    public void Active()
    {
        this.gameObject.SetActive(true);
    }
    public void DeActive()
    {
        this.gameObject.SetActive(false);
    }
}

/*
 * A singleton popup. Active and Deactive toggle obj, and both the OK button and the surrounding
 * click area close it through OnClickExit. These handlers are subscribed only while the component
 * is enabled.
 */
using UnityEngine;


public class Core_MassageDonotExistAds : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this. Instance searches the scene only when it is read before Awake.
    /// </summary>
    public static Core_MassageDonotExistAds _refrence;
    public GameObject obj;
    public Clickable_Ui okClick;
    public Clickable_Ui clickEnvornment;
    public static Core_MassageDonotExistAds Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<Core_MassageDonotExistAds>();
            }
            return _refrence;
        }
    }
    void Awake()
    {
        _refrence = this;
    }
    void OnEnable()
    {
        okClick.a_onClick += OnClickExit;
        clickEnvornment.a_onClick += OnClickExit;
    }
    void OnDisable()
    {
        okClick.a_onClick -= OnClickExit;
        clickEnvornment.a_onClick -= OnClickExit;
    }
    public void Active()
    {
        obj.SetActive(true);
    }
    public void Deactive()
    {
        obj.SetActive(false);
    }
    public void OnClickExit()
    {
        Deactive();
    }
}

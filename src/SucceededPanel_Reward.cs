/*
 * Base class for one reward row, which toggles its object and shows an amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class SucceededPanel_Reward : MonoBehaviour
{
    [SerializeField] protected GameObject obj;
    [SerializeField] protected Text value;

    public virtual void LoadingBeforeStartGame()
    {
        SetActive(false, 0);
    }
    public virtual void LoadingBeforeEndGame()
    {

    }
    public void SetValue(string _text)
    {
        value.text = _text;
    }

    /// <summary>
    /// The text is rewritten only when showing, so a hidden row keeps its last amount until it is
    /// shown again.
    /// </summary>
    public virtual void SetActive(bool _bool, int _value)
    {
        obj.SetActive(_bool);

        if (_bool)
        {
            SetValue(_value.ToString());
        }
    }
}

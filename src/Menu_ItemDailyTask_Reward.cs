/*
 * Shows one reward: SetInfo puts the sprite on the image and writes the amount after a fixed
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
public class Menu_ItemDailyTask_Reward : MonoBehaviour
{
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== referance
    //::::::::::::::::::::::::::::::::::::::::
    [SerializeField] Image image = null;
    [SerializeField] Text value = null;
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Loading
    //::::::::::::::::::::::::::::::::::::::::
    public void LoadingBeforeStartMenu()
    {

    }
    public void LoadingBeforeEndMenu()
    {

    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Setinformation
    //::::::::::::::::::::::::::::::::::::::::
    public void SetInfo(Sprite _sprite,int _value)
    {
        image.sprite = _sprite;
        // The fixed label ends with a space, so a value of 5 shows as the label, a space, then 5.
        value.text = "ﺱﺎﻤﻟﺍ " + _value;
    }

}

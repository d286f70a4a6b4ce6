using UnityEngine;
[CreateAssetMenu(menuName ="Dataset/Color")]
public class DataSet_TypeColor : ScriptableObject
{
    public NameColor  nameColor;
    public string     persianName;
    public Color      color;
    public enum NameColor
    {
        Green,         // سبز
        Yellow,        // زرد
        Black,         // مشکی 
        White,         // سفید
        Gray,          // خاکستری
        Red,           //قرمز
        SkyBlue,       // آبی آسمانی
        DarkBlue,      // آبی تیره
        blueGray,      // خاکستری آبی
        CherryRed,     // زرشکی
        NavyBlue,      // سرمه ای
        Orange,        // نارنجی  
        Silver         //نقره ای
    }

}

/// <summary>
/// نوشته ای در کلاس تظوریال نوشته شود یک پایگاه تابعی از اتمام استخر واحدها ساخته شود
/// </summary>
public class Tutorial_010 : Tutorial
{
    public override void OnClick()
    {
        base.OnClick();
    }
}

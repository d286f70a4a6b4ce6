// Stands in for PersianLang, an outside text-shaping helper for the renderer: text is returned unchanged,
// lines are counted by line breaks.
public class PersianLang
{
    static PersianLang instance;
    public static PersianLang Instance => instance ?? (instance = new PersianLang());

    public string GetText(string text) => text;
    public string GetLines(string text) => text;
    public int GetCountLines(string text) => string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;
}

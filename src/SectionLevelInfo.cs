/*
 * Base for level info sub-panels. SetInformation here only shows the panel and is virtual so
 * subclasses can fill it, and the start and end hooks forward to a ShowerInfoByClick.
 */
using UnityEngine;
using UnityEngine.UI;
public class SectionLevelInfo : MonoBehaviour
{
    [SerializeField]
    protected Image image;

    [SerializeField]
    protected Text txtInfo;

    [Header("ShoweInfo")]
    public ShowerInfoByClick showerInfo;

    /// <summary>
    /// Looks up the InfoLevel singleton on every access instead of caching it.
    /// </summary>
    public InfoLevel infoLevel
    {
        get { return InfoLevel.Instance; }
    }

    /// <summary>
    /// Whenever this panel is disabled, any info shown by the shower is closed; showerInfo is
    /// null-checked here.
    /// </summary>
    private void OnDisable()
    {
        if (showerInfo != null)
        {
            showerInfo.DeActiveShowerInfo();
        }
    }

    /// <summary>
    /// Unlike OnDisable, this uses showerInfo without a null check, so it must be assigned before
    /// this runs. Passing true also hides the panel.
    /// </summary>
    public virtual void LoadingBeforeStartGame(bool _Deactive)
    {
        showerInfo.LoadingBeforeStartGame();
        if (_Deactive)
        {
            SetActive(false);
        }

    }

    public virtual void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }


    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }

    public virtual void SetInformation(Dataset_Level _dataLevel)
    {
        SetActive(true);
    }
}

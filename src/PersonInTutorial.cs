/*
 * Shows one tutorial character's speech bubble. Show stores the per-character time, sets the
 * OK-button mode and starts a typewriter reveal of the dialog text. It then plays a sound and
 * resizes the bubble by line count, moving it as well for side characters. Update advances the
 * reveal on unscaled time, so it runs while the game is paused, lets a mouse click finish it
 * early, and shows the OK button at the end if the dialog asked for one. The OK click is
 * subscribed in OnEnable and unsubscribed in OnDisable, and it forwards to the callback given to
 * Show.
 */
using UnityEngine;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;
using static LantaLin.SpecialData;
using UnityEngine.UI;
using LantaLin;

public class PersonInTutorial : MonoBehaviour
{
    [Header("Person")]
    [SerializeField] private GameObject obj;
    [SerializeField] private Transform tr;

    [Header("Dubble")]
    [SerializeField] Text txtBubble;
    [SerializeField] RectTransform rectTransformBubble;
    [SerializeField] RectTransform rectTransformText;
    [SerializeField] Vector2 firstScaleBubble;
    [SerializeField] Vector2 firstScaleText;
    [SerializeField] bool activeShowText;
    [SerializeField] float unitExtraBubble_whitOk;
    [SerializeField] float unitExtraText_WhitOk;
    [SerializeField] float unitExtraBubble_whitOutOk;
    [SerializeField] float unitExtraText_WhitOutOk;
    /// <summary>
    /// tShowText counts elapsed seconds, and fShowText is the reveal fraction, normally 0 to 1; a
    /// click sets it to 1.2 to end the reveal.
    /// </summary>
    private float tShowText;
    private float fShowText;
    /// <summary>
    /// Holds seconds per character until SetInfoText multiplies it by the text length, which makes
    /// it the total reveal time.
    /// </summary>
    private float timeLeftForText;
    private int lengthShowText;
    private float lengthText;
    private string fullText;

    [Header("Sound")]
    public LantaLin.SpecialData.Sound.Sfx sfx_active;
    [Header("Sound")]
    public LantaLin.SpecialData.Sound.Sfx sfx_Click;

    [Header("OkButton")]
    [SerializeField] GameObject obj_Ok;
    [SerializeField] Clickable_Ui clickable_Ui_Ok;

    private bool isActiveOkButton;
    private int _count;

    /// <summary>
    /// Show assigns this directly, so each call replaces any earlier subscriber instead of adding
    /// one.
    /// </summary>
    public event System.Action a_OnClickOk;

    private void OnEnable()
    {
        clickable_Ui_Ok.a_onClick += OnClickOk;
    }

    private void OnDisable()
    {
        clickable_Ui_Ok.a_onClick -= OnClickOk;

    }

    private void Update()
    {
        if (activeShowText)
        {
            // Example: 0.05 s per character and 40 characters give 2 s; at 0.5 s the fraction is
            // 0.25, so 10 characters show. Mathf.Lerp clamps the fraction, so the prefix never
            // exceeds the text length. Each frame the prefix is passed again through PersianLang's
            // GetText and GetLines.
            if (fShowText <= 1)
            {
                tShowText += Time.unscaledDeltaTime;
                fShowText = tShowText / timeLeftForText;

                lengthShowText = (int)Mathf.Lerp(0, lengthText, fShowText);
                // A click during the reveal shows the full text and pushes the fraction past 1, so
                // the next frame takes the finishing branch.
                if (Input.GetMouseButtonDown(0))
                {
                    lengthShowText = (int)lengthText;
                    fShowText = 1.2f;

                }
                string shortText = fullText.Substring(0, lengthShowText);
                txtBubble.text = PersianLang.Instance.GetLines(PersianLang.Instance.GetText(shortText));
            }
            else
            {
                // Runs once per reveal: it shows OK if wanted, stops the reveal and zeroes the
                // timers.
                if (isActiveOkButton)
                {
                    obj_Ok.SetActive(true);
                }
                activeShowText = false;

                tShowText = fShowText = 0;
            }
        }
    }

    public void LoadingBeforeStartGame()
    {

    }

    public void LoadingBeforeEndGame()
    {

    }

    public void Show(float _timeLeftForText, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        // Must be stored before SetInfoBubble, because SetInfoText multiplies this value by the
        // text length.
        timeLeftForText = _timeLeftForText;


        a_OnClickOk = _a_OnClickOk;

        // OK mode is set before sizing, because both sizing methods choose their per-line
        // increments from isActiveOkButton.
        SetInfoOkButton(_dialog.isactiveOk);
        SetInfoBubble(_dialog.text);
        if (PersianLang.Instance != null)
        {
            // If PersianLang.Instance is null, _count keeps the value from the previous dialog.
            _count = PersianLang.Instance.GetCountLines(_dialog.text);
        }
        PlaySfxSound(sfx_active);
        // The custom-position character is only resized; side characters also have the bubble
        // moved to posCube.
        if (_dialog.activeCustomPosPerson)
            SetScaleBubble(_count);
        else
            SetScaleAndPosBubble(_count, _dialog.posCube);
    }

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }
    public void SetPos(Vector3 _pos)
    {
        tr.localPosition = _pos;
    }

    public void SetInfoBubble(string _description)
    {
        SetInfoText(_description);
    }

    public void SetTextBubble(string _description)
    {
        txtBubble.text = PersianLang.Instance.GetLines(_description);
    }

    /// <summary>
    /// Starts from the base sizes each call, then adds line count times the increment to the
    /// height. Example: base 100, 3 lines, increment 20 gives 160.
    /// </summary>
    public void SetScaleAndPosBubble(int _countLine, Vector3 _posCube)
    {
        rectTransformBubble.sizeDelta = firstScaleBubble;
        rectTransformText.sizeDelta = firstScaleText;

        if (isActiveOkButton)
        {
            rectTransformBubble.sizeDelta = new Vector2(rectTransformBubble.sizeDelta.x, rectTransformBubble.sizeDelta.y + (_countLine * unitExtraBubble_whitOk));
            rectTransformText.sizeDelta = new Vector2(rectTransformText.sizeDelta.x, rectTransformText.sizeDelta.y + (_countLine * unitExtraText_WhitOk));
        }
        else
        {
            rectTransformBubble.sizeDelta = new Vector2(rectTransformBubble.sizeDelta.x, rectTransformBubble.sizeDelta.y + (_countLine * unitExtraBubble_whitOutOk));
            rectTransformText.sizeDelta = new Vector2(rectTransformText.sizeDelta.x, rectTransformText.sizeDelta.y + (_countLine * unitExtraText_WhitOutOk));
        }

        // posCube is a Vector2 in Dialog, so it arrives here with z set to 0.
        rectTransformBubble.localPosition = _posCube;
    }

    public void SetScaleBubble(int _countLine)
    {
        rectTransformBubble.sizeDelta = firstScaleBubble;
        rectTransformText.sizeDelta = firstScaleText;

        if (isActiveOkButton)
        {
            rectTransformBubble.sizeDelta = new Vector2(rectTransformBubble.sizeDelta.x, rectTransformBubble.sizeDelta.y + (_countLine * unitExtraBubble_whitOk));
            rectTransformText.sizeDelta = new Vector2(rectTransformText.sizeDelta.x, rectTransformText.sizeDelta.y + (_countLine * unitExtraText_WhitOk));
        }
        else
        {
            rectTransformBubble.sizeDelta = new Vector2(rectTransformBubble.sizeDelta.x, rectTransformBubble.sizeDelta.y + (_countLine * unitExtraBubble_whitOutOk));
            rectTransformText.sizeDelta = new Vector2(rectTransformText.sizeDelta.x, rectTransformText.sizeDelta.y + (_countLine * unitExtraText_WhitOutOk));
        }
    }

    /// <summary>
    /// Restarts the reveal from zero for new text, and hides OK until the reveal ends.
    /// </summary>
    public void SetInfoText(string _text)
    {
        fullText = _text;
        lengthText = fullText.Length;
        timeLeftForText *= lengthText;
        tShowText = fShowText = 0;

        activeShowText = true;
        obj_Ok.SetActive(false);
    }

    public void SetInfoOkButton(bool _isActive)
    {
        isActiveOkButton = _isActive;
    }

    /// <summary>
    /// Runs the callback first, then plays the click sound.
    /// </summary>
    public void OnClickOk()
    {

        if (a_OnClickOk != null)
        {
            a_OnClickOk();
        }
        PlaySfxSound(sfx_Click);
    }
    public void PlaySfxSound(Sfx _sfx)
    {
        SoundController.Instance.Play((int)_sfx);
    }
}

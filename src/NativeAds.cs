/*
 * Shows one native ad: Awake creates the ad from the manager's id, hooks taps to OnClick and
 * starts loading. Once loaded, the ad's description and icon fill the text and image, and each tap
 * records a click. OnDestroy removes the tap handler.
 */
using UnityEngine;
using UnityEngine.UI;
using AdiveryUnity;
using RTLTMPro;

public class NativeAds : MonoBehaviour
{
    public NativeAdsManager nativeAdsManager;
    public Image icon;
    public RTLTextMeshPro rtlText;
    public Clickable_Ui clickable_Ui;

    NativeAd native;
    public void Awake()
    {
        native = new NativeAd(nativeAdsManager.native_Id);
        clickable_Ui.a_onClick += OnClick;
        native.LoadAd();
    }
    private void OnDestroy()
    {
        clickable_Ui.a_onClick -= OnClick;
    }
    public void OnNativeAdLoaded()
    {
        print("Native ad headline: " + native.GetHeadline());
        SetDescription();
        SetImage();
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void SetImage()
    {
        // Without an icon texture, the Image keeps its current sprite.
        if (native.GetIconTexture2D() != null)
        {
            icon.sprite = ConvertToSprite(native.GetIconTexture2D());
        }

    }
    public void SetDescription()
    {
        rtlText.text = native.GetDescription();
    }

    public void OnClick()
    {
        print("GetCallToAction===" + native.GetCallToAction());
        native.RecordClick();
    }

    public Sprite ConvertToSprite(Texture2D texture)
    {
        // Uses the whole texture, a centred pivot and 100 pixels per unit, so a 200x200 icon
        // becomes a 2x2 unit sprite.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
    }

}

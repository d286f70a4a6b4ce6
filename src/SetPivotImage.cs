/*
 * Sets this RectTransform's pivot to match the pivot of its Image's sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetPivotImage : MonoBehaviour
{
    public RectTransform rect;
    public Sprite sprite;

    [ContextMenu("SetPivot")]
    public void SetPivot()
    {
        rect = gameObject.GetComponent<RectTransform>();
        sprite = gameObject.GetComponent<Image>().sprite;

        // Sprite.pivot is in pixels, so dividing by the sprite rect size normalizes it; e.g. a
        // pivot of (50, 25) on a 100x100 sprite gives (0.5, 0.25).
        rect.pivot = sprite.pivot / sprite.rect.size;
    }
    /// <summary>
    /// Applies the same pivot, then puts the rect at its parent's origin shifted by _offset.
    /// </summary>
    public void SetPivot(Vector3 _offset)
    {
        rect = gameObject.GetComponent<RectTransform>();
        sprite = gameObject.GetComponent<Image>().sprite;

        rect.pivot = sprite.pivot / sprite.rect.size;
        rect.localPosition = Vector3.zero;
        rect.localPosition += _offset;
    }

}

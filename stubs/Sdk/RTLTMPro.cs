// Stands in for RTLTMPro.RTLTextMeshPro (right-to-left TextMeshPro text): a UI text component.
namespace RTLTMPro
{
    public class RTLTextMeshPro : UnityEngine.UI.Text { }
}

// Stands in for UnityEngine.AnimationCurve: with no key data here, the linear curve 0..1 (clamped).
namespace UnityEngine
{
    [System.Serializable]
    public class AnimationCurve
    {
        public float Evaluate(float time) => Mathf.Clamp01(time);
    }
}

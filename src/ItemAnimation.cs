/*
 * Plays short LeanTween scale and color effects on its own GameObject. Init records the local
 * scale once, and every scale tween multiplies that base. Each effect sets a busy flag that drops
 * further calls of the same kind until its last tween completes. Scale and color use separate
 * flags, so one of each can run at the same time.
 */
using UnityEngine;
public class ItemAnimation : MonoBehaviour
{
    private bool isBouncing;

    #region ColorChange
    private GameObject _gameObject;
    private Vector3 scale;
    private bool isInit;

    private void Start()
    {
        Init();
    }
    #endregion

    /// <summary>
    /// Idempotent; both Start and each effect call it, so an effect triggered before Start still
    /// has a base scale.
    /// </summary>
    private void Init()
    {
        if (isInit) return;
        isInit = true;
        scale = Vector3.zero;
        _gameObject = null;
        _gameObject = gameObject;
        scale = transform.localScale;
    }

    /// <summary>
    /// Three chained tweens: up to 1.3x in 0.1 s, down to 0.8x in 0.1 s, then back to 1x in 0.05 s,
    /// for 0.25 s in all.
    /// </summary>
    public void Bounce()
    {
        if (isBouncing) return;
        Init();

        isBouncing = true;

        LeanTween.scale(gameObject, scale * 1.3f, .1f).setOnComplete(() =>
        {
            LeanTween.scale(_gameObject, scale * .8f, .1f).setOnComplete(() =>
            {
                LeanTween.scale(_gameObject, scale * 1f, .05f).setOnComplete(() =>
                {
                    isBouncing = false;
                });
            });
        });
    }

    private bool isColoring;
    /// <summary>
    /// Tints to the color over 0.2 s, then back to white over 0.1 s; a call made while this runs is
    /// dropped, not queued.
    /// </summary>
    public void ChangeColor(Color color)
    {
        if (isColoring) return;
        Init();
        isColoring = true;
        LeanTween.color(_gameObject, color, .2f).setOnComplete(() =>
        {
        LeanTween.color(_gameObject,Color.white, .1f).setOnComplete(() =>
        {
            isColoring = false;
        });
        });
    }
    /// <summary>
    /// Tints over 0.2 s, holds the same color another 0.1 s, then fades to transparent white over
    /// 0.2 s and only then invokes end. When a color effect is already running, the call returns
    /// and end never runs.
    /// </summary>
    public void ChangeColorWithAlpha(Color color, System.Action end = null)
    {
        if (isColoring) return;
        Init();
        isColoring = true;
        LeanTween.color(_gameObject, color, .2f).setOnComplete(() =>
        {
            LeanTween.color(_gameObject, color, .1f).setOnComplete(() =>
            {
                LeanTween.color(_gameObject, new Color(1,1,1,0), .2f).setOnComplete(() =>
                {
                    isColoring = false;
                    end?.Invoke();
                });
            });
        });
    }

    /// <summary>
    /// Snaps to zero scale, grows to bigScale over 0.6 s, holds for 0.1 s, then settles at the base
    /// scale in 0.05 s. A call with no arguments binds to the parameterless Bounce, so reaching
    /// this overload needs an explicit value.
    /// </summary>
    public void Bounce(float bigScale = 1.3f)
    {
        if (isBouncing) return;
        Init();

        isBouncing = true;

        LeanTween.scale(gameObject, scale * 0f, 0).setOnComplete(() =>
        {
            LeanTween.scale(_gameObject, scale * bigScale, .6f).setOnComplete(() =>
            {
                LeanTween.scale(_gameObject, scale * bigScale, .1f).setOnComplete(() =>
                {
                    LeanTween.scale(_gameObject, scale * 1f, .05f).setOnComplete(() =>
                    {
                        isBouncing = false;
                    });
                });
            });
        });
    }
}

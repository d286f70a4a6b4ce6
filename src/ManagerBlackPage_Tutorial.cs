/*
 * Frames a target rectangle with four panels (left, right, up and down) that cover everything
 * around it and leave a gap over the target. SetInfo copies the target's rotation and size into
 * goalRectTransform and moves it onto the target's position, then Calculate lays the panels out
 * from it. Update calls Calculate again every frame while a goal is set, so the frame follows any
 * change to the goal. A null target sets the Animator's "DeActive" bool instead. Active runs the
 * callback that SetInfo stored.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class ManagerBlackPage_Tutorial : MonoBehaviour
{
    public System.Action a_WhenActive;

    public Animator an;
    public RectTransform leftPage;
    public RectTransform rightPage;
    public RectTransform upPage;
    public RectTransform downPage;
    public RectTransform goalRectTransform;
    public RectTransform goalRectTransform_Test;
    public RectTransform trMainParent;
    public Image imageRectTarget;

    public float halfWidthGoal;
    public float halfHeightGoal;


    public float halfWidthLeftPage;
    public float halfWidthRightPage;

    public void LoadingBeforeStartGame()
    {
        DeActive();
    }

    public void LoadingBeforeEndGame()
    {

    }

    private void Update()
    {
        if (goalRectTransform != null)
        {
            Calculate();
        }
    }

    public void SetInfo(RectTransform _goalRectTransform, System.Action _a_Active)
    {
        if (_goalRectTransform == null)
        {
            DeActiveAnimation();
            return;
        }

        a_WhenActive = _a_Active;

        goalRectTransform_Test = _goalRectTransform;
        ChangeParentGoal(_goalRectTransform);
        ChangeParentGoal(_goalRectTransform);

        goalRectTransform.localRotation = _goalRectTransform.localRotation;
        goalRectTransform.sizeDelta = new Vector2(_goalRectTransform.rect.width, _goalRectTransform.rect.height);

        Calculate();

        // Turning the object off and on again restarts its enable cycle, and with it the Animator,
        // even when the object was already active.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void ChangeParentGoal(RectTransform _rTr)
    {
        // With the target as parent, a zero anchoredPosition puts the goal on the target's anchor.
        // The parent setter keeps world position, so the goal stays there after it moves back
        // under trMainParent.
        goalRectTransform.parent = _rTr;
        goalRectTransform.anchoredPosition = Vector2.zero;

        SetMainParentTrGoal();
    }

    public void SetMainParentTrGoal()
    {
        goalRectTransform.parent = trMainParent;
    }

    public void Active()
    {
        a_WhenActive?.Invoke();
    }

    public void DeActive()
    {
        gameObject.SetActive(false);
    }

    public void DeActiveAnimation()
    {
        an.SetBool("DeActive", true);
    }

    public void Calculate()
    {
        // This must run first, because every later step reads halfWidthGoal and halfHeightGoal.
        // The scale steps for the up and down pages run after their position steps: the position
        // steps set only y, and the scale steps set x.
        SetScaleGoal();
        SetPosRightPage();
        SetPosLeftPage();
        SetPosUpPage();
        SetPosDownPage();
        SetScaleUpPage();
        SetScaleDownPage();
    }

    public void SetScaleGoal()
    {
        halfWidthGoal = goalRectTransform.rect.width / 2f;
        halfHeightGoal = goalRectTransform.rect.height / 2f;
    }

    public void SetPosRightPage()
    {
        halfWidthRightPage = rightPage.rect.width / 2f;

        // The right page's left edge meets the goal's right edge. For example, a page 400 wide and
        // a goal 100 wide at x 30 give 200 + 50 + 30 = 280, so the page's edge sits at 80, which
        // is 30 + 50. This assumes centred pivots.
        float posX = halfWidthRightPage + halfWidthGoal + goalRectTransform.anchoredPosition.x;

        rightPage.anchoredPosition = new Vector2(posX, rightPage.anchoredPosition.y);
    }

    public void SetPosLeftPage()
    {
        halfWidthLeftPage = leftPage.rect.width / 2f;

        // This mirrors the right page. With the same numbers, 30 - (200 + 50) = -220, so the
        // page's right edge sits at -20, the goal's left edge.
        float posX = goalRectTransform.anchoredPosition.x - (halfWidthLeftPage + halfWidthGoal);

        leftPage.anchoredPosition = new Vector2(posX, leftPage.anchoredPosition.y);
    }

    public void SetPosUpPage()
    {
        // Puts the up page's bottom edge on the goal's top edge: goal y plus half the page height
        // plus half the goal height.
        float _posY = goalRectTransform.anchoredPosition.y + ((upPage.rect.height / 2) + halfHeightGoal);
        upPage.anchoredPosition = new Vector2(upPage.anchoredPosition.x, _posY);
    }

    public void SetScaleUpPage()
    {
        // The up page becomes exactly as wide as the goal and centred on it. The side pages cover
        // the full height at the sides, and the up page fills only the column above the goal.
        upPage.sizeDelta = new Vector2(goalRectTransform.rect.width, upPage.rect.height);
        upPage.anchoredPosition = new Vector2(goalRectTransform.anchoredPosition.x, upPage.anchoredPosition.y);
    }

    public void SetScaleDownPage()
    {
        downPage.sizeDelta = new Vector2(goalRectTransform.rect.width, downPage.rect.height);
        downPage.anchoredPosition = new Vector2(goalRectTransform.anchoredPosition.x, downPage.anchoredPosition.y);
    }

    public void SetPosDownPage()
    {
        // This mirrors the up page: the down page's top edge meets the goal's bottom edge.
        float _posY = goalRectTransform.anchoredPosition.y - ((downPage.rect.height / 2) + halfHeightGoal);
        downPage.anchoredPosition = new Vector2(downPage.anchoredPosition.x, _posY);
    }
}

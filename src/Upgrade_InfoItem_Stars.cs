/*
 * Lights a row of stars for a level index. The first index entries of onStars are active, and
 * every entry of offStars from index onward is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpGrade_InfoItem_Stars : MonoBehaviour
{
    [SerializeField]
    private GameObject[] onStars;
    [SerializeField]
    private GameObject[] offStars;

    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }

    public void SetInformation(int _index)
    {
        // For example, with 5 stars and index 2, onStars 0 and 1 and offStars 2, 3 and 4 are
        // active.
        SetActiveOnStars(_index);
        SetActiveOffStars(_index);
    }
    public void SetActiveOnStars(int _index)
    {
        for (int i=0;i<onStars.Length ;i++)
        {
            // Every star is switched off first, so lowering the index clears stars that were lit
            // before.
            onStars[i].SetActive(false);
        }
        // _index must not exceed onStars.Length.
        for (int i=0;i<_index ;i++)
        {
            onStars[i].SetActive(true);
        }
    }
    public void SetActiveOffStars(int _index)
    {
        for (int i = 0; i < offStars.Length; i++)
        {
            offStars[i].SetActive(false);
        }

        // When _index is at or beyond offStars.Length, no off star is shown.
        for(int i = offStars.Length-1; i >= _index; i--)
        {
            offStars[i].SetActive(true);
        }
    }
}

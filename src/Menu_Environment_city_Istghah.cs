/*
 * Shows an upgrade object once a level requirement is met and raises a_OnClickUpgrade when its
 * Clickable_Ui is clicked while enabled; its start and end calls do nothing.
 */
using UnityEngine;
public class Menu_Environment_city_Istghah : MonoBehaviour
{
    [SerializeField] private GameObject objUpgrade;
    [SerializeField] private Clickable_Ui b_Upgrade;
    [SerializeField] private int RequireLevelNumber;
    public event System.Action a_OnClickUpgrade;
    private void OnEnable()
    {
        b_Upgrade.a_onClick += OnClickUpGrade;
    }

    private void OnDisable()
    {
        b_Upgrade.a_onClick -= OnClickUpGrade;
    }

    public void LoadingBeforeStartGame()
    {
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetInfoLevel(int _indexLevel)
    {
        // Example: with RequireLevelNumber 3, level 3 or higher shows objUpgrade and level 2 hides
        // it.
        if(RequireLevelNumber<=_indexLevel)
        {
            SetActiveObjUpgrade(true);
        }
        else
        {
            SetActiveObjUpgrade(false);
        }
    }

    public void OnClickUpGrade()
    {
        if (a_OnClickUpgrade != null)
        {
            a_OnClickUpgrade();
        }
    }

    public void SetActiveObjUpgrade(bool _bool)
    {
        objUpgrade.SetActive(_bool);
    }
}

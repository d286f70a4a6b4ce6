/*
 * Grants timeFree of unlimited energy on each click of its UI element; EnergyManager adds that
 * time to any period still remaining.
 */
using UnityEngine;

public class FreeEnergy : MonoBehaviour
{
    [SerializeField] private Clickable_Ui clickable_Ui;
    [SerializeField] private int timeFree;

    EnergyManager energyManager => EnergyManager.Instance;
    private void OnEnable()
    {
        clickable_Ui.a_onClick += OnClick;
    }
    private void OnDisable()
    {
        clickable_Ui.a_onClick -= OnClick;

    }
    public void OnClick()
    {
        energyManager.ActiveUnLimitEnergy(timeFree);
    }
}

/*
 * Forwards Core's start, end and visibility calls to the component that shows the not-enough-gem
 * message.
 */
using UnityEngine;

public class Core_Gem : MonoBehaviour
{
    [SerializeField] private Core_MassageDoNotHaveGem massageDonothaveGem;
    public void LoadingBeforeStartGame()
    {
        massageDonothaveGem.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        massageDonothaveGem.LoadingBeforeEndGame();
    }
    public void SetActiveMassageDonotHaveGem(bool _bool)
    {
        massageDonothaveGem.SetActive(_bool);
    }
}

using UnityEngine;

public class Core_Gem : MonoBehaviour
{
    [SerializeField] private Core_MassageDoNotHaveGem massageDonothaveGem;
    public void LoadingBeforeStartGame()
    {
        massageDonothaveGem.LoadingBeforestartGame();
    }
    public void LoadingBeforeEndGame()
    {
        massageDonothaveGem.LoadingBeforeendGame();
    }
    public void SetActiveMassageDonotHaveGem(bool _bool)
    {
        massageDonothaveGem.SetActive(_bool);
    }
}

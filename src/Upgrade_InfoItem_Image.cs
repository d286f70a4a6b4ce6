/*
 * Shows the sprite of the selected upgrade level and passes the level index to the star row.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_InfoItem_Image : MonoBehaviour
{
    [SerializeField]
    private UpGrade_InfoItem_Stars stars;
    [SerializeField]
    private Image image;

   
    public void LoadingBeforeStartGame()
    {
        stars.LoadingBeforeStartGame();
        // The image is cleared at start so that no stale sprite shows before SetInfo.
        SetImage(null);
    }
    public void LoadingBeforeEndGame()
    {
        stars.LoadingBeforeEndGame();
    }
    

    public void SetInfo(Dataset_LevelUp.DataUpGrade _dataItem,int _index)
    {
        SetImage(_dataItem.Infos[_index].sprite);
        // The star count equals the level index, so level 0 shows no lit stars.
        stars.SetInformation(_index);
    }

    public void SetImage(Sprite _sprite)
    {
        image.sprite = _sprite;
    }
}

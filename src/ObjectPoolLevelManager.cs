using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class ObjectPoolLevelManager : MonoBehaviour {
    #region object
    /// <summary>
    /// prefab ด่าน
    /// </summary>
    [SerializeField]
    private GameObject Prefab;
    /// <summary>
    /// ระยะความยาว object pool
    /// </summary>
    [SerializeField]
    private int lengthObjectPool;
    /// <summary>
    /// object parent
    /// </summary>
    [SerializeField]
    private Transform parent;
    /// <summary>
    /// ตัว obj pool
    /// </summary>
    private List<GameObject> objPools;
    /// <summary>
    /// ตัว script level
    /// </summary>
    private List<Level> scripPools;
    #endregion

    /// <summary>
    /// เริ่ม loadingb before start
    /// </summary>
    public void LoadingBeforeStartMenu(Action<MetaLevels.SectionLevels.Level, DataCity, int> a_OnClickLevel) {
        MakeObjectPool(a_OnClickLevel);
    }

    /// <summary>
    /// จบ load
    /// </summary>
    public void LoadingBeforeEndMenu() {
        for (int i = 0; i < lengthObjectPool ; i++) {
            scripPools[i].LoadingBeforeEndGame();
        }
    }

    /// <summary>
    /// ทำ object pool
    /// </summary>
    public void MakeObjectPool(Action<MetaLevels.SectionLevels.Level , DataCity ,int> a_OnClickLevel) {
        objPools = new List<GameObject>();
        scripPools = new List<Level>();

        GameObject obj = null;
        Prefab.SetActive(false);
        for (int i = 0; i < lengthObjectPool ; i++) {
            obj = GameObject.Instantiate(Prefab, parent);
            obj.SetActive(false);
            objPools.Add(obj);
            scripPools.Add(obj.GetComponent<Level>());
            scripPools[scripPools.Count - 1].LoadingBeforeStartMenu();
            scripPools[scripPools.Count - 1].a_onClick += a_OnClickLevel;

        }
    }

    /// <summary>
    /// กำหนด level ตามลำดับ
    /// </summary>
    /// <param name="_dataLevel">ข้อมูล ด่าน</param>
    /// <param name="_datacity">ข้อมูล เมือง</param>
    /// <param name="_indexLevel">ลำดับ ของด่าน</param>
    public void GetLevel(MetaLevels.SectionLevels.Level _dataLevel, DataCity _datacity, int _indexLevel) {

        for (int i = 0; i < scripPools.Count; i++) {
            if (!scripPools[i].ReturnUsed()) {
                scripPools[i].SetInformation (_dataLevel, _datacity, _indexLevel);
                scripPools[i].SetTextMesh(_indexLevel.ToString());
                scripPools[i].SetActive(true);
                return;
            }

        }
    }
}

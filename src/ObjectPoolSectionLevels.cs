/*
 * Keeps two parallel pools of section entries, an "on" copy and an "off" copy for each slot,
 * cloned from two prefabs under two parents. Slot i in both lists describes the same section.
 * SetInformation redraws the layout: it hides everything, shows the off entries above the active
 * section index, shows the on entries from that index down to 0, and can refresh the stars. Only
 * on entries get the click callback. MakeObjectPool must run first, because every other method
 * indexes the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ObjectPoolSectionLevels : MonoBehaviour {
    #region object
    /// <summary>
    /// prefab แบบ true
    /// </summary>
    [SerializeField]
    private GameObject PrefabOn;
    /// <summary>
    /// prefabn แบบ false
    /// </summary>
    [SerializeField]
    private GameObject PrefabOff;

    /// <summary>
    /// เก็บ ข้อมูล ของ oon
    /// </summary>
    [SerializeField]
    private List<Menu_TotalLevels_SectionLevels> scripPools_On = new List<Menu_TotalLevels_SectionLevels>();

    /// <summary>
    /// เก็บข้อมูล ของ off
    /// </summary>
    [SerializeField]
    private List<Menu_TotalLevels_SectionLevels> scripPools_off = new List<Menu_TotalLevels_SectionLevels>();


    /// <summary>
    /// ระยะความยาว object pool
    /// </summary>
    [SerializeField]
    private int lengthObjectPool;

    /// <summary>
    /// parent on
    /// </summary>
    [SerializeField]
    private Transform parentOn;

    /// <summary>
    /// parent off
    /// </summary>
    [SerializeField]
    private Transform parentOff;
    #endregion

    /// <summary>
    /// เริ่ม loading before start
    /// </summary>
    public void LoadingBeforeStartMenu(Action<MetaLevels.SectionLevels, DataCity, int> a_OnClickLevel) {
        MakeObjectPool(a_OnClickLevel);
    }

    /// <summary>
    /// เริ่ม loading before start menu หลังทำserfces
    /// </summary>
    public void LoadingBeforeStartMenuAfterMake(int _indexActiveSection, int _lengthLevel) {
        // Draws the first layout, without a star refresh, once MakeLevel has filled the slots.
        SetInformation(_indexActiveSection, _lengthLevel);
    }


    /// <summary>
    /// จบ loading
    /// </summary>
    public void LoadingBeforeEndMenu() {
        // Loops up to lengthObjectPool, so the on list must hold that many entries. MakeObjectPool
        // guarantees this.
        for (int i = 0; i < lengthObjectPool; i++) {
            scripPools_On[i].LoadingBeforeEndMenu();
        }
    }
    /// <summary>
    /// ทำ object pool
    /// </summary>
    public void MakeObjectPool(Action<MetaLevels.SectionLevels, DataCity, int> a_OnClickLevel) {
        // Clearing drops the references to earlier entries but does not destroy their game
        // objects.
        scripPools_On.Clear();
        scripPools_off.Clear();
        GameObject objOn = null;
        GameObject objOff = null;
        // Deactivating the prefab templates keeps them hidden. The clones are also switched off
        // explicitly below.
        PrefabOn.SetActive(false);
        PrefabOff.SetActive(false);
        for (int i = 0; i < lengthObjectPool; i++) {
            objOn = GameObject.Instantiate(PrefabOn, parentOn);
            objOff = GameObject.Instantiate(PrefabOff, parentOff);

            objOn.SetActive(false);
            objOff.SetActive(false);

            scripPools_On.Add(objOn.GetComponent<Menu_TotalLevels_SectionLevels>());
            scripPools_off.Add(objOff.GetComponent<Menu_TotalLevels_SectionLevels>());

            // Only on entries get the click callback, so clicks on an off entry never reach
            // LevelManager through this pool.
            scripPools_On[scripPools_On.Count - 1].a_OnClick += a_OnClickLevel;
            scripPools_On[scripPools_On.Count - 1].LoadingBeforeStartMenu();

            // Indexing the off list with the on list's count works because both lists grow by one
            // entry on each pass.
            scripPools_off[scripPools_On.Count - 1].LoadingBeforeStartMenu();
        }
    }

    /// <summary>
    /// รับมาทำ section levels
    /// </summary>
    public void GetDataSectionLevels(MetaLevels.SectionLevels _dataSectionLevels, DataCity _datacity, Transform _pos, int _indexLevel, BinData _binData, int _indexBin) {
        // Fills the first on slot whose ReturnUsed is false, and fills the off slot at the same
        // index the same way so each pair stays matched. If every slot is used, nothing happens.
        // MakeLevel calls this once per section, so sections fill slots in order.
        for (int i = 0; i < scripPools_On.Count; i++) {
            if (!scripPools_On[i].ReturnUsed()) {
                scripPools_On[i].SetInformation(_dataSectionLevels, _datacity, _indexLevel, _binData, _indexBin);
                scripPools_off[i].SetInformation(_dataSectionLevels, _datacity, _indexLevel, _binData, _indexBin);

                scripPools_On[i].SetPosition(_pos.position);
                scripPools_off[i].SetPosition(_pos.position);

                scripPools_On[i].SetTextMesh(_indexLevel);
                scripPools_On[i].SetActive(true);
                scripPools_off[i].SetActive(true);

                scripPools_off[i].SetTextMesh(_indexLevel);
                scripPools_off[i].SetActive(true);

                return;
            }

        }
    }


    /// <summary>
    /// set bin
    /// </summary>
    public void SetInfoBinForSectionLevel(BinData _binData, int _indexBin) {
        // Every entry in both lists gets the bin, whether it is visible or not.
        for (int i = scripPools_off.Count - 1; i >= 0; i--) {
            scripPools_off[i].SetInfoBin(_binData, _indexBin);

        }
        for (int i = scripPools_On.Count - 1; i >= 0; i--) {
            scripPools_On[i].SetInfoBin(_binData, _indexBin);

        }
    }


    /// <summary>
    /// ตรวจดาวปีก ถั่ง
    /// </summary>
    public void UpdateStars(MetaLevels _metaLevel) {

        // Each on slot not marked used gets its stars from sectionLevels at the same index, so
        // slot i must stand for section i.
        for (int i = 0; i < scripPools_On.Count; i++) {
            if (!scripPools_On[i].ReturnUsed()) {
                scripPools_On[i].UpdateStars(_metaLevel.sectionLevels[i]);
            }
        }
    }
    /// <summary>
    /// อัพเดท แบบทั้งหมด
    /// </summary>
    public void SetInformation(int _indexActiveSection, int _lengthLevel, MetaLevels _metaLevel = null) {
        // Example: active index 2 and last index 4 show off slots 4 and 3, then on slots 2, 1 and
        // 0, so each section appears in one form. ActiveOnLevel starts at the active index, so the
        // on list needs at least that index + 1 entries.
        DeActiveAllOffLevels();
        DeActiveAllOnLevels();

        ActiveOffLevels(_indexActiveSection, _lengthLevel);
        ActiveOnLevel(_indexActiveSection);
        if (_metaLevel != null) {
            UpdateStars(_metaLevel);
        }
    }

    #region active&deactive
    /// <summary>
    /// ให้ on แสดง
    /// </summary>
    public void ActiveOnLevel(int _index) {
        // Counts down from _index to 0, showing every section up to and including the active one.
        for (int i = _index; i >= 0; i--) {
            scripPools_On[i].SetActive(true);
        }
    }
    /// <summary>
    /// ให้ On ไม่แสดง
    /// </summary>
    public void DeActiveAllOnLevels() {

        for (int i = scripPools_On.Count - 1; i >= 0; i--) {
            scripPools_On[i].SetActive(false);
        }
    }
    /// <summary>
    /// ให้ ไม่คลิกด่าน
    /// </summary>
    public void ActiveAllClickableOnLevels() {
        // Calls DeActiveDonotClick on each on entry. Off entries are left as they are.
        for (int i = scripPools_On.Count - 1; i >= 0; i--) {
            scripPools_On[i].DeActiveDonotClick();
        }
    }
    /// <summary>
    /// off แสดง
    /// </summary>
    public void ActiveOffLevels(int _index, int _lengthLevel) {
        // Counts down from _lengthLevel to _index + 1. When _index is at or past _lengthLevel, no
        // entries are shown.
        for (int i = _lengthLevel; i > _index; i--) {
            scripPools_off[i].SetActive(true);
        }

    }

    /// <summary>
    /// off ไม่แสดง
    /// </summary>
    public void DeActiveAllOffLevels() {
        for (int i = scripPools_off.Count - 1; i >= 0; i--) {
            scripPools_off[i].SetActive(false);
        }
    }

    #endregion
}

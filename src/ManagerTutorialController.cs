/*
 * Decides whether one tutorial step should show, using the current index held by
 * TutorialManager_Test and, optionally, a required level from Core. It then shows its canvas,
 * switches configured GameObjects, and saves a per-name completion flag in PlayerPrefs when
 * EndTutorial runs. OnEnable either registers the step with the manager or destroys the object if
 * the manager's index has already passed indexNeed. It then runs the level check and, if the
 * manager allows, the index check; each check calls a Show overload or hides the canvas. Update
 * re-runs the level check every frame until the step is shown or saved as done. While active,
 * Update keeps forcing the on/off object lists until they settle. Child TutorialControllers get
 * start and end notices in reverse list order.
 */
using System.Collections.Generic;
using UnityEngine;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;
using static LantaLin.SpecialData;

public class ManagerTutorialController : MonoBehaviour
{
    /// <summary>
    /// OnValidate overwrites this with the GameObject's name, and it forms the suffix of the
    /// PlayerPrefs key, so renaming the object changes which saved flag is read.
    /// </summary>
    public string nameManagerTutorial;
    /// <summary>
    /// When false, CheckShow never shows this step, and CheckShowForNeedLevel always takes its
    /// level-only branch.
    /// </summary>
    public bool checkIndexNeed = true;
    /// <summary>
    /// Compared with the manager's tutorial index in OnEnable and both checks; Show() also uses it
    /// to decide whether to grant a currency.
    /// </summary>
    public int indexNeed;
    /// <summary>
    /// A non-null level sets checklevel in OnEnable and excludes this step from CheckShow, so such
    /// a step is shown only through CheckShowForNeedLevel.
    /// </summary>
    public Dataset_Level levelNeed;
    public bool customIndexSectionOpen;
    /// <summary>
    /// Index into MetaLevels.Instance.sectionLevels, read only when customIndexSectionOpen is true,
    /// so it must be in range then.
    /// </summary>
    public int indexSectionOpen;

    public bool checkTutorialControllers;

    public List<TutorialController> tutorialControllers = new List<TutorialController>();
    public GameObject[] offObjects;
    public GameObject[] onObjects;

    public GameObject[] offObjectsEndTutorial;
    public GameObject[] onObjectsEndTutorial;

    public GameObject objCanvas;

    /// <summary>
    /// Arms the per-frame level check in Update; every Show overload clears it, so polling stops
    /// after a show.
    /// </summary>
    public bool checklevel;

    [Header("EndTutorurial")]
    public bool customEndTutorial;
    public int indexEndTutorial;

    /// <summary>
    /// Kept as 0 or 1 under "Runed" plus the name, so it survives restarts; once EndTutorial sets
    /// it, Update stops polling the level check.
    /// </summary>
    private bool Runed
    {
        get { return PlayerPrefs.GetInt("Runed" + nameManagerTutorial, 0) == 1; }
        set { PlayerPrefs.SetInt("Runed" + nameManagerTutorial, value ? 1 : 0); }
    }

    private TutorialManager_Test tutorialManager => TutorialManager_Test.Instance;

    /// <summary>
    /// True when the step is already past or ended; every Show overload returns at once while it is
    /// set.
    /// </summary>
    private bool completeTutorial;

    /// <summary>
    /// Only Show() and Show(int) set this, and it switches on Update's enforcement of onObjects and
    /// offObjects; the callback overloads leave it unchanged.
    /// </summary>
    private bool active;
    /// <summary>
    /// Latches meaning Update has seen every offObjects (or onObjects) entry in the wanted state;
    /// OnEnable clears both.
    /// </summary>
    private bool _deActiveAllOffItem;
    private bool _activeAllOnItem;

    private void OnValidate()
    {
        nameManagerTutorial = gameObject.name;
    }

    private void Awake()
    {
        active = false;
    }

    /// <summary>
    /// Forwards to every child controller, walking the list from last to first.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        for (int i = tutorialControllers.Count - 1; i >= 0; i--)
        {
            tutorialControllers[i].LoadingBeforeStartGame();
        }
    }

    public void LoadingBeforeEndGame()
    {
        for (int i = tutorialControllers.Count - 1; i >= 0; i--)
        {
            tutorialControllers[i].LoadingBeforeEndGame();
        }
    }

    private void OnEnable()
    {
        // Drops any end callback left from an earlier enable.
        a_runEndTutorial = null;
        if (levelNeed != null)
        {
            checklevel = true;
        }
        if (tutorialManager != null)
        {
            // Example: manager index 5 with indexNeed 7 or 5 registers the step, while indexNeed 3
            // marks it complete and destroys it. Destroy takes effect at frame end, so the checks
            // below still run, but Show returns early because completeTutorial is true.
            if (indexNeed >= tutorialManager.indexTutorial)
            {
                completeTutorial = false;
                LoadingBeforeStartGame();
                tutorialManager.AddListTutorialControllers(this);

            }
            else
            {
                completeTutorial = true;
                Destroy(this.gameObject);

            }

            CheckShowForNeedLevel();


            // The index-based check runs only when the manager's ReturnCheckTutorial reports true;
            // the level check above runs regardless.
            if (tutorialManager.ReturnCheckTutorial())
            {
                CheckShow();
            }
        }
        _deActiveAllOffItem = false;
        _activeAllOnItem = false;
    }

    /// <summary>
    /// Unregisters from the manager before passing the end-of-game notice to the children.
    /// </summary>
    private void OnDisable()
    {
        if (tutorialManager != null)
        {
            tutorialManager.RemoveListTutorialControllers(this);
        }
        LoadingBeforeEndGame();
    }

    public void CheckShow()
    {
        // Only steps with no levelNeed are handled here; a step with a level is left alone, and
        // its canvas is not touched.
        if (tutorialManager.DoCheckManagerTutorialController() && levelNeed == null)
        {
            if (checkIndexNeed && tutorialManager.ReturtnIndexTutorial() == indexNeed)
            {
                if (customIndexSectionOpen)
                {
                    // Resets the chosen section's IndexLevel to 0 before handing the section to
                    // Core, and to LevelManager when one exists.
                    MetaLevels.Instance.sectionLevels[indexSectionOpen].IndexLevel = 0;

                    MetaLevels.SectionLevels _sectionLevels = MetaLevels.Instance.sectionLevels[indexSectionOpen];
                    Core.Instance.SetInfoSectionForTutorial(_sectionLevels);
                    if (LevelManager.Instance != null)
                    {
                        LevelManager.Instance.OnClickSectionLevels(_sectionLevels, TotalDataCities.Instance.dataCities[(int)_sectionLevels.cityType], indexSectionOpen);
                    }
                }
                Show();

                return;
            }
            else
            {
                // Any other manager index hides the canvas for this step.
                SetActiveCanvas(false);
            }
        }
    }

    public void CheckShowForNeedLevel()
    {
        // If the index matches, the step shows only while Core's level equals levelNeed. Otherwise
        // Show(indexNeed) asks the manager to show this step at its own index, even though the
        // current index differs.
        if (checkIndexNeed && tutorialManager.indexTutorial == indexNeed)
        {
            if (Core.Instance != null && Core.Instance.ReturnLevel().level == levelNeed)
            {
                Show();
            }
            else
            {
                SetActiveCanvas(false);
            }

        }
        else
        {
            if (Core.Instance != null && levelNeed != null && Core.Instance.ReturnLevel().level == levelNeed)
            {
                Show(indexNeed);
            }
            else
            {
                SetActiveCanvas(false);
            }
        }
    }

    private void Update()
    {
        // Polled each frame only while the saved flag is unset, a level is required and checklevel
        // is still true.
        if (!Runed)
        {
            if (levelNeed != null)
            {
                if (checklevel)
                {
                    if (tutorialManager != null)
                    {
                        CheckShowForNeedLevel();
                    }
                }
            }
        }
        if (active)
        {
            // Turns on any inactive onObjects, then rescans; the latch becomes true only when
            // every entry reads active, so with an empty array it stays false and the work repeats
            // each frame.
            if (!_activeAllOnItem)
            {
                for (int i = onObjects.Length - 1; i >= 0; i--)
                {
                    if (!onObjects[i].activeSelf)
                        onObjects[i].SetActive(true);
                }

                for (int i = onObjects.Length - 1; i >= 0; i--)
                {
                    if (!onObjects[i].activeSelf)
                    {
                        _activeAllOnItem = false;
                        break;
                    }
                    else
                    {
                        _activeAllOnItem = true;
                    }
                }
            }
            if (!_deActiveAllOffItem)
            {
                for (int i = offObjects.Length - 1; i >= 0; i--)
                {
                    if (offObjects[i].activeSelf)
                        offObjects[i].SetActive(false);
                }

                for (int i = offObjects.Length - 1; i >= 0; i--)
                {
                    if (offObjects[i].activeSelf)
                    {
                        _deActiveAllOffItem = false;
                        // This return leaves the whole Update call, not just the loop.
                        return;
                    }
                    else
                    {
                        _deActiveAllOffItem = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// One-shot switch used by the Show overloads; Update then reasserts the same states until they
    /// hold.
    /// </summary>
    public void SetActiveObjects()
    {
        for (int i = offObjects.Length - 1; i >= 0; i--)
        {
            offObjects[i].SetActive(false);
        }

        for (int i = onObjects.Length - 1; i >= 0; i--)
        {
            onObjects[i].SetActive(true);
        }
    }

    /// <summary>
    /// Applied once by EndTutorial; off first, so an object in both arrays ends active.
    /// </summary>
    public void SetActiveObjectsEndTutorial()
    {
        for (int i = offObjectsEndTutorial.Length - 1; i >= 0; i--)
        {
            offObjectsEndTutorial[i].SetActive(false);
        }

        for (int i = onObjectsEndTutorial.Length - 1; i >= 0; i--)
        {
            onObjectsEndTutorial[i].SetActive(true);
        }
    }
    public void Show()
    {
        if (completeTutorial)
            return;

        // For these indexNeed values, makes sure the player holds at least one of the named
        // currency before the step shows, adding exactly 1 when the count is zero or below.
        if (indexNeed == 21)
        {
            if (CurrencyManager.Instance.CountCurrency(NameCurrency.BoosterGiveMoreCoin) <= 0)
            {
                CurrencyManager.Instance.AddCurrency(NameCurrency.BoosterGiveMoreCoin, 1);
            }
        }
        else if (indexNeed == 23)
        {
            if (CurrencyManager.Instance.CountCurrency(NameCurrency.PowerUpSeller) <= 0)
            {
                CurrencyManager.Instance.AddCurrency(NameCurrency.PowerUpSeller, 1);
            }
        }
        else if (indexNeed == 24)
        {
            if (CurrencyManager.Instance.CountCurrency(NameCurrency.PowerUpMusician) <= 0)
            {
                CurrencyManager.Instance.AddCurrency(NameCurrency.PowerUpMusician, 1);
            }
        }

        SetActiveCanvas(true);
        tutorialManager.Show(this, true);
        SetActiveObjects();
        checklevel = false;
        active = true;
    }


    /// <summary>
    /// Like Show(), but passes an explicit index to the manager and grants no currency.
    /// </summary>
    public void Show(int _indexTutorial)
    {
        if (completeTutorial)
            return;

        SetActiveCanvas(true);
        tutorialManager.Show(this, _indexTutorial, true);
        SetActiveObjects();
        checklevel = false;
        active = true;
    }

    /// <summary>
    /// Does not set active, so Update does not enforce the object lists for this path. The callback
    /// is stored in a_runEndTutorial; this class only stores it and clears it in OnEnable.
    /// </summary>
    public void Show(System.Action _a_RunEndTutorial, bool _changeMoodGame = true)
    {
        if (completeTutorial)
            return;

        SetActiveCanvas(true);
        tutorialManager.Show(this, _changeMoodGame);
        SetActiveObjects();
        checklevel = false;
        a_runEndTutorial = _a_RunEndTutorial;
    }

    /// <summary>
    /// Same as the overload above, but tells the manager to show this step at indexNeed.
    /// </summary>
    public void ShowAndGetIndex(System.Action _a_RunEndTutorial, bool _changeMoodGame = true)
    {
        if (completeTutorial)
            return;

        SetActiveCanvas(true);
        tutorialManager.Show(this, indexNeed, _changeMoodGame);
        SetActiveObjects();
        checklevel = false;
        a_runEndTutorial = _a_RunEndTutorial;
    }

    public void SetDefultUnit(Unit _defultUnit)
    {
    }

    /// <summary>
    /// A missing canvas reference is ignored.
    /// </summary>
    public void SetActiveCanvas(bool _bool)
    {
        if (objCanvas != null)
            objCanvas.SetActive(_bool);
    }

    /// <summary>
    /// Sets both the in-memory flag and the saved flag, then applies the end-of-tutorial object
    /// states and hides the canvas.
    /// </summary>
    public void EndTutorial()
    {
        completeTutorial = true;
        Runed = true;
        SetActiveObjectsEndTutorial();
        SetActiveCanvas(false);
    }

    public System.Action a_runEndTutorial;
}

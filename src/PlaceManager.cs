/*
 * Hands out the lanes where cars stop and opens their gates. LoadingBeforeStartGame_Main sets how
 * many lanes are open from the city's gate upgrade. GetPlace searches only those first countPlaces
 * entries, and only they are counted as empty; the rest are hidden. GetPlace marks the first free
 * lane used and records its index for GetIndexPlace, so that index should be read right after the
 * call. Crossings are driven by UnitManager's accepted list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceManager : MonoBehaviour
{
    private static PlaceManager _refrence;
    [SerializeField] private List<Place> places = new List<Place>();
    [SerializeField] private float timeDelayCross = 0.5f;
    private int countPlaces;//open places, from the city's Gates upgrade
    /// <summary>
    /// Index of the lane last returned by GetPlace; it is unchanged when GetPlace returns null.
    /// </summary>
    private int indexPlace;

    private UnitManager unitManager => UnitManager.Instance;

    public static PlaceManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<PlaceManager>();
            }
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;
    }

    #region LoadingManagerFunctions
    public void LoadingBeforeLoadGame()
    {
    }
    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
    }
    public void LoadingBeforeStartGame_Main(Dataset_LevelUp.City _dataCity)
    {
        // Without a gate upgrade, every lane in the list is open.
        countPlaces = places.Count;
        if (_dataCity.IsExistGate)
        {
            // The upgrade value is floored, so 2.7 gives 2 lanes; the clamp below caps the count
            // at the list size, so 5 with three lanes gives 3.
            countPlaces = Mathf.FloorToInt(_dataCity.Gates.Infos[_dataCity.indexGate].valueUpGrade);
        }
        if (countPlaces > places.Count)
        {
            countPlaces = places.Count;
        }
        // Shows the first countPlaces lanes and hides the rest.
        SetActivePlaces(true);
    }
    public void LoadingBeforeStartGame()
    {
        for (int i = 0; i < places.Count; i++)
        {
            places[i].LoadingBeforeStartGame();
        }
    }
    #endregion

    #region Places
    public bool IsEmptyPlace()
    {
        return RaturnNumberEmptyPlaces() > 0;
    }
    public Place GetPlace()
    {
        for (int i = 0; i < countPlaces; i++)
        {
            if (!places[i].ReturnUse())
            {
                indexPlace = i;
                places[i].SetUse(true);
                return places[i];
            }
        }
        // Null means every open lane is taken; IsEmptyPlace can be checked first.
        return null;
    }
    public int GetIndexPlace()
    {
        return indexPlace;
    }
    public int RaturnNumberEmptyPlaces()
    {
        int count = 0;
        for (int i = 0; i < countPlaces; i++)
        {
            if (!places[i].ReturnUse())
            {
                count++;
            }
        }
        return count;
    }
    public Place ReturnPlace(int _index)
    {
        // Reads any lane by index, including lanes beyond countPlaces.
        return places[_index];
    }
    public void SetEmptyPlace(int _index, bool _use)
    {
        places[_index].SetUse(_use);
    }
    #endregion

    #region Gates
    public void AcceptedGate(int _index)
    {
        // The accepted cars cross only while the gate soldier is awake.
        if (SoliderManager.Instance.IsAwakeGuardSolider())
        {
            CrossVehicles();
        }
    }
    public void OpenGates()
    {
        CrossVehicles();
    }
    public void ClosedGate()
    {
        // Closes the barrier of every lane, open or hidden.
        for (int i = places.Count - 1; i >= 0; i--)
        {
            places[i].SetOpenGate(false);
        }
    }
    public void OpenGatesWhenEscapeUnit(Unit _unit)
    {
        places[_unit.ReturnIndexPlace()].SetOpenGate(true);
    }
    //every accepted unit waiting at a gate crosses, one CrossVehicles each
    private void CrossVehicles()
    {
        // Loops once for each car in the accepted list, counted when the loop starts. For example,
        // three accepted cars call the guard three times and start three crossing coroutines, each
        // opening the lane UnitManager names at that moment.
        for (int i = unitManager.list_AcceptedVehicle.Count; i > 0; i--)
        {
            SoliderManager.Instance.CallGuardSolider();
            places[unitManager.ReturnIndexCrossVehicles()].SetOpenGate(true);
            StartCoroutine(unitManager.CrossVehicles(timeDelayCross));
        }
    }
    #endregion

    #region ObvirexRobot
    public void OnClickObvirexRobot()
    {
        // While the robot is in use every lane is hidden; selecting a unit shows the open ones
        // again.
        SetActivePlaces(false);
    }
    public void SelectedUnit_ObvirexRobot()
    {
        SetActivePlaces(true);
    }
    private void SetActivePlaces(bool _bool)
    {
        for (int i = places.Count - 1; i >= 0; i--)
        {
            // A lane is shown only when showing is asked for and its index is below countPlaces.
            places[i].gameObject.SetActive(_bool && i < countPlaces);
        }
    }
    #endregion
}

/*
 * Global holder of tuning values read through Instance. If Instance is read before Awake runs, it
 * finds the object in the scene; Awake then makes itself the instance.
 */
using UnityEngine;
using static PowerUpsAndBoosters;

public class NecessaryInfo : MonoBehaviour
{
    [Header("InformationUnit")]
    public float timeActive;
    public float timeArriveToPlace;
    public float timeCross;

    public float escapeSpeed;
    public float problemSpeed;
   

    private static NecessaryInfo _refrence;
    public static NecessaryInfo Instance
    {
        get
        {
            if (_refrence == null)
                _refrence = FindObjectOfType<NecessaryInfo>();
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;

    }
}

/*
 * Instantiates length copies of objPooled under this transform at start, each with a Curve that is
 * set up and deactivated. Curves are handed out through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurveManager : MonoBehaviour
{
    public static CurveManager instance;
    public GameObject objPooled;
    public List<GameObject> objPools;
    public List<Curve> scriptPools;

    public int length;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        MakePrefabs();
    }
    public void MakePrefabs()
    {
        objPools = new List<GameObject>();
        scriptPools = new List<Curve>();

        GameObject obj;
        for (int i = 0; i < length; i++)
        {
            obj = Instantiate(objPooled, transform);
            obj.SetActive(false);
            objPools.Add(obj);
            scriptPools.Add(obj.GetComponent<Curve>());
            scriptPools[scriptPools.Count - 1].CallAfterMake();
        }
    }

    /// <summary>
    /// Returns the first inactive curve. When all are active it returns the last one anyway.
    /// </summary>
    public Curve ReturnCurve()
    {
        for (int i = 0; i < length; i++)
        {
            if (objPools[i].activeSelf == false)
            {
                return scriptPools[i];
            }
        }
        return scriptPools[length - 1];
    }
}

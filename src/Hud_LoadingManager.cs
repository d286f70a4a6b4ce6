/*
 * Keeps a fixed pool of progress bars. MakePrefabs clones lengthPrefab inactive copies, and
 * FindLoading hands each request to the first idle bar found when scanning from the end. The other
 * methods sweep the pool to retime, drop or hide bars. Bar positions are converted from world
 * space into the canvas so each bar sits over its vehicle.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hud_LoadingManager : MonoBehaviour
{
   
    public Canvas canvas;
    public Hud_Loading ScriptPrefab;
    public GameObject objPrefab;
    public List<GameObject> pooledObjects ;
    public List<Hud_Loading> pooledScripts;
    public int lengthPrefab ; 


    #region MonoBehaviour
    private void Update()
    {
        Input.GetMouseButtonUp(0);
    }
    #endregion


    #region Abstract


    public void LoadingBeforeStartGame()
    {
        MakePrefabs();
    }


    #endregion

    /// <summary>
    /// The template is disabled first so that the clones start inactive.
    /// </summary>
    public void MakePrefabs()
    {
        objPrefab.SetActive(false);
        pooledObjects = new List<GameObject>();
        GameObject pooledObject;
        for (int i = 0; i < lengthPrefab; i++)
        {
            pooledObject = Instantiate(objPrefab, transform);
            pooledObject.SetActive(false);
            pooledObjects.Add(pooledObject);

            pooledScripts.Add(pooledObject.GetComponent<Hud_Loading>());
        }
    }

    /// <summary>
    /// The pool never grows. When all lengthPrefab bars are active, the request is dropped and
    /// _a_endLoading is never called.
    /// </summary>
    public void FindLoading(Point _point, float _timeLoading, Vector3 _pos, System.Action _a_endLoading)
    {
        for (int i = pooledScripts.Count - 1; i >= 0; i--)
        {
          
           if(pooledScripts[i].ReturnIsActive() == false)
            {
                pooledScripts[i].Active(_point, _timeLoading, worldToUISpace(canvas, _pos), _a_endLoading);
                break;
            }
        }
    }
    public void ChangeTimeEndActivePools(float _value)
    {
        for (int i = pooledScripts.Count -1; i >= 0; i--)
        {
            if (pooledScripts[i].ReturnIsActive())
            {
                pooledScripts[i].ChangeTimeEnd(_value);
            }
        }
    }
    /// <summary>
    /// Removes the bars whose point belongs to _vehicle. SetActive(false) does not run a bar's end
    /// callback, so these callbacks never fire.
    /// </summary>
    public void IsProblemInVehicle(Unit _vehicle)
    {
        for (int i = pooledScripts.Count - 1; i >= 0; i--)
        {
            if(pooledScripts[i].ReturnIsActive())
            {

                if(pooledScripts[i].ReturnPoint() != null && pooledScripts[i].ReturnPoint().ReturnUnit() == _vehicle) // the drone's bar has no point
                {
                    pooledScripts[i].SetActive(false);
                }

            }
        }
    }
    public void ActiveObvirexRobot()
    {
        for (int i = pooledScripts.Count - 1; i >= 0; i--)
        {
            pooledScripts[i].ActiveObvirexRobot();
        }
    }
    public void SelectedUnitByObvirexRobot()
    {
        for (int i = pooledScripts.Count - 1; i >= 0; i--)
        {
            pooledScripts[i].SelectedUnitByObvirexRobot();
        }
    }
    /// <summary>
    /// Projects the world point to screen pixels with Camera.main, maps those pixels into the
    /// canvas rect using the canvas camera, and returns the result as a world position on the
    /// canvas plane.
    /// </summary>
    public Vector3 worldToUISpace(Canvas parentCanvas, Vector3 worldPos)
    {//Convert the world position to a position on the screen.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        //Convert the screenposition to a position on the RectTransform that is screen space
        Vector2 movePos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, screenPos, parentCanvas.worldCamera, out movePos);
        //Convert the local point to world point.
        return parentCanvas.transform.TransformPoint(movePos);
    }


}

/*
 * Places objTarget beside an obstacle at startup and casts a 2D ray toward it on each left click.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestObstacle : MonoBehaviour
{
    public GameObject objTarget;

    public GameObject objObstacle;
    public List<GameObject> objsRay;
    public BoxCollider2D boxCollider2; 
    // Start is called before the first frame update
    void Start()
    {
        float objWidth =  boxCollider2.size.x;
        float objHeight =  boxCollider2.size.y;

        // Sets objTarget two units right of the collider's right edge and level with its bottom
        // edge. For example, an obstacle at (0,0) with a 4x2 collider puts the target at (4,-1).
        // The collider's size is used as-is, without its offset or scale.
        objTarget.transform.position = new Vector3(objObstacle.transform.position.x + objWidth/2 + 2 , 
                                                    objObstacle.transform.position.y - objHeight/2 , 
                                                    objObstacle.transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) {
            // Casts from this object toward objTarget with unlimited distance. The returned hits
            // are not kept.
            Physics2D.RaycastAll(transform.position , objTarget.transform.position - transform.position);
        }
    }
}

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
        float objWight =  boxCollider2.size.x;
        float objHight =  boxCollider2.size.y;

        objTarget.transform.position = new Vector3(objObstacle.transform.position.x + objWight/2 + 2 , 
                                                    objObstacle.transform.position.y - objHight/2 , 
                                                    objObstacle.transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) {
            Physics2D.RaycastAll(transform.position , objTarget.transform.position - transform.position);
        }
    }
}

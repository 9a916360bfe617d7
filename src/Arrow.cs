/*
 * Points this object horizontally at a target and, when a level objective completes, retargets it
 * to that objective's next object. It subscribes to the static LevelObject.Objective_Complete
 * event in OnEnable and unsubscribes in OnDisable, so callbacks only arrive while the arrow is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Arrow : MonoBehaviour {
    static private Dictionary<string, int> bt;

    public Transform target;


    // Use this for initialization
    void Start () {
    
    }
    void OnEnable()
    {
        LevelObject.Objective_Complete += objectiveCallBack;
    }
    // Update is called once per frame
    void Update () {
        if (target != null)
        {
            var targetPosition = target.position; 

            // Using the arrow's own y keeps rotation about the vertical axis; a target at (5,10,0)
            // seen from (0,0,0) is looked at as (5,0,0).
            transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
        }
    }
    void objectiveCallBack(GameObject obj)
    {
        Debug.Log("Arrow :"+obj.name+" Obj Class:"+obj.GetComponent<LevelObject>().GetType());
        if (obj != null)
        {
            // Dispatches on the runtime class name of the LevelObject component; unmatched types
            // leave the target unchanged.
            switch (obj.GetComponent<LevelObject>().GetType().Name)
            {
                case "PickPointObjective":
                    {
                         GameObject nextObjective = obj.GetComponent<PickPointObjective>().next;
                        // With no next object, the arrow keeps pointing at the completed
                        // objective.
                        if (nextObjective != null)
                        {
                            target = nextObjective.transform;
                        }
                        Debug.Log("PickPointObjective test");
                        break;
                    }
                case "RemoveIceObjective":
                    {
                        GameObject nextObjective = obj.GetComponent<RemoveIceObjective>().next;
                        if (nextObjective != null)
                        {
                            target = nextObjective.transform;
                        }
                        Debug.Log("RemoveIceObjective test");
                        break;
                    }
                
            }
        }
    }


    void OnDisable()
    {
        // Removing the handler stops the static event from calling this disabled arrow.
        LevelObject.Objective_Complete -= objectiveCallBack;
    }
}

/*
 * Each frame, finds the nearest object tagged Wall by squared distance and, when it is within the
 * limit, activates newCamera and sets the static targetPointer_Bool; otherwise it deactivates and
 * clears them.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCameraChange : MonoBehaviour
{
    public GameObject newCamera;

    public GameObject MainCamera;

    public GameObject CameraObject;

    [NonSerialized]
    public static bool targetPointer_Bool;

    // Use this for initialization
    public virtual void Start()
    {    }

    // Update is called once per frame
    public virtual void Update()
    {
        FindClosestWall();
    }

    public virtual GameObject FindClosestWall()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Wall");
        GameObject closest = null;
        var distance = Mathf.Infinity;
        {
            GameObject go;
            Vector3 diff;
            float curDistance;
            // With no tagged walls the loop never runs, so null is returned and the camera and
            // flag keep their previous state.
            int i = 0, wallCount = gos.Length;
            while (i < wallCount)
            {
                go = gos[i];
                diff = go.transform.position - transform.position;
                curDistance = diff.sqrMagnitude;
                if (curDistance < distance)
                {
                    closest = go;
                    distance = curDistance;
                    // Runs for each new nearest candidate, so the last run reflects the final
                    // nearest wall; the limit is on squared distance, e.g. offset (3,0,2) gives
                    // 13, so the camera turns off.
                    if (distance <= 12)
                    {
                        newCamera.SetActive(true);
                        targetPointer_Bool = true;
                    }
                    else
                    {
                        newCamera.SetActive(false);
                        targetPointer_Bool = false;
                    }
                }
                i++;
            }
        }
        return closest;
    }

    public virtual void OnGUI()
    {
        if (targetPointer_Bool == false) {}
        else {}
    }

    public virtual void Main()
    {    }
}

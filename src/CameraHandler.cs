/*
 * Every timeBetweenCameraAngles seconds, Update switches to a randomly chosen camera object from
 * the list and deactivates all the others. SetActive shows or hides the handler itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraHandler : MonoBehaviour, ICameraHandleable
{
    [SerializeField] private List<GameObject> virtualCameraList = new List<GameObject>();
    [SerializeField] private float timeBetweenCameraAngles = 5f;
    private float timeFromLastTransition;
    [SerializeField] private int currentCamera;

    private void Update()
    {
        // The timer starts at 0, so with the default of 5 the first switch comes once game time
        // passes 5 seconds.
        if (timeFromLastTransition + timeBetweenCameraAngles < Time.time)
        {
            timeFromLastTransition = Time.time;

            ChangeCameraAngle();
        }
    }
    
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    private void ChangeCameraAngle()
    {
        // The integer overload of Random.Range excludes its upper bound, so rand is a valid index.
        // The same camera can be picked twice in a row.
        int rand = Random.Range(0, virtualCameraList.Count);
        currentCamera = rand;

        for (int i = 0; i < virtualCameraList.Count; i++)
        {
            if (i == rand)
            {
                virtualCameraList[i].SetActive(true);
            }
            else
            {
                virtualCameraList[i].SetActive(false);
            }
        }
    }
}

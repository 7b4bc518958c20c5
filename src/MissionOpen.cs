/*
 * Raises MissionEvent each time this object is enabled, feeding AdEvent's counter.
 */
using UnityEngine;

public class MissionOpen : MonoBehaviour
{


    //任务
    private void OnEnable()
    {
         
        AdEvent.MissionEvent(); 
    }
}

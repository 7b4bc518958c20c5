/*
 * Raises PauesEvent each time this object is enabled, feeding AdEvent's counter.
 */
using UnityEngine;

public class PauseOpen : MonoBehaviour
{
    //暂停
    private void OnEnable()
    {
        AdEvent.PauesEvent();
    }

}

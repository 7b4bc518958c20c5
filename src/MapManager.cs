/*
 * Subscribes SetTarget to the minimap target event while enabled and unsubscribes it when
 * disabled.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

    void OnEnable()
    {
        EventManager.MiniMapTargetEvent += SetTarget;
    }

    void OnDisable()
    {
        EventManager.MiniMapTargetEvent -= SetTarget;
    }

    void SetTarget(GameObject target)
    {

    }
}

/*
 * On the minimap target event, makes the vehicle the minimap target and reveals its marker.
 */
using UnityEngine;

public class MiniMapManager : MonoBehaviour
{
    public bl_MiniMap target;
    void OnEnable()
    {
        EventManager.MiniMapTargetEvent += setTarget;
    }

    void OnDisable()
    {
        EventManager.MiniMapTargetEvent -= setTarget;
    }

    private void setTarget(GameObject vehicle)
    {
        // The vehicle needs a direct child named VMapPoint that has at least one child.
        vehicle.transform.Find("VMapPoint").transform.GetChild(0).gameObject.SetActive(true);
        target.m_Target = vehicle;
    }
}

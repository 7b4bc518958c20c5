using UnityEngine;

/// <summary>
/// On the vehicles' parent (child 0 the dumper, child 1 the excavator): gives the controls to the
/// chosen vehicle and hands it on for placing and for the minimap. Both vehicles stay in the level.
/// </summary>
public class VehicleManager : MonoBehaviour
{
    void OnEnable()
    {
        EventManager.VehicleChangeEvent += ChangeVehicle;
    }

    void OnDisable()
    {
        EventManager.VehicleChangeEvent -= ChangeVehicle;
    }

    void ChangeVehicle(int index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<CarController>().enabled = i == index;
        }
        GameObject vehicle = transform.GetChild(index).gameObject;
        EventManager.SwitchVehicleControlsEvent(vehicle);
        EventManager.MiniMapTargetEvent(vehicle);
    }
}

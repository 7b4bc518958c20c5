/*
 * Shared static delegates that link the scripts: listeners such as Dumper and SoundManager
 * subscribe in OnEnable and unsubscribe in OnDisable.
 */
using UnityEngine;

/// <summary>
/// Game-level notifications, raised directly like AdEvent's: raising one with no listener throws.
/// </summary>
public static class EventManager
{
    public static System.Action<GameObject> SwitchVehicleControlsEvent;
    public static System.Action<GameObject> MiniMapTargetEvent;
    /// <summary>
    /// The index of a VehicleManager child; its handler enables only that child's CarController,
    /// then raises SwitchVehicleControlsEvent and MiniMapTargetEvent with it.
    /// </summary>
    public static System.Action<int> VehicleChangeEvent;
    public static System.Action<bool, string> ObjectiveDialogeEvent;
    public static System.Action<bool> SwitchToolControlsEvent;
    public static System.Action<bool> DumperUpperColliderEvent;
    public static System.Action<bool> DumperStonesEvent;
    public static System.Action DumperSandScaleEvent;
    public static System.Action GameFailEvent;
    public static System.Action ClickSoundEvent;
}

/*
 * Sets up and times one level, chosen by the saved "levelno" preference. Start resets the shared
 * task counters, activates that level's child object, raises events to show the objective and pick
 * the vehicle, and then sets the time limit. When a vehicle-switch event arrives, GetVehiclePos
 * records the vehicles' parent object and moves the vehicle to the level's spawn marker. Update
 * counts the timer down every frame, shows it as minutes and seconds for levels one to ten, and
 * raises the fail event when it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    eModeState localmodeState;
    /// <summary>
    /// These counters are static, so they outlive scene loads; Start sets them all back to zero
    /// before the level assigns its own totals.
    /// </summary>
    public static int dumperTasks = 0;
    public static int excavatorTasks = 0;
    public static int dumperTotalTasks = 0;
    public static int excavatorTotalTasks = 0;

    public static int totalTasks = 0;
    GameObject vehicles;
    public Text timeText;
    /// <summary>
    /// Remaining seconds of the level; it goes negative once time runs out.
    /// </summary>
    public static float times = 0;


    /// <summary>
    /// Seconds allowed per level, indexed by levelno minus one; for example level 3 reads index 2
    /// and gets 180.
    /// </summary>
    int[] levelTimes = new[] { 120, 120, 180, 180, 150, 120, 120, 120, 120, 120 };

    void OnEnable()
    {
        // The handler is removed in OnDisable, so the static event never keeps calling a disabled
        // component.
        EventManager.SwitchVehicleControlsEvent += GetVehiclePos;
    }

    void OnDisable()
    {
        EventManager.SwitchVehicleControlsEvent -= GetVehiclePos;
    }

    void Update()
    {
        times -= Time.deltaTime;
        if (PlayerPrefs.GetInt("levelno") <= 10)
        {
            // For example, 125.4 seconds shows as 02:05. The fail branch fires only on the frame
            // that crosses zero: with 0.01 s left and a frame of 0.02 s, times becomes -0.01 and
            // -0.01 + 0.02 >= 0 holds, but on the next frame -0.03 + 0.02 is negative.
            if (times >= 0)
                timeText.text = string.Format("{0:00}:{1:00}", (int) (times/60.0f), (int) (times%60.0f));
            else if (times + Time.deltaTime >= 0)
            {
                // Raised once, on the frame the time runs out.
                EventManager.GameFailEvent();
            }
        }
    }

    void GetVehiclePos(GameObject vehicle)
    {
        // This is the only place vehicles is assigned; levels 3 and 7 in Start read it, so a
        // switch event must already have set it by then.
        vehicles = vehicle.transform.parent.gameObject;
        // Level n uses child n - 1, and the guard skips repositioning when the level number is
        // beyond the number of child objects.
        if (PlayerPrefs.GetInt("levelno") <= transform.childCount)
        {
            vehicle.transform.position =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("vehiclepos").gameObject.transform.
                    position;
            vehicle.transform.rotation =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("vehiclepos").gameObject.transform.
                    rotation;
        }
    }

    void SetMode(eModeState modeState)
    {
    }

    void Start()
    {
        times = 0.0f;
        // timeScale also outlives scene loads, so it is reset here in case an earlier scene paused
        // the game.
        Time.timeScale = 1.0f;
        dumperTasks = 0;
        excavatorTasks = 0;
        dumperTotalTasks = 0;
        excavatorTotalTasks = 0;
        totalTasks = 0;

        if (PlayerPrefs.GetInt("levelno") <= transform.childCount)
        {
            transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.gameObject.SetActive(true);
        }

        
        if (PlayerPrefs.GetInt("levelno") == 1)
        {
            EventManager.ObjectiveDialogeEvent(true, "将自卸车停放在施工现场.");
            EventManager.VehicleChangeEvent(0);
            dumperTotalTasks = 1;
        }
        else if (PlayerPrefs.GetInt("levelno") == 2)
        {
            EventManager.ObjectiveDialogeEvent(true, "将挖掘机停放在施工现场.");
            EventManager.VehicleChangeEvent(1);
            excavatorTotalTasks = 1;
        }
        else if (PlayerPrefs.GetInt("levelno") == 3)
        {
           
            EventManager.ObjectiveDialogeEvent(true, "使用挖掘机挖出沙土，倒入自卸车");
            EventManager.VehicleChangeEvent(1);
            excavatorTotalTasks = 3;
            // Invoke finds methods by name, so renaming FreezeDumper or DelayInSwitching silently
            // stops these delayed calls.
            Invoke("FreezeDumper", 1);
            // Child 0 of the vehicles parent is placed at the level's dumperpos marker, and one
            // second later it is frozen in place.
            vehicles.transform.GetChild(0).transform.position =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("dumperpos").gameObject.transform.
                    position;
            vehicles.transform.GetChild(0).transform.rotation =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("dumperpos").gameObject.transform.
                    rotation;
            EventManager.DumperUpperColliderEvent(true);
            Invoke("DelayInSwitching", 1);
        }
        else if (PlayerPrefs.GetInt("levelno") == 4)
        {
            EventManager.ObjectiveDialogeEvent(true, "开自卸汽车到指定地点倒沙子.");
            EventManager.VehicleChangeEvent(0);
            dumperTotalTasks = 2;
			
			EventManager.DumperSandScaleEvent ();
        }
        else if (PlayerPrefs.GetInt("levelno") == 5)
        {
            EventManager.ObjectiveDialogeEvent(true, "在施工现场驾驶自卸车");
            EventManager.VehicleChangeEvent(0);
            dumperTotalTasks = 1;
        }
        else if (PlayerPrefs.GetInt("levelno") == 6)
        {
          
            EventManager.ObjectiveDialogeEvent(true, "使用挖掘机收集材料");
            EventManager.VehicleChangeEvent(1);
            excavatorTotalTasks = 1;
        }
        else if (PlayerPrefs.GetInt("levelno") == 7)
        {
            
            EventManager.ObjectiveDialogeEvent(true, "把石头捡起来放进翻斗车里.");
            EventManager.VehicleChangeEvent(1);

            dumperTotalTasks = 5;
            Invoke("FreezeDumper", 1);
            vehicles.transform.GetChild(0).transform.position =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("dumperpos").gameObject.transform.
                    position;
            vehicles.transform.GetChild(0).transform.rotation =
                transform.GetChild(PlayerPrefs.GetInt("levelno") - 1).transform.Find("dumperpos").gameObject.transform.
                    rotation;
            EventManager.DumperUpperColliderEvent(true);
        }
        else if (PlayerPrefs.GetInt("levelno") == 8)
        {
           
            EventManager.ObjectiveDialogeEvent(true, "把这些石头倒在地上");
            EventManager.VehicleChangeEvent(0);
            dumperTotalTasks = 2;
            EventManager.DumperStonesEvent(true);
        }
        else if (PlayerPrefs.GetInt("levelno") == 9)
        {
            EventManager.ObjectiveDialogeEvent(true, "停放自卸车");
            EventManager.VehicleChangeEvent(0);
            dumperTotalTasks = 1;
        }
        else if (PlayerPrefs.GetInt("levelno") == 10)
        {
            EventManager.ObjectiveDialogeEvent(true, "停放挖掘机");
            EventManager.VehicleChangeEvent(1);
            excavatorTotalTasks = 1;
        }
        else
        {
            EventManager.ObjectiveDialogeEvent(true, "小心驾驶，探索危险的道路！");
            // With integer arguments Range excludes the maximum, so this picks vehicle 0 or 1.
            EventManager.VehicleChangeEvent(UnityEngine.Random.Range(0, 2));
            // Totals of 1000 keep any level above ten effectively endless, and the timer display
            // is hidden for it.
            excavatorTotalTasks = 1000;
            dumperTotalTasks = 1000;
            timeText.transform.parent.gameObject.SetActive(false);
        }


        // For example, level 3 gives 0 + 3 = 3 and level 7 gives 5 + 0 = 5.
        totalTasks = dumperTotalTasks + excavatorTotalTasks;
        // Levels above ten keep times at zero; Update neither displays it nor fails them.
        if (PlayerPrefs.GetInt("levelno") < 11)
        {
            times = levelTimes[PlayerPrefs.GetInt("levelno") - 1];
        }
    }

    void FreezeDumper()
    {
        // FreezeAll locks every position and rotation axis of that vehicle's Rigidbody.
        vehicles.transform.GetChild(0).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }

    void DelayInSwitching()
    {
        EventManager.SwitchToolControlsEvent(true);
    }
}

/*
 * Loads each level through Level and checks what it sets up: objective text, which vehicle drives
 * and where, the timer, the level-only objects, and after one second the tool controls and the
 * dumper frozen in place. It then lets level 10's timer run out to check the fail panel, the video
 * and the fail event, and finishes with free drive and the map and minimap.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game level, the map and the minimap.
public class GameLevelTests : Play
{
    /// <summary>
    /// GameObject.Find returns only objects active in the hierarchy, so these need the named
    /// vehicle active even when it is not driving.
    /// </summary>
    static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }
    static bool Driving(string vehicle) { return GameObject.Find(vehicle).GetComponent<CarController>().enabled; }

    [Fact]
    public void EachLevelSetsItsObjectiveVehicleTimeAndPlacesTheDumperInLevels3And7()
    {
        // Time limit in seconds and vehicle (0 dumper, 1 excavator) for each level, indexed by
        // level minus one.
        int[] limits = { 120, 120, 180, 180, 150, 120, 120, 120, 120, 120 };
        int[] vehicles = { 0, 1, 1, 0, 0, 1, 1, 0, 0, 1 };
        HashSet<string> objectives = new HashSet<string>();
        for (int level = 1; level <= 10; level++)
        {
            Level(level);
            string vehicle = vehicles[level - 1] == 0 ? "dumper" : "excavator";
            objectives.Add(Shown("objectiveText"));
            Assert.True(Driving(vehicle) && !Driving(vehicles[level - 1] == 0 ? "excavator" : "dumper"));
            Assert.Equal(new Vector3(100 * level, 0, 0), Position(vehicle));
            int left = limits[level - 1] - 1;
            // The timer is one second below the limit here, shown as minutes and seconds: level
            // 3's 180 becomes 179, shown as 02:59.
            Assert.Equal(string.Format("{0:00}:{1:00}", left / 60, left % 60), Shown("timeText"));
            Assert.Equal(level == 3 || level == 7, Active("upperCollider"));
            Assert.Equal(level == 4 ? 1 : 0, GameObject.Find("sand").transform.localScale.x);
            Assert.Equal(level == 8, Active("stones"));
            Assert.False(Active("toolControls"));
            // After one second, level 3 shows the tool controls, and in levels 3 and 7 the dumper
            // is frozen and placed 20 units along z.
            Run("wait 1");
            Assert.Equal(level == 3, Active("toolControls"));
            Assert.Equal(level == 3 || level == 7, GameObject.Find("dumper").GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll);
            if (level == 3 || level == 7)
                Assert.Equal(new Vector3(100 * level, 0, 20), Position("dumper"));
        }
        Assert.Equal(10, objectives.Count);

        AdsManager.ggType = 1;
        int fails = 0;
        System.Action fail = () => fails++;
        EventManager.GameFailEvent += fail;
        // Level 10 has 120 seconds and one has passed: 118 more leave the fail panel hidden, and
        // 1.2 more show it with one video request.
        Run("wait 118");
        Assert.False(Active("failPanel"));
        string end = Run("wait 1.2");
        Assert.True(Active("failPanel"));
        Assert.Equal(1, Count(end, "(activity) showVideo ggtp=0"));
        Run("wait 2");
        Assert.Equal(1, fails);
        // The fail event fires once within two seconds; after the addTimeHandler message and 31
        // more seconds it fires a second time.
        Run("send AdsManager addTimeHandler", "wait 31");
        EventManager.GameFailEvent -= fail;
        Assert.Equal(2, fails);

        // Level 31 is free drive: no timer, exactly one vehicle driving and its own objective
        // text.
        Level(31);
        Assert.False(Active("timer"));
        Assert.True(Driving("dumper") ^ Driving("excavator"));
        Assert.Equal("小心驾驶，探索危险的道路！", Shown("objectiveText"));
    }

    [Fact]
    public void MapZoomPausesTheGameAndTheMinimapFollowsTheVehicle()
    {
        Level(2);
        GameObject excavator = GameObject.Find("excavator");
        Assert.Same(excavator, GameObject.Find("minimap").GetComponent<bl_MiniMap>().m_Target);
        Assert.True(excavator.transform.Find("VMapPoint").GetChild(0).gameObject.activeSelf);
        // Tapping zoom sets timeScale to 0 and swaps the main camera, minimap and timer for the
        // map camera; tapping Cross undoes this and hides the Cross as well.
        Run("tap zoom");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("mapCamera"));
        Assert.False(Active("MainCamera") || Active("minimapCanvas") || Active("timer"));
        Run("tap Cross");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("MainCamera") && Active("minimapCanvas") && Active("timer"));
        Assert.False(Active("mapCamera") || Active("Cross"));

        Level(3);
        Assert.False(Active("minimapCanvas"));
    }
}

using UnityEngine;

/// <summary>
/// On the dumper: its upper collider and the sand or stones it carries.
/// </summary>
public class Dumper : MonoBehaviour
{
    public GameObject upperCollider;
    public GameObject sand;
    public GameObject stones;

    void OnEnable()
    {
        EventManager.DumperUpperColliderEvent += SwitchUpperCollider;
        EventManager.DumperSandScaleEvent += FillSand;
        EventManager.DumperStonesEvent += ShowStones;
    }

    void OnDisable()
    {
        EventManager.DumperUpperColliderEvent -= SwitchUpperCollider;
        EventManager.DumperSandScaleEvent -= FillSand;
        EventManager.DumperStonesEvent -= ShowStones;
    }

    void SwitchUpperCollider(bool on)
    {
        upperCollider.SetActive(on);
    }

    // The sand grows from no load to a full one.
    void FillSand()
    {
        sand.transform.localScale = Vector3.one;
    }

    void ShowStones(bool on)
    {
        stones.SetActive(on);
    }
}

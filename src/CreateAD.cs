/*
 * Spawns the AdsManager prefab once, found by its given name, and keeps it across scenes.
 */
using UnityEngine;

public class CreateAD : MonoBehaviour
{
    public GameObject ads;
    void Awake()
    {
        if(!GameObject.Find("AdsManager"))
        {
            GameObject ggmanager = Instantiate(ads);
            ggmanager.name = "AdsManager";
            DontDestroyOnLoad(ggmanager);
        }
    }
}

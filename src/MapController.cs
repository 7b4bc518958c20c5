/*
 * Switches between normal play and a full-screen map. zoom turns on the map camera and close
 * button, turns off the main camera and both canvases, and pauses time. Cross reverses all of
 * this.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapController : MonoBehaviour
{
    public GameObject mainCanvas;
    public GameObject minimapCanvas;
    public GameObject mapCamera;
    public GameObject MainCamera;
    public GameObject crossBtn;

    // Use this for initialization
    void Start()
    {
        // Level 3 never shows the minimap, either here or when Cross restores the view.
        if(PlayerPrefs.GetInt("levelno") == 3)
        minimapCanvas.SetActive(false);
    }

    public void zoom()
    {
        mapCamera.SetActive(true);
        minimapCanvas.SetActive(false);
        MainCamera.SetActive(false);
        crossBtn.SetActive(true);
        mainCanvas.SetActive(false);
        Time.timeScale = 0;
    }

    public void Cross()
    {
        mapCamera.SetActive(false);
        minimapCanvas.SetActive(PlayerPrefs.GetInt("levelno") != 3);
        MainCamera.SetActive(true);
        crossBtn.SetActive(false);
        mainCanvas.SetActive(true);
        Time.timeScale = 1;
    }

}

/*
 * Raises MainMenuOpenEvent on disable, so hiding the menu also counts.
 */
using UnityEngine;

public class MainMenuDisEnable : MonoBehaviour
{
    //主菜单广告界面

    private void OnDisable()
    {
        AdEvent.MainMenuOpenEvent();

    }

}

/*
 * Raises MainMenuOpenEvent each time this object is enabled.
 */
using UnityEngine;

public class MainMenuOpen : MonoBehaviour
{
    //主菜单广告界面
    private void OnEnable()
    {
        AdEvent.MainMenuOpenEvent();
    }

}

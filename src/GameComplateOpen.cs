/*
 * Raises GameEndEvent on each enable, only for ggType 1 or 3.
 */
using UnityEngine;

public class GameComplateOpen : MonoBehaviour
{
    //通关界面
    private void OnEnable()
    {
        if(AdsManager.ggType == 1||AdsManager.ggType==3)
            AdEvent.GameEndEvent();
    }

}

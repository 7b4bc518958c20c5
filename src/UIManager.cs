/*
 * Listens for three events while enabled and applies them to the canvas: the objective dialog
 * takes new text and shows or hides, the fail panel only opens here, and the tool controls toggle.
 * Handlers subscribe in OnEnable and unsubscribe in OnDisable, so a disabled canvas ignores them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the game canvas: the objective dialog, the fail panel and the excavator's tool controls.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject objectiveDialoge;
    public Text objectiveText;
    public GameObject failPanel;
    public GameObject toolControls;

    void OnEnable()
    {
        EventManager.ObjectiveDialogeEvent += ShowObjective;
        EventManager.GameFailEvent += GameFail;
        EventManager.SwitchToolControlsEvent += SwitchToolControls;
    }

    void OnDisable()
    {
        EventManager.ObjectiveDialogeEvent -= ShowObjective;
        EventManager.GameFailEvent -= GameFail;
        EventManager.SwitchToolControlsEvent -= SwitchToolControls;
    }

    void ShowObjective(bool show, string text)
    {
        objectiveText.text = text;
        objectiveDialoge.SetActive(show);
    }

    void GameFail()
    {
        failPanel.SetActive(true);
    }

    void SwitchToolControls(bool on)
    {
        toolControls.SetActive(on);
    }
}

/*
 * Selectable restart button that is tinted while selected. On submit it closes the menu, clears
 * saved data and loads the scene named main.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RestartButton : Selectable, ISubmitHandler {
    private bool selected;
    public Color selectedColor;

    public override void OnSelect(BaseEventData eventData) {
        eventData.Use();
        base.OnSelect(eventData);
        selected = true;

        Image img = GetComponent<Image>();
        if (img) {
            img.color = selectedColor;
        }
    }

    public override void OnDeselect(BaseEventData eventData) {
        base.OnDeselect(eventData);
        selected = false;

        Image img = GetComponent<Image>();
        if (img) {
            img.color = Color.white;
        }
    }

    public void OnSubmit(BaseEventData eventData) {
        if (selected) {
            eventData.Use();
            // The menu is closed and save data cleared before the load, so the reloaded scene
            // starts from cleared data.
            HUDMgr.Instance.CloseMenu();
            Debug.Log("Restarting Game");
            SaveMgr.Instance.ClearData();
            SceneManager.LoadScene("main");
        }
    }
}

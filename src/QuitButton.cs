/*
 * Selectable that tints its Image while selected and quits the application on submit, but only
 * while it holds selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class QuitButton : Selectable, ISubmitHandler {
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
            // Deselecting restores plain white rather than whatever colour the image had before.
            img.color = Color.white;
        }
    }

    public void OnSubmit(BaseEventData eventData) {
        // Submit acts only while the flag set in OnSelect is still true.
        if (selected) {
            eventData.Use();
            Debug.Log("Quitting Application");
            Application.Quit();
        }
    }
}

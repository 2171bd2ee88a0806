/*
 * Selectable resume button that tints its Image while selected and, on submit, closes the pause
 * menu through PauseMenu.Instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ResumeButton : Selectable, ISubmitHandler {
    private bool selected;
    public Color selectedColor;

    public override void OnSelect(BaseEventData eventData) {
        eventData.Use();
        base.OnSelect(eventData);
        selected = true;

        Image img = GetComponent<Image>();
        if(img) {
            img.color = selectedColor;
        }
    }

    public override void OnDeselect(BaseEventData eventData) {
        base.OnDeselect(eventData);
        selected = false;

        Image img = GetComponent<Image>();
        if(img) {
            img.color = Color.white;
        }
    }

    public void OnSubmit(BaseEventData eventData) {
        // Unlike the quit and restart buttons, submit does not call eventData.Use here.
        if(selected) {
            PauseMenu.Instance.Deactivate();
        }
    }

}

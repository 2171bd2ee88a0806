/*
 * One entry in the pages grid that holds a Page and its parent PagesUI, reports the page's
 * collected flag, number and text, and joins its Toggle to a shared ToggleGroup. When highlighted
 * it switches itself on and asks the parent to show its contents. SetData relies on the Toggle
 * cached in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PagesEntryUI : MonoBehaviour {
    public Image collectedImage;

    private Toggle toggle;

    private PagesUI pagesParent;
    private Page page;

    void Awake() {
        toggle = GetComponent<Toggle>();
    }

    public void SetData(Page page, PagesUI parent, ToggleGroup tg) {
        this.page = page;
        pagesParent = parent;
        toggle.group = tg;
    }

    public bool GetCollected() {
        return page.collected;
    }

    public int GetEntry() {
        // Shown one-based, so pageNumber 0 yields entry 1.
        return page.pageNumber + 1;
    }

    public string GetContents() {
        return page.text;
    }

    public void OnHighlighted(BaseEventData eventData) {
        eventData.Use();

        toggle.isOn = true;
        pagesParent.SetContents(this);
    }

    public bool UpdateCollectedState() {
        if (GetCollected()) {
            toggle.enabled = true;
            collectedImage.enabled = true;
            toggle.graphic.enabled = true;

            return true;
        } else {
            toggle.enabled = false;
            collectedImage.enabled = false;
            toggle.graphic.enabled = false;

            return false;
        }
    }

    public void EnableToggle(bool b) {
        // Enabling is refused for an uncollected page, so it stays locked; disabling is always
        // applied.
        if (!GetCollected() && b) {
            return;
        }

        toggle.enabled = b;
    }
}

/*
 * Page icon that swaps sprites on selection, shows its page's info through LostPagesUI when
 * selected, and returns to the all-books view on cancel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class UIPage : Selectable, ICancelHandler {

    public Page page;
    public RectTransform pageDisplay;
    public Sprite deselected;
    public Sprite selected;

    public void Start() {
    }

    /// <summary>
    /// Neither selection override calls the base Selectable handler.
    /// </summary>
    public override void OnSelect(BaseEventData eventData) {
        LostPagesUI.Instance.displayPageInfo(page);

        Image img = GetComponent<Image>();
        if(img) {
            img.sprite = selected;
        }
    }

    public override void OnDeselect(BaseEventData eventData) {
        Image img = GetComponent<Image>();
        if (img) {
            img.sprite = deselected;
        }
    }

    public void OnCancel(BaseEventData eventData) {
        LostPagesUI.Instance.displayAllBooks();

    }
}

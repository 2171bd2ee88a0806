/*
 * Book icon that swaps between two sprites on selection, shows the book's info through LostPagesUI
 * when selected, and opens the book's pages on submit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class UIBook : Selectable, ISubmitHandler {

    public Book book;
    public Sprite deselected;
    public Sprite selected;

    private bool isSelected;

    private void Start() {
    }

    public override void OnSelect(BaseEventData eventData) {
        // Neither override calls the base Selectable handler, so the sprite swap is the only
        // visual sign of selection.
        isSelected = true;

        Image img = GetComponent<Image>();
        if(img) {
            img.sprite = selected;
        }

        LostPagesUI.Instance.displayBookInfo(book);
    }

    public override void OnDeselect(BaseEventData eventData) {
        isSelected = false;

        Image img = GetComponent<Image>();
        if(img) {
            img.sprite = deselected;
        }
    }

    public void OnSubmit(BaseEventData eventData) {
        if (isSelected) {
            LostPagesUI.Instance.displayBookPages(book);
        }

    }
}

/*
 * Drives the pages tab as a two-state switch between picking a book and browsing that book's
 * pages. Only one grid takes toggle input at a time: the book grid in kBooks, the page grid in
 * kPages. A cancel from the HUD steps back from pages to books. Enabling the tab always resets to
 * books, then applies a pending book and page override from the menu manager once and clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class PagesTabUI : MonoBehaviour {
    private enum State {
        kBooks,
        kPages
    }

    public GameObject pagesTab;
    public PagesUI pagesGridUI;    
    public Image selectedBook;
    public BookUI bookGridUI;

    private State _state;

    private void OnEnable() {
        // Subscribes only when HUDMgr.Instance exists; otherwise cancel is not wired up for this
        // enable.
        if (HUDMgr.Instance != null) {
            HUDMgr.Instance.OnCancelButton += OnCancel;
        }
    }

    private void OnDisable() {
        HUDMgr.Instance.OnCancelButton -= OnCancel;
    }

    public void OnTabEnabled(bool selected) {
        if(selected) {
            pagesTab.SetActive(true);
            selectedBook.gameObject.SetActive(false);
            // Closes an open book first, so the book grid is not left open when the state is reset
            // to kBooks.
            if(_state==State.kPages) {
                OnCancel();
            }
            _state = State.kBooks;
            bookGridUI.LoadBooks(PageManager.Instance.getBooks());
            pagesGridUI.EnableToggles(false);
            bookGridUI.EnableToggles(true);
            pagesGridUI.Unselect();
            if(MenuManager.Instance.overrideOn) {
                bookGridUI.SelectBook(MenuManager.Instance.bookOverride);
                // SelectPage ignores an index at or past the number of loaded entries.
                pagesGridUI.SelectPage(MenuManager.Instance.pageOverride);
                MenuManager.Instance.overrideOn = false;
            }
        } else {
            pagesTab.SetActive(false);
        }
    }

    public void SetBookOpen(Book book) {
        pagesGridUI.SelectFirstPage();
        pagesGridUI.EnableToggles(true);
        bookGridUI.EnableToggles(false);

        _state = State.kPages;
    }

    public void LoadPages(BookEntryUI entry) {
        // Copies the book's pages into a new list before handing them to the grid.
        pagesGridUI.LoadPages(new List<Page>(entry.GetBook().GetPages()));
    }

    private void OnCancel() {
        if (_state == State.kPages) {
            pagesGridUI.Unselect();
            bookGridUI.CloseBook();
            pagesGridUI.EnableToggles(false);
            bookGridUI.EnableToggles(true);
            _state = State.kBooks;
        }
    }

    public void SetPageNumber(int pageNumber) {
        bookGridUI.SetPageNumber(pageNumber);
    }
}

/*
 * Shows a book's pages as a pool of PagesEntryUI objects under a grid, and the chosen page's text
 * in one Text field. LoadPages reuses the pool across books: the first call builds it, and later
 * calls hide surplus entries or add missing ones, then rebind every entry in use. Entries report
 * back through SetContents, which also passes the one-based page number to the tab. The selection,
 * toggle and unselect methods iterate pageEntries, so LoadPages must have run before them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PagesUI : MonoBehaviour {
    public GridLayoutGroup pagesGrid;
    public Text pageContents;
    public PagesTabUI pagesTab;

    [Space(10)] 
    public PagesEntryUI pagePrefab;

    private List<PagesEntryUI> pageEntries;

    public void LoadPages(List<Page> pages) {
        Debug.Log("pages loading");
        var tg = pagesGrid.GetComponent<ToggleGroup>();
        // The first load builds one entry per page; later loads reuse the existing pool.
        if (pageEntries == null) {
            pageEntries = new List<PagesEntryUI>();
            foreach (var page in pages) {
                var b = Instantiate(pagePrefab);
                b.SetData(page, this, tg);
                b.UpdateCollectedState();
                b.transform.parent = pagesGrid.transform;
                b.transform.localScale = Vector3.one;

                pageEntries.Add(b);
            }
        } else {
            // Example: 5 entries and 3 pages hide entries 3 and 4; 3 entries and 5 pages add two
            // new entries.
            if (pageEntries.Count > pages.Count) {
                for (int i = pages.Count; i < pageEntries.Count; i++) {
                    pageEntries[i].gameObject.SetActive(false);
                }
            } else if (pageEntries.Count < pages.Count) {
                for (int i = pageEntries.Count; i < pages.Count; i++) {
                    var b = Instantiate(pagePrefab);
                    b.SetData(pages[i], this, tg);
                    b.transform.parent = pagesGrid.transform;
                    b.transform.localScale = Vector3.one;

                    pageEntries.Add(b);
                }
            }

            // Rebinds every entry in use, including new ones, and reactivates any that an earlier
            // load hid.
            for (int i = 0; i < pages.Count; i++) {
                pageEntries[i].gameObject.SetActive(true);
                pageEntries[i].SetData(pages[i], this, tg);
                pageEntries[i].UpdateCollectedState();
            }
        }

    }

    public void SelectPage(int pageIdx) {
        // An index at or beyond the entry count selects nothing.
        if(pageIdx<pageEntries.Count) {
            EventSystem.current.SetSelectedGameObject(pageEntries[pageIdx].gameObject);
        }
    }

    public void SelectFirstPage() {
        PagesEntryUI entryToSelect = null;
        foreach (var pageEntry in pageEntries) {
            // UpdateCollectedState runs on every entry, refreshing all of them, while only the
            // first collected entry is kept for selection.
            if (pageEntry.UpdateCollectedState()) {
                if (entryToSelect == null) {
                    entryToSelect = pageEntry;
                }
            }
        }
        // With no collected page, the contents show a placeholder and the selection is cleared.
        if(!entryToSelect) {
            pageContents.text = "???";
        }

        if (entryToSelect != null) {
            EventSystem.current.SetSelectedGameObject(entryToSelect.gameObject);
        } else {
            EventSystem.current.SetSelectedGameObject(null);
        }
    }

    public void Unselect() {
        foreach (var pageEntry in pageEntries) {
            pageEntry.GetComponent<Toggle>().isOn = false;
        }
        pageContents.text = string.Empty;
    }

    /// <summary>
    /// Called by an entry when it is highlighted.
    /// </summary>
    public void SetContents(PagesEntryUI entry) {
        pageContents.text = entry.GetContents();
        pagesTab.SetPageNumber(entry.GetEntry());
    }

    public void EnableToggles(bool b) {
        foreach(var e in pageEntries) {
            e.EnableToggle(b);
        }
    }

}

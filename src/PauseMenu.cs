/*
 * Pause tab controller that registers itself as the static instance in Start, shows or hides its
 * tab, selects the default button when shown, and closes the menu through the HUD manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PauseMenu : MonoBehaviour {
    public RectTransform pausePanel;
    public Selectable defaultButton;
    public GameObject pauseTab;

    private bool UIActive;

    public static PauseMenu Instance;

	// Use this for initialization
	void Start () {
        // Instance is null until Start runs, and ResumeButton reaches Deactivate only through it.
        Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTabActive(bool active) {
        if (active) {
            pauseTab.SetActive(true);
            EventSystem.current.SetSelectedGameObject(defaultButton.gameObject);
        } else {
            pauseTab.SetActive(false);
        }
    }

    public void Deactivate() {
        HUDMgr.Instance.CloseMenu();
    }
}

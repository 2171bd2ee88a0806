/*
 * Sets its Image to the sprite for the active input device, once in Start and again on every
 * device change.
 */
using InControl;
using UnityEngine;
using UnityEngine.UI;

public class UIControlIcon : MonoBehaviour {

    private const string KEYBOARD = "keyboard";
    private const string XBOX = "xbox 360 controller";
    private const string PLAYSTATION = "playstation 4 controller";

    public Sprite keyboard;
    public Sprite x360;
    public Sprite ps4;

    private void Start() {
        // The handler is added in Start and removed in OnDestroy, so a destroyed icon gets no
        // further callbacks.
        InputManager.OnActiveDeviceChanged += OnActiveControllerChange;
        OnActiveControllerChange(InputManager.ActiveDevice);
    }

    private void OnDestroy() {
        InputManager.OnActiveDeviceChanged -= OnActiveControllerChange;
    }

    private void OnActiveControllerChange(InputDevice device) {
        Image image = GetComponent<Image>();
        // Names are lowercased before they are matched against the constants; an unmatched name
        // leaves the current sprite as it is.
        switch(device.Name.ToLower()) {
            case XBOX:
                image.sprite = x360;
                break;
            case KEYBOARD:
                image.sprite = keyboard;
                break;
            case PLAYSTATION:
                image.sprite = ps4;
                break;
        }
    }
}

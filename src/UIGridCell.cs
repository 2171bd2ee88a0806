using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grid cell that tints its image while it has focus.
/// </summary>
class UIGridCell : UIGridElement {
	public Color selectedColor;

	protected override void onFocus() {
		GetComponent<Image>().color = selectedColor;
	}

	protected override void onLoseFocus() {
		GetComponent<Image>().color = Color.white;
	}
}

/*
 * Builds a width by height grid of instantiated elements in Start and links each to its
 * neighbours, so focus can move between them and wrap around on both axes. Rows go downward from
 * the grid's position, spaced by xSpacing and ySpacing. If the grid holds focus at start, it hands
 * focus to the top-left element.
 */
using System;
using UnityEngine;

class UIGrid : MovetroidUI {

    public int width;
    public int height;

    public int xSpacing;
    public int ySpacing;

    private UIGridElement[,] items;

   

    public GameObject initItem;

    void Start() {
        items = new UIGridElement[width, height];
        for(int y = 0; y < height; y++) {
            for(int x = 0; x < width; x++) {
                GameObject g = Instantiate(initItem);
                // Example: with xSpacing 10 and ySpacing 20, item (2, 1) sits 20 to the right and
                // 20 down.
                g.transform.position = transform.position + new Vector3(x * xSpacing, -1 * y * ySpacing);
                g.name = "Grid Object " + x + ", " + y;
                g.transform.SetParent(transform);

                // initItem must carry a UIGridElement component, or the neighbour links below
                // fail.
                items[x, y] = g.GetComponent<UIGridElement>();

                // Links only to cells already built in earlier rows and columns, setting both
                // directions at once.
                if (y > 0) {
                    items[x, y].above = items[x, y - 1];
                    items[x, y - 1].below = items[x, y];
                }

                if(x > 0) {
                    items[x, y].toLeft = items[x - 1, y];
                    items[x - 1, y].toRight = items[x, y];
                }
            }
        }

        // Wrap links join the top row to the bottom row; with height 1 each element becomes its
        // own vertical neighbour.
        for (int x = 0; x < width; x++) {
            items[x, 0].above = items[x, height - 1];
            items[x, height - 1].below = items[x, 0];
        }

        for(int y = 0; y < height; y++) {
            items[0, y].toLeft = items[width - 1, y];
            items[width - 1, y].toRight = items[0, y];
        }

        if (hasFocus) {
            items[0, 0].hasFocus = true;
            hasFocus = false;
        }
    }

    protected override void onFocus() {
        Debug.Log("Focused on " + gameObject.name);
    }

    protected override void onLoseFocus() {
        Debug.Log("Lost focus on " + gameObject.name);
    }
}

/*
 * Grid element whose directional input moves focus to the linked neighbour: it gives that
 * neighbour focus and drops its own.
 */
using UnityEngine;

abstract class UIGridElement : MovetroidUI {
    public MovetroidUI above, below, toLeft, toRight;

    protected override void up() {
        // An unset neighbour leaves focus where it is.
        if(above) {
            above.hasFocus = true;
            hasFocus = false;
        }
    }

    protected override void down() {
        if(below) {
            below.hasFocus = true;
            hasFocus = false;
        }
    }

    protected override void left() {
        if(toLeft) {
            toLeft.hasFocus = true;
            hasFocus = false;
        }
    }

    protected override void right() {
        if(toRight) {
            toRight.hasFocus = true;
            hasFocus = false;
        }
    }
}

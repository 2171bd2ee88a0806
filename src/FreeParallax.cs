/*
 * Declares the shape of a reposition callback for one parallax element, given the parallax, the
 * element, an amount, the object and its renderer.
 */
using UnityEngine;

public delegate void FreeParallaxElementRepositionLogicFunction(
    FreeParallax p,
    FreeParallaxElement element,
    float amount,
    GameObject obj,
    Renderer r);

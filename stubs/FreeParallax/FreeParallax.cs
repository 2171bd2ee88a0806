// replacement for the parallax asset's classes, which src only names in a delegate
using UnityEngine;

public class FreeParallax : MonoBehaviour { }

public class FreeParallaxElement { }

using UnityEngine;

/// <summary>
/// Callback signature for repositioning one element, given its object, renderer and the amount.
/// </summary>
public delegate void FreeParallaxElementRepositionLogicFunction(FreeParallax p, FreeParallaxElement element, float amount, GameObject obj, Renderer r);

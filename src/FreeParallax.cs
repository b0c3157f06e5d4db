using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Callback signature for repositioning one element, given its object, renderer and the amount.
/// </summary>
public delegate void FreeParallaxElementRepositionLogicFunction(FreeParallax p, FreeParallaxElement element, float amount, GameObject obj, Renderer r);

/// <summary>
/// Scrolls its layers along x at Speed times each layer's ratio, wrapping objects that leave the
/// screen round to the other side.
/// </summary>
public class FreeParallax : MonoBehaviour
{
	// Half the width of the screen in world units.
	private const float screenHalfWidth = 9f;

	public float Speed;
	public List<FreeParallaxElement> Elements = new List<FreeParallaxElement>();

	void Update()
	{
		foreach (FreeParallaxElement element in Elements)
		{
			float amount = Speed * element.SpeedRatio * Time.deltaTime;
			float width = 0;
			foreach (GameObject obj in element.GameObjects)
			{
				width += obj.transform.localScale.x;
			}
			foreach (GameObject obj in element.GameObjects)
			{
				obj.transform.position = obj.transform.position + new Vector3(amount, 0, 0);
				float halfSize = obj.transform.localScale.x / 2;
				float shift = 0;
				if (obj.transform.position.x - halfSize > screenHalfWidth)
				{
					shift = -width;
				}
				else if (obj.transform.position.x + halfSize < -screenHalfWidth)
				{
					shift = width;
				}
				if (shift == 0)
				{
					continue;
				}
				if (element.RepositionLogicFunction != null)
				{
					element.RepositionLogicFunction(this, element, shift, obj, obj.GetComponent<Renderer>());
				}
				else
				{
					obj.transform.position = obj.transform.position + new Vector3(shift, 0, 0);
				}
			}
		}
	}
}

/// <summary>
/// One layer of the background: its objects, its share of the speed and how its objects wrap.
/// </summary>
public class FreeParallaxElement
{
	public List<GameObject> GameObjects = new List<GameObject>();
	public float SpeedRatio;
	public FreeParallaxElementRepositionLogicFunction RepositionLogicFunction;
}

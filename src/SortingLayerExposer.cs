using UnityEngine;

public class SortingLayerExposer : MonoBehaviour {
	public string SortingLayerName = "UI";  // Name of Sorting Layer
	public int SortingOrder = 15;  // Sorting Order of Sorting Layer


	    /// <summary>
	    /// Sorting layer and order are set in Awake, before the first frame is drawn.
	    /// </summary>
	    void Awake () {
        gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
	}

}

using UnityEngine;

public class LeafDestroy : MonoBehaviour 
{

	public GameObject parentPlant;
	public int destroyPoint;

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// parentPlant must carry PlantCollision; the leaf goes at or below destroyPoint.
		if (parentPlant.GetComponent<PlantCollision>().health <= destroyPoint)
			Destroy(this.gameObject);
	}
}

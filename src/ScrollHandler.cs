/*
 * Spawns prefab rows under a table with reset local transforms, destroys all rows on Clear, and
 * passes Reposition on to the table.
 */
using UnityEngine;

public class ScrollHandler : MonoBehaviour 
{
	public GameObject goPrefab;
	public UITable tableRoot;

	public GameObject Create()
	{
		GameObject go = Instantiate(goPrefab) as GameObject;
		go.transform.parent = tableRoot.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		
		return go;
	}
	
	public void Clear()
	{	
		foreach(Transform t in tableRoot.transform)
		{
			// Deactivated first because Destroy only takes effect later in the frame.
			t.gameObject.SetActive(false);
			Destroy(t.gameObject);
		}	
	}
	
	public void Reposition()
	{
		tableRoot.Reposition();
	}
}

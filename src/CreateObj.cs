/*
 * Helpers that instantiate a prefab under a parent with reset local transform, and that remove a
 * parent's children.
 */
using UnityEngine;

public class CreateObj
{
	public static GameObject Create (GameObject prefab, Transform parent)
	{
		GameObject go = GameObject.Instantiate (prefab) as GameObject;
		SetParent(go, parent);
		return go;
	}

	public static void Clear(Transform parent)
	{
		foreach (Transform tf in parent) {
			// Destroy takes effect at frame end, so deactivating first hides the child at once.
			tf.gameObject.SetActive(false);
			GameObject.Destroy(tf.gameObject);
		}
	}

	public static void SetParent(GameObject go, Transform parent)
	{
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
	}
}

using UnityEngine;

/// <summary>
/// Base of the camera image effects: material is made from shader on first use.
/// </summary>
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;

	protected virtual void Start ()
	{
		// Without a shader there is nothing to draw with, so the effect turns itself off.
		if (!shader) {
			enabled = false;
		}
	}

	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
			}
			return m_Material;
		}
	}
}

/*
 * Fixes the NGUI root height by aspect ratio: 1024x768 (1.33) gets 768, wider screens 640.
 */
using UnityEngine ;

public class AutoScreen : MonoBehaviour
{
	void Awake ()
	{
		UIRoot uiroot = GetComponent<UIRoot> ();
		if (uiroot != null) {
				if ((float)Screen.width / Screen.height < 1.5) {
						uiroot.maximumHeight = 768;
						uiroot.minimumHeight = 768;
				} else {
						uiroot.maximumHeight = 640;
						uiroot.minimumHeight = 640;
				}
		}
	}
}

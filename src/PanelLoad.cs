/*
 * Shows load progress through a slider that callers set.
 */
using UnityEngine;

public class PanelLoad : MonoBehaviour
{
	public UISlider sliderLoad;

	public void SetSliderValue(float value)
	{
		sliderLoad.value = value;
	}
}

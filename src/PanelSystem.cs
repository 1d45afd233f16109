/*
 * Runs the settings page. When it opens, the sound and crosshair sliders take their values from
 * SystemManager. Slider changes update the percentage labels and SystemManager, and closing the
 * page calls DataManager.SaveData.
 */
using UnityEngine;

public class PanelSystem : PanelBasic
{
	public UILabel labelSoundValue;

	public UILabel labelCrosshairValue;

	public UISlider sliderSound;

	public UISlider sliderCrosshair;

	public override void DoInit()
	{
		if (sliderSound != null)
		{
			sliderSound.value = SystemManager.GetSoundValue();
		}
		if (sliderCrosshair != null)
		{
			sliderCrosshair.value = SystemManager.GetCrosshairValue();
		}
	}

	public override void DoReset()
	{
		DataManager.SaveData();
	}

	public void OnSetSoundValue()
	{
		if (labelSoundValue != null && sliderSound != null)
		{
			// A value of 0.8 shows as 80.
			labelSoundValue.text = Mathf.RoundToInt(sliderSound.value * 100f).ToString();
			SystemManager.ChangeSoundValue(sliderSound.value);
		}
	}

	public void OnSetCrosshairValue()
	{
		if (labelCrosshairValue != null && sliderCrosshair != null)
		{
			labelCrosshairValue.text = Mathf.RoundToInt(sliderCrosshair.value * 100f).ToString();
			SystemManager.ChangeCrosshairValue(sliderCrosshair.value);
		}
	}
}

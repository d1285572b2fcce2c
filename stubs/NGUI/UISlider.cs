// Stands in for NGUI's slider: only the value these scripts set, kept within 0..1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float value;

	public float sliderValue
	{
		get { return value; }
		set { this.value = System.Math.Clamp(value, 0f, 1f); }
	}
}

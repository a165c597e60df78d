using UnityEngine;

/// <summary>
/// Stamina bar: Init fills it to 100 and it drains to 0 over the game time; the fill sprite shows it.
/// </summary>
public class KTSlider : MonoBehaviour {
	public delegate void KTSliderDelegate ();
	public event KTSliderDelegate SliderEmpty;
	public event KTSliderDelegate SliderLessThan20;

	public UISprite fillSprite;

	private float value;
	private float drainPerSecond;
	private bool isLow, isEmpty;

	public void Init (int gameTime) {
		drainPerSecond = 100.0f / gameTime;
		isEmpty = false;
		Refill ();
	}

	public void UpdateSlider () {
		SetValue (value - drainPerSecond * Time.deltaTime);
	}

	public void UpdateSliderValue (int amount) {
		SetValue (value - amount);
	}

	/// <summary>
	/// Fills the bar again, so a later drop under 20 warns again.
	/// </summary>
	public void Refill () {
		isLow = false;
		SetValue (100.0f);
	}

	void SetValue (float newValue) {
		value = Mathf.Clamp (newValue, 0.0f, 100.0f);
		fillSprite.fillAmount = value / 100.0f;

		if (value < 20 && !isLow) {
			isLow = true;
			if (SliderLessThan20 != null)
				SliderLessThan20 ();
		}
		if (value <= 0 && !isEmpty) {
			isEmpty = true;
			if (SliderEmpty != null)
				SliderEmpty ();
		}
	}
}

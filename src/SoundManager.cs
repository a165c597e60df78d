/*
 * Plays music and sound effects through AudioSource components on the main camera's object. Start
 * builds one reusable source each for the eat and low-energy clips, so their Play methods depend
 * on Start having run. Every other effect gets a fresh source per call that is destroyed after its
 * clip ends. Background music goes through the camera's own audio component.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip dayBackgroundClip;
	public AudioClip nightBackgroundClip;
	public AudioClip battleStartClip;
	public AudioClip winClip;
	public AudioClip loseClip;
	public AudioClip familyClip;
	public AudioClip bossClip;
	public AudioClip eatClip;
	public AudioClip lowEnergyClip;

	private AudioSource eatSource;
	private AudioSource lowEnergySource;

	void Start () {
		eatSource = GetAudioSource(eatClip, 1);
		lowEnergySource = GetAudioSource(lowEnergyClip);
	}

	void PlayTempSource(AudioClip clip){
		var source = GetAudioSource(clip);
		source.Play();
		// The delay is the clip length in seconds, so the component is removed once playback
		// finishes.
		Destroy(source, source.clip.length);
	}

	/// <summary>
	/// Volume defaults to 0.75; only the eat source passes 1.
	/// </summary>
	AudioSource GetAudioSource(AudioClip clip, float volume = 0.75f) {
		var source = Camera.main.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.playOnAwake = false;
		source.rolloffMode = AudioRolloffMode.Linear;
		source.loop = false;
		source.volume = volume;
		return source;
	}

	public void PlayBackgroundSound(bool isDay) {
		AudioClip clip = null;
		if (isDay) {
			clip = dayBackgroundClip;
		} else {
			clip = nightBackgroundClip;
		}
		// Swapping the clip and calling Play restarts background music from its beginning on every
		// call.
		Camera.main.audio.clip = clip;
		Camera.main.audio.Play();
	}

	public void PlayBattleStartSound() {
		PlayTempSource(battleStartClip);
	}

	public void PlayWinSound() {
		PlayTempSource(winClip);
	}

	public void PlayLoseSound() {
		PlayTempSource(loseClip);
	}

	public void PlayFamilySound() {
		PlayTempSource(familyClip);
	}

	public void PlayBossSound() {
		PlayTempSource(bossClip);
	}

	public void PlayEatSound() {
		eatSource.Play();
	}

	public void PlayLowEnergySound() {
		lowEnergySource.Play();
	}

}

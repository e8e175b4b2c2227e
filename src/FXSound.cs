/*
 * Plays button sounds on one AudioSource that Start adds, at the volume saved as fxSoundVolume, or
 * 1 when none is saved. Each button method puts its clip on that source and plays it. The volume
 * steps move by 0.1 and save the result, which the source keeps within 0 to 1. Start must run
 * before any other method here, since they all use the source it adds.
 */
using UnityEngine;

public class FXSound : MonoBehaviour {

	public AudioClip menuButtonClip;
	public AudioClip setCarButtonClip;
	public AudioClip selectButtonClip;
	public AudioClip settingsButtonClip;
	public AudioClip raceButtonClip;

	private AudioSource fxSound;

	public virtual void Start(){
		fxSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		if(PlayerPrefs.HasKey("fxSoundVolume"))
			fxSound.volume = PlayerPrefs.GetFloat("fxSoundVolume");
		else
			fxSound.volume = 1f;
	}

	public virtual void buttonPressed_Menu(){
		playFX(menuButtonClip);
	}

	public virtual void buttonPressed_SetCar(){
		playFX(setCarButtonClip);
	}

	public virtual void buttonPressed_Select(){
		playFX(selectButtonClip);
	}

	public virtual void buttonPressed_Settings(){
		playFX(settingsButtonClip);
	}

	public virtual void buttonPressed_Race(){
		playFX(raceButtonClip);
	}

	public virtual void playFX(AudioClip clip){
		fxSound.clip = clip;
		fxSound.Play();
	}

	public virtual void VolumeUp_FX(){
		fxSound.volume = fxSound.volume + 0.1f;
		PlayerPrefs.SetFloat("fxSoundVolume", fxSound.volume);
	}

	public virtual void VolumeDown_FX(){
		fxSound.volume = fxSound.volume - 0.1f;
		PlayerPrefs.SetFloat("fxSoundVolume", fxSound.volume);
	}
}

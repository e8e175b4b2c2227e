/*
 * Plays looping menu music and a looping engine sound from AudioSources it adds to its own
 * GameObject, plus a skid sound that is created on first use. Start seeds first-run prefs, zeroes
 * the shared pitch and creates both looping sources, which the other methods then use.
 */
using UnityEngine;

public class Music : MonoBehaviour {

public AudioClip backGround_Music;
public AudioClip backGround_gamePlay;
public AudioClip car_Sound;
/// <summary>
/// Static, so one value is shared by all instances; a new value reaches the engine sound only when
/// adjustPitch copies it there.
/// </summary>
public static float car_SoundPitch;

public AudioClip skidSoundClip;

private AudioSource skidSound;
private AudioSource backGround;

private AudioSource carSound_Source;
public virtual void Start(){

     

        // A missing key reads as 0, so this branch runs only on first launch and sets tranmission
        // to 1.
        if(PlayerPrefs.GetInt("firstRun") == 0)
        {
            PlayerPrefs.SetInt("firstRun", 1);
            PlayerPrefs.SetInt("tranmission", 1);
        }

        car_SoundPitch = 0;
        playSound();
        playCarSound();
	 
}



public virtual void Update(){
	 
}
	
	
public virtual void OnGUI () {

	 
}

public virtual void playSound(){
		backGround= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		
		backGround.loop = true;
		backGround.clip = backGround_Music;
		backGround.volume = 0.25f;
		backGround.Play();
		// The 0.25 set before Play is replaced by the saved volume when one exists.
		if(PlayerPrefs.HasKey("backGroundVolume"))
			backGround.volume = PlayerPrefs.GetFloat("backGroundVolume");
		else
			backGround.volume = 0.25f;
	}

public virtual void VolumeUp_Music(){

        PlayerPrefs.SetInt("Music_pref", 1);

        // Music_pref is written before this check, so it changes even when the volume is already
        // at the 0.25 cap.
        if(backGround.volume >= 0.25f){
		
			return;
		}
		backGround.volume = backGround.volume + 0.025f;
		PlayerPrefs.SetFloat("backGroundVolume", backGround.volume);
	}

public virtual void VolumeDown_Music(){
         
        PlayerPrefs.SetInt("Music_pref", 0);

        if(backGround.volume < 0f){
		
			return;
		}
		backGround.volume = backGround.volume - 0.025f;
		PlayerPrefs.SetFloat("backGroundVolume", backGround.volume);
	}

public virtual void gamePlaySound(){
		backGround.clip = backGround_gamePlay;
		backGround.Play();
		
	}
	
public virtual void menuSound(){
		backGround.clip = backGround_Music;
		backGround.Play();
	}

public virtual void playCarSound(){
	carSound_Source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	
		carSound_Source.loop = true;
		carSound_Source.clip = car_Sound;
		carSound_Source.volume = 1f;
		carSound_Source.Play();
		carSound_Source.pitch = Music.car_SoundPitch;
		addCarSoundVolume();
	}
	

public virtual void adjustPitch(){
	carSound_Source.pitch = Music.car_SoundPitch;
}
	
public virtual void adjustVolume(){
		carSound_Source.volume = 0f;
	}

public virtual void adjustCarFX(){
		addCarSoundVolume();
	}
	
public virtual void  addCarSoundVolume(){
		if(PlayerPrefs.HasKey("fxSoundVolume"))
			carSound_Source.volume = PlayerPrefs.GetFloat("fxSoundVolume");
		else
			carSound_Source.volume = 1f;
	}

public virtual void playSkiddingSound(){
		if(skidSound == null)
			skidSound= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		skidSound.clip = skidSoundClip;
		skidSound.volume = 0.05f;
		skidSound.pitch = 0.65f;

		skidSound.Play();

		if(PlayerPrefs.HasKey("fxSoundVolume")){
			// Skid volume is the fx volume capped at 0.05: a saved 0.02 plays at 0.02, and 0.3
			// plays at 0.05.
			if(PlayerPrefs.GetFloat("fxSoundVolume") < 0.05f){
				skidSound.volume = PlayerPrefs.GetFloat("fxSoundVolume");
			} else {
				skidSound.volume = 0.05f;
			}
		} else {
			skidSound.volume = 0.05f;
		}
	}

}

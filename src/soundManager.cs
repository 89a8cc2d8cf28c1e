/*
 * Plays click, success, fail and crash effects and toggles the music, saving the choice under
 * SoundStatus. isSoundOn gates every effect played here, and the button sprite uses index 0 for on
 * and 1 for off.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundManager : MonoBehaviour {
	public bool isSoundOn = true;
	public bool isGamePlay;
	public AudioClip clickSound;
	public AudioClip successSound;
	public AudioClip failSound;
	public AudioClip crashSound;

	public AudioSource soundsAudioSource;
	public Image soundImage;
	public AudioSource musicAudioSource;
	public Sprite[] soundSprites;
	// Use this for initialization
	void Start () {
		// A missing key counts as on. When isGamePlay is set, Start leaves soundImage untouched.
		if(PlayerPrefs.GetInt ("SoundStatus", 1) == 1) {
			if (!isGamePlay) {
				soundImage.sprite = soundSprites [0];
			}
			musicAudioSource.Play ();
			isSoundOn = true;
		} else {
			if(!isGamePlay)
			{
				soundImage.sprite = soundSprites [1];
			}
			musicAudioSource.Stop();
			isSoundOn = false;
		}
	
	}
	/// <summary>
	/// Flips isSoundOn, starts or stops the music and saves 1 or 0, so the next Start restores the
	/// same state.
	/// </summary>
	public void SoundButton()
	{
		if (!isSoundOn) {
			soundImage.sprite = soundSprites [0];
			musicAudioSource.Play ();
			isSoundOn = true;
			PlayerPrefs.SetInt ("SoundStatus", 1);
		} else {
			soundImage.sprite = soundSprites [1];
			musicAudioSource.Stop ();
			isSoundOn = false;
			PlayerPrefs.SetInt ("SoundStatus", 0);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayClick(){
		if (isSoundOn) {
			soundsAudioSource.PlayOneShot (clickSound);
		}
	}
	public void playSuccess()
	{
		if (isSoundOn) {
			// Music drops to 0.1 volume under the effect; nothing in this class raises it again.
			musicAudioSource.volume = 0.1f;
			soundsAudioSource.PlayOneShot (successSound);
		}
	}
	public void playFailed()
	{
		if (isSoundOn) {
			musicAudioSource.volume = 0.1f;
			soundsAudioSource.PlayOneShot (failSound);
		}
	}
	public void PlayCrash(){
		if (isSoundOn) {
			musicAudioSource.volume = 0.1f;
			soundsAudioSource.PlayOneShot (crashSound);
		}
	}
}

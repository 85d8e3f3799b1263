/*
 * Keeps one persistent audio object that plays sound effects and looping background music by key.
 * Keys map to AudioClipInfo entries whose clips are loaded from Resources on first use and then
 * kept. Awake claims the singleton slot and finds the CommonModel whose SE and BGM flags gate
 * playback. Start creates the two AudioSources and registers the logo effect, and ReadAudioFile
 * registers every other key, so it must run before those keys can play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to wake. GetInstance returns it, and later copies destroy their
	/// own GameObject.
	/// </summary>
	private static SoundManager instance = null;
	/// <summary>
	/// A class rather than a struct, so setting clip on an entry fetched from the dictionary caches
	/// it in the stored entry.
	/// </summary>
	private class AudioClipInfo{
		public AudioClip clip;
		public string resourceName;

		public AudioClipInfo( string resourceName ){
			this.resourceName = resourceName;
		}
	}

	public AudioSource seAudioSource;
	public AudioSource bgmAudioSource;
	/// <summary>
	/// Maps a key such as define.BGM_MAIN to a resource path of "BGM/" or "SE/" followed by the
	/// same key.
	/// </summary>
	private Dictionary<string,AudioClipInfo> audioClips = new Dictionary<string, AudioClipInfo>();
	CommonModel s_model;

	public float volume = 1.0f;

	void Start(){
		seAudioSource =	gameObject.AddComponent <AudioSource>();
		bgmAudioSource =	gameObject.AddComponent <AudioSource>();
		// Only the music source loops. Effects go through PlayOneShot on the other source.
		bgmAudioSource.loop = true;
		audioClips.Add(define.SE_LOGO, new AudioClipInfo("SE/" + define.SE_LOGO));
	}

	void Awake(){
		if( instance == null ){
			instance = this;
			// Keeps the manager, its sources and its cached clips alive across scene loads.
			DontDestroyOnLoad( gameObject);
		} else {
			DestroyObject(gameObject);
		}
		s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
	}

	/// <summary>
	/// Dictionary.Add throws ArgumentException on a key already present, so a second call on the
	/// same instance fails on its first line.
	/// </summary>
	public void ReadAudioFile(){
		audioClips.Add(define.BGM_MAIN, new AudioClipInfo("BGM/" + define.BGM_MAIN));
		audioClips.Add(define.BGM_MYPAGE, new AudioClipInfo("BGM/" + define.BGM_MYPAGE));
		audioClips.Add(define.BGM_NODOKA, new AudioClipInfo("BGM/" + define.BGM_NODOKA));
		audioClips.Add(define.BGM_SAHURAN, new AudioClipInfo("BGM/" + define.BGM_SAHURAN));
		audioClips.Add(define.BGM_SIPURIN, new AudioClipInfo("BGM/" + define.BGM_SIPURIN));
		audioClips.Add(define.BGM_DOUKUTU, new AudioClipInfo("BGM/" + define.BGM_DOUKUTU));
		audioClips.Add(define.BGM_BATTLE, new AudioClipInfo("BGM/" + define.BGM_BATTLE));
		audioClips.Add(define.BGM_RESULT, new AudioClipInfo("BGM/" + define.BGM_RESULT));
		audioClips.Add(define.BGM_GACHA, new AudioClipInfo("BGM/" + define.BGM_GACHA));

		audioClips.Add(define.SE_START, new AudioClipInfo("SE/" + define.SE_START));
		audioClips.Add(define.SE_BTN, new AudioClipInfo("SE/" + define.SE_BTN));
		audioClips.Add(define.SE_BTN_LONG, new AudioClipInfo("SE/" + define.SE_BTN_LONG));
		audioClips.Add(define.SE_CANCEL, new AudioClipInfo("SE/" + define.SE_CANCEL));
		audioClips.Add(define.SE_PETTURN_TITLE, new AudioClipInfo("SE/" + define.SE_PETTURN_TITLE));
		audioClips.Add(define.SE_DICEBTN, new AudioClipInfo("SE/" + define.SE_DICEBTN));
		audioClips.Add(define.SE_DICE, new AudioClipInfo("SE/" + define.SE_DICE));
		audioClips.Add(define.SE_DICEBTN_CANCEL, new AudioClipInfo("SE/" + define.SE_DICEBTN_CANCEL));
		audioClips.Add(define.SE_STAR, new AudioClipInfo("SE/" + define.SE_STAR));
		audioClips.Add(define.SE_POPUP, new AudioClipInfo("SE/" + define.SE_POPUP));
		audioClips.Add(define.SE_RETIA, new AudioClipInfo("SE/" + define.SE_RETIA));
		audioClips.Add(define.SE_FOOT, new AudioClipInfo("SE/" + define.SE_FOOT));
		audioClips.Add(define.SE_OWNERSKILL, new AudioClipInfo("SE/" + define.SE_OWNERSKILL));
		audioClips.Add(define.SE_BATTLE_START, new AudioClipInfo("SE/" + define.SE_BATTLE_START));
		audioClips.Add(define.SE_ENEMYTURN_TITLE, new AudioClipInfo("SE/" + define.SE_ENEMYTURN_TITLE));
		audioClips.Add(define.SE_ENEMY_APPEARANCE, new AudioClipInfo("SE/" + define.SE_ENEMY_APPEARANCE));
		audioClips.Add(define.SE_BATTLE_TURN, new AudioClipInfo("SE/" + define.SE_BATTLE_TURN));
		audioClips.Add(define.SE_ATTACK, new AudioClipInfo("SE/" + define.SE_ATTACK));
		audioClips.Add(define.SE_RECOVER, new AudioClipInfo("SE/" + define.SE_RECOVER));
		audioClips.Add(define.SE_SUKA, new AudioClipInfo("SE/" + define.SE_SUKA));
		audioClips.Add(define.SE_BATTLE_WIN, new AudioClipInfo("SE/" + define.SE_BATTLE_WIN));
		audioClips.Add(define.SE_BATTLE_LOSE, new AudioClipInfo("SE/" + define.SE_BATTLE_LOSE));
		audioClips.Add(define.SE_BATTLE_DRAW, new AudioClipInfo("SE/" + define.SE_BATTLE_DRAW));
		audioClips.Add(define.SE_CHANGE_SCENE, new AudioClipInfo("SE/" + define.SE_CHANGE_SCENE));
		audioClips.Add(define.SE_DEFEAT_ENEMY, new AudioClipInfo("SE/" + define.SE_DEFEAT_ENEMY));
		audioClips.Add(define.SE_LVUP, new AudioClipInfo("SE/" + define.SE_LVUP));
		audioClips.Add(define.SE_ENEMY_TURN, new AudioClipInfo("SE/" + define.SE_ENEMY_TURN));
		audioClips.Add(define.SE_GACHA_DROP_DOOR, new AudioClipInfo("SE/" + define.SE_GACHA_DROP_DOOR));
		audioClips.Add(define.SE_GACHA_OPEN_DOOR, new AudioClipInfo("SE/" + define.SE_GACHA_OPEN_DOOR));
		audioClips.Add(define.SE_GACHA_OPEN_GACHA, new AudioClipInfo("SE/" + define.SE_GACHA_OPEN_GACHA));
		audioClips.Add(define.SE_GACHA_PUSH, new AudioClipInfo("SE/" + define.SE_GACHA_PUSH));
		audioClips.Add(define.SE_GACHA_RESULT, new AudioClipInfo("SE/" + define.SE_GACHA_RESULT));
		audioClips.Add(define.SE_GACHA_SHAKE, new AudioClipInfo("SE/" + define.SE_GACHA_SHAKE));
		audioClips.Add(define.SE_GACHA_STAR, new AudioClipInfo("SE/" + define.SE_GACHA_STAR));
		audioClips.Add(define.SE_GET_EXP, new AudioClipInfo("SE/" + define.SE_GET_EXP));
		audioClips.Add(define.SE_GROWTH, new AudioClipInfo("SE/" + define.SE_GROWTH));
		audioClips.Add(define.SE_COMPLETE, new AudioClipInfo("SE/" + define.SE_COMPLETE));
	}

	public static SoundManager GetInstance() {
		return instance;
	}

	/// <summary>
	/// Returns false when effects are switched off in the model or the key is unknown. Otherwise it
	/// returns true once playback is scheduled, before the sound starts. delay is in seconds.
	/// </summary>
	public bool playSE( string name , float delay = 0.0f ){
		if (! s_model.GetSoundSE()) {
			return false;
		}
		if(!audioClips.ContainsKey(name)){
			Debug.Log("not register");
			return false;
		}

		AudioClipInfo info = audioClips[name];
		if (info.clip == null) {
			info.clip = Resources.Load(info.resourceName) as AudioClip;
		}
		// Effect volume is fixed on every call rather than taken from the volume field.
		seAudioSource.volume = 0.6f;
		StartCoroutine(playWithDelay(info,delay));
		return true;
	}

	IEnumerator playWithDelay(AudioClipInfo info, float delay ){
		yield return new  WaitForSeconds( delay );
		// PlayOneShot lets several effects overlap on the one source.
		seAudioSource.PlayOneShot(info.clip);
	}

	public void stopSE(){

	}

	/// <summary>
	/// Returns true only when a track starts. It returns false when music is off, the key is
	/// unknown, or the requested track is already on the source.
	/// </summary>
	public bool playBGM(string name )
	{
		if (! s_model.GetSoundBgm()) {
			Debug.Log("err!!");
			return false;
		}
		// The key is compared with the assigned clip's name, so this skip works when the asset is
		// named after its key. For example, calling playBGM(define.BGM_MAIN) twice leaves the
		// track running without a restart.
		if (null!= bgmAudioSource.clip && name == bgmAudioSource.clip.name) {
			return false;
		}

		if(!audioClips.ContainsKey(name)){
			return false;
		}
		if (bgmAudioSource.isPlaying) {
			bgmAudioSource.Stop();
		}
		AudioClipInfo info = audioClips[name];
		if (info.clip == null) {
			info.clip = Resources.Load(info.resourceName) as AudioClip;
		}
		// Resets to the volume field, so a level set through changeVolueBGM lasts only until the
		// next track change.
		bgmAudioSource.volume = volume;
		bgmAudioSource.clip = info.clip;
		bgmAudioSource.Play();
 		return true;
 	}

	public bool stopBgm()
	{
		if (null == bgmAudioSource) {
			return false;
		}
		if (null == bgmAudioSource.clip) {
			return false;
		}
		bgmAudioSource.Stop ();
		// Clearing the clip lets a later playBGM with the same key start again instead of being
		// skipped by the same-name check.
		bgmAudioSource.clip = null;
		return true;
	}

	public bool changeVolueBGM(float vol )
	{
		// Changes only the source's volume, not the volume field.
		bgmAudioSource.volume = vol;
		return true;
 	}



}

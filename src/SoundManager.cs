/*
 * Tracks playing sounds and music in maps from AudioSource to channel data, with a single global
 * mute for sound effects. SetSoundMute sets every tracked sound source to the muted setting's
 * volume, or back to the volume stored in its channel, and records the mute state. The print
 * helpers write each tracked source's clip, id and channel details to the debug log.
 */
using UnityEngine;
using System.Collections.Generic;
using Random=UnityEngine.Random;

public class SoundManager : MonoBehaviour {
	
	public delegate void EndOfMusicClipDelegate(string clipName);
	public delegate void EndOfSoundClipDelegate(string iClipName, int iIntanceID);
	
	public static EndOfMusicClipDelegate 		endOfMusicClipDelegate;
	public static EndOfSoundClipDelegate 		endOfSoundClipDelegate;
	
	//---------------------------------------------------------------------------
	// ********************************************** SINGLETON INTERFACE
	private static SoundManager sharedInstance = null;
	
	/// <summary>
	/// Both maps must exist before SetSoundMute or the print helpers run, since those helpers loop
	/// over them directly.
	/// </summary>
	protected Dictionary<AudioSource, MusicChannel> allMusic;
	protected Dictionary<AudioSource, SoundChannel> allSounds;
	
	protected Dictionary<SoundEnum, AudioClip> 	preloadedSound;
	protected Dictionary<MusicEnum, AudioClip> 	preloadedMusic;
		
	protected AudioSource emptyAS;
	
	// Standard internal volume filter
	public static float soundVolumeAtMic = 0.7f;
	/// <summary>
	/// Sound and music share the same 0.7 default level.
	/// </summary>
	public static float musicVolumeAtMic = 0.7f;
	
	public static float maxVolumeDistance = 30.0f;
	public bool globalMuteMusic {private set; get;}
	public bool globalMuteSounds {private set; get;}
	
	void Awake() {
		
		
	}

	void Start () {
		
	}
	
	public void SetSoundMute(bool iMuted)
	{		
		if (iMuted)
		{
			foreach (KeyValuePair<AudioSource, SoundChannel> keyset in allSounds)
			{
				// Inside this branch iMuted is true, so every source takes the volume of sound
				// setting 0.
				keyset.Key.volume = GameOptions.soundFXSettingDictionary[iMuted ? 0 : 1].volume;
			}
		}
		else
		{
			foreach (KeyValuePair<AudioSource, SoundChannel> keyset in allSounds)
			{
				// Unmuting restores each source to the volume stored in its SoundChannel.
				keyset.Key.volume = keyset.Value.volume;
			}
		}
		
		globalMuteSounds = iMuted;
	}
	
	protected void PrintAllMusic()
	{
		foreach (KeyValuePair<AudioSource, MusicChannel> keyset in allMusic)
		{
			// Sources that were destroyed or have no clip are skipped; Unity's null check also
			// catches destroyed objects.
			if (keyset.Key != null && keyset.Key.clip != null)
				GHUtils.DebugLog("Playing music: "+keyset.Key.clip.name+" "+keyset.Key.GetInstanceID()+" "+keyset.Value.music+" "+keyset.Value.looped);
		}
	}
	
	protected void PrintAllSound()
	{
		foreach (KeyValuePair<AudioSource, SoundChannel> keyset in allSounds)
		{
			if (keyset.Key != null && keyset.Key.clip != null)
				GHUtils.DebugLog("Playing music: "+keyset.Key.clip.name+" "+keyset.Key.GetInstanceID()+" "+keyset.Value.clipName+" "+keyset.Value.looped);
		}
	}
}

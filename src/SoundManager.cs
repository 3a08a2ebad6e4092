/*
 * Tracks playing sounds and music in maps from AudioSource to channel data, with a single global
 * mute for sound effects and music. SetSoundMute sets every tracked sound and music source to the
 * muted setting's volume, or back to the volume stored in its channel (music to its standard
 * level), and records the mute state. The print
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
	public static SoundManager instance
	{
		get { return sharedInstance; }
	}
	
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
		sharedInstance = this;
		allMusic = new Dictionary<AudioSource, MusicChannel>();
		allSounds = new Dictionary<AudioSource, SoundChannel>();
		preloadedSound = new Dictionary<SoundEnum, AudioClip>();
		preloadedMusic = new Dictionary<MusicEnum, AudioClip>();
		foreach (SoundEnum sound in System.Enum.GetValues(typeof(SoundEnum)))
			preloadedSound[sound] = Resources.Load<AudioClip>("Sounds/" + sound);
		foreach (MusicEnum music in System.Enum.GetValues(typeof(MusicEnum)))
			preloadedMusic[music] = Resources.Load<AudioClip>("Music/" + music);
	}

	void Start () {
		
	}

	/// <summary>
	/// Sources whose sound has ended are let go.
	/// </summary>
	void Update () {
		foreach (AudioSource source in new List<AudioSource>(allSounds.Keys))
		{
			if (source == null || !source.isPlaying)
			{
				allSounds.Remove(source);
				if (source != null)
					Destroy(source);
			}
		}
	}

	/// <summary>
	/// The crowd's sound is heard wherever it comes from.
	/// </summary>
	public static void PlaySoundFromCrowd(SoundEnum iSound, GameObject iSource)
	{
		PlaySound(iSound, iSource, true);
	}

	public static AudioSource PlaySound(SoundEnum iSound, GameObject iSource, bool iIgnoreDistance)
	{
		if (sharedInstance == null)
			return null;
		return PlaySound(sharedInstance.preloadedSound[iSound], iSource, iIgnoreDistance);
	}

	/// <summary>
	/// Stops every source playing that sound.
	/// </summary>
	public static void StopSound(SoundEnum iSound)
	{
		if (sharedInstance == null)
			return;
		foreach (AudioSource source in sharedInstance.allSounds.Keys)
			if (source != null && source.clip == sharedInstance.preloadedSound[iSound])
				source.Stop();
	}

	/// <summary>
	/// Plays the clip once on a source of its own. A sound from an object away from the camera is
	/// quieter, silent beyond maxVolumeDistance, unless the distance is ignored; a muted game plays it
	/// silent.
	/// </summary>
	public static AudioSource PlaySound(AudioClip iClip, GameObject iSource, bool iIgnoreDistance, float iVolume = 1f)
	{
		if (sharedInstance == null || iClip == null)
			return null;

		float volume = soundVolumeAtMic * iVolume;
		if (!iIgnoreDistance && iSource != null && Camera.main != null)
		{
			float distance = Vector3.Distance(iSource.transform.position, Camera.main.transform.position);
			volume *= Mathf.Clamp01(1f - distance / maxVolumeDistance);
		}

		AudioSource source = sharedInstance.gameObject.AddComponent<AudioSource>();
		source.clip = iClip;
		source.volume = sharedInstance.globalMuteSounds ? 0f : volume;
		source.Play();

		sharedInstance.TrackSound(source, volume, false);
		return source;
	}

	/// <summary>
	/// Keeps the playing source with its unmuted volume, so that SetSoundMute can silence it and
	/// bring it back.
	/// </summary>
	private void TrackSound(AudioSource iSource, float iVolume, bool iLooped)
	{
		SoundChannel channel = new SoundChannel();
		channel.volume = iVolume;
		channel.clipName = iSource.clip.name;
		channel.looped = iLooped;
		allSounds[iSource] = channel;
	}
	
	/// <summary>
	/// Plays the clip from the object itself, on its own audio source (kept, so that the caller can
	/// see whether it still plays), heard between the two distances, looped when asked.
	/// </summary>
	public void PlayBackgroundSound(Transform iTransform, AudioClip iClip, float iVolume, Vector3 iOffset, bool iIgnoreDistance, float iMinDistance, float iMaxDistance, bool iLoop)
	{
		AudioSource source = iTransform.GetComponent<AudioSource>();
		if (source == null)
			source = iTransform.gameObject.AddComponent<AudioSource>();
		source.clip = iClip;
		source.volume = globalMuteSounds ? 0f : soundVolumeAtMic * iVolume;
		source.minDistance = iMinDistance;
		source.maxDistance = iMaxDistance;
		source.loop = iLoop;
		source.Play();
		TrackSound(source, soundVolumeAtMic * iVolume, iLoop);
	}

	/// <summary>
	/// The background music changes to that clip, looped, in place of what played.
	/// </summary>
	public void CrossFade2BGM(AudioClip iClip, int iChannel)
	{
		foreach (AudioSource playing in allMusic.Keys)
			if (playing != null)
				Destroy(playing);
		allMusic.Clear();
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = iClip;
		source.loop = true;
		source.volume = globalMuteMusic ? 0f : musicVolumeAtMic;
		source.Play();
		MusicChannel channel = new MusicChannel();
		channel.looped = true;
		allMusic[source] = channel;
	}

	public void SetSoundMute(bool iMuted)
	{		
		if (iMuted)
		{
			foreach (KeyValuePair<AudioSource, SoundChannel> keyset in allSounds)
			{
				keyset.Key.volume = 0;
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
		foreach (AudioSource music in allMusic.Keys)
			music.volume = iMuted ? 0 : musicVolumeAtMic;
		
		globalMuteSounds = iMuted;
		globalMuteMusic = iMuted;
	}
	
	protected void PrintAllMusic()
	{
		foreach (KeyValuePair<AudioSource, MusicChannel> keyset in allMusic)
		{
			// Sources that were destroyed or have no clip are skipped; Unity's null check also
			// catches destroyed objects.
			if (keyset.Key != null && keyset.Key.clip != null)
				Debug.Log("Playing music: "+keyset.Key.clip.name+" "+keyset.Key.GetInstanceID()+" "+keyset.Value.music+" "+keyset.Value.looped);
		}
	}
	
	protected void PrintAllSound()
	{
		foreach (KeyValuePair<AudioSource, SoundChannel> keyset in allSounds)
		{
			if (keyset.Key != null && keyset.Key.clip != null)
				Debug.Log("Playing music: "+keyset.Key.clip.name+" "+keyset.Key.GetInstanceID()+" "+keyset.Value.clipName+" "+keyset.Value.looped);
		}
	}
}

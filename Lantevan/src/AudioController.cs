/*
 * Creates, on first use, one persistent object with two audio sources: one plays effects as
 * one-shots, the other loops the music. Clips are cached by name, misses included, so each name
 * reaches Resources once. A music change runs as one coroutine that fades out, swaps the clip and
 * fades in, and a newer request stops the older one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects and background music. Clips are Resources "Audio/&lt;name&gt;" (NPC voices
/// "Audio/NPC/&lt;n&gt;"), loaded once and kept. Effects play only while GlobalAudioSetting.isSoundOn;
/// the music keeps running and is muted while isMusicOn is off.
/// </summary>
public class AudioController : MonoBehaviour
{
	/// <summary>
	/// Seconds for a full fade one way: volume moves by deltaTime / 0.5 per frame, so 1 to 0 takes
	/// 0.5 s.
	/// </summary>
	private const float FadeTime = 0.5f;

	private static AudioController _instance;
	private static Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

	private AudioSource _sound;
	private AudioSource _music;
	/// <summary>
	/// The running music fade, kept so a later request can stop it; null when none runs.
	/// </summary>
	private IEnumerator _fade;

	private static AudioController instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = new GameObject("AudioController");
				DontDestroyOnLoad(obj);
				_instance = obj.AddComponent<AudioController>();
				_instance._sound = obj.AddComponent<AudioSource>();
				_instance._music = obj.AddComponent<AudioSource>();
				_instance._music.loop = true;
			}
			return _instance;
		}
	}

	private static AudioClip LoadClip(string name)
	{
		AudioClip clip;
		if (!_clips.TryGetValue(name, out clip))
		{
			clip = Resources.Load("Audio/" + name, typeof(AudioClip)) as AudioClip;
			// A null result is cached too, so a missing clip is not looked up again.
			_clips.Add(name, clip);
		}
		return clip;
	}

	public static void Play(string name)
	{
		// Checked before loading, so effects asked for while sound is off never load their clip.
		if (!GlobalAudioSetting.isSoundOn)
		{
			return;
		}
		AudioClip clip = LoadClip(name);
		if (clip != null)
		{
			instance._sound.PlayOneShot(clip);
		}
	}

	public static void PlayWithDeplay(string name, float delay)
	{
		instance.StartCoroutine(RoutinePlayWithDelay(name, delay));
	}

	private static IEnumerator RoutinePlayWithDelay(string name, float delay)
	{
		// The sound setting is checked when the delay ends, not when it was asked for.
		yield return new WaitForSeconds(delay);
		Play(name);
	}

	public static void PlayButtonClick()
	{
		Play("buttonClick");
	}

	public static void PlayTabClick()
	{
		Play("tabSelect");
	}

	public static void PlayClick0()
	{
		Play("click0");
	}

	public static void PlayBack()
	{
		Play("close");
	}

	public static void PlayMessage()
	{
		Play("message");
	}

	public static void PlayPay()
	{
		Play("pay");
	}

	public static void PlayNpc(int index)
	{
		Play("NPC/" + index);
	}

	public static void PlayNpc(AudioFile file)
	{
		PlayNpc((int)file);
	}

	public static void FadeBackgroundToGarage()
	{
		FadeBackgroundTo("garage");
	}

	/// <summary>
	/// Fades the current music out, then the named one in; the same music again is left playing.
	/// </summary>
	public static void FadeBackgroundTo(string name)
	{
		AudioClip clip = LoadClip(name);
		// During a fade-out the source still holds the old clip, so asking for that clip again
		// returns here and the fade to the new one goes on.
		if (clip == null || instance._music.clip == clip)
		{
			return;
		}
		if (instance._fade != null)
		{
			instance.StopCoroutine(instance._fade);
		}
		instance._fade = instance.RoutineFadeTo(clip);
		instance.StartCoroutine(instance._fade);
	}

	private IEnumerator RoutineFadeTo(AudioClip clip)
	{
		// Starts from the current volume, so an interrupted fade-in goes down from where it
		// stopped: from 0.4 it takes about 0.2 s.
		for (float v = _music.volume; v > 0; v -= Time.deltaTime / FadeTime)
		{
			_music.volume = v;
			yield return null;
		}
		_music.Stop();
		_music.clip = clip;
		_music.volume = 0;
		_music.Play();
		for (float v = 0; v < 1; v += Time.deltaTime / FadeTime)
		{
			_music.volume = v;
			yield return null;
		}
		_music.volume = 1;
		_fade = null;
	}

	private void Update()
	{
		// Muting every frame lets the setting take effect at once while the track keeps its place.
		_music.mute = !GlobalAudioSetting.isMusicOn;
	}
}

/*
 * Loads a clip by name from Resources on every call and logs an error if it is missing. Sound
 * effects overlap on one source through PlayOneShot. Music plays on one of two looping sources and
 * crossfades from the other.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the sound effects and the background music, loaded by name from Resources/Sound/.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public enum BGMType
	{
		Primary = 0,
		Secondary,
	}

	private const string SoundPath = "Sound/";

	[SerializeField]
	private AudioSource m_SESource;
	[SerializeField]
	private AudioSource[] m_BGMSource = new AudioSource[2];

	public void PlaySE(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>(SoundPath + name);
		if (clip == null)
		{
			Debug.LogError("SoundManager: no sound " + name);
			return;
		}
		m_SESource.PlayOneShot(clip);
	}

	public void PlayFadeBGM(string name, BGMType type, float fadeTime)
	{
		AudioClip clip = Resources.Load<AudioClip>(SoundPath + name);
		if (clip == null)
		{
			Debug.LogError("SoundManager: no sound " + name);
			return;
		}
		// Halts earlier fades so two coroutines never drive one source. A source caught mid-fade
		// keeps its current volume.
		StopAllCoroutines();
		AudioSource source = m_BGMSource[(int)type];
		for (int i = 0; i < m_BGMSource.Length; i++)
		{
			if (m_BGMSource[i] != source)
			{
				StartCoroutine(Fade(m_BGMSource[i], 0f, fadeTime, true));
			}
		}
		source.clip = clip;
		source.loop = true;
		source.volume = 0f;
		source.Play();
		StartCoroutine(Fade(source, 1f, fadeTime, false));
	}

	private IEnumerator Fade(AudioSource source, float to, float fadeTime, bool stopAtEnd)
	{
		float from = source.volume;
		// If fadeTime is 0 or less, the loop is skipped and the volume jumps straight to the
		// target. At 60 fps, a fadeTime of 2 takes about 120 steps.
		for (float t = 0f; t < fadeTime; t += Time.deltaTime)
		{
			source.volume = Mathf.Lerp(from, to, t / fadeTime);
			yield return null;
		}
		source.volume = to;
		if (stopAtEnd)
		{
			source.Stop();
		}
	}
}

/*
 * Plays background music and sound effects through one lazily created object that holds four
 * AudioSources: two music channels and two effect channels, each with its own play method. The
 * stop methods and StopMusic halt these channels, and PlayMusic restarts every one from the start
 * of its assigned clip.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	private static AudioManager mInstance;

	private AudioSource mBGMSource;
	private AudioSource mBGMSource2;			//防止背景音乐播放bug
	private AudioSource mSFX;
	private AudioSource mSFX2;					//防止背景音乐播放bug

	public static AudioManager Instance
	{
		get
		{
			// Unity's null check also treats a destroyed manager as null, so a fresh object with
			// four new sources is built on the next access.
			if (mInstance == null)
			{
				GameObject go = new GameObject("_AudioManager");
				mInstance = go.AddComponent<AudioManager>();
				mInstance.mBGMSource = go.AddComponent<AudioSource>();
				mInstance.mBGMSource2 = go.AddComponent<AudioSource>();
				mInstance.mSFX = go.AddComponent<AudioSource>();
				mInstance.mSFX2 = go.AddComponent<AudioSource>();
			}
			return mInstance;
		}
	}
	
	public void PlayBGM(AudioClip clip, bool isLoop = true)
	{
		mBGMSource.loop = isLoop;
		mBGMSource.clip = clip;
		mBGMSource.volume = 0.7f;

		mBGMSource.rolloffMode = AudioRolloffMode.Linear;
		
		mBGMSource.Play();
	}
	public void PlayBGM2(AudioClip clip, bool isLoop = true,float pitch = 1f){				//防止背景音乐播放bug
		mBGMSource2.loop = isLoop;
		mBGMSource2.clip = clip;
		mBGMSource2.volume = 0.7f;
		mBGMSource2.pitch = pitch;
		mBGMSource2.rolloffMode = AudioRolloffMode.Linear;
		mBGMSource2.Play();
	}
	
	public void PlaySFX(AudioClip clip, float delay = 0)
	{
		// With no delay the clip plays as a one-shot and is never assigned to the source, so
		// PlayMusic will not replay it later.
		if (delay == 0f)
		{
			mSFX.rolloffMode = AudioRolloffMode.Linear;
			mSFX.PlayOneShot(clip);
		}
		else
		{
			mSFX.clip = clip;
			mSFX.PlayDelayed(delay);
		}
	}
	public void PlaySFX2(AudioClip clip, float delay = 0)		//防止背景音乐播放bug
	{
		if (delay == 0f)
		{
			mSFX2.rolloffMode = AudioRolloffMode.Linear;
			mSFX2.PlayOneShot(clip);
			mSFX2.loop=true;			//设置循环属性
			// This volume stays on the source and also applies to later delayed plays.
			mSFX2.volume=0.5f;
		}
		else
		{
			mSFX2.clip = clip;
			mSFX2.PlayDelayed(delay);
			mSFX2.loop=true;
		}
	}
	
	public void StopBGM2(){				//防止背景音乐播放bug
		if (mBGMSource2 != null)
		{
			mBGMSource2.Stop();
		}
	}
	
	public void StopBGM()
	{
		if (mBGMSource != null)
		{
			mBGMSource.Stop();
		}
		if (mBGMSource2 != null)		//防止背景音乐播放bug
		{
			mBGMSource2.Stop();
		}
	}
	

	
	public void StopSFX()
	{
		if (mSFX != null)
		{
			mSFX.Stop();
		}
		if (mSFX2 != null)		//防止背景音乐播放bug
		{
			mSFX2.Stop();
		}
	}
	
	public void StopMusic()		//暂停所有声音
	{
		if (mBGMSource != null)
		{
			mBGMSource.Stop();
		}
		if (mBGMSource2 != null)		//防止背景音乐播放bug
		{
			mBGMSource2.Stop();
		}
		
		if (mSFX != null)
		{
			mSFX.Stop();
		}
		
		if (mSFX2 != null)		//防止背景音乐播放bug
		{
			mSFX2.Stop();
		}
	}
	/// <summary>
	/// Play restarts each source's assigned clip from its beginning; a source without a clip stays
	/// silent.
	/// </summary>
	public void PlayMusic()		//播放剩余声音
	{
		if (mBGMSource != null)
		{
			mBGMSource.Play();
		}
		if (mBGMSource2 != null)		//防止背景音乐播放bug
		{
			mBGMSource2.Play();
		}
		
		if (mSFX != null)
		{
			mSFX.Play();
		}
		
		if (mSFX2 != null)		//防止背景音乐播放bug
		{
			mSFX2.Play();
		}
	}
}

/*
 * Exposes SoundManager muting through the IAudio interface and keeps NGUI's sound volume in step
 * with it. Mute and MuteSFX set NGUITools.soundVolume to 0 when muted and 1 otherwise, while the
 * music-mute methods leave it untouched.
 */
using UnityEngine;

using Pi;
[IndexService(typeof(IAudio), "Audio", "")]
public class SMPAudioAdapter : IAudio
{
	public SMPAudioAdapter()
	{
	}

	public bool IsMusicMuted
	{
		get { return SoundManager.IsMusicMuted(); }
	}

	public bool IsMuted
	{
		get { return SoundManager.IsMuted(); }
	}

	public bool IsSFXMuted
	{
		get { return SoundManager.IsSFXMuted(); }
	}

	public bool Mute()
	{
		bool isMuted = SoundManager.Mute();
		NGUITools.soundVolume = isMuted ? 0f : 1f;
		return isMuted;
	}

	/// <summary>
	/// The toggle overloads set the volume from the requested value before forwarding, whereas the
	/// no-argument versions use the state that SoundManager returns.
	/// </summary>
	public bool Mute(bool toggle)
	{
		NGUITools.soundVolume = toggle ? 0f : 1f;
		return SoundManager.Mute(toggle);
	}

	public bool MuteMusic()
	{
		return SoundManager.MuteMusic();
	}

	public bool MuteMusic(bool toggle)
	{
		return SoundManager.MuteMusic(toggle);
	}

	public bool MuteSFX()
	{
		bool isMuted = SoundManager.MuteSFX();
		NGUITools.soundVolume = isMuted ? 0f : 1f;
		return isMuted;
	}

	public bool MuteSFX(bool toggle)
	{
		NGUITools.soundVolume = toggle ? 0f : 1f;
		return SoundManager.MuteSFX(toggle);
	}
}

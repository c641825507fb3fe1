// Stand-in for SoundManagerPro's SoundManager: plays nothing and keeps the music and effects mute states.
public static class SoundManager {
	static bool music, sfx;

	public static bool IsMusicMuted() => music;
	public static bool IsSFXMuted() => sfx;
	public static bool IsMuted() => music && sfx;
	public static bool Mute(bool toggle) => music = sfx = toggle;
	public static bool Mute() => Mute(!IsMuted());
	public static bool MuteMusic(bool toggle) => music = toggle;
	public static bool MuteMusic() => music = !music;
	public static bool MuteSFX(bool toggle) => sfx = toggle;
	public static bool MuteSFX() => sfx = !sfx;
}

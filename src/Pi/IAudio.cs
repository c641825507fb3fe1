/*
 * Service contract for querying and muting all audio, music or sound effects.
 */
namespace Pi {
	public interface IAudio {
		bool IsMusicMuted { get; }
		bool IsMuted { get; }
		bool IsSFXMuted { get; }
		bool Mute();
		bool Mute(bool toggle);
		bool MuteMusic();
		bool MuteMusic(bool toggle);
		bool MuteSFX();
		bool MuteSFX(bool toggle);
	}
}

// Stand-in for NGUI's NGUITools: only the UI sound volume.
public static class NGUITools {
	public static float soundVolume = 1f;
}

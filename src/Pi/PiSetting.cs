/*
 * Game settings; the Android bundle identifier stays null until set.
 */
namespace Pi {
	public class PiSetting {
		public string AndroidBundleIdentifier;
	}
}

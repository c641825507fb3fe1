/*
 * Builds the store page link by appending the configured Android bundle identifier to a fixed
 * Google Play details URL.
 */
using UnityEngine;
namespace Pi {
	public class GooglePlayTool : IAppStoreTool {
		public GooglePlayTool () {
		}
		
		#region IAppStoreTool implementation
		public string GetAppUrl(){
			return "https://play.google.com/store/apps/details?id="+G.Setting.AndroidBundleIdentifier;
		}
		#endregion
	}
}

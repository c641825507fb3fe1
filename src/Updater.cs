/*
 * Once per app run, and only on WiFi or a local network, checks the Google Play page for a
 * different version while the start scene loads. It locks the loading progress, fetches the page
 * with a timeout and scrapes the softwareVersion field. If that value differs from BundleVersion,
 * it pushes an UpdateVersionActivity, which adds its own lock. The updater's lock is released in
 * either case.
 */
using System;
using UnityEngine;
using System.Collections;

using Pi;

public class Updater : MonoBehaviour {
	const string GooglePlayPrefix = "https://play.google.com/store/apps/details?id=";
	public string BundleVersion = "1.0.0";
	public float TimeOut = 4;
	public static bool Checked = false;//保证每次启动程序只检查一次

	void OnEnable() {
		G.AddEventHandler("StartSceneLoading", HandleStartSceneLoading);
	}

	void OnDisable() {
		G.RemoveEventHandler ("StartSceneLoading", HandleStartSceneLoading);
	}

	void HandleStartSceneLoading(PiEvent e) {
		// Checked is static and is set only after a prompt has been shown, so later start scenes
		// skip the check and disable this component.
		if (Checked) {
			this.enabled = false;
			return;
		}
		if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork) { // not on WiFi / local network
			return;
		}
		PiProgress progress = e.Args as PiProgress;
		progress.Lock (this);
		WWW www = new WWW (GetAppDetailUrl());
		StartCoroutine(WaitForWWW(www, progress));
	}

	private IEnumerator WaitForWWW(WWW www, PiProgress progress) {
		float start = Time.unscaledTime;
		// Polls once per frame using unscaled time, so a zero timeScale cannot stall it; after
		// TimeOut seconds, OnDone runs even if the request has not finished.
		while (!www.isDone && Time.unscaledTime - start < TimeOut) {
			yield return null;
		}
		OnDone(www, progress);
	}

	void OnDone(WWW www, PiProgress progress) {	
		// On an error or timeout the page stays empty, so the parsing below finds nothing and only
		// the cleanup and unlock run.
		string page = string.Empty;
		if (www.error != null) {
			Debug.Log("Update check error: " + www.error);
		}
		else if (www.isDone) {
			page = www.text;
		}
		
		string prefix = "\"softwareVersion\">";
		string suffix = "</div>";
		// If the prefix is missing, IndexOf returns -1, giving 17 (prefix length 18 minus 1); this
		// fails the > 20 test, so endIndex stays 0 and no version is read.
		int startIndex = page.IndexOf(prefix)+prefix.Length;
		int endIndex = 0;
		
		if (startIndex > 20 && page.Length > startIndex) {
			endIndex = page.IndexOf(suffix, startIndex);
		}
		
		// The closing tag must lie within 10 characters of the start, so only short version
		// strings are accepted.
		if (startIndex > 0 && endIndex > startIndex && endIndex < startIndex + 10) { // Found version string
			string storeVersion = page.Substring (startIndex, endIndex - startIndex).Trim();

			// Some simple verification for version string
			if (storeVersion.Length >= 1 && char.IsNumber(storeVersion[0]) && storeVersion != BundleVersion) {
				UpdateVersionActivity activity = G.App.GetActivity<UpdateVersionActivity>();
				activity.AppDetailUrl = GetAppDetailUrl();
				activity.StoreVersion = storeVersion;
				activity.LockProgress(progress);
				G.App.PushActivity(activity);
				Checked = true;
			}
		}
		
		www.Dispose();
		www = null;
		progress.Unlock (this);
	}

	private string GetAppDetailUrl() {	
		return GooglePlayPrefix+G.Setting.AndroidBundleIdentifier;
	}
}

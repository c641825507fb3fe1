/*
 * Drives the start scene through Program.Play against a local PlayStore that knows two apps, and
 * checks when the update dialog holds the scene, which URL its buttons open and its font size. It
 * also checks that the modules register the app store and audio services. All tests share static
 * engine state, so each one resets it first.
 */
using System;
using System.IO;
using Pi;
using UnityEngine;
using Xunit;

public class StartSceneTests {
	/// <summary>
	/// The app store tool's URL and the one the Update button should open, both with the bundle id
	/// appended.
	/// </summary>
	const string StoreUrl = "https://play.google.com/store/apps/details?id=";
	static readonly PlayStore Store = new PlayStore();
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Runs once per class, so all tests share one store; an id missing from Apps, such as
	/// com.unknown, gets a 404.
	/// </summary>
	static StartSceneTests() {
		Store.Apps["com.new"] = "1.2.0";
		Store.Apps["com.same"] = "1.0.0";
		WWW.Host = Store.Start();
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets static state that an earlier test
	/// may have changed and captures console output for the assertions.
	/// </summary>
	public StartSceneTests() {
		Console.SetOut(output);
		Updater.Checked = false;
		Screen.height = 480;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.openedURL = null;
	}

	[Theory]
	[InlineData("com.same", NetworkReachability.ReachableViaLocalAreaNetwork)]
	[InlineData("com.unknown", NetworkReachability.ReachableViaLocalAreaNetwork)]
	[InlineData("com.new", NetworkReachability.ReachableViaCarrierDataNetwork)]
	public void StartSceneShowsNextSceneWithoutDialog(string id, NetworkReachability reachability) {
		G.Setting.AndroidBundleIdentifier = id;
		Application.internetReachability = reachability;
		Program.Play(new StringReader(""));
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.DoesNotContain("New version", output.ToString());
	}

	[Theory]
	[InlineData("Update", StoreUrl + "com.new")]
	[InlineData("Later", null)]
	public void NewVersionHoldsSceneUntilAButtonIsPressed(string button, string openedUrl) {
		G.Setting.AndroidBundleIdentifier = "com.new";
		// The first line presses no button, so the dialog holds the scene for another frame before
		// the named button is pressed.
		Program.Play(new StringReader("none\n" + button));
		Assert.Contains("New version 1.2.0 available on Google Play", output.ToString());
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(openedUrl, Application.openedURL);
		// Checked: the next start scene is not held.
		Program.Play(new StringReader(""));
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void DialogFontsFollowScreenHeight() {
		G.Setting.AndroidBundleIdentifier = "com.new";
		Screen.height = 960;
		// Empty input ends Play on the first frame that shows the dialog, so the dialog is still
		// active for the lookup below.
		Program.Play(new StringReader(""));
		Assert.Equal(36, UnityEngine.Object.FindObjectOfType<UpdateVersionActivity>(false).GUISkin.button.fontSize);
	}

	[Fact]
	public void ModulesRegisterAppStoreAndAudioServices() {
		G.Setting.AndroidBundleIdentifier = "com.example.game";
		IAppStoreTool tool = (IAppStoreTool)G.Services.GetService(typeof(IAppStoreTool));
		Assert.Equal(StoreUrl + "com.example.game", tool.GetAppUrl());
		IAudio audio = (IAudio)G.Services.GetService(typeof(IAudio));
		// The mute states are static and outlive earlier tests, so both are unmuted first.
		audio.Mute(false);
		Assert.True(audio.Mute());
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.False(audio.Mute());
		Assert.Equal(1f, NGUITools.soundVolume);
		// Muting music alone leaves the UI sound volume at 1, and muting effects drops it to 0.
		Assert.True(audio.MuteMusic());
		Assert.Equal(1f, NGUITools.soundVolume);
		audio.MuteSFX(true);
		Assert.Equal(0f, NGUITools.soundVolume);
	}
}

using System;
using System.IO;
using System.Threading;
using Pi;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		PlayStore store = new PlayStore();
		store.Apps[args[0]] = args[1];
		WWW.Host = store.Start();
		G.Setting.AndroidBundleIdentifier = args[0];
		Play(Console.In);
		Console.WriteLine(Application.loadedLevelName);
		if (Application.openedURL != null) Console.WriteLine(Application.openedURL);
	}

	/// <summary>
	/// Loads the start scene as its scene file would and plays frames until the next scene is shown.
	/// While the dialog is shown, it prints what was drawn once and presses the button that each line of input names.
	/// </summary>
	public static void Play(TextReader input) {
		Application.LoadLevel("Start");
		GameObject start = new GameObject();
		start.AddComponent<Updater>();
		start.AddComponent<StartActivityBase>().NextSceneName = "Main";
		GameObject dialog = new GameObject();
		dialog.SetActive(false);
		dialog.AddComponent<UpdateVersionActivity>().GUISkin = new GUISkin();
		bool printed = false;
		while (Application.loadedLevelName == "Start") {
			Application.PlayFrame();
			if (dialog.activeSelf) {
				if (!printed) Console.WriteLine(string.Join("\n", GUI.Drawn));
				printed = true;
				if ((GUI.Press = input.ReadLine()) == null) return;
			}
			Thread.Sleep(16);
		}
	}
}

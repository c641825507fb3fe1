/*
 * Shows a modal update prompt with the store version and two buttons. Either button pops this
 * activity and unlocks the loading progress passed to LockProgress; Update opens the store page
 * first. Stopping the activity destroys its game object.
 */
using UnityEngine;
using Pi;

public class UpdateVersionActivity : PiActivity {
	public GUISkin GUISkin;
	private Rect _windowRect;

	[HideInInspector]
	public string StoreVersion;

	[HideInInspector]
	public string AppDetailUrl;

	PiProgress loadingProgress = null;
	public void LockProgress(PiProgress progress) {
		loadingProgress = progress;
		loadingProgress.Lock(this);
	}

	void Start () {
		// Create Window Rectangle
		int ViewportWidth = Screen.width;
		int ViewportHeight = Screen.height;

		// The window is half the screen width and a quarter of its height, at least 280 by 100,
		// and centred; for example, 800x480 gives a 400x120 window at (200, 180).
		int WindowWidth = Mathf.Max(ViewportWidth / 2, 280);
		int WindowHeight = Mathf.Max(ViewportHeight / 4, 100);

		int WindowX = (ViewportWidth - WindowWidth) / 2;
		int WindowY = (ViewportHeight - WindowHeight) / 2;

		_windowRect = new Rect(WindowX, WindowY, WindowWidth, WindowHeight);
	}

	void OnGUI() {
		_windowRect = GUI.ModalWindow(0, _windowRect, DrawUpdateWindow, "Update New Version", GUISkin.window);
	}

	public override void OnStop() {
		base.OnStop ();
		Destroy (this.gameObject);
	}

	void DrawUpdateWindow(int windowID) {
		// Font sizes scale with screen height against a 480-pixel base and have minimums; at 320
		// pixels, the button size 18*320/480 = 12 is raised to 14.
		GUISkin.button.fontSize = Mathf.Max(Mathf.FloorToInt(18 * Screen.height / 480f), 14);
		GUISkin.label.fontSize = Mathf.Max(Mathf.FloorToInt(16 * Screen.height / 480f), 12);
		GUISkin.window.fontSize = Mathf.Max(Mathf.FloorToInt(16 * Screen.height / 480f), 12);

		GUILayout.Label("\nNew version " + StoreVersion + " available on Google Play " + "\nGet it now!", GUISkin.label);

		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Later", GUISkin.button)) {
			OnButtonClick();
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Update", GUISkin.button)) {
			Application.OpenURL(AppDetailUrl);
			OnButtonClick();
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}

	/// <summary>
	/// LockProgress must have been called before any click, since loadingProgress starts as null.
	/// </summary>
	void OnButtonClick() {
		G.App.PopActivity();
		loadingProgress.Unlock (this);
	}

}

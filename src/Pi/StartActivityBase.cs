/*
 * Starts loading NextSceneName in the background with activation held back. Before that, it raises
 * StartSceneLoading with a progress object so that listeners can hold it. Once the progress
 * reports done, OnLoadingComplete lets the loaded scene activate.
 */
using UnityEngine;
namespace Pi
{
	public class StartActivityBase : PiActivity {
		public string NextSceneName;
		AsyncOperation _loadLevelAsync;

		public StartActivityBase () {
		}

		public virtual void Start() {
			PiProgress progress = new PiProgress(this);
			progress.OnDone += OnLoadingComplete;
			progress.Start();
			G.RaiseEvent("StartSceneLoading", this, progress);
			progress.CompleteSelf();
			
			_loadLevelAsync = Application.LoadLevelAsync(NextSceneName);
			_loadLevelAsync.allowSceneActivation = false;
		}

		public virtual void OnLoadingComplete() {
			_loadLevelAsync.allowSceneActivation = true;
		}

	}
}

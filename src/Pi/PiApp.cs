/*
 * Keeps a stack of pushed activities: pushing activates the activity's object, popping calls its
 * OnStop, and GetActivity also finds inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pi {
	public class PiApp {
		readonly Stack<PiActivity> activities = new Stack<PiActivity>();

		public T GetActivity<T>() where T : PiActivity {
			return Object.FindObjectOfType<T>(true);
		}

		public void PushActivity(PiActivity activity) {
			activities.Push(activity);
			activity.gameObject.SetActive(true);
		}

		public void PopActivity() {
			activities.Pop().OnStop();
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pi {
	public class PiProgress {
		readonly MonoBehaviour owner;
		readonly HashSet<object> holders = new HashSet<object>();
		bool complete;
		public event Action OnDone;

		public PiProgress(MonoBehaviour owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Raises OnDone on the first frame where CompleteSelf has been called and no holder keeps a lock.
		/// </summary>
		public void Start() {
			owner.StartCoroutine(WaitForDone());
		}

		IEnumerator WaitForDone() {
			while (!complete || holders.Count > 0) {
				yield return null;
			}
			OnDone?.Invoke();
		}

		public void Lock(object holder) {
			holders.Add(holder);
		}

		public void Unlock(object holder) {
			holders.Remove(holder);
		}

		public void CompleteSelf() {
			complete = true;
		}
	}
}

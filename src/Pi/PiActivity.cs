/*
 * Base behaviour for activities; OnStop does nothing unless a subclass overrides it.
 */
using UnityEngine;

namespace Pi {
	public class PiActivity : MonoBehaviour {
		public virtual void OnStop() {
		}
	}
}

/*
 * Base for game modules, each of which does its setup in Initialize.
 */
namespace Pi {
	public abstract class PiModule {
		public abstract void Initialize();
	}
}

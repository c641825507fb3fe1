/*
 * Holds the sender and arguments passed to each event handler.
 */
namespace Pi {
	public class PiEvent {
		public readonly object Sender;
		public readonly object Args;

		public PiEvent(object sender, object args) {
			Sender = sender;
			Args = args;
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Pi {
	public static class G {
		public static readonly ServiceContainer Services = new ServiceContainer();
		public static readonly PiSetting Setting = new PiSetting();
		public static readonly PiApp App = new PiApp();
		static readonly Dictionary<string, Action<PiEvent>> handlers = new Dictionary<string, Action<PiEvent>>();

		/// <summary>
		/// Creates and initializes each module of the game, so that they register their services.
		/// </summary>
		static G() {
			foreach (Type type in typeof(G).Assembly.GetTypes()) {
				if (type.IsSubclassOf(typeof(PiModule)) && !type.IsAbstract) {
					((PiModule)Activator.CreateInstance(type)).Initialize();
				}
			}
		}

		public static void AddEventHandler(string name, Action<PiEvent> handler) {
			handlers.TryGetValue(name, out Action<PiEvent> current);
			handlers[name] = current + handler;
		}

		public static void RemoveEventHandler(string name, Action<PiEvent> handler) {
			if (handlers.TryGetValue(name, out Action<PiEvent> current)) handlers[name] = current - handler;
		}

		/// <summary>
		/// Calls the handlers added before the event began, so a handler may remove itself.
		/// </summary>
		public static void RaiseEvent(string name, object sender, object args) {
			if (handlers.TryGetValue(name, out Action<PiEvent> current)) current?.Invoke(new PiEvent(sender, args));
		}
	}
}

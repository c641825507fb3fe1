/*
 * Attribute taking a service type, name and description, and storing none of them.
 */
using System;

namespace Pi {
	public class IndexService : Attribute {
		public IndexService(Type serviceType, string name, string description) {
		}
	}
}

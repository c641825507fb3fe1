/*
 * Registers a GooglePlayTool as the IAppStoreTool service when the module initializes, so other
 * code can get the store link.
 */
using UnityEngine;

using Pi;

[IndexService(typeof(IAppStoreTool), "AppStoreTool", "AppStoreTool")]
public class AppStoreModule : PiModule {
	public AppStoreModule() : base() {
	}

	#region implemented abstract members of PiModule
	public override void Initialize(){
		IAppStoreTool tool = new GooglePlayTool ();
		G.Services.AddService(typeof(IAppStoreTool), tool);
	}
	#endregion
		
}

/*
 * Registers an SMPAudioAdapter as the IAudio service on initialization, so audio calls are routed
 * to SoundManager.
 */
using UnityEngine;

using Pi;

[IndexService(typeof(IAudio), "Audio", "SMPBridge")]
public class SMPModule : PiModule {
	public SMPModule() : base() {
	}

	#region implemented abstract members of PiModule
	public override void Initialize(){
		IAudio audio = new SMPAudioAdapter ();
		G.Services.AddService(typeof(IAudio), audio);
	}
	#endregion
	
}

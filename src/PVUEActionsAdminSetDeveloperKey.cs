using HutongGames.PlayMaker;
using ArrayEditor = HutongGames.PlayMaker.ArrayEditorAttribute;
using UnityEngine;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PVUE Action
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Set the Developer Secret Key to authenticate access to Playfab Admin Backend. NOTE: Never store Developer Secret Key in publish projects.")]
	public class PVUEActionsAdminSetDeveloperKey : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("The developer secret key to use.")]
		public FsmString developerKey;

		/// <summary>
		/// This action will set the providing developer key to Playfab to authenticate access to Playfab Admin Backend.
		/// </summary>
		public override void OnEnter()
		{
			// This is a process-wide static, so every later admin call uses it until something
			// sets it again.
			PlayFab.PlayFabSettings.DeveloperSecretKey = developerKey.Value;
			// Nothing checks the key here, so a wrong key only shows up when a later admin call
			// fails.
			Finish();
		}
	}
}

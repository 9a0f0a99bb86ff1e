/*
 * Asks the admin service to rename one player's title-specific display name when the state is
 * entered. OnEnter copies the two required string variables into a request and sends it without
 * waiting, so the state stays active until one of the two callbacks runs. On success the name
 * returned by the service is stored and the action finishes. On failure the error text is logged
 * and stored in error, and errorEvent is fired instead of finishing.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the title specific display name for the user.")]
	public class PVUEActionsAdminUpdateUserTitleDisplayName : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("PlayFab unique identifier of the user whose title specific display name is to be changed.")]
		[RequiredField]
		public FsmString playfabID;
		[Tooltip("New title display name for the user - must be between 3 and 25 characters.")]
		[RequiredField]
		public FsmString displayName;

		[ActionSection("Response Properties")]
		[Tooltip("Current title display name for the user (this will be the original display name if the rename attempt failed). (Read Only)")]
		public FsmString displayNameResponse;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent; 

		public override void OnEnter()
		{
			PlayFab.AdminModels.UpdateUserTitleDisplayNameRequest request = new PlayFab.AdminModels.UpdateUserTitleDisplayNameRequest()
			{ 
				PlayFabId = playfabID.Value,
				DisplayName = displayName.Value
			};

			PlayFabAdminAPI.UpdateUserTitleDisplayName (request, (result) =>
				{
					// Written only on success; on failure this variable keeps whatever value it
					// held before.
					displayNameResponse.Value = result.DisplayName;

					if(log)
						Debug.Log("PVUELog - Updating User Title Display Name was successful (Admin)!");

					Finish();
					
				},
				(errorCall) =>
				{
					// Logged whether or not log is set; only the success message depends on that
					// flag.
					Debug.Log("PVUELog - There was an error Updating User Title Display Name (Admin)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();

					// Finish is not called on this path, so leaving the state depends on a
					// transition bound to errorEvent.
					Fsm.Event(errorEvent);
				});
		}
	}
}

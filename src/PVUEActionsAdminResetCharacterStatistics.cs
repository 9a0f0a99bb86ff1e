/*
 * Asks the admin service to delete every statistic of one character of one player when the state
 * is entered. Both IDs come from required string variables, and the request is sent without
 * waiting, so the state stays active until a callback runs. Success finishes the action with no
 * output. Failure logs the error, stores its text in error and fires errorEvent without finishing.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Completely removes all statistics for the specified character, for the current game.")]
	public class PVUEActionsAdminResetCharacterStatistics : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[RequiredField]
		public FsmString playfabID;
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		[RequiredField]
		public FsmString characterID;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent; 

		public override void OnEnter()
		{
			PlayFab.AdminModels.ResetCharacterStatisticsRequest request = new PlayFab.AdminModels.ResetCharacterStatisticsRequest()
			{ 
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value
			};

			PlayFabAdminAPI.ResetCharacterStatistics (request, (result) =>
				{
					if(log)
						Debug.Log("PVUELog - Resetting Character Statistics was successful!");

					Finish();
				},
				(errorCall) =>
				{
					// Logged even when log is off, so failures always reach the console.
					Debug.Log("PVUELog - There was an error Resetting Character Statistics! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();

					Fsm.Event(errorEvent);
				});
		}
	}
}

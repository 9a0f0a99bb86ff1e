/*
 * Reads all statistics of one character through the server API and splits them into two parallel
 * PlayMaker arrays. The success callback writes the dictionary's keys into
 * CharacterStatistics_Keys and its values, boxed one by one, into CharacterStatistics_Value, so
 * index i of one belongs with index i of the other. It then finishes. On failure it logs, stores
 * the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerGetCharacterStatistics : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[ActionSection("Response Properties")]
		[Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray CharacterStatistics_Keys;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray CharacterStatistics_Value;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerGetCharacterStatistics () {
		}
		
		public override void OnEnter()
		{
			var request = new GetCharacterStatisticsRequest{
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value
			};
			PlayFabServerAPI.GetCharacterStatistics(request,
			result => {
				// Keys and Values of the same unmodified Dictionary enumerate in matching order,
				// which keeps the two arrays paired. For example, entries xp=40 and level=3 put xp
				// and 40 at the same index.
				CharacterStatistics_Keys.Values = new List<string> (result.CharacterStatistics.Keys).ToArray ();

				List<int> NodeValues = new List<int> (result.CharacterStatistics.Values);
				
				// A fresh object[] is needed because FsmArray holds boxed values, and each int is
				// boxed as it is copied in. An empty dictionary leaves both arrays empty.
				CharacterStatistics_Value.Values = new object[NodeValues.Count];
				
				for (int i = 0; i < NodeValues.Count; i++) {
					(CharacterStatistics_Value.Values) [i] = NodeValues [i];
				}
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Getting Character Statistics was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Getting Character Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}

/*
 * Fetches the statistics of one character from PlayFab and splits the returned name-to-value
 * dictionary into two parallel array variables, one of names and one of ints. OnEnter starts the
 * request. The success callback fills both arrays and finishes, and the error callback stores the
 * error text and sends errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab.ClientModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsClientGetCharacterStatistics : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[ActionSection("Response Properties")]

		[ArrayEditor(VariableType.String)]
		[Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
		public FsmArray CharacterStatistics_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		public FsmArray CharacterStatistics_Value;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			GetCharacterStatisticsRequest request = new GetCharacterStatisticsRequest
			{
				CharacterId = characterID.Value
			};

			PlayFab.PlayFabClientAPI.GetCharacterStatistics (request, result => {
				// Keys and Values are read from the same dictionary, so index i in
				// CharacterStatistics_Keys names the value at index i in
				// CharacterStatistics_Value; e.g. two statistics give two arrays of length 2.
				CharacterStatistics_Keys.Values =  new List<string>(result.CharacterStatistics.Keys).ToArray();

				List<int> values = new List<int> (result.CharacterStatistics.Values);

				// Each int is boxed into the object array one at a time, since the list's int
				// values cannot be assigned as object[] directly.
				CharacterStatistics_Value.Values = new object[values.Count];

				for (int i = 0; i < values.Count; i++) {
					CharacterStatistics_Value.Values[i] = values[i];
				}

				if (log) {
					Debug.Log ("PVUELog - Getting Character Statistics was successful (Client)!");
				}

				Finish ();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting Character Statistics (Client)! The error is: '" + errorCall.Error + "'!");

				// error is set before the event is sent, so states reached through errorEvent can
				// read it.
				error.Value = errorCall.Error.ToString();

				Fsm.Event (errorEvent);
			}, null, null);
		}
	}
}

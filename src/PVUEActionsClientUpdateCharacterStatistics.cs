/*
 * Builds a statistic-name-to-value dictionary from two parallel array variables and sends it to
 * PlayFab to update one character's statistics. The dictionary is built synchronously in OnEnter
 * before the request goes out. The success callback only logs and finishes, and the error callback
 * stores the error text and sends errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Updates the values of the specified title-specific statistics for the specific character. By default, clients are not permitted to update statistics. Developers may override this setting in the Game Manager > Settings > API Features.")]
	public class PVUEActionsClientUpdateCharacterStatistics : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Statistics to be updated with the provided values. Key of Key-Value Pair (Read Only)")]
		public FsmArray CharacterStatistics_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Statistics to be updated with the provided values. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
			// Key i is paired with value i.
			System.Collections.Generic.Dictionary<string, int> characterStatistics = new System.Collections.Generic.Dictionary<string, int>();
			for (int i = 0; i < CharacterStatistics_Keys.Length; i++) {
				// CharacterStatistics_Value needs at least as many elements as the keys array, or
				// the indexer throws. A repeated key makes Dictionary.Add throw ArgumentException,
				// and a non-string key becomes null through as and throws ArgumentNullException.
				// E.g. keys ["hp","xp"] with values [5, 12] send hp=5 and xp=12.
				characterStatistics.Add(CharacterStatistics_Keys.Values[i] as string, System.Convert.ToInt32(CharacterStatistics_Value.Values[i]));
			}

			UpdateCharacterStatisticsRequest request = new UpdateCharacterStatisticsRequest
			{
				CharacterId = characterID.Value,
				CharacterStatistics = characterStatistics
			};

			// Nothing from the result is read; success is signalled only by Finish.
			PlayFab.PlayFabClientAPI.UpdateCharacterStatistics (request, result => {

				if (log) {
					Debug.Log ("PVUELog - Updating Character Statistics was successful (Client)!");
				}

				Finish ();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Updating Character Statistics (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();

				Fsm.Event (errorEvent);
			}, null, null);
		}
	}
}

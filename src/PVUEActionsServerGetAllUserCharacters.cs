/*
 * Fetches every character of one PlayFab user through the server API and exposes them to PlayMaker
 * as an array variable. OnEnter sends only the user ID. The success callback converts the SDK's
 * list into the wrapper type that the characters array is declared with, stores it and finishes
 * the action. The error callback leaves characters as it was, logs unconditionally, copies the
 * error code text into error and fires errorEvent; in that case the state is not finished.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Lists all of the characters that belong to a specific user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsServerGetAllUserCharacters : FsmStateAction {
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("The requested list of characters. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.CharacterResult), "", 0, 0, 65536)]
		public FsmArray characters;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerGetAllUserCharacters () {
		}
		
		public override void OnEnter()
		{
			var request = new ListUsersCharactersRequest{
				PlayFabId = playfabID.Value
			};
			PlayFabServerAPI.GetAllUsersCharacters(request,
			result => {
				// Each SDK result is wrapped in a new ScriptableObject because the FsmArray is
				// typed to WeltaLin.ServerModels.CharacterResult. An empty list gives a
				// zero-length array.
				WeltaLin.ServerModels.CharacterResult[] characterResults = new WeltaLin.ServerModels.CharacterResult[result.Characters.Count];
				
				for (int i = 0; i < result.Characters.Count; i++) {
					characterResults[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.CharacterResult>();
					characterResults[i].characterResult = result.Characters[i];
				}

				// This replaces the whole array, so entries from an earlier run are dropped rather
				// than merged.
				characters.Values = characterResults;
				
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Getting All User Characters was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Getting All User Characters (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}

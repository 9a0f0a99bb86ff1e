/*
 * Deletes one character from a PlayFab user through the server API as a PlayMaker state action.
 * OnEnter copies the user ID, character ID and inventory flag into a request and returns at once,
 * so the state stays active until a callback runs. On success the action finishes, with an
 * optional log line. On failure it always logs, stores the error code text in error and fires
 * errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsServerDeleteCharacterFromUser : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField]
		[Tooltip("If true, the character's inventory will be transferred up to the owning user; otherwise, this request will purge those items..")]
		public bool saveCharacterInventory;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerDeleteCharacterFromUser () {
		}
		
		public override void OnEnter()
		{
			var request = new DeleteCharacterFromUserRequest {
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				SaveCharacterInventory = saveCharacterInventory
			};
			PlayFabServerAPI.DeleteCharacterFromUser(request, result => {
				
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Deleting Character From User was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Deleting Character From User (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}

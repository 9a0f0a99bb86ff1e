/*
 * Consumes uses of one inventory item instance through PlayFab from a PlayMaker state. OnEnter
 * builds the request from the item instance id, the number of uses and the character id, then
 * waits for PlayFab's reply. On success the item id and remaining uses are written back and the
 * action finishes. On failure the error text is stored and errorEvent is sent.
 */
#region // Using

using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory." )]
	public class PVUEActionsClientConsumeItem : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		[ActionSection ( "Request Properties" )]
		[RequiredField]
		[Tooltip ( "Unique instance identifier of the item to be consumed." )]
		public FsmString itemInstanceID;

		[RequiredField]
		[Tooltip ( "Number of uses to consume from the item." )]
		public FsmInt consumeCount;


		/// <summary>
		/// Not marked RequiredField; whatever value it holds is put into the request unchanged.
		/// </summary>
		[Tooltip ( "Unique PlayFab assigned ID for a specific character owned by a user." )]
		public FsmString characterID;

		#endregion

		#region // Response Properties

		[ActionSection ( "Response Properties" )]
		[Tooltip ( "Unique instance identifier of the item with uses consumed." )]
		public FsmString itemID;

		/// <summary>
		/// Written only in the success callback, from the count the server returns.
		/// </summary>
		[Tooltip ( "Number of uses remaining on the item." )]
		public FsmInt remainingUses;

		#endregion

		#region // Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip ( "Gets the error string fired." )]
		public FsmString error;

		[Tooltip ( "Turn on the provide the debug info." )]
		public bool log;

		[Tooltip ( "Fire this event when a Login error is received." )]
		public FsmEvent errorEvent;

		#endregion

		#endregion

		#region // Methods
		
		#region // OnEnter

		public override void OnEnter ()
		{
			// consumeCount is sent exactly as entered; no range check happens here, so zero or
			// negative counts are left to the server to accept or reject.
			PlayFab.ClientModels.ConsumeItemRequest request = new PlayFab.ClientModels.ConsumeItemRequest
			                                                  {
					                                                  ItemInstanceId = itemInstanceID.Value,
					                                                  ConsumeCount = consumeCount.Value,
					                                                  CharacterId = characterID.Value
			                                                  };

			PlayFabClientAPI.ConsumeItem ( request, result =>
			                                        {
				                                        itemID.Value = result.ItemInstanceId;
				                                        remainingUses.Value = result.RemainingUses;

				                                        if ( log )
				                                        {
					                                        UnityEngine.Debug.Log ( "PVUELog - Consuming Item was successful (Client)!" );
				                                        }

				                                        // Finish is called only after both outputs are set.
				                                        Finish ();
			                                        }, errorCall =>
			                                           {
				                                           UnityEngine.Debug.Log ( "PVUELog - There was an error Consuming Item (Client)! The error is: '" +
				                                                                   errorCall.Error + "'!" );

				                                           error.Value = errorCall.Error.ToString ();
				                                           // The action does not finish on this path; leaving
				                                           // the state depends on errorEvent's transition.
				                                           Fsm.Event ( errorEvent );
			                                           } );
		}
		
		#endregion

		#endregion
	}
}

/*
 * Confirms a purchase order with PlayFab and passes the outcome to a PlayMaker FSM. OnEnter sends
 * the order id and returns without waiting. The success callback copies back the order id and the
 * purchase date, wraps each returned item instance in a newly created ScriptableObject so the FSM
 * array can hold it, and then calls Finish. The error callback stores the error text and fires
 * errorEvent without calling Finish.
 */
#region // Using

using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Confirms with the payment provider that the purchase was approved (if applicable) and adjusts inventory and virtual currency balances as appropriate." )]
	public class PVUEActionsClientConfirmPurchase : FsmStateAction
	{
		#region // Vars
		
		#region // Request Properties

		[ActionSection ( "Request Properties" )]
		[RequiredField]
		[Tooltip ( "Purchase order identifier returned from StartPurchase." )]
		public FsmString orderID;

		#endregion

		#region // Response Properties
		
		[ActionSection ( "Response Properties" )]
		[Tooltip ( "Purchase order identifier. (Read Only)" )]
		public FsmString orderIDResponse;

		/// <summary>
		/// Filled from the date's default ToString text, so its format follows the current culture
		/// and should not be assumed when the text is parsed back.
		/// </summary>
		[Tooltip ( "Date and time of the purchase." )]
		public FsmString purchaseDate;

		/// <summary>
		/// Holds one wrapper per returned item, in the order of result.Items, and is replaced as a
		/// whole on every success.
		/// </summary>
		[ArrayEditor ( typeof ( WeltaLin.ClientModels.ItemInstance ) )]
		[Tooltip ( "Array of items purchased. (Read Only)" )]
		public FsmArray items;
		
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
			PlayFab.ClientModels.ConfirmPurchaseRequest request = new PlayFab.ClientModels.ConfirmPurchaseRequest
			                                                      {
					                                                      OrderId = orderID.Value
			                                                      };

			PlayFabClientAPI.ConfirmPurchase ( request, result =>
			                                            {
				                                            orderIDResponse.Value = result.OrderId;
				                                            purchaseDate.Value = result.PurchaseDate.ToString ();

				                                            // Sized from result.Items.Count, so an empty item
				                                            // list yields an empty array rather than leaving the
				                                            // earlier contents in place.
				                                            WeltaLin.ClientModels.ItemInstance[] tempItems = new WeltaLin.ClientModels.ItemInstance[result.Items.Count];

				                                            for (int i = 0; i < result.Items.Count; i++)
				                                            {
					                                            // New wrapper objects are created on every success;
					                                            // the wrappers from an earlier call are simply
					                                            // dropped from the array when it is replaced.
					                                            tempItems[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
					                                            tempItems[i].itemInstance = result.Items[i];
				                                            }

				                                            // Assigning Values swaps the whole array at once, so
				                                            // the FSM never sees a partly filled list.
				                                            items.Values = tempItems;

				                                            if ( log )
				                                            {
					                                            UnityEngine.Debug.Log ( "PVUELog - Confirming Purchase was successful (Client)!" );
				                                            }

				                                            Finish ();
			                                            }, errorCall =>
			                                               {
				                                               UnityEngine.Debug.Log ( "PVUELog - There was an error Confirming Purchase (Client)! The error is: '" +
				                                                                       errorCall.Error + "'!" );

				                                               error.Value = errorCall.Error.ToString ();
				                                               // Finish is not called here, so the state leaves
				                                               // only through errorEvent's transition.
				                                               Fsm.Event ( errorEvent );
			                                               } );
		}

		#endregion
		
		#endregion
	}
}

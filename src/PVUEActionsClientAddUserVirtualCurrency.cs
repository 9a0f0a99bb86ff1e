/*
 * Adds an amount to one of the user's virtual currencies from a PlayMaker state. OnEnter copies
 * the currency name and amount from FSM variables into a PlayFab request and returns at once, and
 * the action stays active until one of the two callbacks runs. The success callback writes the
 * four response values back into FSM variables and then calls Finish. The error callback stores
 * the error text and sends errorEvent instead of finishing.
 */
#region // Using

using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Increments the user's balance of the specified virtual currency by the stated amount." )]
	public class PVUEActionsClientAddUserVirtualCurrency : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		/// <summary>
		/// Read once, when the state is entered; changing it later does not alter a request that
		/// has already been sent.
		/// </summary>
		[ActionSection ( "Request Properties" )]
		[RequiredField]
		[Tooltip ( "Name of the virtual currency which is to be incremented." )]
		public FsmString virtualCurrency;

		[RequiredField]
		[Tooltip ( "Amount to be added to the user balance of the specified virtual currency." )]
		public FsmInt amount;
		
		#endregion

		#region // Response Properties
		
		/// <summary>
		/// The response fields are written only in the success callback, so after an error they
		/// keep whatever they held before.
		/// </summary>
		[ActionSection ( "Response Properties" )]
		[Tooltip ( "User currency was subtracted from. (Read Only)" )]
		public FsmString playfabID;

		[Tooltip ( "Name of the virtual currency which was modified. (Read Only)" )]
		public FsmString virtualCurrencyResponse;

		[Tooltip ( "Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)" )]
		public FsmInt balanceChange;

		[Tooltip ( "Balance of the virtual currency after modification. (Read Only)" )]
		public FsmInt balance;
		
		#endregion

		#region // Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip ( "Gets the error string fired." )]
		public FsmString error;

		/// <summary>
		/// Controls only the success message; the error message is logged whether or not this is
		/// set.
		/// </summary>
		[Tooltip ( "Turn on the provide the debug info." )]
		public bool log;
		
		[Tooltip ( "Fire this event when a Login error is received." )]
		public FsmEvent errorEvent;

		#endregion

		#endregion

		#region // Methods

		#region // OnEnter

		/// <summary>
		/// Runs every time the state is entered, so entering the state again sends a new request
		/// even if the earlier one has not answered yet.
		/// </summary>
		public override void OnEnter ()
		{
			PlayFab.ClientModels.AddUserVirtualCurrencyRequest request = new PlayFab.ClientModels.AddUserVirtualCurrencyRequest
			                                                             {
					                                                             VirtualCurrency = virtualCurrency.Value,
					                                                             Amount = amount.Value
			                                                             };

			PlayFabClientAPI.AddUserVirtualCurrency ( request, result =>
			                                                   {
				                                                   playfabID.Value = result.PlayFabId;
				                                                   virtualCurrencyResponse.Value = result.VirtualCurrency;
				                                                   balanceChange.Value = result.BalanceChange;
				                                                   balance.Value = result.Balance;

				                                                   if ( log )
				                                                   {
					                                                   UnityEngine.Debug.Log ( "PVUELog - Adding User Virtual Currency was successful (Client)!" );
				                                                   }
				                                                   
				                                                   // Finish comes after all four outputs are written,
				                                                   // so whatever follows this state reads the new
				                                                   // values.
				                                                   Finish ();
			                                                   }, errorCall =>
			                                                      {
				                                                      UnityEngine.Debug.Log ( "PVUELog - There was an error Adding User Virtual Currency (Client)! The error is: '" +
				                                                                              errorCall.Error + "'!" );

				                                                      // The stored text is errorCall.Error converted with
				                                                      // ToString, the same value printed in the log line
				                                                      // above.
				                                                      error.Value = errorCall.Error.ToString ();
				                                                      // Finish is not called on this path, so the state
				                                                      // can leave only through the transition that handles
				                                                      // errorEvent.
				                                                      Fsm.Event ( errorEvent );
			                                                      } );
		}

		#endregion

		#endregion
	}
}

/*
 * Spends an amount of one virtual currency from the signed-in player's balance on the game
 * backend, then copies the server's reply into state-machine variables. OnEnter builds the request
 * from the two input variables, sends it and leaves the action running. The success callback fills
 * the four response variables and calls Finish. The failure callback stores the error code text
 * and fires errorEvent without calling Finish, so the state leaves only through that event's
 * transition.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	// This action requires the user be authenticated and will take effect on the
	// requesting client's user.
	
	// Implements: https://api.playfab.com/Documentation/Client/method/SubtractUserVirtualCurrency
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
	
	public class PVUEActionsClientSubtractUserVirtualCurrency : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Name of the virtual currency which is to be decremented.")]
		public FsmString virtualCurrency;

		[RequiredField]
		[Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
		public FsmInt amount;

		[ActionSection("Response Properties")]

		[Tooltip("User currency was subtracted from. (Read Only)")]
		public FsmString playfabID;

		[Tooltip("Name of the virtual currency which was modified. (Read Only)")]
		public FsmString virtualCurrencyModified;

		/// <summary>
		/// Filled only from the server reply; nothing here works out the change locally.
		/// </summary>
		[Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
		public FsmInt balanceChange;

		[Tooltip("Balance of the virtual currency after modification. (Read Only)")]
		public FsmInt balance;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		
		public override void OnEnter()
		{
			// Create request object (Some info as comments only, avaliable ones are in the request)
			SubtractUserVirtualCurrencyRequest request = new SubtractUserVirtualCurrencyRequest();	
			request.VirtualCurrency = virtualCurrency.Value;
			// The amount is sent exactly as the variable holds it, with no range or sign check on
			// this side.
			request.Amount = amount.Value;

			PlayFabClientAPI.SubtractUserVirtualCurrency(request, new System.Action<ModifyUserVirtualCurrencyResult>(
				(result) => 
				{       
					playfabID.Value = result.PlayFabId;

					virtualCurrencyModified.Value = result.VirtualCurrency;

					balanceChange.Value = result.BalanceChange;

					balance.Value = result.Balance;

					if (log)
					{
						Debug.Log("PVUELog - Subtracting User Virtual Currency was successful (Client)!");
					}

					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency (Client)! The error is: '" + errorCall.Error + "'!");

						// errorCall.Error is an error-code enum, so the variable receives the
						// code's name rather than a readable message.
						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
		}
	}
}

/*
 * Subtracts an amount of one virtual currency from a player's balance through the PlayFab server
 * API and writes the server's answer back into PlayMaker variables. OnEnter sends the request and
 * returns, so the state stays active until a callback runs. On success the player ID, currency
 * code, change and new balance are copied out and the action finishes. On failure the error code
 * goes into error and errorEvent fires.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
	public class PVUEActionsServerSubtractUserVirtualCurrency : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
		public FsmString playfabID;

		[RequiredField]
		[Tooltip("Name of the virtual currency which is to be decremented.")]
		public FsmString virtualCurrency;

		[RequiredField]
		[Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
		public FsmInt amount;

		//Response Outputs
		[ActionSection("Response Properties")]
		[Tooltip("User currency was subtracted from. (Read Only)")]
		public FsmString playfabIDResponse;

		[Tooltip("Name of the virtual currency which was modified. (Read Only)")]
		public FsmString virtualCurrencyModified;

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
			var request = new SubtractUserVirtualCurrencyRequest
			{
				PlayFabId = playfabID.Value,
				VirtualCurrency = virtualCurrency.Value,
				Amount = amount.Value
			};

			// Output variables are set only in the success callback, so after a failure they still
			// hold their earlier values.
			PlayFabServerAPI.SubtractUserVirtualCurrency(request, (result) =>
			{
				playfabIDResponse.Value = result.PlayFabId;
				virtualCurrencyModified.Value = result.VirtualCurrency;
				// Both numbers come straight from the server result. Nothing here computes them
				// from amount or checks their sign; balance is the total after the change.
				balanceChange.Value = result.BalanceChange;
				balance.Value = result.Balance;
				if (log){
					Debug.Log("PVUELog - Subtracting User Virtual Currency was successful (Server)!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
				// Storing the error code as text lets the graph branch on it after errorEvent
				// moves the state.
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });

		}    
	}
}

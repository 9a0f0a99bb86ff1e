/*
 * Runs a PlayMaker state that asks the PlayFab Admin API to refund one order for one user. The
 * user ID, order ID and reason come from FSM strings and are passed as they are. On success the
 * order's updated purchase status is written to an FSM string and the action finishes. On failure
 * the error is logged, copied to error, and errorEvent is fired.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip ("Attempts to process an order refund through the original real money payment provider.")]
	public class PVUEActionsAdminRefundPurchase : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip ("Unique order ID for the purchase in question.")]
		public FsmString orderID;
		[Tooltip ("Reason for refund. In the case of Facebook this must match one of their refund or dispute resolution enums (See: developers.facebook.com/docs/payments/implementation-guide/handling-disputes-refunds)")]
		public FsmString reason;

		[ActionSection ("Response Properties")]
		[Tooltip ("The order's updated purchase status. (Read Only)")]
		public FsmString purchaseStatus;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		public override void OnEnter ()
		{
			// reason has no RequiredField attribute, so it may reach the request empty.
			RefundPurchaseRequest request = new RefundPurchaseRequest () {
				PlayFabId = playfabID.Value,
				OrderId = orderID.Value,
				Reason = reason.Value
			};
			PlayFabAdminAPI.RefundPurchase (request, result => {
				// The status is stored as the string the API returns, with no mapping.
				purchaseStatus.Value = result.PurchaseStatus;
				if (log)
					Debug.Log ("PVUELog - Refunding Purchase was successful (Admin)!");
				Finish ();
			}, errorCall => {
				// This error log is written whether or not log is set.
				Debug.Log ("PVUELog - There was an error Refunding Purchase (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called here, so the FSM must handle errorEvent to move on.
				Fsm.Event (errorEvent);
			});
		}
	}
}

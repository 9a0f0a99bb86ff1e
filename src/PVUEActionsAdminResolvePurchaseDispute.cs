/*
 * Sends the resolution of a purchase dispute for one order of one user through the PlayFab admin
 * API when the state is entered. The request carries the user, the order, the reason text and the
 * chosen outcome. On success the order's new purchase status is written to purchaseStatus before
 * the action finishes. On failure the error text goes to error and errorEvent is raised, with no
 * call to Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Attempts to resolve a dispute with the original order's payment provider.")]
	public class PVUEActionsAdminResolvePurchaseDispute : FsmStateAction {
		
		[ActionSection("Request Properties")]
		[RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField, Tooltip("Unique order ID for the purchase in question.")]
		public FsmString orderID;
		[Tooltip("Reason for refund. In the case of Facebook this must match one of their refund or dispute resolution enums (See: developers.facebook.com/docs/payments/implementation-guide/handling-disputes-refunds)")]
		public FsmString reason;
		[Tooltip("Enum for the desired purchase result state after notifying the payment provider. Valid values are Revoke, Reinstate and Manual. Manual will cause no change to the order state.")]
		public ResolutionOutcome outcome;

		[ActionSection ("Response Properties")]
		[Tooltip("The order's updated purchase status. (Read Only)")]
		public FsmString purchaseStatus;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter() {

			ResolvePurchaseDisputeRequest Request = new ResolvePurchaseDisputeRequest () {
				PlayFabId = playfabID.Value,
				OrderId = orderID.Value,
				Reason = reason.Value,
				Outcome = outcome
			};

			PlayFabAdminAPI.ResolvePurchaseDispute(Request, (result) => {

				// The status is written before Finish, so whatever state follows already sees the
				// updated value.
				purchaseStatus.Value = result.PurchaseStatus;

				if (log) {
					Debug.Log ("PVUELog - Resolving Purchase Dispute was successful (Admin)!");
				}

				Finish ();

			}, (errorCall) => {

				Debug.Log("PVUELog - There was an error Resolving Purchase Dispute (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called here, so the state stays active until a transition on
				// errorEvent leaves it.
				Fsm.Event (errorEvent);

			});

		}

	}

}

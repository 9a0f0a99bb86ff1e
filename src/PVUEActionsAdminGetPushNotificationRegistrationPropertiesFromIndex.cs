/*
 * Selects one push notification registration from a PlayMaker array by index and copies its
 * platform and endpoint ARN into strings. It also stores the selected object itself in an object
 * variable, so later actions, such as the single-object variant, can read it without the index. It
 * then optionally logs and calls Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Push Notification Registration Info using the given index.")]
	public class PVUEActionsAdminGetPushNotificationRegistrationPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// Elements must be PushNotificationRegistration objects; an index outside the array, or an
        /// element of another type, throws before any output changes.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PushNotificationRegistration))]
		[Tooltip("Array of Ad Campaign Attributions.")]
		public FsmArray pushNotificationRegistrations;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Push notification platforma. (Read Only)")]
		public FsmString platform;
		[Tooltip("Notification configured endpoint. (Read Only)")]
		public FsmString notificationEndPointARN;
        /// <summary>
        /// Receives the outer object, not the inner PlayFab model, so it matches the ObjectType the
        /// single-object action expects.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PushNotificationRegistration))]
        [Tooltip("Store the current Push Notification Registration.")]
        public FsmObject storePushNotificationRegistration;

        [ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        
		public override void OnEnter ()
		{
			//get the Push Notification Registration variables
			PushNotificationRegistration pushNotificationR = pushNotificationRegistrations.Values[index.Value] as PushNotificationRegistration;
			PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistrationI = pushNotificationR.pushNotificationRegistration;
			
			//fill in Push Notification Registration variables
			platform.Value = pushNotificationRegistrationI.Platform.ToString();
			notificationEndPointARN.Value = pushNotificationRegistrationI.NotificationEndpointARN;
            // Set last among the outputs, only after the inner model has been read successfully.
            storePushNotificationRegistration.Value = pushNotificationR;

			if(log)
				Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");
			
			Finish();
		}
	}
}

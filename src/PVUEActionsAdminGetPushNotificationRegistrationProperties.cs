/*
 * Copies the platform and endpoint ARN of a single push notification registration, held in an FSM
 * object variable, into two string variables, optionally logs success, and calls Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Push Notification Registration properties.")]
	public class PVUEActionsAdminGetPushNotificationRegistrationProperties : FsmStateAction
	{
        /// <summary>
        /// Read as one PushNotificationRegistration object through an as cast; a null value or an
        /// object of another type makes OnEnter throw when pushNotificationRegistration is read.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(PushNotificationRegistration))]
		[Tooltip("Array of Ad Campaign Attributions.")]
		public FsmObject pushNotificationRegistration;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Push notification platforma. (Read Only)")]
		public FsmString platform;
		[Tooltip("Notification configured endpoint. (Read Only)")]
		public FsmString notificationEndPointARN;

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
			PushNotificationRegistration pushNotificationR = pushNotificationRegistration.Value as PushNotificationRegistration;
			PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistrationI = pushNotificationR.pushNotificationRegistration;
			
			//fill in Push Notification Registration variables
			platform.Value = pushNotificationRegistrationI.Platform.ToString();
			notificationEndPointARN.Value = pushNotificationRegistrationI.NotificationEndpointARN;
			
			// The log message is written only after both outputs are set, so it never appears when
			// the cast or the lookup throws.
			if(log)
				Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");

			Finish();
		}
	}
}

using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using System;

namespace HutongGames.PlayMaker.Actions
{
	#if PLAYFAB_PLAYMAKER
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	#else
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions)")]
	#endif
	
	[Tooltip("Retrieves the Push Notification Registration Info using the given index.")]
	public class PVUEActionsServerGetPushNotificationRegistrationPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Ad Campaign Attributions.")]
		[ArrayEditor(typeof(PushNotificationRegistration))]
		public FsmArray pushNotificationRegistrations;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		
		[Tooltip("Push notification platforma. (Read Only)")]
		public FsmString platform;

		[Tooltip("Notification configured endpoint. (Read Only)")]
		public FsmString notificationEndPointARN;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Push Notification Registration.")]
		[ObjectType(typeof(PushNotificationRegistration))]
		public FsmObject storePushNotificationRegistration;

		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			PushNotificationRegistration p = (pushNotificationRegistrations.Values[index.Value] as PushNotificationRegistration);

			PlayFab.ServerModels.PushNotificationRegistration PushNotificationRegistration = p.pushNotificationRegistration;

			platform.Value = PushNotificationRegistration.Platform.ToString();
			notificationEndPointARN.Value = PushNotificationRegistration.NotificationEndpointARN;
			
			storePushNotificationRegistration.Value = p;

			if(log) Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful!");
			Finish ();
		}
	}
}

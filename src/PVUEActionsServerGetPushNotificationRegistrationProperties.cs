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
	
	[Tooltip("Retrieves the Push Notification Registration properties.")]
	public class PVUEActionsServerGetPushNotificationRegistrationProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Ad Campaign Attributions.")]
		[ObjectType(typeof(PushNotificationRegistration))]
		public FsmObject pushNotificationRegistration;
		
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
		
		public override void OnEnter()
		{
			PushNotificationRegistration p = (pushNotificationRegistration.Value as PushNotificationRegistration);

			PlayFab.ServerModels.PushNotificationRegistration PushNotificationRegistration = p.pushNotificationRegistration;
			
			platform.Value = PushNotificationRegistration.Platform.ToString();
			notificationEndPointARN.Value = PushNotificationRegistration.NotificationEndpointARN;
			
			if(log) Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful! (Server)");
			Finish ();
		}
	}
}

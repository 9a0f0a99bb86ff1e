/*
 * Asks PlayFab for the current server time and writes it as text to a PlayMaker string. Success
 * stores the value and finishes; failure logs unconditionally, records the error text and sends
 * errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the current server time.")]
	public class PVUEActionsClientGetTime : FsmStateAction{

		#region Response Properties

		[ActionSection ( "Response Properties" )] 
		[Tooltip("Current server time when the request was received, in UTC. (Read Only)")]
		public FsmString time;
		
		#endregion
		
		#region Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#endregion

		public override void OnEnter()
		{
			GetTimeRequest request = new GetTimeRequest();
			
			PlayFabClientAPI.GetTime(request, (result) => 
				{
					// DateTime.ToString without a format uses the current culture, so the text
					// layout depends on the device locale and must be parsed with that same
					// culture.
					time.Value = result.Time.ToString();

					if( log == true ) 	Debug.Log("PVUELog - Getting Time was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Time (Client)! The error is: '" + errorCall.Error + "'!");
					
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}
	}
}

/*
 * Reads title key-value data through the PlayFab server API and returns it as two parallel string
 * arrays. OnEnter turns the Keys array into an optional filter and sends the request. Success
 * fills Data_Keys and Data_Values and finishes the action; failure stores the error text and fires
 * errorEvent without finishing.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Retrieves the key-value store of custom title settings.")]
	public class PVUEActionsServerGetTitleData : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Specific keys to search for in the title data (leave null to get all keys).")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Keys;

		[ActionSection ("Response Properties")]
		[Tooltip ("Title specific data. Key (String) of Key-Value Pair (Read Only)")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Data_Keys;

		[Tooltip ("Title specific data. Value (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Data_Values;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			List<string> tempData = null;
			// With zero keys the filter stays null, which the tooltip describes as getting all
			// keys. Otherwise each element is cast to string, and non-strings become null.
			if (Keys.Values.Length > 0) {
				tempData = new List<string> (Keys.Values.Select (k => k as string));
			}

			GetTitleDataRequest newRequest = new GetTitleDataRequest
			{
				Keys = tempData
			};
			PlayFabServerAPI.GetTitleData (newRequest,
				result => {

					// The Keys and Values of one Dictionary enumerate in the same order, so the
					// two arrays line up by index.
					List<string> tempKeys = new List<string> (result.Data.Keys);
					Data_Keys.Values = tempKeys.ToArray ();

					List<string> tempValues = new List<string> (result.Data.Values);
					Data_Values.Values = tempValues.ToArray ();

					if (log)
						Debug.Log ("PVUELog - Getting Title Data was successful (Server)!");
					Finish ();
				}, errorCall => {
					Debug.Log ("PVUELog - There was an error Getting Title Data (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
	}
}

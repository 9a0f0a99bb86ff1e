/*
 * Reads title-wide custom key-value settings from PlayFab into two parallel string arrays. OnEnter
 * builds the key list from the keys input and sends the request. The success callback splits the
 * returned dictionary into Data_Keys and Data_Values and finishes. The error callback logs, stores
 * the error text and sends errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;

using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the key-value store of custom title settings.")]
	public class PVUEActionsClientGetTitleData : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[RequiredField]
		[ArrayEditor(VariableType.String)]
		[Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
		public FsmArray keys;
		
		#endregion
		
		#region Response Properties

		[ActionSection ( "Response Properties" )] 
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data for this title. Key of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys;
		
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data for this title. Value of Key-Value Pair. (Read Only)")]
		public FsmArray Data_Values;
		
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
			List<string> key = null;

			// With zero keys the request's Keys stays null, which the field's tooltip describes as
			// asking for every key; a non-string element is converted to null.
			if( keys.Values.Length > 0 )
			{
				key = new List<string>( System.Array.ConvertAll( keys.Values, value => value as string ) );
			}

			GetTitleDataRequest request = new GetTitleDataRequest{ Keys = key };

			PlayFabClientAPI.GetTitleData(request, (result) => 
				{
					// Inside the callback this local keys hides the keys field. Both lists come
					// from the same dictionary, whose Keys and Values enumerate in matching order,
					// so Data_Values[i] is the value for Data_Keys[i].
					List<string> keys = new List<string>( result.Data.Keys );
					Data_Keys.Values = keys.ToArray();

					List<string> values = new List<string>( result.Data.Values );
					Data_Values.Values = values.ToArray();

					if( log == true ) 	Debug.Log("PVUELog - Getting Title Data was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Title Data (Client)! The error is: '" + errorCall.Error + "'!");
					
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}	
	}
}

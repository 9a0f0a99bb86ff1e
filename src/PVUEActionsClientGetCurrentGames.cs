/*
 * Queries running game server instances for one region, build version and optional mode or
 * statistic name, then publishes the games and totals. The region enum is converted to the
 * backend's Region type and the request is sent. The reply fills games with wrapper objects and
 * sets playerCount and gameCount before Finish. Failure stores the error text and sends errorEvent
 * without finishing, leaving games and both counts unchanged.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Get details about all current running game servers matching the given parameters.")]
	public class PVUEActionsClientGetCurrentGames : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[Tooltip("Region to check for game instances.")]
		[ObjectType(typeof(PlayFab.ClientModels.Region))]
		public FsmEnum region;
		[Tooltip("Version of build to match against.")]
		public FsmString buildVersion;
		[Tooltip("Game mode to look for (optional).")]
		public FsmString gameMode;
		[Tooltip("Statistic name to find statistic-based matches (optional).")]
		public FsmString statisticName;

		[ActionSection ("Response Properties")] 
		[Tooltip("Array of games found. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.GameInfo))]
		public FsmArray games;
		[Tooltip("Total number of players across all servers. (Read Only)")]
		public FsmInt playerCount;
		[Tooltip("Number of games running. (Read Only)")]
		public FsmInt gameCount;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{		
			// Round-trips the held value through its own name. Enum.Parse looks the name up in the
			// value's own enum type, and the result is cast to Region, so the FsmEnum is expected
			// to hold a Region value, as its ObjectType attribute sets.
			var regionFrom = (PlayFab.ClientModels.Region)System.Enum.Parse(this.region.Value.GetType(), this.region.Value.ToString());
			var request = new PlayFab.ClientModels.CurrentGamesRequest
			{
				Region = regionFrom,
				BuildVersion = buildVersion.Value,
				GameMode = gameMode.Value,
				StatisticName = statisticName.Value
			};	

			PlayFabClientAPI.GetCurrentGames(request, (PlayFab.ClientModels.CurrentGamesResult result) => {	
				// Sized to the returned count, so a reply with no games yields an empty array that
				// replaces the old one.
				var items = new WeltaLin.ClientModels.GameInfo[result.Games.Count];
				for (int i = 0;i < result.Games.Count;++i)
				{
					items[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GameInfo > ();
					items[i].gameInfo = result.Games[i];
				}

				this.games.Values = items;
				playerCount.Value = result.PlayerCount;
				gameCount.Value = result.GameCount;

				if(log == true)
				{
					Debug.Log ("PVUELog - Getting Current Games was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				Debug.Log("PVUELog - There was an error Getting Current Games (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}

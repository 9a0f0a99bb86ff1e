/*
 * Lists the regions hosting game servers for a build version and publishes them to regions as
 * wrapper objects. The build version and title ID are copied into the request on entry. titleID
 * has no RequiredField, so it may be left unset and is sent as it stands. Each returned region
 * record is wrapped in a new RegionInfo instance, the array replaces regions, and the action
 * finishes. Failure stores the error text and sends errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Get details about the regions hosting game servers matching the given parameters.")]
	public class PVUEActionsClientGetGameServerRegions : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[RequiredField]
		[Tooltip("Version of game server for which stats are being requested.")]
		public FsmString buildVersion;
		[Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
		public FsmString titleID;

		[ActionSection ("Response Properties")] 
		[Tooltip("Array of regions found matching the request parameters. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.RegionInfo))]
		public FsmArray regions;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{		
			var request = new PlayFab.ClientModels.GameServerRegionsRequest
			{
				BuildVersion = buildVersion.Value,
				TitleId = titleID.Value
			};	

			PlayFabClientAPI.GetGameServerRegions(request, (PlayFab.ClientModels.GameServerRegionsResult result) => {	
				// An empty reply yields an empty array, so earlier regions do not survive a
				// successful call.
				var items = new WeltaLin.ClientModels.RegionInfo[result.Regions.Count];
				for (int i = 0;i < result.Regions.Count;++i)
				{
					items[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.RegionInfo > ();
					items[i].regionInfo = result.Regions[i];
				}

				this.regions.Values = items;

				if(log == true)
				{
					Debug.Log ("PVUELog - Getting Game Server Regions was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				// The error is logged even when log is off; only the success message depends on
				// that flag.
				Debug.Log("PVUELog - There was an error Getting Game Server Regions (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}

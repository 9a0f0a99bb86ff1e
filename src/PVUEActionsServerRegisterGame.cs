/*
 * Registers a new game server instance with the PlayFab matchmaker. OnEnter first pairs two
 * parallel FSM string arrays, Tags_Keys and Tags_Values, by index into a tag dictionary. It then
 * fills a RegisterGame request with the host, port, build, region, game mode and those tags. The
 * asynchronous call ends the action with Finish on success, or stores the error text and fires
 * errorEvent on failure.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Inform the matchmaker that a new Game Server Instance is added.")]
	public class PVUEActionsServerRegisterGame : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("IP address of the Game Server Instance.")]
		public FsmString serverHost;
		
		[RequiredField]
		[Tooltip("Port number for communication with the Game Server Instance.")]
		public FsmString serverPort;
		
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public FsmString build;
		
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public Region region;
		
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public FsmString gameMode;
		
		[Tooltip("Tags for the Game Server Instance. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String, "",0,0,65536)]
		public FsmArray Tags_Keys;
		
		[Tooltip("Tags for the Game Server Instance. Value (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "",0,0,65536)]
		public FsmArray Tags_Values;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			Dictionary<string, string> tags = new Dictionary<string, string>();
			List<string> keys = new List<string>();
			List<string> values = new List<string>();
			// The key count drives the loop, so Tags_Values must have at least as many entries and
			// any extra values are ignored. With keys [mode, map] and values [ranked, dust, x],
			// the x is dropped.
			for(int i = 0; i < Tags_Keys.Values.Length; i ++)
			{
				keys.Add((string)Tags_Keys.Values[i]);
				// Each element is cast to string, so a non-string element throws
				// InvalidCastException before any request is sent.
				values.Add((string)Tags_Values.Values[i]);
			}
			for(int i = 0; i < keys.Count; i ++)
			{
				// Dictionary.Add throws on a repeated or null key, so each key must be unique and
				// set; the throw ends OnEnter without making the call.
				tags.Add(keys[i],values[i]);
			}
			var data = new RegisterGameRequest();
			data.ServerHost = serverHost.Value;
			data.ServerPort = serverPort.Value;
			data.Build = build.Value;
			// region is a plain field rather than an FSM variable, so its value is fixed in the
			// inspector.
			data.Region = region;
			data.GameMode = gameMode.Value;
			data.Tags = tags;
			
			PlayFabServerAPI.RegisterGame(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Registering Game was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Registering Game (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}

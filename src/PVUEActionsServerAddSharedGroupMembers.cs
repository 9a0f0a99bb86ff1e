/*
 * Adds a list of players to an existing shared group through the PlayFab server API, as a
 * PlayMaker state action. OnEnter copies the FSM string array into a List<string>, sends the
 * request and returns at once, so the state stays active until a callback runs. On success the
 * action finishes. On failure the error code is written to the error variable and errorEvent is
 * fired instead of Finish.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds users to the set of those able to update both the shared data, as well as the set of users in the group. Only users in the group can add new members.")]
	public class PVUEActionsServerAddSharedGroupMembers : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[RequiredField]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmArray playfabIDs;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			//Create generic dictionary becuse playfabIDs.Values ia an array!!!
			var genericList = new List<string>();//Get string lists from FSM array of strings to use with PlayFab API.
			// Each entry is cast with as, so an entry that is not a string is added as null rather
			// than throwing.
			for (int i = 0; i < playfabIDs.Values.Length; i++)
			{
				genericList.Add(playfabIDs.Values[i] as string);
			}

			var request = new AddSharedGroupMembersRequest
			{
				SharedGroupId = shareGroupID.Value,
				PlayFabIds = genericList
			};
			PlayFabServerAPI.AddSharedGroupMembers(request, (result) =>
			{
				if (log){
					Debug.Log("PVUELog - Adding Shared Group Members was successful (Server)!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Adding Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				// The error code enum is stored as its member name, so the graph can compare it as
				// text after errorEvent moves the state.
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });

		}    
	}
}

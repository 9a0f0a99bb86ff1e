/*
 * Builds one game mode description from a type string and two player-count limits. It appends the
 * description, wrapped in a ScriptableObject, to a designer-held array for a later admin request.
 * The array variable is replaced by a copy one element longer, and the action finishes at once
 * without contacting the service.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds a Game Mode Info to the list of Game Mode Infos array.")]
	public class PVUEActionsAdminAddGameModeInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("The Game Mode Info Array to Add to.")]
		[ArrayEditor(typeof(GameModeInfo), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray gameModes;
		[Tooltip("Specific game mode type.")]
		[RequiredField]
		public FsmString gameModeType;
		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1).")]
		public FsmInt minPlayerCount;
		[Tooltip("Maximum user count a specific Game Server Instance can support.")]
		public FsmInt maxPlayerCount;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			PlayFab.AdminModels.GameModeInfo gameModeInfo = new PlayFab.AdminModels.GameModeInfo ();

			gameModeInfo.Gamemode = gameModeType.Value;
			// The int counts are converted to unsigned; a negative value makes Convert.ToUInt32
			// throw OverflowException, and nothing checks that the minimum is at most the maximum.
			gameModeInfo.MinPlayerCount = Convert.ToUInt32(minPlayerCount.Value);
			gameModeInfo.MaxPlayerCount = Convert.ToUInt32(maxPlayerCount.Value);

			List<GameModeInfo> tempGameModeInfoList = new List<GameModeInfo> (Array.ConvertAll<object, GameModeInfo> (gameModes.Values, o => (GameModeInfo)o));
			GameModeInfo tempSaveFile = ScriptableObject.CreateInstance<GameModeInfo> ();
			tempSaveFile.gameModeInfo = (gameModeInfo);
			tempGameModeInfoList.Add (tempSaveFile);
			gameModes.Values = tempGameModeInfoList.ToArray ();

			Finish();
		}
	}
}

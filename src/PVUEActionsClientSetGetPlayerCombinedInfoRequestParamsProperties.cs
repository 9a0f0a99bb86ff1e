/*
 * Builds a PlayFab request-parameter object for fetching a player's combined info from the flags
 * and key lists set on this action. On entering the state, each bool and key array is copied onto
 * a PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams. That object is then wrapped in a
 * WeltaLin ScriptableObject and stored in the infoRequestParameters FsmObject so later actions can
 * read it. The action makes no call of its own and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")] 	 
	[Tooltip("Sets the Request Properties of the Statistic Update.")]
	public class PVUEActionsClientSetGetPlayerCombinedInfoRequestParamsProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Whether to get the player's account Info. Defaults to false.")]
		public bool getUserInfo;

		[Tooltip("Whether to get the player's inventory. Defaults to false.")]
		public bool getUserInentory;

		[Tooltip("Whether to get the player's virtual currency balances. Defaults to false.")]
		public bool getUserVirtualCurrency;

		[Tooltip("Whether to get the player's custom data. Defaults to false.")]
		public bool getUserData;

		/// <summary>
		/// Copied into a new list on enter, so later edits to this array do not change a request
		/// already built.
		/// </summary>
		[Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if UserDataKeys is false.")]
		public string[] userDataKeys;
		
		[RequiredField]
		[Tooltip("Whether to get the player's read only data. Defaults to false.")]
		public bool getUserReadOnlyData;
	
		[Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if GetUserReadOnlyData is false.")]
		public string[] userReadOnlyDataKeys;
		
		[RequiredField]
        [Tooltip("Whether to get character inventories. Defaults to false.")]
        public bool getCharacterInventory;

		[RequiredField]
        [Tooltip("Whether to get the list of characters. Defaults to false.")]
        public bool getCharacterList;

		[RequiredField]
        [Tooltip("Whether to get title data. Defaults to false.")]
        public bool getTitleData;

		[Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if GetTitleData is false.")]
        public string[] titleDataKeys;

		[RequiredField]
		[Tooltip("Whether to get player statistics. Defaults to false.")]
        public bool getPlayerStatistics;

		[Tooltip("Specific statistics to retrieve. Leave null to get all keys. Has no effect if GetPlayerStatistics is false")]
        public string[] playerStatisticNames;

        /// <summary>
        /// Receives the wrapper instance rather than the raw PlayFab object, because an FsmObject
        /// holds Unity objects.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Player Combined Info Request to return.")]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
	
		public override void OnEnter() 
		{
			
			// Each flag maps one to one onto its PlayFab property, with getUserInfo feeding
			// GetUserAccountInfo and getCharacterInventory feeding GetCharacterInventories.
			var myPscri = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams();
			myPscri.GetUserAccountInfo = getUserInfo;
			myPscri.GetUserInventory = getUserInentory;
			myPscri.GetUserVirtualCurrency = getUserVirtualCurrency;
			myPscri.GetUserData = getUserData;
			// The PlayFab model takes lists, so each of the four key arrays is copied into a fresh
			// List<string> in the same way.
			myPscri.UserDataKeys = new List<string>(userDataKeys);
			myPscri.GetUserReadOnlyData = getUserReadOnlyData;
			myPscri.UserReadOnlyDataKeys = new List<string>(userReadOnlyDataKeys);
			myPscri.GetCharacterInventories = getCharacterInventory;
			myPscri.GetCharacterList = getCharacterList;
			myPscri.GetTitleData = getTitleData;
			myPscri.TitleDataKeys = new List<string>(titleDataKeys);
			myPscri.GetPlayerStatistics = getPlayerStatistics;
			myPscri.PlayerStatisticNames = new List<string>(playerStatisticNames);
			
			// A new wrapper is created every time the state is entered and replaces whatever the
			// variable held before.
			var PSCRI = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams>();
			PSCRI.getPlayerCombinedInfoRequestParams = myPscri;
			
			infoRequestParameters.Value = PSCRI;

			// Called right after the value is stored, so the state's transitions can fire on the
			// same frame.
			Finish();
		}
	}
}

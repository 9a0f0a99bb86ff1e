/*
 * Reads one element of a leaderboard array and copies the SDK entry's id, display name, statistic
 * value and position into output variables. Each element is a
 * WeltaLin.ClientModels.PlayerLeaderboardEntry wrapper whose playerLeaderboardEntry field holds
 * the SDK entry. The action makes no request and finishes in the same frame it starts.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Leaderboard Entry properties using given index.")]
	public class PVUEActionsClientGetPlayerLeaderboardEntryPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Ordered list of leaderboard entries.")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry))]
		public FsmArray leaderboard;
		
		/// <summary>
		/// Zero-based position in leaderboard.Values, used directly as the array index. Example: 2
		/// reads the third entry.
		/// </summary>
		[Tooltip("The index of the item requested from the Cart Items.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
		public FsmString playfabID;
		
		[Tooltip("Title-specific display name of the user for this leaderboard entry. (Read Only)")]
		public FsmString displayName;
		
		[Tooltip("Specific value of the user's statistic. (Read Only)")]
		public FsmInt statValue;
		
		[Tooltip("User's overall position in the leaderboard. (Read Only)")]
		public FsmInt position;
		
		/// <summary>
		/// Receives the wrapper object itself, so later actions can pass the same entry on without
		/// copying its fields.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry))]
		[Tooltip("Store the current Cart Item Info.")]
		public FsmObject storeLeaderboard;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// Casts the chosen element to the wrapper type with as and reads the SDK entry through its
		/// playerLeaderboardEntry field. It then copies four values, stores the wrapper, and calls
		/// Finish.
		/// </summary>
		public override void OnEnter()
		{
			WeltaLin.ClientModels.PlayerLeaderboardEntry tempPlayerLeaderboardEntry = (leaderboard.Values[index.Value] as WeltaLin.ClientModels.PlayerLeaderboardEntry);
            PlayFab.ClientModels.PlayerLeaderboardEntry pPlayerLeaderboardEntry = tempPlayerLeaderboardEntry.playerLeaderboardEntry;
			
			playfabID.Value = pPlayerLeaderboardEntry.PlayFabId;
			displayName.Value = pPlayerLeaderboardEntry.DisplayName;
			statValue.Value = pPlayerLeaderboardEntry.StatValue;
			position.Value = pPlayerLeaderboardEntry.Position;
			
			storeLeaderboard.Value = tempPlayerLeaderboardEntry;
			
			Finish ();
		}
	}
}

/*
 * Reads the mode name and the minimum and maximum player counts from the first game-mode record in
 * an array into outputs, then finishes. Only element 0 is ever read and any further elements are
 * ignored, so the array is expected to hold one stored record.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Game Mode Info properties.")]
	public class PVUEActionsAdminGetGameModeInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Array of P-VUE Game Mode Info parameters.
		[Tooltip("The Game Mode Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)"), RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GameModeInfo))] public FsmArray gameMode;
		
		[ActionSection("Response Properties")]
		//Specific game mode type.
		[Tooltip("Specific game mode type. (Read Only)")]
		public FsmString theGameMode;
		//Minimum user count.
		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;
		[Tooltip("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;

		[ActionSection("Miscellaneous Properties")]
		//Gets the error string fired.
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// An empty array makes Values[0] throw, and an element of another type turns the as-cast
		/// into null, which throws on the next member access.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the first Game Mode Info value into a PlayFab Admin Game Mode Info.
			GameModeInfo gameModeInfo = (gameMode.Values[0] as WeltaLin.AdminModels.GameModeInfo).gameModeInfo;
			
			theGameMode.Value = gameModeInfo.Gamemode;
			// The counts are unsigned in the record and narrowed with Convert.ToInt32. For
			// example, 1 and 16 pass through unchanged, while a count above int.MaxValue throws
			// OverflowException.
			minPlayerCount.Value = System.Convert.ToInt32(gameModeInfo.MinPlayerCount);
			maxPlayerCount.Value = System.Convert.ToInt32(gameModeInfo.MaxPlayerCount);
			
			Finish();
		}
	}
}

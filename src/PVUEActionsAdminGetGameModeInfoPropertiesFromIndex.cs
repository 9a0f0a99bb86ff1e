/*
 * Selects one game-mode record from an array by index and copies its mode name and player limits
 * into outputs. It also stores the selected wrapper in an object variable for later states.
 * Because of the using directive, GameModeInfo here is the wrapper type, and the record fields are
 * read through its gameModeInfo member.
 */
using WeltaLin.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Game Mode Info properties using given index.")]
	public class PVUEActionsAdminGetGameModeInfoPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the array of Game Mode Info.
		[Tooltip("Array of Game Mode Info."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GameModeInfo))] public FsmArray gameModes;
		//The index of the current Game Mode Info.
		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Specific game mode type.
		[Tooltip("Specific game mode type. (Read Only)")]
		public FsmString gameMode;
		//Minimum user count.
		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;
		[Tooltip("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;
		
		//Store the current GameModeInfo.
		[Tooltip("Store the current Game Mode Info.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.GameModeInfo))] public FsmObject storeGameModeInfo;
	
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
		/// gameModeData and actionInfo are both direct casts of the same element, so they refer to
		/// one object. A wrong element type throws InvalidCastException, and a bad index throws
		/// before any output is touched.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the index of Game Mode Info into a P-VUE Game Mode Info.
			GameModeInfo gameModeData = (GameModeInfo)gameModes.Values[index.Value];
			
			//Convert the index of Game Mode Info into the var WeltaLin.AdminModels.GameModeInfo.
			GameModeInfo actionInfo = (GameModeInfo) ((GameModeInfo)gameModes.Values[index.Value]);
			
			gameMode.Value = gameModeData.gameModeInfo.Gamemode;
			// The unsigned counts are converted with Convert.ToInt32, so 2 stays 2, while anything
			// above int.MaxValue throws OverflowException.
			minPlayerCount.Value = System.Convert.ToInt32(gameModeData.gameModeInfo.MinPlayerCount);
			maxPlayerCount.Value = System.Convert.ToInt32(gameModeData.gameModeInfo.MaxPlayerCount);
			
			//Store the current index of Game Mode Info.
			storeGameModeInfo.Value = actionInfo;
			
			// By the time Finish runs, all three outputs and the stored wrapper come from the same
			// array element.
			Finish();
		}
	}
}

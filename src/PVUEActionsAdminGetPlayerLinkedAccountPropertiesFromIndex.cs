/*
 * Selects one linked-account record from an array by index and copies its platform, platform user
 * ID, username and email into outputs. It also stores the selected wrapper in an object variable,
 * logs success if log is on, and finishes at once. The same array slot is read twice, once to
 * reach the inner record and once to keep the wrapper, so the stored object matches the output
 * fields. The stored object has the type that the single-record linked-account reader takes.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Linked Account Info using the given index.")]
	public class PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the array of Player Linked Account.
		[Tooltip("Array of Player Linked Account."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))] public FsmArray playerLinkedAccounts;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Store the current Player Linked Account platform.
		[Tooltip("Authentication platform. (Read Only)")]
		public FsmString platform;
		//Store the current Player Linked Account platformUserId.
		[Tooltip("Platform user identifier. (Read Only)")]
		public FsmString platformUserID;
		//Store the current Player Linked Account username.
		[Tooltip("Linked account's username. (Read Only)")]
		public FsmString username;
		//Store the current Player Linked Account email.
		[Tooltip("Linked account's email. (Read Only)")]
		public FsmString email;
		
		//Store the Player Linked Account.
		[Tooltip("Store the current Player Profile.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))] public FsmObject storePlayerLinkedAccount;
		
		[ActionSection("Miscellaneous Properties")]
		//Gets the error string fired.
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		//Fire this event when an error is received.
		[Tooltip("Fire this event when an error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// index must be inside the array. If the element is another type, both as-casts give null
		/// and the first throws when its inner record is read, so nothing is written or logged.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the index of Player Linked Account into a PlayFab AdminModel PlayerLinkedAccount.
			PlayerLinkedAccount playerLinkedAccount = (playerLinkedAccounts.Values[index.Value] as WeltaLin.AdminModels.PlayerLinkedAccount).playerLinkedAccount;
			
			//Convert the index of PlayerLinkedAccount into the var WeltaLin.AdminModels.PlayerLinkedAccount.
			WeltaLin.AdminModels.PlayerLinkedAccount actionInfo = playerLinkedAccounts.Values[index.Value] as WeltaLin.AdminModels.PlayerLinkedAccount;
			
			//Get the PlayerLinkedAccount properties from the PlayFab PlayerLinkedAccount model and store into var.
			platform.Value = playerLinkedAccount.Platform.ToString();
			// The platform has already been turned into its name as text above. The remaining
			// three fields are copied without conversion, nulls included.
			platformUserID.Value = playerLinkedAccount.PlatformUserId;
			username.Value = playerLinkedAccount.Username;
			email.Value = playerLinkedAccount.Email;
			
			//Store the current index of Player Linked Account.
			storePlayerLinkedAccount.Value = actionInfo;
			
			//Send the Log to console.
			if(log == true)Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
			
			// The log line follows the store step, so it appears only once every output, including
			// the stored wrapper, has been set.
			Finish();
		}
	}
}

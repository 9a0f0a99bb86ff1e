/*
 * Reads the platform, platform user ID, username and email of one stored linked-account record,
 * held in an object variable, into string outputs. It then logs success when log is on and
 * finishes at once. The platform is turned into text, while the other fields are plain string
 * copies.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Linked Account properties.")]
	public class PVUEActionsAdminGetPlayerLinkedAccountProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the Player Linked Account.
		[Tooltip("Array of Player Linked Account."), UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))] public FsmObject playerLinkedAccounts;
		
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
		/// playerLinkedAccounts must hold the wrapper type. Any other object makes the as-cast
		/// null, and reading its playerLinkedAccount member then throws before any output changes.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the playerLinkedAccount into a PlayFab AdminModel PlayerLinkedAccount.
			PlayerLinkedAccount playerLinkedAccount = (playerLinkedAccounts.Value as WeltaLin.AdminModels.PlayerLinkedAccount).playerLinkedAccount;

			//Get the PlayerLinkedAccount properties from the PlayFab PlayerLinkedAccount model and store into var.
			platform.Value = playerLinkedAccount.Platform.ToString();
			// The platform above went through ToString, so it reaches the output as the name of
			// its value rather than a number.
			platformUserID.Value = playerLinkedAccount.PlatformUserId;
			username.Value = playerLinkedAccount.Username;
			email.Value = playerLinkedAccount.Email;
			
			//Send the Log to console.
			if(log == true)Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
			
			// The success message is written only after all four outputs have been set, so it
			// never appears for a record that failed to read.
			Finish();
		}
	}
}

/*
 * Copies designer-entered ban edits into an array of ban-update model objects and stores that
 * array in an FSM array variable, without calling the server. OnEnter walks the bans array once,
 * reading each entry's FSM string values and plain bools into the element at the same index of a
 * results array, then assigns the whole array to banResults.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Update Ban Request properties and stores it.")]
	public class PVUEActionsServerSetUpdateBanRequestProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("List of ban requests to be applied. Maximum 100.")]
		public UpdateBanRequests[] bans;
		
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Result of update ban requests to be applied.")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.UpdateBanRequest), "",0,0,65536)]
		public FsmArray banResults;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The results array is sized to bans, so banResults[i] always corresponds to bans[i],
			// and an empty bans array yields an empty banResults.
			WeltaLin.ServerModels.UpdateBanRequest[] results = new WeltaLin.ServerModels.UpdateBanRequest[bans.Length];

			for(int i = 0; i < bans.Length; i ++)
			{
				results[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UpdateBanRequest>();
				results[i].updateBanRequest.BanId = bans[i].banID.Value;
				// Convert.ToDateTime parses with the current culture; a null or empty string leaves
				// Expires unset, while an unparsable one throws FormatException and ends
				// OnEnter before banResults is assigned.
				if (!string.IsNullOrEmpty(bans[i].expires.Value))
					results[i].updateBanRequest.Expires = System.Convert.ToDateTime(bans[i].expires.Value);//ISO 8601 format. Example: 2016-10-11T21:54:53.6040242Z
				results[i].updateBanRequest.IPAddress = bans[i].IPAddress.Value;
				results[i].updateBanRequest.MACAddress = bans[i].MACAddress.Value;
				results[i].updateBanRequest.Reason = bans[i].reason.Value;
				// Permanent and active are plain bools, so every entry always carries an explicit
				// true or false for both.
				results[i].updateBanRequest.Permanent = bans[i].permanent;
				results[i].updateBanRequest.Active = bans[i].active;
			}
			// The new array replaces banResults.Values wholesale; nothing from an earlier run is
			// kept or merged.
			banResults.Values = results;
			Finish();
		}
		
		/// <summary>
		/// Serializable so the inspector can show and edit each element of bans; the string fields
		/// are FSM strings, so a designer can bind them to FSM variables.
		/// </summary>
		[System.Serializable]
		public class UpdateBanRequests
		{
			[RequiredField]
			[Tooltip("The id of the ban to be updated.")]
			public FsmString banID;
			[Tooltip("The updated reason for the ban to be updated. Maximum 140 characters. Null for no change.")]
			public FsmString reason;
			[Tooltip("The updated expiration date for the ban. Null for no change.")]
			public FsmString expires;
			[Tooltip("IP address to be banned. May affect multiple players.")]
			public FsmString IPAddress;
			[Tooltip("MAC address to be banned. May affect multiple players.")]
			public FsmString MACAddress;
			[Tooltip("Whether to make this ban permanent. Set to true to make this ban permanent. This will not modify Active state.")]
			public bool permanent;
			[Tooltip("The updated active state for the ban. Null for no change.")]
			public bool active;
		}
	}
}

/*
 * Reads one ad campaign attribution wrapper out of an array by index and copies its network name,
 * campaign ID and attribution time into string variables. It also stores the wrapper itself in an
 * object variable. The work is local, so the action finishes in the same frame.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Ad Campaign Attribution Info using the given index.")]
	public class PVUEActionsAdminGetAdCampaignAttributionPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Array of Ad Campaign Attributions.")]
		[ArrayEditor(typeof(AdCampaignAttribution), "", 0, 0, 65536)]
		[UIHint(UIHint.Variable)]
		public FsmArray adCampaignAttributions;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Attribution network name. (Read Only)")]
		public FsmString platform;
		[Tooltip("Attribution campaign identifier. (Read Only)")]
		public FsmString campaignID;
		[Tooltip("UTC time stamp of attribution. (Read Only)")]
		public FsmString attributeAt;
		[Tooltip("Store the current Player Profile.")]
		[ObjectType(typeof(AdCampaignAttribution))]
		[UIHint (UIHint.Variable)]
		public FsmObject storeAdCampaignAttributions;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The index is not range-checked: a value outside the array throws
			// IndexOutOfRangeException, and an element that is not this wrapper type gives null,
			// which fails on the next line.
			AdCampaignAttribution adCampaignAttributionAdmin = (((object[])adCampaignAttributions.Values)[index.Value] as AdCampaignAttribution);
			PlayFab.AdminModels.AdCampaignAttribution adCampaignAttribution = adCampaignAttributionAdmin.adCampaignAttribution;

			platform.Value = adCampaignAttribution.Platform;
			campaignID.Value = adCampaignAttribution.CampaignId;
			// The time is turned into text with ToString, so its layout follows the current
			// culture.
			attributeAt.Value = adCampaignAttribution.AttributedAt.ToString ();

			storeAdCampaignAttributions.Value = adCampaignAttributionAdmin;
			if(log)
				Debug.Log ("PVUELog - Getting Ad Campaign Attribution Properties was successful! (Admin)");
			
			Finish ();
		}
	}
}

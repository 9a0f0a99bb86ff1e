/*
 * Copies one virtual currency definition, held in an FSM object variable, into string and int
 * variables for its code, display name, starting grant and recharge settings, then calls Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Virtual Currency Data properties.")]
	public class PVUEActionsAdminGetVirtualCurrencyDataProperties : FsmStateAction
	{
        /// <summary>
        /// Must hold a VirtualCurrencyData object; the as cast returns null for any other object,
        /// which throws when virtualCurrencyData is read.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(VirtualCurrencyData))]
		[Tooltip("List of virtual currency names defined for this title.")]
		public FsmObject virtualCurrencyDatas;
		
		[ActionSection("Response Properties")]
		[Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC'). (Read Only)")]
		public FsmString currencyCode;
		[Tooltip("Friendly name to show in the developer portal, reports, etc. (Read Only)")]
		public FsmString displayName;
		[Tooltip("Amount to automatically grant users upon first login to the title. (Read Only)")]
		public FsmInt initialDeposit;
		[Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours). (Read Only)")]
		public FsmInt rechargeRate;
		[Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less). (Read Only)")]
		public FsmInt rechargeMax;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        
		public override void OnEnter ()
		{
			//get the Virtual Currency Data variables
			VirtualCurrencyData virtualCurrencyD = virtualCurrencyDatas.Value as VirtualCurrencyData;
			PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyDI = virtualCurrencyD.virtualCurrencyData;
			
			//fill in the Virtual Currency Data variables
			currencyCode.Value = virtualCurrencyDI.CurrencyCode;
			displayName.Value = virtualCurrencyDI.DisplayName;
			// InitialDeposit, RechargeRate and RechargeMax are each unwrapped with .Value, so each
			// must be present in the definition for OnEnter to reach Finish.
			initialDeposit.Value = virtualCurrencyDI.InitialDeposit.Value;
			rechargeRate.Value = virtualCurrencyDI.RechargeRate.Value;
			rechargeMax.Value = virtualCurrencyDI.RechargeMax.Value;
			
			Finish();
		}
	}
}

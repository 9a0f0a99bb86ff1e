/*
 * Converts an inspector-edited list of currency descriptions into VirtualCurrencyData
 * ScriptableObjects and stores them in virtualCurrencyDatas, finishing in the same frame with no
 * server call. Each entry's code, display name, initial deposit, recharge rate and recharge
 * maximum are copied onto the wrapped PlayFab record. There is one output element per entry, in
 * input order, which is the array the index-based read action in this document reads from.
 */
using HutongGames.PlayMaker;
using ArrayEditor = HutongGames.PlayMaker.ArrayEditorAttribute;
using UnityEngine;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PVUE Action
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Virtual Currency Data properties using the given index.")]
	public class PVUEActionsAdminSetVirtualCurrencyDataProperties : FsmStateAction
	{		
		//In order to create a dynamic custom data properties
		public class VirtualCurrencyDatas
		{	
			[Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').")]
			public FsmString currencyCode;
			
			[Tooltip("Friendly name to show in the developer portal, reports, etc.")]
			public FsmString displayName;

			/// <summary>
			/// Always copied, so an inspector value of 0 is sent as 0 rather than left absent on
			/// the record.
			/// </summary>
			[Tooltip("Amount to automatically grant users upon first login to the title. (Read Only)")]
			public FsmInt initialDeposit;
			
			[Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours).")]
			public FsmInt rechargeRate;

			[Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).")]
			public FsmInt rechargeMax;
		}

		[ActionSection("Request Properties")]
		[Tooltip("List of virtual currency datas.")]
		public VirtualCurrencyDatas[] virtualCurrencies;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[@ArrayEditor(typeof(VirtualCurrencyData))]
		[Tooltip("List of virtual currency names defined for this title.")]
		public FsmArray virtualCurrencyDatas;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// This action will setup the virtual currency datas
		/// </summary>
		public override void OnEnter()
		{
			//Declare Values that will fit in API Request
			VirtualCurrencyData[] setVirtualCurrencyDatas = new VirtualCurrencyData[virtualCurrencies.Length];

			// An empty virtualCurrencies list yields an empty output array. The previous contents
			// of virtualCurrencyDatas are replaced, not merged.
			for(int i = 0; i < virtualCurrencies.Length; i++)
			{
				setVirtualCurrencyDatas[i] = ScriptableObject.CreateInstance<VirtualCurrencyData>();
				//Setup the values required
				setVirtualCurrencyDatas[i].virtualCurrencyData.CurrencyCode = virtualCurrencies[i].currencyCode.Value;
				setVirtualCurrencyDatas[i].virtualCurrencyData.DisplayName = virtualCurrencies[i].displayName.Value;
				// The int value converts implicitly to the record's nullable field, so deposit,
				// rate and max always end up set. That is what lets the index-based read action
				// take .Value on them.
				setVirtualCurrencyDatas[i].virtualCurrencyData.InitialDeposit = virtualCurrencies[i].initialDeposit.Value; 
				setVirtualCurrencyDatas[i].virtualCurrencyData.RechargeRate = virtualCurrencies[i].rechargeRate.Value;
				setVirtualCurrencyDatas[i].virtualCurrencyData.RechargeMax = virtualCurrencies[i].rechargeMax.Value;

			}
			
			//Set the given values to the array for future editing
			virtualCurrencyDatas.Values = setVirtualCurrencyDatas;
			Finish();
		}
	}
}

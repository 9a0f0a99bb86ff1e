/*
 * Picks one VirtualCurrencyData wrapper out of a PlayMaker array by index. It spreads the PlayFab
 * currency record that wrapper holds into separate string and int variables, and also stores the
 * wrapper itself. It makes no server call and finishes in the same frame.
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
	public class PVUEActionsAdminGetVirtualCurrencyDataPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[@ArrayEditor(typeof(VirtualCurrencyData))]
		[Tooltip("List of virtual currency names defined for this title.")]
		public FsmArray virtualCurrencyDatas;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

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
		
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(VirtualCurrencyData))]
		[Tooltip("Store the current Virtual Currency Data Info. (Read Only)")]
		public FsmObject storeVirtualCurrency;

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
			//Get The Value
			var currentStoredCatalogItem = (virtualCurrencyDatas.Values[index.Value] as VirtualCurrencyData);

			//Set Index Values
			var setProperties = currentStoredCatalogItem.virtualCurrencyData;
			// By this point index must lie in 0..Length-1 and the element must be a
			// VirtualCurrencyData. An out-of-range index throws IndexOutOfRangeException. Any
			// other element type makes the as cast yield null, so reading its record throws
			// NullReferenceException.
			currencyCode.Value = setProperties.CurrencyCode;
			displayName.Value = setProperties.DisplayName;
			// Deposit, rate and max are nullable on the record, and .Value throws
			// InvalidOperationException if one is unset. Records built by the set action in this
			// document assign all three.
			initialDeposit.Value = setProperties.InitialDeposit.Value;
			rechargeRate.Value = setProperties.RechargeRate.Value;
			rechargeMax.Value = setProperties.RechargeMax.Value;
			// Stores a reference to the same wrapper as the array element, so edits through
			// storeVirtualCurrency also change that element.
			storeVirtualCurrency.Value = currentStoredCatalogItem;

			Finish();
		}
	}
}

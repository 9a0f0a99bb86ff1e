/*
 * Looks up one catalog item by its position in a PlayMaker array and spreads its virtual and real
 * currency price maps into parallel code and amount arrays. OnEnter unwraps the selected element
 * to the PlayFab admin CatalogItem through its catalogItem field. It rebuilds all four output
 * arrays from scratch on every entry, so nothing from a previous item survives. It then calls
 * Finish so the state can move on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Currency properties using given index.")]
	public class PVUEActionsAdminGetPricesFromCatalogItemsIndex : FsmStateAction
	{
		/// <summary>
		/// Elements must be CatalogItem objects; the as cast turns any other element into null,
		/// which throws when catalogItem is read, and an index outside the array throws before
		/// that.
		/// </summary>
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[ArrayEditor(typeof(CatalogItem))]
		[UIHint(UIHint.Variable)]
		public FsmArray catalog;
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("The virtual currencies being used. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrency_Currencies;
		[Tooltip("The virtual currency values. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray VirtualCurrency_Amounts;
		[Tooltip("The real currencies being used. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray RealCurrency_Currencies;
		[Tooltip("The real currency values. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray RealCurrency_Amounts;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
        
		public override void OnEnter()
		{
			//get the CatalogItem from the array
			CatalogItem catalogItem = catalog.Values[index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem catalogI = catalogItem.catalogItem;

			//fill in VirtualCurrency variables
			List<string> _Virtual_CurrencyKeys = new List<string>(catalogI.VirtualCurrencyPrices.Keys);
			List<uint> _Virtual_CurrencyValues = new List<uint>(catalogI.VirtualCurrencyPrices.Values);
			
			VirtualCurrency_Currencies.Values = new string[_Virtual_CurrencyKeys.Count];
			VirtualCurrency_Amounts.Values = new object[_Virtual_CurrencyValues.Count];
			
			for(int ii = 0; ii < _Virtual_CurrencyValues.Count; ii++)
			{
				VirtualCurrency_Currencies.Values[ii] = _Virtual_CurrencyKeys[ii];
				// Prices arrive as uint, and Convert.ToInt32 throws OverflowException for any
				// price above Int32.MaxValue (2,147,483,647).
				VirtualCurrency_Amounts.Values[ii] = Convert.ToInt32(_Virtual_CurrencyValues[ii]);
			}
			
			//fill in RealCurrency variables
			_Virtual_CurrencyKeys = catalogI.RealCurrencyPrices != null ? new List<string>(catalogI.RealCurrencyPrices.Keys) : new List<string>();
			_Virtual_CurrencyValues = catalogI.RealCurrencyPrices != null ? new List<uint>(catalogI.RealCurrencyPrices.Values) : new List<uint>();
			
			RealCurrency_Currencies.Values = new string[_Virtual_CurrencyKeys.Count];
			RealCurrency_Amounts.Values = new object[_Virtual_CurrencyValues.Count];
			
			for(int ii = 0; ii < _Virtual_CurrencyValues.Count; ii++)
			{
				RealCurrency_Currencies.Values[ii] = _Virtual_CurrencyKeys[ii];
				RealCurrency_Amounts.Values[ii] = Convert.ToInt32(_Virtual_CurrencyValues[ii]);
			}
			
			Finish();
		}
	}
}

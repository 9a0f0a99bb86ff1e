/*
 * Reads the prices of one item from a catalog array, such as the one the catalog action fills, and
 * splits them into four parallel arrays. The index picks a CatalogItem wrapper. Its virtual and
 * real price dictionaries are each copied into a currency-code array and an amount array whose
 * positions match. The action runs synchronously and calls Finish once every output is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using System;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Currency properties using given index.")]
	public class PVUEActionsClientGetPricesFromCatalogItemsIndex : FsmStateAction{

		#region Request Properties
		
		[ActionSection ( "Request Properties" )] 
		[Tooltip("Which catalog is being requested?")]
		[UIHint(UIHint.Nonsealed)]
		[ArrayEditor(typeof(CatalogItem))]
		public FsmArray catalog;
		
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;
		
		#endregion

		#region Response Properties

		[ActionSection ( "Response Properties" )] 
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
		
		#endregion
		
		#region Miscellaneous Properties
		
		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		#endregion
		
		public override void OnEnter()
		{
			// index.Value must lie within catalog.Values, and that element must be a CatalogItem
			// wrapper; otherwise the indexing throws, or the as-cast gives null and the next line
			// throws.
			CatalogItem selectedItem = catalog.Values[ index.Value ] as CatalogItem;

			PlayFab.ClientModels.CatalogItem catalogItem = selectedItem.catalogItem;

			// Keys and Values of one Dictionary enumerate in the same order, so currencies[i] is
			// the code priced at amounts[i]. An item without VirtualCurrencyPrices yields empty
			// virtual arrays.
			List<string> currencies = catalogItem.VirtualCurrencyPrices != null ? new List<string>( catalogItem.VirtualCurrencyPrices.Keys ) : new List<string>();
			List<uint> amounts = catalogItem.VirtualCurrencyPrices != null ? new List<uint>( catalogItem.VirtualCurrencyPrices.Values ) : new List<uint>();

			// Both arrays take the size of the same dictionary, so currencies.Count equals
			// amounts.Count and the shared loop index stays in range.
			VirtualCurrency_Currencies.Values = new object[ currencies.Count ];
			VirtualCurrency_Amounts.Values = new object[ amounts.Count ];
			
			for( int index = 0; index < amounts.Count; index++ )
			{
				VirtualCurrency_Currencies.Values[ index ] = currencies[ index ];
				// Convert.ToInt32 turns each uint into an int for the PlayMaker Int array; an
				// amount above 2,147,483,647 throws OverflowException. Example: prices A=100 and
				// B=5 give Currencies [A, B] and Amounts [100, 5].
				VirtualCurrency_Amounts.Values[ index ] = Convert.ToInt32( amounts[ index ] );
			}
			
			// With no real prices, the RealCurrency arrays are set to empty.
			if( catalogItem.RealCurrencyPrices != null )
			{
				// The two lists from the virtual pass are reused here; the virtual output arrays
				// already hold their own entries, so replacing the lists does not change those
				// results.
				currencies = new List<string>( catalogItem.RealCurrencyPrices.Keys );;
				amounts = new List<uint>( catalogItem.RealCurrencyPrices.Values );
			
				RealCurrency_Currencies.Values = new object[ currencies.Count ];
				RealCurrency_Amounts.Values = new object[ amounts.Count ];
				
				for( int index = 0; index < amounts.Count; index++ )
				{
					RealCurrency_Currencies.Values[ index ] = currencies[ index ];
					RealCurrency_Amounts.Values[ index ] = Convert.ToInt32( amounts[ index ] );
				}
			}
			else
			{
				RealCurrency_Currencies.Values = new object[ 0 ];
				RealCurrency_Amounts.Values = new object[ 0 ];
			}

			Finish();
		}
	}
}

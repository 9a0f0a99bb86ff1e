/*
 * Builds a PlayFab CatalogItemBundleInfo from PlayMaker arrays, wraps it in a
 * CatalogItemBundleInfo ScriptableObject and stores it in bundle, finishing in the same frame.
 * Item IDs and result table IDs are copied into string lists. Currency codes and amounts, held in
 * two parallel arrays, are paired by index into a code-to-amount dictionary. A list or the
 * dictionary is assigned only when its source is non-empty, so empty inputs leave that member at
 * its default rather than an empty collection.
 */
using System; 
using System.Collections.Generic;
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
	[Tooltip("Sets the Item Bundle Info properties and stores it.")]
	public class PVUEActionsAdminSetItemBundleInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[@ArrayEditor(VariableType.String)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		public FsmArray bundleItems;

		[@ArrayEditor(VariableType.String)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		public FsmArray bundleResultsTable;

		[@ArrayEditor(VariableType.String)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key of Key-Value Pair. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Keys;

		[@ArrayEditor(VariableType.Int)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value of Key-Value Pair. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Values;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(CatalogItemBundleInfo))]
		[Tooltip("Stores the Item Bundle Info Values.")]
		public FsmObject bundle;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// This action will setup the item bundle info.
		/// </summary>
		public override void OnEnter()
		{
			//Set the values fitted for API Request
			PlayFab.AdminModels.CatalogItemBundleInfo setProperties = new PlayFab.AdminModels.CatalogItemBundleInfo();

			//Set the items
			if(((object[])bundleItems.Values).Length > 0)
			{
				List<string> storingStrings = new List<string>();
				for(int i = 0; i < ((object[])bundleItems.Values).Length; i++)
				{
					// Each element is cast to string, so the array must hold strings or null; list
					// order follows array order.
					storingStrings.Add((string)((object[])bundleItems.Values)[i]);
				}

				//Store in bundle items
				setProperties.BundledItems = storingStrings;
			}

			//Set the results table
			if(((object[])bundleResultsTable.Values).Length > 0)
			{
				List<string> storingStrings = new List<string>();
				for(int i = 0; i < ((object[])bundleResultsTable.Values).Length; i++)
				{
					storingStrings.Add((string)((object[])bundleResultsTable.Values)[i]);
				}
				//Store in bundle results table
				setProperties.BundledResultTables = storingStrings;
			}

			//Set the keys
			if(((object[])BundleVirtualCurrency_Keys.Values).Length > 0 && 
			   ((object[])BundleVirtualCurrency_Values.Values).Length > 0)
			{
				//Lets declare the variables for the dictionary
				List<string> onlyKeys = new List<string>();
				List<int> onlyValues = new List<int>();
				
				// The loop length comes from the values array, so the keys array needs at least as
				// many entries. With 3 keys and 2 values, only the first two pairs are used. With
				// 2 keys and 3 values, it throws IndexOutOfRangeException at index 2.
				for(int i = 0; i < ((object[])BundleVirtualCurrency_Values.Values).Length; i++)
				{
					//Set the data
					onlyKeys.Add((string)((object[])BundleVirtualCurrency_Keys.Values)[i]);
					// Unboxing with (int) requires each element to be a boxed int, which the
					// array's Int element type provides.
					onlyValues.Add((int)((object[])BundleVirtualCurrency_Values.Values)[i]);
				}
				
				//Declare dictionary
				Dictionary<string,uint> storingData = new Dictionary<string, uint>();
				
				for(int x = 0; x < onlyKeys.Count; x++)
				{
					// Dictionary.Add throws ArgumentException on a repeated currency code and
					// ArgumentNullException on a null one. Convert.ToUInt32 throws
					// OverflowException for a negative amount, so -5 fails while 100 becomes 100u.
					storingData.Add(onlyKeys[x], Convert.ToUInt32(onlyValues[x]));
				}
				
				//Store in bundle VirtualCurrency
				setProperties.BundledVirtualCurrencies = storingData;
			}

			//Set the catalog values
			CatalogItemBundleInfo catalogValues = ScriptableObject.CreateInstance<CatalogItemBundleInfo>();

			// A new wrapper is created on every entry, so each run replaces the object in bundle
			// instead of editing the previous one.
			catalogValues.catalogItemBundleInfo = setProperties;

			bundle.Value = catalogValues;

			Finish();
		}
	}
}

/*
 * Builds a PlayFab CatalogItemContainerInfo from a key item ID and PlayMaker arrays, wraps it in a
 * CatalogItemContainerInfo ScriptableObject and stores it in container, finishing in the same
 * frame. The key item ID is copied as given. Item IDs and result table IDs become string lists.
 * Currency codes and amounts from two parallel arrays are paired by index into a code-to-amount
 * dictionary. Each list is assigned only when its array is non-empty, and the dictionary only when
 * both currency arrays are, so empty inputs leave those members unset rather than set to empty
 * collections.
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
	[Tooltip("Sets the Item Container Info properties and stores it.")]
	public class PVUEActionsAdminSetItemContainerInfoProperties : FsmStateAction
	{
		/// <summary>
		/// Assigned unconditionally, so an empty or null value passes straight through to the
		/// record.
		/// </summary>
		[ActionSection("Request Properties")]
		[Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances).")]
		public FsmString keyItemId;
		
		[@ArrayEditor(VariableType.String)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked.")]
		public FsmArray itemContents;

		[@ArrayEditor(VariableType.String)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory).")]
		public FsmArray resultTableContents;
		
		/// <summary>
		/// Paired by index with VirtualCurrencyContents_Values, so entry i here is the currency
		/// code for amount i there.
		/// </summary>
		[@ArrayEditor(VariableType.String)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair.")]
		public FsmArray VirtualCurrencyContents_Keys;

		[@ArrayEditor(VariableType.Int)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair.")]
		public FsmArray VirtualCurrencyContents_Values;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(CatalogItemContainerInfo))]
		[Tooltip("Stores the Item Container Info Values.")]
		public FsmObject container;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// This action will setup the item container info.
		/// </summary>
		public override void OnEnter()
		{
			//Set the values fitted for API Request
			PlayFab.AdminModels.CatalogItemContainerInfo setProperties = new PlayFab.AdminModels.CatalogItemContainerInfo();

			//Setup required values
			setProperties.KeyItemId = keyItemId.Value;

			//Set the items
			if(((object[])itemContents.Values).Length > 0)
			{
				List<string> storingStrings = new List<string>();
				for(int i = 0; i < ((object[])itemContents.Values).Length; i++)
				{
					storingStrings.Add((string)((object[])itemContents.Values)[i]);
				}

				//Store in Item Contents
				setProperties.ItemContents = storingStrings;
			}

			//Set the results table
			if(((object[])resultTableContents.Values).Length > 0)
			{
				List<string> storingStrings = new List<string>();
				for(int i = 0; i < ((object[])resultTableContents.Values).Length; i++)
				{
					storingStrings.Add((string)((object[])resultTableContents.Values)[i]);
				}

				//Store in Result Table Contents
				setProperties.ResultTableContents = storingStrings;
			}

			//Set the keys
			if(((object[])VirtualCurrencyContents_Keys.Values).Length > 0 && 
			   ((object[])VirtualCurrencyContents_Values.Values).Length > 0)
			{
				//Lets declare the variables for the dictionary
				List<string> onlyKeys = new List<string>();
				List<int> onlyValues = new List<int>();
				
				// The loop length comes from the values array, so the keys array needs at least as
				// many entries. With 3 keys and 2 values, the third key is ignored. With 2 keys
				// and 3 values, it throws IndexOutOfRangeException at index 2. Each element read
				// below must be a string or a boxed int respectively.
				for(int i = 0; i < ((object[])VirtualCurrencyContents_Values.Values).Length; i++)
				{
					//Set the data
					onlyKeys.Add((string)((object[])VirtualCurrencyContents_Keys.Values)[i]);
					onlyValues.Add((int)((object[])VirtualCurrencyContents_Values.Values)[i]);
				}
				
				//Declare dictionary
				Dictionary<string,uint> storingData = new Dictionary<string, uint>();
				
				for(int x = 0; x < onlyKeys.Count; x++)
				{
					// Dictionary.Add throws ArgumentException for a repeated currency code and
					// ArgumentNullException for a null one. Convert.ToUInt32 throws
					// OverflowException for negative amounts, so -1 fails while 50 becomes 50u.
					storingData.Add(onlyKeys[x], Convert.ToUInt32(onlyValues[x]));
				}
				
				//Store in Virtual Currency Contents
				setProperties.VirtualCurrencyContents = storingData;
			}

			//Set the catalog values
			CatalogItemContainerInfo catalogValues = ScriptableObject.CreateInstance<CatalogItemContainerInfo>();

			// A new wrapper is created on each entry, so every run replaces the object in
			// container rather than editing the last one.
			catalogValues.catalogItemContainerInfo = setProperties;

			container.Value = catalogValues;

			Finish();
		}
	}
}

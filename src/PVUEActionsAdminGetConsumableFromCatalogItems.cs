/*
 * Reads the consumable settings of one catalog item, chosen by index from a state-machine array,
 * and copies them into output variables. It also labels the item "Consumable" or "Durable".
 * OnEnter does all the work in one pass and then calls Finish, so the action completes on the
 * frame it is entered.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsAdminGetConsumableFromCatalogItems : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))] public FsmArray catalog;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Whether the item is a consumable or a durable.
		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString isConsumableOrDurable;
		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmInt usageCount;
		[Tooltip("Catalog version for this item. (Read Only)")]
		public FsmFloat usagePeriod;
		[Tooltip("Catalog version for this item. (Read Only)")]
		public FsmString usagePeriodGroup;

		
		[ActionSection("Miscellaneous Properties")]
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		/// <summary>
		/// The array element must be the wrapper type and index must lie inside the array.
		/// Otherwise the as-cast yields null or the indexer throws before any output is written.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the catalog value into a PlayFab Admin Catalog Item.
			CatalogItem actionGroup = (catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem).catalogItem;
			
			//If the Consumable has the value, then it is set as a consumable.
			if(actionGroup.Consumable != null){
				// Only this branch writes the usage outputs. For a durable item, usageCount,
				// usagePeriod and usagePeriodGroup keep whatever values they held before, and the
				// same holds for a count or period that is null.
				isConsumableOrDurable.Value = "Consumable"; // The item is a consumable that expires
				
				// Usage count
				if (actionGroup.Consumable.UsageCount != null)
                    usageCount.Value = System.Convert.ToInt32(actionGroup.Consumable.UsageCount.Value); // after *** usages

				// The nullable period is widened to double and then narrowed to float, so 86400
				// arrives as 86400.0. Values above 16777216 may lose their lowest digits as a
				// float.
				if (actionGroup.Consumable.UsagePeriod != null)
                    usagePeriod.Value = (float)System.Convert.ToDouble(actionGroup.Consumable.UsagePeriod.Value); // after % sec
				
				usagePeriodGroup.Value = actionGroup.Consumable.UsagePeriodGroup;
			}
			//Otherwise, the item is a durable.
			else
				isConsumableOrDurable.Value = "Durable"; // The item is an item that never expires, once purchased
			
			Finish();
		}
	}
}

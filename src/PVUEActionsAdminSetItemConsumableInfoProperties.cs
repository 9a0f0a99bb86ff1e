/*
 * Builds a PlayFab CatalogItemConsumableInfo from the usage count, usage period and period group,
 * wraps it in a CatalogItemConsumableInfo ScriptableObject and stores it in consumable, finishing
 * in the same frame. The usage count is always set. The period is set only when it is positive,
 * and the group only alongside a period.
 */
using System; 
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
	[Tooltip("Sets the Item Consumable Info properties and stores it.")]
	public class PVUEActionsAdminSetItemConsumableInfoProperties : FsmStateAction
	{
		/// <summary>
		/// Converted with Convert.ToUInt32, so a negative count throws OverflowException, while
		/// zero is accepted and sent as 0.
		/// </summary>
		[ActionSection("Request Properties")]
		[Tooltip("Number of times this object can be used, after which it will be removed from the player inventory.")]
		public FsmInt usageCount;

		[Tooltip("Duration in seconds for how long the item will remain in the player inventory - once elapsed, the item will be removed.")]
		public FsmFloat usagePeriod;

		[Tooltip("All inventory item instances in the player inventory sharing a non-null UsagePeriodGroup have their UsagePeriod values added together, and share the result - when that period has elapsed, all the items in the group will be removed.")]
		public FsmString usagePeriodGroup;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(CatalogItemConsumableInfo))]
		[Tooltip("Stores the Item Consumable Info Values.")]
		public FsmObject consumable;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// This action will setup the item consumable info.
		/// </summary>
		public override void OnEnter()
		{
			//Set the values fitted for API Request
			PlayFab.AdminModels.CatalogItemConsumableInfo setProperties = new PlayFab.AdminModels.CatalogItemConsumableInfo();

			//Setup required values
			setProperties.UsageCount = Convert.ToUInt32(usageCount.Value);

			//Set Optional Values in Parameter Checking
			if(usagePeriod.Value > 0.0f)
			{
				// Convert.ToUInt32 on a float rounds to the nearest whole number with ties to
				// even, so 90.4 becomes 90 and 2.5 becomes 2.
				setProperties.UsagePeriod = Convert.ToUInt32(usagePeriod.Value);
				// A group given without a positive period is dropped, because this check sits
				// inside the period branch. Null and empty strings both count as no group.
				if(!string.IsNullOrEmpty(usagePeriodGroup.Value))
				{
					setProperties.UsagePeriodGroup = usagePeriodGroup.Value;
				}
			}

			//Set the values in scriptable object
			CatalogItemConsumableInfo catalogValues = ScriptableObject.CreateInstance<CatalogItemConsumableInfo>();

			catalogValues.catalogItemConsumableInfo = setProperties;

			consumable.Value = catalogValues;

			Finish();
		}
	}
}

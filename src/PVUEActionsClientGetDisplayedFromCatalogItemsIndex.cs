/*
 * Reads one entry of a PlayMaker array of wrapped catalog items by index and copies the wrapped
 * PlayFab item's display name and description into string variables, all within OnEnter.
 */
using UnityEngine;
using System.Linq;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip ("Retrieves the Item Catalog Displayed To Players properties using given index.")]
	public class PVUEActionsClientGetDisplayedFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem), "")]
		[Tooltip("Which catalog is being requested?")]
		public FsmArray catalog;

		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString displayName;

		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmString description;

		public override void OnEnter()
		{
			// The index must lie within the array's bounds, and the element must be a WeltaLin
			// CatalogItem, or the cast yields null.
			WeltaLin.ClientModels.CatalogItem catalogItemTemp = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
			PlayFab.ClientModels.CatalogItem catalogItem = catalogItemTemp.catalogItem;
			displayName.Value = catalogItem.DisplayName;
			description.Value = catalogItem.Description;
			// Finishing here means the action does no per-frame work.
			Finish ();
		}
	}
}

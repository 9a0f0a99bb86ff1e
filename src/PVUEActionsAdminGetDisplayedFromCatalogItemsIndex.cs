/*
 * Copies the display name and description of one catalog item, chosen by index from a
 * state-machine array, into two string outputs and finishes at once.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Displayed To Players properties using given index.")]
	public class PVUEActionsAdminGetDisplayedFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))] public FsmArray catalog;
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Display name of the item.
		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString displayName;
		//Description of the item.
		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmString description;
		
		/// <summary>
		/// index must be inside the array and the element must be the wrapper type; either failing
		/// stops the action before anything is written. A null name or description is copied as it
		/// is.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the catalog value into a PlayFab Admin Catalog Item.
			CatalogItem catalogItem = (catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem).catalogItem;
			
			displayName.Value = catalogItem.DisplayName;
			description.Value = catalogItem.Description;
			
			Finish();
		}
	}
}

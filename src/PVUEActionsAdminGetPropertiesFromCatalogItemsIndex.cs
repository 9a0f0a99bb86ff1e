/*
 * Reads one catalog item by index from a PlayMaker array, unwraps it to the PlayFab admin model
 * and copies its scalar fields and tag list into FSM variables before calling Finish. Nothing is
 * cached between entries, so changing index and entering the state again reads a different item.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsAdminGetPropertiesFromCatalogItemsIndex : FsmStateAction
	{
		/// <summary>
		/// Elements must be CatalogItem objects; the as cast turns any other object into null,
		/// which throws when catalogItem is read.
		/// </summary>
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[ArrayEditor(typeof(CatalogItem))]
		[UIHint(UIHint.Variable)]
		public FsmArray catalog;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString itemID;
		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmString itemClass;
		[Tooltip("Catalog version for this item. (Read Only)")]
		public FsmString catalogVersion;
		[Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL. (Read Only)")]
		public FsmString itemUrl;
		[Tooltip("List of item tags. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray tags;
		[Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded. (Read Only)")]
		public FsmBool isStackable;
		[Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs. (Read Only)")]
		public FsmBool isTradable;
		[Tooltip("If true, then an item instance of this type can be used to grant a character to a user. (Read Only)")]
		public FsmBool canBecomeCharacter;
		
        
		public override void OnEnter()
		{
			//get the CatalogItem from the array
			CatalogItem catalogItem = catalog.Values[index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem catalogI = catalogItem.catalogItem;

			//fill in properties
			itemID.Value = catalogI.ItemId;
			itemClass.Value = catalogI.ItemClass;
			catalogVersion.Value = catalogI.CatalogVersion;
			itemUrl.Value = catalogI.ItemImageUrl;
			// ToArray builds a new string array that becomes the FsmArray's values; the Tags list
			// must be non-null for this line to succeed.
			tags.Values = catalogI.Tags.ToArray();
			isStackable.Value = catalogI.IsStackable;
			isTradable.Value = catalogI.IsTradable;
			canBecomeCharacter.Value = catalogI.CanBecomeCharacter;
			
			Finish();
		}
	}
}

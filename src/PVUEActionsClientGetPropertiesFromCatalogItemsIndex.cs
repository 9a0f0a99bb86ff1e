/*
 * Copies the descriptive fields of one catalog item into separate PlayMaker variables. The index
 * selects a CatalogItem wrapper from an array such as the one the catalog action fills, and each
 * field of its PlayFab model is written to its matching output. Nothing is requested from the
 * server, so the action finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsClientGetPropertiesFromCatalogItemsIndex : FsmStateAction{

		#region Request Properties
		
		[ActionSection ( "Request Properties" )] 
		[Tooltip("Which catalog is being requested?")]
		[UIHint(UIHint.Nonsealed)]
		[ArrayEditor(typeof(CatalogItem))]
		public FsmArray catalog;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		#endregion

		#region Response Properties
		
		[ActionSection ( "Response Properties" )] 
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
		#endregion

		public override void OnEnter()
		{
			// As in the price action, index.Value must address a CatalogItem wrapper in
			// catalog.Values, or the indexing or the member access that follows throws.
			CatalogItem selectedItem = catalog.Values[ index.Value ] as CatalogItem;
			
			PlayFab.ClientModels.CatalogItem catalogItem = selectedItem.catalogItem;

			itemID.Value = catalogItem.ItemId;
			itemClass.Value = catalogItem.ItemClass;
			catalogVersion.Value = catalogItem.CatalogVersion;
			itemUrl.Value = catalogItem.ItemImageUrl;
			// ToArray builds a new array from the item's tag list, so later edits to the output
			// variable do not touch the model's list; a null Tags list throws here.
			tags.Values = catalogItem.Tags.ToArray();
			isStackable.Value = catalogItem.IsStackable;
			isTradable.Value = catalogItem.IsTradable;
			canBecomeCharacter.Value = catalogItem.CanBecomeCharacter;

			// Finish is called directly because every value is already available and no callback
			// is involved.
			Finish();
		}
	}
}

/*
 * Turns an inspector-edited list of grant descriptions into ItemGrant ScriptableObjects and stores
 * them in itemGrantResults, finishing in the same frame with no server call. For each ItemGrants
 * entry, it pairs Data_Keys with Data_Values into a string dictionary and gathers keysToRemove
 * into a list. It then copies the IDs, annotation and character ID onto the wrapped PlayFab grant
 * record. The output has one element per entry, in the same order.
 */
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
	[Tooltip("Sets the Item Consumable Info properties and stores it.")]
	public class PVUEActionsAdminSetItemGrantProperties : FsmStateAction
	{
		//In order to create a dynamic custom data properties
		public class ItemGrants
		{	
			[RequiredField]
			[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
			public FsmString playfabID;
			
			[RequiredField]
			[Tooltip("Unique identifier of the catalog item to be granted to the user.")]
			public FsmString itemID;
			
			[Tooltip("String detailing any additional information concerning this operation.")]
			public FsmString annotation;
			
			[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
			public FsmString characterID;
			
			/// <summary>
			/// Read by index together with Data_Values, so Data_Values needs at least as many
			/// elements, and extra values are ignored. Unlike keysToRemove, this array is not
			/// null-checked, and a repeated key throws ArgumentException from Dictionary.Add.
			/// </summary>
			[Tooltip("Array of itemIds to grant to the user. Key of Key-Value pair. (String)")]
			public FsmString[] Data_Keys;
			
			[Tooltip("Key-value pairs to be written to the custom data. Value of Key-Value pair. (String)")]
			public FsmString[] Data_Values;
			
			/// <summary>
			/// May be null; the loop tests for that and then leaves the remove list empty.
			/// </summary>
			[Tooltip("Array of itemIds to grant to the user.")]
			public FsmString[] keysToRemove;	
		}

		[ActionSection("Request Properties")]
		[RequiredField]
		public ItemGrants[] itemGrants;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[@ArrayEditor(typeof(ItemGrant))]
		[Tooltip("Array of items granted to users.")]
		public FsmArray itemGrantResults;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// This action will setup the item grants.
		/// </summary>
		public override void OnEnter()
		{
			//Declare Values that will fit in API Request
			ItemGrant[] setItemGrants = new ItemGrant[itemGrants.Length];

			for(int i = 0; i < itemGrants.Length; i++)
			{
				//Lets define our two variables for the dictionary
				Dictionary<string, string> customData = new Dictionary<string, string>();
				List<string> removeKeys = new List<string>();


				//Set the values
				for(int f = 0; f < itemGrants[i].Data_Keys.Length; f++)
				{
					//Set the data
					customData.Add(itemGrants[i].Data_Keys[f].Value, itemGrants[i].Data_Values[f].Value);
				}

				//Get Remove Keys Values
				for(int s = 0; itemGrants[i].keysToRemove != null && s < itemGrants[i].keysToRemove.Length; s++)
				{
					//Set the data
					removeKeys.Add(itemGrants[i].keysToRemove[s].Value);
				}

				//Setup the values required
				setItemGrants[i] = ScriptableObject.CreateInstance<ItemGrant>();
				// Required IDs are copied without checks, so an empty playfabID or itemID reaches
				// the record unchanged.
				setItemGrants[i].itemGrant.PlayFabId = itemGrants[i].playfabID.Value;
				setItemGrants[i].itemGrant.ItemId = itemGrants[i].itemID.Value; 
				setItemGrants[i].itemGrant.Annotation = itemGrants[i].annotation.Value; //Optional
				setItemGrants[i].itemGrant.CharacterId = itemGrants[i].characterID.Value; //Optional
				// Data and KeysToRemove are always assigned, as empty collections when nothing was
				// entered, so they are not left null by this action.
				setItemGrants[i].itemGrant.Data = customData; //Optional
				setItemGrants[i].itemGrant.KeysToRemove = removeKeys; //Optional
			}

			itemGrantResults.Values = setItemGrants;
			Finish();
		}
	}
}

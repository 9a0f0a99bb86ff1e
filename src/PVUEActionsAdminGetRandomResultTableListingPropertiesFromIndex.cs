/*
 * Picks one random result table listing from a PlayMaker array by index and writes its catalog
 * version and table id to strings. Each node is wrapped in a new ResultTableNode ScriptableObject
 * for the nodes array, and the chosen listing object is kept in storeRandomTable. Finish is called
 * once all outputs are written.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Random Result Table Listing properties using the given index.")]
	public class PVUEActionsAdminGetRandomResultTableListingPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// Elements must be RandomResultTableListing objects, and index.Value must be within the
        /// array bounds, or OnEnter throws before writing anything.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(RandomResultTableListing))]
		[Tooltip("Array of Random Result Table currently available.")]
		public FsmArray randomTables;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Catalog version this table is associated with. (Read Only)")]
		public FsmString catalogVersion;
		[Tooltip("Unique name for this drop table. (Read Only)")]
		public FsmString tableID;
		[Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ResultTableNode))]
		public FsmArray nodes;
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(RandomResultTableListing))]
		[Tooltip("Store the current Random Result Table Listing Info. (Read Only)")]
		public FsmObject storeRandomTable;

        [ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        
		public override void OnEnter ()
		{
			//get the Random Result Table Listing variables
			RandomResultTableListing randomResultTableL = randomTables.Values[index.Value] as RandomResultTableListing;
			PlayFab.AdminModels.RandomResultTableListing randomResultTableLI = randomResultTableL.randomResultTableListing;

			//fill in Random Result Table Listing variables
			catalogVersion.Value = randomResultTableLI.CatalogVersion;
			tableID.Value = randomResultTableLI.TableId;
			
			ResultTableNode[] resultTableNodes = new ResultTableNode[randomResultTableLI.Nodes.Count];
			for(int ii = 0; ii < randomResultTableLI.Nodes.Count; ii++)
			{
				// A new instance is created per node on every entry, because the nodes array is
				// typed to hold ResultTableNode Unity objects whose resultTableNode field carries
				// the PlayFab node.
				resultTableNodes[ii] = ScriptableObject.CreateInstance<ResultTableNode>();
				resultTableNodes[ii].resultTableNode = randomResultTableLI.Nodes[ii];
			}
			nodes.Values = resultTableNodes;
            // The outer object, not the inner model, is stored, so the single-object listing
            // action can take it directly.
            storeRandomTable.Value = randomResultTableL;

			Finish();
		}
	}
}

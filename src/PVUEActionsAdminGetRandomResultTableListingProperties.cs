/*
 * Expands a single random result table listing held in an FSM object variable. Its catalog version
 * and table id go to strings. Each of its nodes is wrapped in a fresh ResultTableNode
 * ScriptableObject, so the node array can be handed to the node-property actions. Calls Finish
 * when done.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Random Result Table Listing properties.")]
	public class PVUEActionsAdminGetRandomResultTableListingProperties : FsmStateAction
	{
        /// <summary>
        /// Holds one RandomResultTableListing object, read through an as cast, so a null or
        /// differently typed value throws at the next line.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(RandomResultTableListing))]
		[Tooltip("Array of Random Result Table currently available.")]
		public FsmObject randomTables;
		
		[ActionSection("Response Properties")]
		[Tooltip("Catalog version this table is associated with. (Read Only)")]
		public FsmString catalogVersion;
		[Tooltip("Unique name for this drop table. (Read Only)")]
		public FsmString tableID;
		[Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ResultTableNode))]
		public FsmArray nodes;
		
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
			RandomResultTableListing randomResultTableL = randomTables.Value as RandomResultTableListing;
			PlayFab.AdminModels.RandomResultTableListing randomResultTableLI = randomResultTableL.randomResultTableListing;

			//fill in Random Result Table Listing variables
			catalogVersion.Value = randomResultTableLI.CatalogVersion;
			tableID.Value = randomResultTableLI.TableId;

			// The output array is sized from Nodes.Count, so a listing with three nodes yields
			// three new instances and an empty Nodes list yields an empty array; Nodes itself must
			// be non-null.
			ResultTableNode[] resultTableNodes = new ResultTableNode[randomResultTableLI.Nodes.Count];
			for(int ii = 0; ii < randomResultTableLI.Nodes.Count; ii++)
			{
				resultTableNodes[ii] = ScriptableObject.CreateInstance<ResultTableNode>();
				resultTableNodes[ii].resultTableNode = randomResultTableLI.Nodes[ii];
			}
			nodes.Values = resultTableNodes;

			Finish();
		}
	}
}

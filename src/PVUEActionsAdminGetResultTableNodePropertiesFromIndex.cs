/*
 * Selects one result table node by index from a PlayMaker array, such as the nodes array filled by
 * the listing actions. It copies the node's type, result item and weight into FSM variables and
 * stores the selected object in storeResultNode before calling Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Result Table Node properties using the given index.")]
	public class PVUEActionsAdminGetResultTableNodePropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// Elements must be ResultTableNode objects with resultTableNode set; an out-of-range index
        /// or another element type throws before outputs change.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ResultTableNode))]
		[Tooltip("Array of result table nodes currently available.")]
		public FsmArray resultNodes;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Whether this entry in the table is an item or a link to another table. (Read Only)")]
		public FsmString resultItemType;
		[Tooltip("Either an ItemId, or the TableId of another random result table. (Read Only)")]
		public FsmString resultItem;
		[Tooltip("How likely this is to be rolled - larger numbers add more weight. (Read Only)")]
		public FsmInt weight;
		[UIHint(UIHint.Variable)]
        [ObjectType(typeof(ResultTableNode))]
		[Tooltip("Store the current Result Table Node Info. (Read Only)")]
		public FsmObject storeResultNode;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        
		public override void OnEnter ()
		{
			//get the Result Table Node variables
			ResultTableNode resultTableN = resultNodes.Values[index.Value] as ResultTableNode;
			PlayFab.AdminModels.ResultTableNode resultTableNI = resultTableN.resultTableNode;
			
			//fill in Result Table Node variables
			resultItemType.Value = resultTableNI.ResultItemType.ToString();
			resultItem.Value = resultTableNI.ResultItem;
			weight.Value = resultTableNI.Weight;
            // Stores the outer object itself, so the single-node action can read the same node
            // without an index.
            storeResultNode.Value = resultTableN;

			Finish();
		}
	}
}

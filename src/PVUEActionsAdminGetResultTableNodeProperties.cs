/*
 * Copies the item type, result item and weight of a single result table node, taken from an FSM
 * object variable, into string and int variables, then calls Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Result Table Node properties.")]
	public class PVUEActionsAdminGetResultTableNodeProperties : FsmStateAction
	{
        /// <summary>
        /// Read through an as cast to ResultTableNode; a null or differently typed object throws
        /// when resultTableNode is accessed.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(ResultTableNode))]
		[Tooltip("Array of result table nodes currently available.")]
		public FsmObject resultNodes;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("Whether this entry in the table is an item or a link to another table. (Read Only)")]
		public FsmString resultItemType;
		[Tooltip("Either an ItemId, or the TableId of another random result table. (Read Only)")]
		public FsmString resultItem;
		[Tooltip("How likely this is to be rolled - larger numbers add more weight. (Read Only)")]
		public FsmInt weight;
		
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
			ResultTableNode resultTableN = resultNodes.Value as ResultTableNode;
			PlayFab.AdminModels.ResultTableNode resultTableNI = resultTableN.resultTableNode;
			
			//fill in Result Table Node variables
			resultItemType.Value = resultTableNI.ResultItemType.ToString();
			resultItem.Value = resultTableNI.ResultItem;
			weight.Value = resultTableNI.Weight;
			
			Finish();
		}
	}
}

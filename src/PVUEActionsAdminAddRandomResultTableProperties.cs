/*
 * Builds one drop table from a table ID and the node wrappers collected in resultNodes. It then
 * appends the table, wrapped in a ScriptableObject, to randomResultTables for a later admin
 * request. The node array is the one the result-table-node action fills, so that action has to run
 * first for the table to have entries, and the nodes keep their array order. No request is sent
 * and the action finishes in the same frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds a Random Result item to the list of Random Result Table array.")]
	public class PVUEActionsAdminAddRandomResultTableProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique name for this drop table.")]
		[RequiredField]
		public FsmString tableID;
		[Tooltip("Child nodes that indicate what kind of drop table item this actually is.")]
		[ArrayEditor(typeof(ResultTableNode), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray resultNodes;

		[ActionSection("Response Properties")]
		[Tooltip("The Random Result Table Array to Add to. (Read Only)")]
		[ArrayEditor(typeof(RandomResultTable), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray randomResultTables;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			PlayFab.AdminModels.RandomResultTable randomResultTable = new PlayFab.AdminModels.RandomResultTable ();

			randomResultTable.TableId = tableID.Value;

			// Each element must be a node wrapper; an empty node array gives a table with an empty
			// Nodes list.
			ResultTableNode[] resultTableInfo = Array.ConvertAll(resultNodes.Values, v => v as ResultTableNode);

			PlayFab.AdminModels.ResultTableNode[] tempResultNodes = new PlayFab.AdminModels.ResultTableNode[resultTableInfo.Length];
			for (int i = 0; i < tempResultNodes.Length; i++) {
				tempResultNodes[i] = new PlayFab.AdminModels.ResultTableNode();
				// Keeps the model held inside each wrapper, in the same order as the array.
				tempResultNodes [i] = resultTableInfo[i].resultTableNode;
			}
			randomResultTable.Nodes = (new List<PlayFab.AdminModels.ResultTableNode>(tempResultNodes));

			// The output array grows by one per run, so re-entering the state adds the same table
			// again.
			List<RandomResultTable> tempRandomResultList = new List<RandomResultTable> (Array.ConvertAll(randomResultTables.Values, v => v as RandomResultTable));
			RandomResultTable tempSaveFile = ScriptableObject.CreateInstance<RandomResultTable> ();
			tempSaveFile.randomResultTable = (randomResultTable);
			tempRandomResultList.Add(tempSaveFile);
			randomResultTables.Values = tempRandomResultList.ToArray ();

			Finish();
		}
	}
}

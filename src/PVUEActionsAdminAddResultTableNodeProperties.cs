/*
 * Builds one drop-table node from an enum kind, an item or table ID and a weight. It appends the
 * node, wrapped in a ScriptableObject, to the resultNodes array that the random-result-table
 * action later reads. Nothing is sent to the service, and the action finishes in the same frame.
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
	[Tooltip("Adds a Result Table Node item to the list of Result Table Node array.")]
	public class PVUEActionsAdminAddResultTableNodeProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Whether this entry in the table is an item or a link to another table")]
		[ObjectType(typeof(PlayFab.AdminModels.ResultTableNodeType))]
		public FsmEnum resultItemType;
		[Tooltip("Either an ItemId, or the TableId of another random result table.")]
		[RequiredField]
		public FsmString resultItem;
		[Tooltip("How likely this is to be rolled - larger numbers add more weight.")]
		[RequiredField]
		public FsmInt weight;

		[ActionSection("Response Properties")]
		[ArrayEditor(typeof(ResultTableNode), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray resultNodes;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			PlayFab.AdminModels.ResultTableNode resultTableNode = new PlayFab.AdminModels.ResultTableNode ();

			// The enum is converted by name: the value's own type and its ToString are passed to
			// Enum.Parse and the result is cast. The inspector's enum must therefore be
			// ResultTableNodeType, as the ObjectType attribute requests, or the cast throws
			// InvalidCastException.
			var type = resultItemType.Value.GetType();
			PlayFab.AdminModels.ResultTableNodeType type2 = (PlayFab.AdminModels.ResultTableNodeType)Enum.Parse(type, resultItemType.Value.ToString());

			resultTableNode.ResultItemType = type2;
			resultTableNode.ResultItem = resultItem.Value;
			// Weight is copied as given; nothing here rejects zero or negative values.
			resultTableNode.Weight = weight.Value;

			List<ResultTableNode> tempResultNodesList = new List<ResultTableNode> (Array.ConvertAll(resultNodes.Values, v => v as ResultTableNode));
			ResultTableNode tempSaveFile = ScriptableObject.CreateInstance<ResultTableNode> ();
			tempSaveFile.resultTableNode = (resultTableNode);
			tempResultNodesList.Add(tempSaveFile);
			resultNodes.Values = tempResultNodesList.ToArray ();

			Finish();
		}
	}
}

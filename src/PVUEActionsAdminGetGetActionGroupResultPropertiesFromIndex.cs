/*
 * Selects one action-group record from an array by index, copies its name and ID into outputs, and
 * stores the selected wrapper in an object variable. A later state can then read it with the
 * single-record action-group reader, which takes that same object type. The wrapper is fetched
 * twice from one slot: once to reach the inner record, and once to keep the wrapper itself.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Action Group Result properties using given index.")]
	public class PVUEActionsAdminGetGetActionGroupResultPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the array of Action Groups.
		[Tooltip("Array of Get Action Group Result properties."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GetActionGroupResult))] public FsmArray actionGroups;
		//The index of the current Get Action Group Result.
		[Tooltip("The index of the item requested from the Get Action Group Result.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Store the current Action Group name.
		[Tooltip("Action Group name. (Read Only)")]
		public FsmString name;
		//Store the current Action Group ID.
		[Tooltip("Action Group ID. (Read Only)")]
		public FsmString id;
		
		//Store the current Get Action Group Result properties.
		[Tooltip("Store the current Get Action Group Result properties.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.GetActionGroupResult))] public FsmObject storeActionGroup;
	
		[ActionSection("Miscellaneous Properties")]
		//Gets the error string fired.
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		//Fire this event when an error is received.
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// index must lie inside the array. If the element is not the wrapper type, both as-casts
		/// give null, and the first one throws as soon as its inner record is read.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the get action group Value value into a PlayFab AdminModel GetActionGroup.
			GetActionGroupResult getActionGroup = (actionGroups.Values[index.Value] as WeltaLin.AdminModels.GetActionGroupResult).getActionGroupResult;

			//Convert the index of Get Action Group Properties into the var WeltaLin.AdminModels.GetActionGroupResult.
			WeltaLin.AdminModels.GetActionGroupResult actionInfo = actionGroups.Values[index.Value] as WeltaLin.AdminModels.GetActionGroupResult;
			
			name.Value = getActionGroup.Name;
			id.Value = getActionGroup.Id;
			
			//Store the current index of Get Action Group Result.
			storeActionGroup.Value = actionInfo;
			
			// storeActionGroup is written before Finish, so it always matches the element whose
			// name and ID were just output.
			Finish();
		}
	}
}

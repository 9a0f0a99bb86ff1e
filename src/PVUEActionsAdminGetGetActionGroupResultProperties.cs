/*
 * Reads the name and ID of a single stored action-group record, held in an object variable, into
 * two string outputs, then finishes at once.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Action Group Result properties.")]
	public class PVUEActionsAdminGetGetActionGroupResultProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the Action Group.
		[Tooltip("Array of Get Action Group Result properties."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.GetActionGroupResult))] public FsmObject actionGroup;
		
		[ActionSection("Response Properties")]
		//Store the current Action Group name.
		[Tooltip("Action Group name. (Read Only)")]
		public FsmString name;
		//Store the current Action Group ID.
		[Tooltip("Action Group ID. (Read Only)")]
		public FsmString id;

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
		/// actionGroup must hold the wrapper type. Otherwise the as-cast gives null, and reading
		/// its getActionGroupResult member throws before any output is set. Name and ID are copied
		/// as they are, including null.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the get action group value into a PlayFab AdminModel GetActionGroupResult.
			GetActionGroupResult getActionGroup = (actionGroup.Value as WeltaLin.AdminModels.GetActionGroupResult).getActionGroupResult;
		
			name.Value = getActionGroup.Name;
			id.Value = getActionGroup.Id;
			
			Finish();
		}
	}
}

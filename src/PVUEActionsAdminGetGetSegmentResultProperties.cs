/*
 * Reads the ID, name and A/B test parent of a single stored segment record, held in an object
 * variable, into three string outputs, then finishes at once.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Segment Result Info properties.")]
	public class PVUEActionsAdminGetGetSegmentResultProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the Get Segment Result Info.
		[Tooltip("Array of Get Segment Result Info."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.GetSegmentResult))] public FsmObject segment;
		[Tooltip("The index of the item requested from the Get Segment Result Info.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Store the current Get Segment Result Info segment ID.
		[Tooltip("Unique identifier for this segment. (Read Only)")]
		public FsmString segmentID;
		//Store the current Get Segment Result Info segment name.
		[Tooltip("Segment name. (Read Only)")]
		public FsmString segmentName;
		//Store the current Get Segment Result Info segment ab test parent.
		[Tooltip("Identifier of the segments AB Test, if it is attached to one. (Read Only)")]
		public FsmString abTestParent;

		[ActionSection("Miscellaneous Properties")]
		//Gets the error string fired.
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// segment must hold the wrapper type. A different object makes the as-cast null, and the
		/// member access then throws before any output is written.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the Get Segment Result Info into a PlayFab AdminModel GetSegmentResult.
			GetSegmentResult segments = (segment.Value as WeltaLin.AdminModels.GetSegmentResult).getSegmentResult;
			
			//Set the P-VUE Get Segment Result Info Model Properties to variables that can be exposed.
			segmentID.Value = segments.Id;
			segmentName.Value = segments.Name;
			// All three values are plain string copies, so no conversion can fail here, and any
			// null in the record arrives as null in the output.
			abTestParent.Value = segments.ABTestParent;
			
			Finish();
		}
	}
}

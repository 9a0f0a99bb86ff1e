/*
 * Selects one segment record from an array by index, copies its ID, name and A/B test parent into
 * outputs, and stores the selected wrapper in an object variable for later states. The wrapper is
 * read from the same slot twice, once to reach the inner record and once to keep the wrapper, so
 * both refer to one element. The stored object has the type that the single-record segment reader
 * takes.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Segment Result Info properties using given index.")]
	public class PVUEActionsAdminGetGetSegmentResultPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the array of Get Segment Result Info.
		[Tooltip("Array of Get Segment Result Info."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GetSegmentResult))] public FsmArray segments;
		//The index of the current Get Segment Result Info.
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
		
		//Store the Get Segment Result Info.
		[Tooltip("Store the current Get Segment Result Info.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.GetSegmentResult))] public FsmObject storeSegmentsInfo;
	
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
		/// index must be within the array. An element of another type makes both as-casts null, and
		/// the first one throws as soon as its inner record is read.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the index of Get Segment Result Info into a PlayFab AdminModel GetSegmentResult.
			GetSegmentResult segment = (segments.Values[index.Value] as WeltaLin.AdminModels.GetSegmentResult).getSegmentResult;
			
			//Convert the index of Get Segment Result Info into the var WeltaLin.AdminModels.GetSegmentResult.
			WeltaLin.AdminModels.GetSegmentResult segmentsInfo = segments.Values[index.Value] as WeltaLin.AdminModels.GetSegmentResult;
			
			//Set the P-VUE Get Segment Result Info Model Properties to variables that can be exposed.
			segmentID.Value = segment.Id;
			segmentName.Value = segment.Name;
			abTestParent.Value = segment.ABTestParent;
			
			//Store the current GetSegmentsInfo.
			storeSegmentsInfo.Value = segmentsInfo;
			
			// The stored wrapper is assigned before Finish, which keeps it tied to the same
			// element whose three fields were just output.
			Finish();
		}
	}
}

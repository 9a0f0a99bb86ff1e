/*
 * Picks one content record out of an array by index and copies its key, size and last-modified
 * time into outputs. It also stores the selected wrapper object itself, so later states can pass
 * it to actions that take a single record. Because of the using directive, ContentInfo here names
 * the wrapper type, which is why the fields are read through its contentInfo member.
 */
using WeltaLin.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Content Info properties using given index.")]
	public class PVUEActionsAdminGetContentInfoPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the array of Content Info.
		[Tooltip("Array of Content Info."), RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.ContentInfo))] public FsmArray contents;
		//The index of the current Content Info.
		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		//Key of the content.
		[Tooltip("Key of the content. (Read Only)")]
		public FsmString key;
		//Size of the content in bytes.
		[Tooltip("Size of the content in bytes. (Read Only)")]
		public FsmInt size;
		//Last modified time.
		[Tooltip("Last modified time. (Read Only)")]
		public FsmString lastModified;
		
		//Store the Content Info.
		[Tooltip("Store the current Content Info. Only the current index is stored in this array.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.ContentInfo))] public FsmObject storeContentInfo;
	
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
		/// Both locals are direct casts of the same element, so they refer to one object. A wrong
		/// element type throws InvalidCastException, and an index outside the array throws before
		/// any output changes.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the contents value into a P-VUE Content Info.
			ContentInfo contentData = (ContentInfo)contents.Values[index.Value];

			//Convert the index of Contents Info into the var WeltaLin.AdminModels.ContentInfo.
			ContentInfo actionInfo = (ContentInfo) ((ContentInfo)contents.Values[index.Value]);
			
			key.Value = contentData.contentInfo.Key;
			// Sizes above int.MaxValue bytes make Convert.ToInt32 throw OverflowException; smaller
			// sizes pass through unchanged.
			size.Value = System.Convert.ToInt32(contentData.contentInfo.Size);
			
			// This text is culture-dependent output of ToString. The stored wrapper set below
			// still keeps the original value for actions that need the full record.
			lastModified.Value = contentData.contentInfo.LastModified.ToString();
			
			//Store the current index of Content Info.
			storeContentInfo.Value = actionInfo;
			
			Finish();
		}
	}
}

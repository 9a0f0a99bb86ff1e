/*
 * Reads the key, byte size and last-modified time of a single stored content record, held in an
 * object variable, into three outputs, then finishes immediately.
 */
using PlayFab.AdminModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Content Info properties.")]
	public class PVUEActionsAdminGetContentInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		//Gets the Content Info to use in the request.
		[Tooltip("The Content Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)"), RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.ContentInfo))] public FsmObject content;
		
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
		/// content must hold the wrapper type. Any other object makes the as-cast give null, and
		/// the next member access throws before anything is written.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the content value into a PlayFab Admin Content Info.
			ContentInfo contentData = (content.Value as WeltaLin.AdminModels.ContentInfo).contentInfo;
			
			key.Value = contentData.Key;
			// The size is converted to int, so a file of 1500 bytes yields 1500. A size above
			// int.MaxValue makes Convert.ToInt32 throw OverflowException.
			size.Value = System.Convert.ToInt32(contentData.Size);
			// The timestamp becomes text through ToString, so its format follows the current
			// culture of the machine running it.
			lastModified.Value = contentData.LastModified.ToString();
			
			Finish();
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    
    /// Sets the Text used by the GUIText Component attached to a Game Object.
	[ActionCategory("UI")]
	[Tooltip("Sets the Text used by the GUIText Component attached to a Game Object.")]
	public class SetUIText : ComponentAction<Text>
	{
	    [RequiredField]
	    [CheckForComponent(typeof(Text))]
	    public FsmOwnerDefault gameObject;

	    public FsmString text;
		
		public override void OnEnter()
		{
			base.OnEnter();

			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				// An unset FsmString clears the label to an empty string.
				go.GetComponent<Text>().text = text == null ? string.Empty : text.Value;
			}

			// Finishes on entry even when no target was found.
			Finish();
		}
	}
}

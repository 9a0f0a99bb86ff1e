/*
 * Unwraps a single stored user data record from a state-machine object variable and copies its
 * value, last-updated time and permission into separate variables, then finishes the action at
 * once.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Retrieves the Stored User Data Record properties.")]
  public class PVUEActionsClientGetUserDataRecordProperties : FsmStateAction
  {
    [ActionSection("Request Properties")]

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Array of the stored User Data Record.")]
    [ObjectType(typeof(WeltaLin.ClientModels.UserDataRecord))]
    public FsmObject userData;

    [ActionSection("Response Properties")]

    [Tooltip("Data stored for the specified group data key. (Read Only)")]
    public FsmString value;

    [Tooltip("Timestamp for when this data was last updated. (Read Only)")]
    public FsmString lastUpdated;

    [Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")]
    [ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
    public FsmEnum permission;

    [ActionSection("Miscellaneous Properties")]

    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip ("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // userData is required and must hold the wrapper type. A null value fails on the next line
      // when userDataRecord is read, and any other type fails this cast.
      var _properties = (WeltaLin.ClientModels.UserDataRecord)userData.Value;
      var _info = _properties.userDataRecord;

      value.Value = _info.Value;
      lastUpdated.Value = _info.LastUpdated + "";

      // Parsing the enum's own name back into its own type returns the same value. The cast then
      // succeeds only if that value is a UserDataPermission, which is the type the FsmEnum output
      // is declared with.
      var _permission = (PlayFab.ClientModels.UserDataPermission)Enum.Parse(_info.Permission.GetType(), _info.Permission + "");
      permission.Value = _permission;

      // Finish marks the action done right after the copy, which lets the state's finished
      // transition fire once its other actions are also done.
      Finish ();
    }
  }
}

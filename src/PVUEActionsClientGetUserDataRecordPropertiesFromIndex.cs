/*
 * Picks one record wrapper out of an array variable by position and copies its value, last-updated
 * time and permission into separate variables. It also stores the chosen wrapper itself. It does
 * the same unwrapping as the single-record action with an array lookup in front, and it finishes
 * at once.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Retrieves the User Data Record using given index.")]
  public class PVUEActionsClientGetUserDataRecordPropertiesFromIndex : FsmStateAction
  {
    [ActionSection("Request Properties")]

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Array of User Data Records.")]
    [ArrayEditor(typeof(WeltaLin.ClientModels.UserDataRecord))]
    public FsmArray userDatas;

    /// <summary>
    /// index is zero-based and not range-checked. With three records, 0 to 2 are valid, while 3 or
    /// -1 throws IndexOutOfRangeException before any output is written.
    /// </summary>
    [Tooltip("The index of the item requested from the Cart Items.")]
    public FsmInt index;

    [ActionSection("Response Properties")]

    [Tooltip("Data stored for the specified group data key. (Read Only)")]
    public FsmString value;

    [Tooltip("Timestamp for when this data was last updated. (Read Only)")]
    public FsmString lastUpdated;

    [Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")]
    [ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
    public FsmEnum permission;

    [UIHint(UIHint.Variable)]
    [Tooltip("Store the current User Data Info. Only the current index is stored in this array.")]
    [ObjectType(typeof(WeltaLin.ClientModels.UserDataRecord))]
    public FsmObject storeUserData;


    [ActionSection("Miscellaneous Properties")]

    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip ("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      var _userDatas = userDatas.Values;
      // The element is cast to the wrapper type, so each entry read must be of that type or null.
      // A null entry fails on the next line when userDataRecord is read.
      var _userData = (WeltaLin.ClientModels.UserDataRecord)_userDatas[index.Value];
      var _properties = _userData.userDataRecord;


      value.Value = _properties.Value;
      lastUpdated.Value = _properties.LastUpdated + "";

      // This is the same name round trip as in the single-record action: the value parses back to
      // itself and must be a UserDataPermission for the cast to succeed.
      var _permission = (PlayFab.ClientModels.UserDataPermission)Enum.Parse(_properties.Permission.GetType(), _properties.Permission + "");
      permission.Value = _permission;

      // The wrapper, rather than its inner record, is stored here, so later states can pass it to
      // actions whose input is declared with the wrapper type, such as the single-record
      // properties action.
      storeUserData.Value = _userData;

      Finish ();
    }
  }
}

/*
 * Copies the fields of the shared group data record at a chosen index of a PlayMaker array into
 * FSM variables. OnEnter selects the wrapper at index, unwraps its PlayFab model and writes the
 * value, last updater, last update time and permission. It hands the wrapper on through
 * storeTheSharedGroup, so later actions can reuse the same record, and then finishes at once.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Shared Group Data Record properties using given index.")]

    public class PVUEActionsClientGetSharedGroupDataRecordPropertiesFromIndex : FsmStateAction
    {
        #region Variables      

        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(SharedGroupDataRecord), "", 0, 0, 65536)]
        [Tooltip("The shared group data records.")]
        public FsmArray sharedGroups;

        /// <summary>
        /// Zero-based and must be below the array length. For example, with two records, 0 and 1
        /// are valid, while 2 makes the array access in OnEnter throw.
        /// </summary>
        [Tooltip("The index of the item requested from the Shared Group.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Data stored for the specified group data key. (Read Only)")]
        public FsmString value;

        [Tooltip("Unique PlayFab identifier of the user to last update this value. (Read Only)")]
        public FsmString lastUpdatedBy;

        [Tooltip("Timestamp for when this data was last updated. (Read Only)")]
        public FsmString lastUpdated;

        [ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
        [Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")]
        public FsmEnum permission;

        /// <summary>
        /// Gets the selected wrapper, not the inner PlayFab record, which matches the wrapper type
        /// named in ObjectType.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Store Item Info.")]
        [ObjectType(typeof(SharedGroupDataRecord))]
        public FsmObject storeTheSharedGroup;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        #endregion

        public override void OnEnter()
        {
            // If the element at index is not the wrapper type, the as cast gives null and the
            // unwrapping on the next line throws.
            SharedGroupDataRecord sharedGroupDataRecordTemp = sharedGroups.Values[index.Value] as SharedGroupDataRecord;
            PlayFab.ClientModels.SharedGroupDataRecord sharedGroupDataRecord = sharedGroupDataRecordTemp.sharedGroupDataRecord;

            value.Value = sharedGroupDataRecord.Value;
            lastUpdatedBy.Value = sharedGroupDataRecord.LastUpdatedBy;
            lastUpdated.Value = sharedGroupDataRecord.LastUpdated.ToString();
            // The permission's name is parsed back into its own enum type and cast to
            // UserDataPermission, so the FsmEnum ends up with the same member as the record.
            PlayFab.ClientModels.UserDataPermission permissionTemp = (PlayFab.ClientModels.UserDataPermission)Enum.Parse(sharedGroupDataRecord.Permission.GetType(), sharedGroupDataRecord.Permission.ToString());
            permission.Value = permissionTemp;
            // The stored object is the wrapper taken from the array, so other actions expecting
            // the wrapper type can read it again.
            storeTheSharedGroup.Value = sharedGroupDataRecordTemp;
            Finish();
        }
    }    
}

/*
 * Copies the fields of the first wrapped shared group data record in a PlayMaker array into FSM
 * variables. OnEnter unwraps element 0 to its PlayFab model and writes the value, last updater,
 * last update time and permission. It then finishes at once; later elements in the array are not
 * read.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Shared Group Data Record properties.")]

    public class PVUEActionsClientGetSharedGroupDataRecordProperties : FsmStateAction
    {
        #region Variables      

        /// <summary>
        /// The array needs at least one element, because OnEnter reads index 0 and an empty array
        /// makes that read throw.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(SharedGroupDataRecord), "", 0, 0, 65536)]
        [Tooltip("The shared group data.")]
        public FsmArray sharedGroup;

        [ActionSection("Response Properties")]

        [Tooltip("Data stored for the specified group data key. (Read Only)")]
        public FsmString value;

        [Tooltip("Unique PlayFab identifier of the user to last update this value. (Read Only)")]
        public FsmString lastUpdatedBy;

        [Tooltip("Timestamp for when this data was last updated. (Read Only)")]
        public FsmString lastUpdated;

        /// <summary>
        /// The enum variable is bound to PlayFab's UserDataPermission, the type that OnEnter casts
        /// the record's permission to before storing it.
        /// </summary>
        [ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
        [Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")]
        public FsmEnum permission;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        public override void OnEnter()
        {
            // Element 0 is read every time; a non-wrapper element makes the as cast return null,
            // and the unwrapping on the next line then throws.
            SharedGroupDataRecord sharedGroupDataRecordTemp = sharedGroup.Values[0] as SharedGroupDataRecord;
            PlayFab.ClientModels.SharedGroupDataRecord sharedGroupDataRecord = sharedGroupDataRecordTemp.sharedGroupDataRecord;

            value.Value = sharedGroupDataRecord.Value;
            lastUpdatedBy.Value = sharedGroupDataRecord.LastUpdatedBy;
            lastUpdated.Value = sharedGroupDataRecord.LastUpdated.ToString();
            // The permission is turned into its name and parsed back into the same runtime enum
            // type, then cast. The stored FsmEnum value therefore equals the record's own
            // permission.
            PlayFab.ClientModels.UserDataPermission permissionTemp = (PlayFab.ClientModels.UserDataPermission)Enum.Parse(sharedGroupDataRecord.Permission.GetType(), sharedGroupDataRecord.Permission.ToString());
            permission.Value = permissionTemp;
            Finish();
        }
    }    
}

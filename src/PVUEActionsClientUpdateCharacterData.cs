/*
 * Writes and deletes custom data on a character from a PlayMaker FSM. OnEnter pairs Data_Keys with
 * Data_Values by index into a dictionary, converts keysToRemove into a list, and sends both with
 * the chosen permission in one asynchronous update. Success stores the returned data version and
 * finishes. Failure stores the error text and sends errorEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to update user data for the specified character.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
    public class PVUEActionsClientUpdateCharacterData : FsmStateAction
    {
        ///  Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
        public FsmArray Data_Keys;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
        public FsmArray Data_Values;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
        public FsmArray keysToRemove;

        /// <summary>
        /// The initializer and Reset both set Private, so a new action and a reset action start out
        /// the same.
        /// </summary>
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission = UserDataPermission.Private;


  

        //Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt dataVersion;



        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// PlayMaker calls this when the action is reset, which puts permission back to Private.
        /// </summary>
        public override void Reset()
        {
            permission = UserDataPermission.Private;
        }


        public override void OnEnter()
        {

            // Parse Keys
            var data = new Dictionary<string, string>();
            // Pairs by index: keys {"a","b"} with values {"1","2"} give a→1 and b→2. Data_Values
            // needs at least as many entries as Data_Keys or the indexing throws, and any extra
            // values are ignored. A repeated or null key makes Dictionary.Add throw before any
            // request is sent.
            for (var i = 0; i < Data_Keys.Values.Length; i++)
            {
                data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }

            // Parse Keys To Remove
            List<string> keysToRemoveResult = new List<string>(Array.ConvertAll(keysToRemove.Values, k => k as string));


            // An empty keysToRemove array becomes an empty list, not null, so the request always
            // carries a KeysToRemove list alongside Data.
            var request = new UpdateCharacterDataRequest
            {
                CharacterId = characterID.Value,
                Data = data,
                KeysToRemove = keysToRemoveResult,
                Permission = permission
            };

            PlayFabClientAPI.UpdateCharacterData(request, (result) =>
            {

                // The version is unsigned, so Convert.ToInt32 throws if it is above int.MaxValue.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);



                if (log)
                {
                    Debug.Log("PVUELog - Updating Character Data was successful (Client)!");
                }

                Finish();

            },
            (errorCall) =>
            {
                // Always logged. The state leaves through errorEvent, without Finish.
                Debug.Log("PVUELog - There was an error Updating Character Data (Client)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();


                Fsm.Event(errorEvent);

            }
            );
        }
    }
}

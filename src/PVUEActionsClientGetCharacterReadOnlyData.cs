/*
 * Fetches a character's read-only custom data, which the client can read but not write, for a
 * PlayMaker FSM. It reuses GetCharacterDataRequest for the request. OnEnter builds an optional key
 * filter and version check, then starts the asynchronous call. The success callback fills
 * Data_Keys and a parallel Data_Values array of freshly wrapped records, stores the data version
 * and finishes. The error callback stores the error text and sends errorEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to retrieve the title-specific custom data for the character which can only be read by the client..
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the title-specific custom data for the character which can only be read by the client.")]
    public class PVUEActionsClientGetCharacterReadOnlyData : FsmStateAction
    {
        ///  Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
        public FsmString playfabID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom user data.")]
        public FsmArray keys;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        // Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;

        [Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.UserDataRecord))]
        public FsmArray Data_Values;


        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;



        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {

            // Parse Keys
            List<string> keysResult = null;
            // With no keys the filter stays null and the request sends no key list. Elements that
            // are not strings turn into null entries.
            if (keys.Values.Length > 0)
            {
                keysResult = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }


            // The same request type serves the read-write and read-only calls. A negative
            // ifChangedFromDataVersion makes Convert.ToUInt32 throw before the call starts.
            var request = new GetCharacterDataRequest
            {
                CharacterId = characterID.Value,
                PlayFabId = playfabID.Value,
                Keys = keysResult,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            PlayFabClientAPI.GetCharacterReadOnlyData(request, (result) =>
            {

                characterIDResponse.Value = result.CharacterId;

                // Parse Data
                List<string> resultData_Keys = new List<string>(result.Data.Keys);
                // Filled from the same dictionary as the values below, so positions line up: the
                // key at index 0 belongs to the record at index 0.
                Data_Keys.Values = resultData_Keys.ToArray();


                List<PlayFab.ClientModels.UserDataRecord> resultData_Values = new List<PlayFab.ClientModels.UserDataRecord>(result.Data.Values);

                // Sized from Data_Keys' length, which equals the record count because both come
                // from one dictionary. The loop then writes each slot in place, so with three
                // entries all three slots get a wrapper.
                Data_Values.Values = new object[Data_Keys.Values.Length];
                for (int i = 0; i < resultData_Values.Count; i++)
                {
                    // Each record is wrapped in a new ScriptableObject, as the array's wrapper
                    // type requires.
                    Data_Values.Values[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord>();
                    ((WeltaLin.ClientModels.UserDataRecord)Data_Values.Values[i]).userDataRecord = resultData_Values[i];
                }


                // Throws OverflowException if the unsigned version exceeds int.MaxValue.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);


                if (log)
                {
                    Debug.Log("PVUELog - Getting Character Read Only Data was successful (Client)!");
                }

                Finish();

            },
            (errorCall) =>
            {
                // Always logged. The action does not finish on this path; errorEvent moves the FSM
                // on.
                Debug.Log("PVUELog - There was an error Getting Character Read Only Data (Client)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();


                Fsm.Event(errorEvent);

            }
            );
        }
    }
}

/*
 * Reads custom title settings as key-value strings, either for the keys listed in Keys or for all
 * of them, and returns them as two parallel string arrays. OnEnter turns Keys into the request
 * filter and sends it. The success callback copies the dictionary's keys and values into Data_Keys
 * and Data_Values, optionally logs and calls Finish. The error callback logs, records the error
 * and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the key-value store of custom title settings.")]
    public class PVUEActionsAdminGetTitleData : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
        public FsmArray Keys;

        [ActionSection("Response Properties")]

        [ArrayEditor(VariableType.String)]
        [Tooltip("Title specific data. Key of Key-Value Pair (Read Only)")]
        public FsmArray Data_Keys;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Title specific data. Value of Key-Value Pair. (Read Only)")]
        public FsmArray Data_Values;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // The filter stays null when Keys is empty, so a zero-length Keys array asks for every
            // setting rather than none; with ["a","b"] the request carries a two-item list.
            List<String> keyList = null;
            if (Keys.Values.Length > 0)
            {
                keyList = new List<String>(Array.ConvertAll<object, string>(Keys.Values, k => k as string));
            }

            GetTitleDataRequest request = new GetTitleDataRequest
            {
                Keys = keyList
            };

            PlayFab.PlayFabAdminAPI.GetTitleData(request, (GetTitleDataResult result) =>
            {

                // Keys and Values of one dictionary enumerate in the same order, so Data_Keys[i]
                // is the key whose value is Data_Values[i]; a result {"motd":"hi","ver":"2"} gives
                // ["motd","ver"] and ["hi","2"].
                List<String> Dumby = new List<string>(result.Data.Keys);
                Data_Keys.Values = Dumby.ToArray();

                List<String> Looper = new List<string>(result.Data.Values);
                Data_Values.Values = Looper.ToArray();

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Title Data was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                // Logged whether or not log is set; only the success message depends on the flag.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Title Data! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}

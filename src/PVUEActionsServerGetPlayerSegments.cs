/*
 * Looks up the segments a single player belongs to right now and stores them in an array variable.
 * The player ID is sent unchanged. The success callback then wraps each returned segment in a new
 * GetSegmentResult ScriptableObject, assigns the array and finishes. The output uses the same
 * element type as the all-segments action, so the same states can read either result.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;
using System;
using GetSegmentResult = WeltaLin.ServerModels.GetSegmentResult;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("List all segments that a player currently belongs to at this moment in time.")]
    public class PVUEActionsServerGetPlayerSegments : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;


        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(GetSegmentResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        public FsmArray segments;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // playfabID has no RequiredField attribute here, so the editor allows it to stay
            // unset.
            var request = new GetPlayersSegmentsRequest()
            {
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.GetPlayerSegments(request, result =>
            {
                // For a player in three segments, the array gets three wrappers at indices 0 to 2,
                // in server order.
                GetSegmentResult[] allResult = new GetSegmentResult[result.Segments.Count];

                for (int i = 0; i < result.Segments.Count; i++)
                {
                    allResult[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
                    allResult[i].getSegmentResult = result.Segments[i];
                }

                segments.Values = allResult;

                if (log)
                    Debug.Log("PVUELog - Getting Player Segments was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                // The error path does not call Finish, so the state leaves through errorEvent
                // instead of finishing.
                Debug.Log("PVUELog - There was an error Getting Player Segments (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}

/*
 * Requests the title's full list of player segment definitions and writes them into the segments
 * array variable. Each segment from the response is wrapped one for one in a new GetSegmentResult
 * ScriptableObject and kept in response order, so index i of the variable matches index i of the
 * server list. Success finishes the action; failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin;
using WeltaLin.ServerModels;
using System;
using GetSegmentResult = WeltaLin.ServerModels.GetSegmentResult;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
    public class PVUEActionsServerGetAllSegments : FsmStateAction
    {

        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(GetSegmentResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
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
            var request = new GetAllSegmentsRequest()
            {
            };

            PlayFabServerAPI.GetAllSegments(request, result =>
            {
                // Because the array is sized from Segments.Count, a response with zero segments
                // replaces the variable's contents with an empty array.
                GetSegmentResult[] allSegments = new GetSegmentResult[result.Segments.Count];

                for (int i = 0; i < result.Segments.Count; i++)
                {
                    allSegments[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
                    allSegments[i].getSegmentResult = result.Segments[i];
                }

                segments.Values = allSegments;

                // These log messages say Admin even though the call goes through the server API,
                // so a log search for Server will not find them.
                if (log)
                    Debug.Log("PVUELog - Getting All Segments was successful (Admin)!");

                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error All Segments (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}

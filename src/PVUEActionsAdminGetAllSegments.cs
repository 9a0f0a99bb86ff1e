/*
 * Action's Function: Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using GetSegmentResult = WeltaLin.AdminModels.GetSegmentResult;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Lists all segment definitions of the title. The segment IDs it returns stay the same when a
    /// segment is renamed, so they can be stored and passed to the players-in-segment action.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
    public class PVUEActionsAdminGetAllSegments : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
        [ArrayEditor(typeof(GetSegmentResult), "", 0, 0, 65536)]
        public FsmArray segments;


        /// <summary>
        /// The error callback sets this before errorEvent fires, so the handling state can read it.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag controls only the success message; the error path logs regardless.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetAllSegmentsRequest request = new GetAllSegmentsRequest
            {
            };

            //Begin the execution of the GetAllSegments request.
            PlayFabAdminAPI.GetAllSegments(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetAllSegmentsResult.
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                GetSegmentResult[] convertToPlaymadekr = new GetSegmentResult[result.Segments.Count];
                // Every SDK segment model gets its own ScriptableObject wrapper, because PlayMaker
                // arrays of objects need Unity objects. Zero segments produce an empty array that
                // overwrites the previous result.
                for (int i = 0; i < result.Segments.Count; i++)
                {
                    convertToPlaymadekr[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
                    // New wrappers are made on every run; the old array is not reused.
                    convertToPlaymadekr[i].getSegmentResult = result.Segments[i];
                }
                //Sets result to the FSM value.
                segments.Values = convertToPlaymadekr;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting All Segments was successful (Admin)!");

                // Outputs are set before Finish, so the next state already sees them.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting All Segments (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}

/*
 * Action's Function: List all segments that a player currently belongs to at this moment in time.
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
    /// Lists the segments one player belongs to at the moment of the call, as an array of the same
    /// wrapper type the all-segments action uses.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("List all segments that a player currently belongs to at this moment in time.")]
    public class PVUEActionsAdminGetPlayerSegments : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// This array is fully replaced on each successful reply. If the player is in no segment,
        /// it becomes empty.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        [ArrayEditor(typeof(GetSegmentResult), "", 0, 0, 65536)]
        public FsmArray segments;


        /// <summary>
        /// The error callback fills this in before it raises errorEvent.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message; the error message is always logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// The ID is read once here. Changing the variable after the request is sent does not
        /// affect this call.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetPlayersSegmentsRequest request = new GetPlayersSegmentsRequest
            {
                PlayFabId = playfabID.Value,
            };

            //Begin the execution of the GetPlayerSegments request.
            PlayFabAdminAPI.GetPlayerSegments(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetPlayerSegmentsResult.
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                GetSegmentResult[] convertToPlaymadekr = new GetSegmentResult[result.Segments.Count];
                // Each SDK segment is wrapped in a new ScriptableObject, because the FSM array
                // stores Unity objects, not plain models.
                for (int i = 0; i < result.Segments.Count; i++)
                {
                    convertToPlaymadekr[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
                    // The wrapper holds the model; the loop index keeps the order of the server's
                    // list.
                    convertToPlaymadekr[i].getSegmentResult = result.Segments[i];
                }
                //Sets result to the FSM value.
                segments.Values = convertToPlaymadekr;

                
                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Player Segments was successful (Admin)!");

                // Results are stored before Finish, so FINISHED leads to a state with current
                // data.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Player Segments (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}

using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the key-value store of custom publisher settings.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the key-value store of custom publisher settings.")]
    public class PVUEActionsAdminGetPublisherData : FsmStateAction
    {
        #region Request Parameters

        [ActionSection("Request Properties")]

        /// <summary>
        /// Array of keys to get back data from the Publisher data blob, set by the admin tools.
        /// </summary>
        [RequiredField]
        [Tooltip("Array of keys to get back data from the Publisher data blob, set by the admin tools.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Keys;

        #endregion

        #region Response Parameters

        [ActionSection("Response Properties")]

        /// <summary>
        /// Publisher specific data for this title. Key of Key-Value Pair
        /// </summary>
        [Tooltip("Publisher specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        /// <summary>
        /// Publisher specific data for this title. Value of Key-Value Pair.
        /// </summary>
        [Tooltip("Publisher specific data for this title. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;

        #endregion

        #region Configuration Parameters

        [ActionSection("Miscellaneous Properties")]

        /// <summary>
        /// Gets the error string fired.
        /// </summary>
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Turn on the provide the debug info.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fire this event when a Login error is received.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        #region Execution Code

        public override void OnEnter()
        {
            List<string> NewKeys = null;

            // An empty Keys array leaves the request's Keys null rather than an empty list.
            if (this.Keys.Values.Length > 0)
            {
                // Each element of Keys.Values is converted to a string for the request.
                NewKeys = new List<string>(System.Array.ConvertAll<object, string>(this.Keys.Values, v => v as string));
            }

            // Prepare our Request
            var Request = new GetPublisherDataRequest
            {
                /// lets us list what keys we want.
                Keys = NewKeys
            };

            PlayFabAdminAPI.GetPublisherData(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result. (Setting the two arrays as keys and values.)
                    List<string> Keys = new List<string>(result.Data.Keys);
                    // The string[] is stored through array covariance, so putting a non-string
                    // into Data_Keys later throws ArrayTypeMismatchException.
                    Data_Keys.Values = Keys.ToArray();

                    List<string> Values = new List<string>(result.Data.Values);
                    Data_Values.Values = Values.ToArray();

                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Getting Publisher Data was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Failure skips Finish and leaves Data_Keys and Data_Values as they were.
                    UnityEngine.Debug.Log("PVUELog - There was an error Getting Publisher Data! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}

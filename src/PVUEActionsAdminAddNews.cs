using System;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.Internal;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Adds a new news item to the title's news feed.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a new news item to the title's news feed.")]
    public class PVUEActionsAdminAddNews : FsmStateAction
    {
        #region Request Parameters

        [ActionSection("Request Properties")]

        /// <summary>
        /// Title (headline) of the news item.
        /// </summary>
        [Tooltip("Title (headline) of the news item.")]
        public FsmString title;

        /// <summary>
        /// Body text of the news.
        /// </summary>
        [Tooltip("Body text of the news.")]
        public FsmString body;

        /// <summary>
        /// Time this news was published. If not set, defaults to now.
        /// </summary>
        [Tooltip("Time this news was published. If not set, defaults to now.")]
        public FsmString timeStamp;


        #endregion

        #region Response Parameters

        [ActionSection("Response Properties")]

        /// <summary>
        /// Unique identifier for this item.
        /// </summary>
        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString newsID;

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
            // Null means no timestamp is sent, which per the field note lets the service use the
            // current time.
            DateTime? Timestamps = null;
            // A null FsmString and an empty value both count as unset.
            if (timeStamp != null && !string.IsNullOrEmpty(timeStamp.Value))
            {
                // Convert.ToDateTime parses with the current culture, so the same text can read
                // differently under other regional settings. Text it cannot parse throws
                // FormatException here, before any request is made.
                Timestamps = Convert.ToDateTime(timeStamp.Value);
            }

            // Prepare our Request
            var Request = new AddNewsRequest
            {
                /// headline of the news item
                Title = title.Value,

                /// body text of the news item
                Body = body.Value,

                /// time the news item was published
                Timestamp = Timestamps
            };

            // The news id is written only on success. After an error, newsID keeps its previous
            // value.
            PlayFabAdminAPI.AddNews(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result.
                    newsID.Value = result.NewsId;

                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Adding News was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // This logs whether or not log is set.
                    UnityEngine.Debug.Log("PVUELog - There was an error Adding News! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
        #endregion
    }
}

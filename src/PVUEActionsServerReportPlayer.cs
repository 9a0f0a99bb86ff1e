/// Description: This Action file manages Function calls for Reporting a Player for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Files a report by one player against another through the server API. It exposes whether the
	/// report was accepted and how many reports remain, and finishes even when the report is not
	/// accepted.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Submit a report for another player (due to bad bahavior, etc.), so that customer service representatives for the title can take action concerning potentially toxic players.")]
    public class PVUEActionsServerReportPlayer : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFabId of the reporting player.")]
        public FsmString reporterID;
        [RequiredField]
        [Tooltip("PlayFabId of the reported player.")]
        public FsmString reporteeID;
        /// <summary>
        /// Optional; sent unchanged alongside the required IDs.
        /// </summary>
        [Tooltip("Title player was reported in, optional if report not for specific title.")]
        public FsmString titleID;
        [Tooltip("Optional additional comment by reporting player.")]
        public FsmString comment;

        [ActionSection("Response Properties")]

        [Tooltip("Indicates whether this action completed successfully. (Read Only)")]
        public FsmBool updated;
        /// <summary>
        /// Copied straight from the response and used in the success message.
        /// </summary>
        [Tooltip("The number of remaining reports which may be filed today. (Read Only)")]
        public FsmInt submissionsRemaining;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Sends the report asynchronously. A transport or API failure fires the error event; any
        /// response at all, accepted or not, finishes the action.
        /// </summary>
        public override void OnEnter()
        {
            ReportPlayerServerRequest request = new ReportPlayerServerRequest
            {
                ReporterId = reporterID.Value,
                ReporteeId = reporteeID.Value,
                TitleId = titleID.Value,
                Comment = comment.Value
            };
            PlayFab.PlayFabServerAPI.ReportPlayer(request, result =>
            {
                // Both outputs are written before the log check, so they are set even with logging
                // off.
                updated.Value = result.Updated;
                submissionsRemaining.Value = result.SubmissionsRemaining;

                if (log)
                {
                    // Picks the message from the stored flag. For example, Updated true with 3
                    // remaining logs that 3 submissions are left, while Updated false logs the
                    // denial text.
                    if (updated.Value)
                        UnityEngine.Debug.Log("PVUELog - Reporting Player was succesful (Server)! There are only " + submissionsRemaining.Value + " submissions left to use for today!");
                    else
                        UnityEngine.Debug.Log("PVUELog - Reporting Player was succesful but because the user submitted beyond the 5 reports allowed a day, report was denied (Server)!");
                }

                Finish();

			}, errorCall =>
            {
                // Logged regardless of log. The outputs keep their old values.
                UnityEngine.Debug.Log("PVUELog - There was an error Reporting Player (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}

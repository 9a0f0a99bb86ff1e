/*
 * Action's Function: Retrieves a download URL for the requested report.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Asks for the download URL of a named report for one UTC day. It only returns the link and
    /// does not download anything.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves a download URL for the requested report.")]
    public class PVUEActionsAdminGetDataReport : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Report name.")]
        public FsmString reportName;

        /// <summary>
        /// The year, month and day are sent as plain integers with no range check here. For
        /// example, month must be 1 to 12 for a real date.
        /// </summary>
        [RequiredField]
        [Tooltip("Reporting year (UTC).")]
        public FsmInt year;

        [RequiredField]
        [Tooltip("Reporting month (UTC).")]
        public FsmInt month;

        /// <summary>
        /// All three date parts are required fields, so the editor flags any that are unset.
        /// </summary>
        [RequiredField]
        [Tooltip("Reporting year (UTC).")]
        public FsmInt day;

        /// <summary>
        /// This holds only the URL string returned by the server. Fetching the file is left to
        /// later states.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("The URL where the requested report can be downloaded.")]
        public FsmString downloadURL;

        /// <summary>
        /// The error callback sets this before errorEvent fires.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// The report name and date parts are read once, when the state is entered.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetDataReportRequest request = new GetDataReportRequest
            {
                ReportName = reportName.Value,
                Year = year.Value,
                Month = month.Value,
                Day = day.Value,
            };

            //Begin the execution of the GetDataReport request.
            PlayFabAdminAPI.GetDataReport(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetDataReportResult.
                 * Definition: {"DownloadUrl":"https://XXXXXX.s3.amazonaws.com/XXXXXXXX_event_report_2013-08-02_XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX"}
                 */
                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                downloadURL.Value = result.DownloadUrl;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Data Report was successful!");

                // The URL is stored before Finish, so the next state can use it at once.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Data Report! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}

/*
 * Writes the given title ID into the global PlayFabSettings.TitleId and finishes at once, so later
 * PlayFab client calls in the session use that title.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to set the Title ID for the current project.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Set the Title ID for the current project. Use this if Title ID hasn't been set yet to login with email, username and passwords.")]
    public class PVUEActionsClientSetTitleID : FsmStateAction
    {
        /// Request Properties
        [ActionSection("Request Properties")]

        [Tooltip("PlayFab username for the account.")]
        public FsmString titleID;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            // Runs synchronously: no request is sent and the value is not checked, so whatever the
            // variable holds is stored as it is.
            PlayFabSettings.TitleId = titleID.Value;

            if (log)
            {
                Debug.Log("PVUELog - Setting the Title ID was successful!");
            }

            Finish();

        }
    }
}

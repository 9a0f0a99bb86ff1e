/*
 * Resets title-specific data for a batch of accounts with the admin API's ResetUsers call. Each
 * string in userNames becomes one UserCredentials entry with its Username and the password at the
 * same index in passwords, and the whole list goes in a single request. Success finishes the
 * action after an optional log line. Failure logs unconditionally, stores the error code's name in
 * error and fires errorEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Resets all title-specific information about a particular account, including user data, virtual currency balances, inventory, purchase history, and statistics.")]
    public class PVUEActionsAdminResetUser : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [ArrayEditor(VariableType.String)]
        [RequiredField]
        [Tooltip("User email address attached to their account.")]
        public FsmArray userNames;

        [ArrayEditor(VariableType.String)]
        [RequiredField]
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmArray passwords;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
		{
            // Sized from userNames.Length, so there is one entry per name, and an empty array
            // sends an empty Users list.
            UserCredentials[] tempLoginRequest = new UserCredentials[userNames.Length];
            for (int i = 0; i < tempLoginRequest.Length; i++)
            {
                // Values is read as object[]. A non-string element becomes a null Username through
                // the as-cast rather than throwing.
                tempLoginRequest[i] = new UserCredentials
                {
                    Username = ((object[])userNames.Values)[i] as string,
                    Password = ((object[])passwords.Values)[i] as string
                };
            }
            // The list keeps the order of the names array.
            List<UserCredentials> tempUserNames = new List<UserCredentials>(tempLoginRequest);

            ResetUsersRequest request = new ResetUsersRequest
            {
                Users = tempUserNames
            };

            PlayFabAdminAPI.ResetUsers(
                request,
                (result) =>
                    {
                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Resetting Users was successful (Admin)!");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Failure does not call Finish; the state moves on only through
                        // errorEvent.
                        UnityEngine.Debug.Log("PVUELog - There was an error Resetting Users (Admin)! The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}

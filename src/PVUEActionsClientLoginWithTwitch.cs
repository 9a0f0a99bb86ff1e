/*
 * Logs a player into PlayFab with a Twitch access token from a PlayMaker FSM, and can request
 * combined player info in the same call. OnEnter picks one of two branches, depending on whether
 * infoRequestParameters holds an object. Both branches send the same login request and handle the
 * result the same way; the second also unwraps the WeltaLin parameter object into the PlayFab
 * model. Success writes the session fields, wraps the returned info payload in a new
 * ScriptableObject, sends newAccount or existingAccount and finishes. Failure stores the error and
 * sends errorEvent.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to sign in the user using a Twitch access token.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using a Twitch access token.")]
    public class PVUEActionsClientLoginWithTwitch : FsmStateAction
    {
        /// Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("Authentication token for the user, returned as a byte array from Steam, and converted to a string (for example, the byte 0x08 should become '08').")]
        public FsmString accessToken;

        /// <summary>
        /// This is a plain bool, not an FSM variable, so it is set in the action's inspector and
        /// cannot be driven by another variable.
        /// </summary>
        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public bool createAccount;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject infoRequestParameters;


        // Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playFabId;

        /// <summary>
        /// Holds the same value that selects newAccount or existingAccount, for states that need it
        /// after the event.
        /// </summary>
        [Tooltip("True if the account was newly created on this login.")]
        public FsmBool newlyCreated;

        [Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
        public FsmBool userSettingsAdTracking;

        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]
        public FsmString lastLoginTime;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;

        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // Set globally before the request so that later client calls in the session use this
            // title too.
            PlayFab.PlayFabSettings.TitleId = titleID.Value;

            // An empty object slot selects the branch without InfoRequestParameters. Any assigned
            // object takes the other branch.
            if (infoRequestParameters.Value == null)
            {

                // Without the Request Parameters!
                var request = new LoginWithTwitchRequest
                {
                    TitleId = titleID.Value,
                    AccessToken = accessToken.Value,
                    CreateAccount = createAccount
                };

                PlayFabClientAPI.LoginWithTwitch(request, (result) =>
                {

                    // Outputs are filled before an event is sent, so the next state can read them.
                    playFabId.Value = result.PlayFabId;
                    sessionTicket.Value = result.SessionTicket;
                    newlyCreated.Value = result.NewlyCreated;

                    userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
                    lastLoginTime.Value = result.LastLoginTime.ToString();


                    // A new wrapper is created on every success and replaces whatever
                    // infoResultPayload held. It carries result.InfoResultPayload as returned,
                    // with no null check.
                    WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload result1 = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                    result1.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;

                    infoResultPayload.Value = result1;

                    if (log)
                    {
                        Debug.Log("PVUELog - Logging in with Twitch was successful (Client)!");
                    }

                    // One event is chosen from NewlyCreated: true sends newAccount, false sends
                    // existingAccount.
                    if (result.NewlyCreated)
                    {

                        if (log)
                        {
                            Debug.Log("PVUELog - This is a new account!");
                        }

                        Fsm.Event(newAccount);
                    }

                    else
                    {

                        if (log)
                        {
                            Debug.Log("PVUELog - This is an existing account!");
                        }


                        Fsm.Event(existingAccount);
                    }


                    // Reached after the chosen event on both paths of this branch.
                    Finish();

                }, (errorCall) =>
                       {
                           // Logged regardless of log. The error path ends with errorEvent and not
                           // Finish.
                           Debug.Log("PVUELog - There was an error Logging in with Twitch (Client)! The error is: '" + errorCall.Error + "'!");

                           error.Value = errorCall.Error.ToString();


                           Fsm.Event(errorEvent);

                       }
                );

            }

            else
            {

                // With Request Parameters!
                WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams infoRequestParameters1 = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
                // The assigned object must be the WeltaLin GetPlayerCombinedInfoRequestParams
                // type. The 'as' cast above gives null for any other type, and this read then
                // throws.
                PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams infoRequestParameters2 = infoRequestParameters1.getPlayerCombinedInfoRequestParams;

                // This matches the request in the first branch except for InfoRequestParameters,
                // so changes to either branch have to be repeated in the other.
                var request = new LoginWithTwitchRequest
                {
                    TitleId = titleID.Value,
                    AccessToken = accessToken.Value,
                    CreateAccount = createAccount,
                    InfoRequestParameters = infoRequestParameters2

                };

                PlayFabClientAPI.LoginWithTwitch(request, (result) =>
                {

                    playFabId.Value = result.PlayFabId;
                    sessionTicket.Value = result.SessionTicket;
                    newlyCreated.Value = result.NewlyCreated;

                    userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
                    lastLoginTime.Value = result.LastLoginTime.ToString();


                    // Wrapped the same way as in the first branch. Here the payload reflects the
                    // flags passed in infoRequestParameters2.
                    WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload result1 = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                    result1.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;

                    infoResultPayload.Value = result1;

                    if (log)
                    {
                        Debug.Log("PVUELog - Logging in with Twitch was successful (Client)!");
                    }

                    if (result.NewlyCreated)
                    {

                        if (log)
                        {
                            Debug.Log("PVUELog - This is a new account!");
                        }

                        Fsm.Event(newAccount);
                    }

                    else
                    {

                        if (log)
                        {
                            Debug.Log("PVUELog - This is an existing account!");
                        }


                        // Same event choice as the branch without parameters.
                        Fsm.Event(existingAccount);
                    }


                    // Finish runs only on success, after an event has been sent.
                    Finish();

                }, (errorCall) =>
                       {
                           Debug.Log("PVUELog - There was an error Logging in with Twitch (Client)! The error is: '" + errorCall.Error + "'!");

                           error.Value = errorCall.Error.ToString();


                           Fsm.Event(errorEvent);

                       }
                );
            }
        }
    }
}

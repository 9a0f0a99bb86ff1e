/*
 * Fetches a PlayFab account record using the first lookup key that is filled in, and hands it to
 * the FSM wrapped in a ScriptableObject. OnEnter checks playfabID, userName, email and
 * titleDisplayName in that order, builds a GetAccountInfoRequest carrying only that one key, and
 * calls PlayFabClientAPI.GetAccountInfo. All four branches share the same callbacks. On success,
 * result.AccountInfo goes into one UserAccountInfo wrapper created at the start of OnEnter, the
 * wrapper is assigned to userInfo, and the action finishes. On failure, the error text is stored
 * and errorEvent fires. If every key is empty, the request carries no key and fetches the
 * signed-in user's account.
 */
using System;
using PlayFab;
using PlayFab.Internal;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin;
using WeltaLin.ClientModels;
using UnityEngine;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    //     Gets information for the specified PlayFab user account.
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
    public class PVUEActionsClientGetAccountInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        
        [Tooltip("PlayFab Username for the account to find (if no PlayFabId is specified).")]
        public FsmString userName;
        
        [Tooltip("User email address for the account to find (if no Username is specified).")]
        public FsmString email;
        
        [Tooltip("Title-specific username for the account to find (if no Email is set).")]
        public FsmString titleDisplayName;
        
        [ActionSection("Response Properties")]

        [Tooltip("Flags for which pieces of info to return for the user.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.UserAccountInfo))]
        public FsmObject userInfo;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetAccountInfo () { }

        public override void OnEnter()
        {

            // Created before any branch runs, so one wrapper exists per OnEnter, even when no key
            // is set; the callbacks capture it and fill it later.
            var userInfoWrapper = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserAccountInfo>();

            // String.IsNullOrEmpty treats null and "" alike, so for example playfabID "" with
            // userName "player1" takes the username branch.
            if (!String.IsNullOrEmpty(playfabID.Value))
            {
                GetAccountInfoRequest theRequest = new GetAccountInfoRequest()
                {
                    PlayFabId = playfabID.Value,
                };

                PlayFabClientAPI.GetAccountInfo(theRequest, (result) =>
                    {
                        userInfoWrapper.userAccountInfo = result.AccountInfo;

                        // Assigned after the wrapper holds the record and before Finish, so the
                        // next state reads the new data.
                        userInfo.Value = userInfoWrapper;
                        
                        if (log)
                        {
                            Debug.Log("PVUELog - Getting User Account Info was successful (Client)!");
                        }

                        Finish();

                    }, (errorCall) =>
                    {
                        Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error + "'!");

                        // Stored before the event so the target state can read it; each branch
                        // repeats this same handling.
                        error.Value = errorCall.Error.ToString();

                        Fsm.Event(errorEvent);
                    }
                );
            }

            else if (!String.IsNullOrEmpty(userName.Value))
            {
                // Only Username is set in this request, leaving PlayFabId unset.
                GetAccountInfoRequest theRequest = new GetAccountInfoRequest()
                {
                    Username = userName.Value,
                };

                PlayFabClientAPI.GetAccountInfo(theRequest, (result) =>
                    {
                        userInfoWrapper.userAccountInfo = result.AccountInfo;

                        userInfo.Value = userInfoWrapper;

                        if (log)
                        {
                            Debug.Log("PVUELog - Getting User Account Info was successful (Client)!");
                        }

                        Finish();

                    }, (errorCall) =>
                    {
                        Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error + "'!");

                        error.Value = errorCall.Error.ToString();

                        Fsm.Event(errorEvent);
                    }
                );
            }

            else if (!String.IsNullOrEmpty(email.Value))
            {
                // This branch runs only when both playfabID and userName are empty.
                GetAccountInfoRequest theRequest = new GetAccountInfoRequest()
                {
                    Email = email.Value,
                };

                PlayFabClientAPI.GetAccountInfo(theRequest, (result) =>
                    {
                        userInfoWrapper.userAccountInfo = result.AccountInfo;

                        userInfo.Value = userInfoWrapper;

                        if (log)
                        {
                            Debug.Log("PVUELog - Getting User Account Info was successful (Client)!");
                        }

                        Finish();

                    }, (errorCall) =>
                    {
                        Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error + "'!");

                        error.Value = errorCall.Error.ToString();

                        Fsm.Event(errorEvent);
                    }
                );
            }

            else
            {
                GetAccountInfoRequest theRequest = new GetAccountInfoRequest()
                {
                    TitleDisplayName = String.IsNullOrEmpty(titleDisplayName.Value) ? null : titleDisplayName.Value,
                };

                PlayFabClientAPI.GetAccountInfo(theRequest, (result) =>
                {
                    userInfoWrapper.userAccountInfo = result.AccountInfo;

                    userInfo.Value = userInfoWrapper;

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting User Account Info was successful (Client)!");
                    }

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();

                    // Finish runs only on success, so on failure this event is what moves the FSM
                    // on.
                    Fsm.Event(errorEvent);
                }
                );
            }
        }
    }
}

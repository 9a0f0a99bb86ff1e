/*
 * Looks up one user's account details through the admin API, choosing a single lookup key by
 * priority: PlayFab ID first, then username, then email, then title display name. Only the first
 * non-empty key is sent, and the rest are ignored even when set. A UserAccountInfo wrapper
 * ScriptableObject is created up front. On success it receives the SDK's account record and is
 * stored in userInfo before the action finishes. All four branches repeat the same success and
 * failure handling, so a change to one callback must be copied to the other three.
 */
using System;
using UnityEngine;
using WeltaLin;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;
using UserAccountInfo = WeltaLin.AdminModels.UserAccountInfo;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the relevant details for a specified user, based upon a match against a supplied unique identifier.")]
    public class PVUEActionsAdminGetUserAccountInfo : FsmStateAction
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

        [ObjectType(typeof(UserAccountInfo))]
        [UIHint(UIHint.Variable), Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject userInfo;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
		{
            // Bare UserAccountInfo names the WeltaLin wrapper, whose userAccountInfo field later
            // holds the SDK record. It is created before any key is tested, so an instance exists
            // even when no request is sent.
            UserAccountInfo userInfoWrapper = ScriptableObject.CreateInstance<UserAccountInfo>();

            // Example: with playfabID empty and both userName and email set, this test fails, the
            // next one passes, and only Username goes into the request.
            if (!string.IsNullOrEmpty(playfabID.Value))
            {
                // Each request carries exactly one identifier field; the other three stay at their
                // defaults.
                LookupUserAccountInfoRequest request = new LookupUserAccountInfoRequest
                {
                    PlayFabId = playfabID.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(
                    request,
                    (result) =>
                        {
                            // The SDK record goes into the wrapper, and the wrapper, not the raw
                            // record, becomes the FsmObject value, because an FsmObject holds a
                            // Unity object.
                            userInfoWrapper.userAccountInfo = result.UserInfo;
                            userInfo.Value = userInfoWrapper;

                            if (log)
                            {
                                UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");
                            }

                            Finish();
                        },
                    (error) =>
                        {
                            // Failure handling matches the other actions: an unconditional log
                            // line, the error code's name in error, and errorEvent fired with no
                            // Finish.
                            UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");

                            this.error.Value = error.Error.ToString();
                            Fsm.Event(errorEvent);
                        });
            }
            else if (!string.IsNullOrEmpty(userName.Value))
            {
                // Reached only when playfabID is null or empty.
                LookupUserAccountInfoRequest request = new LookupUserAccountInfoRequest
                {
                    Username = userName.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(
                    request,
                    (result) =>
                        {
                            // Same hand-off as the first branch: the record goes into the shared
                            // wrapper, which is then stored in userInfo.
                            userInfoWrapper.userAccountInfo = result.UserInfo;
                            userInfo.Value = userInfoWrapper;

                            if (log)
                            {
                                UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");
                            }

                            Finish();
                        },
                    (error) =>
                        {
                            UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");

                            this.error.Value = error.Error.ToString();
                            Fsm.Event(errorEvent);
                        });
            }
            else if (!string.IsNullOrEmpty(email.Value))
            {
                // Reached only when both playfabID and userName are null or empty.
                LookupUserAccountInfoRequest request = new LookupUserAccountInfoRequest
                {
                    Email = email.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(
                    request,
                    (result) =>
                        {
                            // Same hand-off as the first branch.
                            userInfoWrapper.userAccountInfo = result.UserInfo;
                            userInfo.Value = userInfoWrapper;

                            if (log)
                            {
                                UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");
                            }

                            Finish();
                        },
                    (error) =>
                        {
                            UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");

                            this.error.Value = error.Error.ToString();
                            Fsm.Event(errorEvent);
                        });
            }
            else
            {
                // Last key tried. If titleDisplayName is also empty, the request is sent with no
                // identifier set, and the reply still ends in Finish or errorEvent.
                LookupUserAccountInfoRequest request = new LookupUserAccountInfoRequest
                {
                    TitleDisplayName = string.IsNullOrEmpty(titleDisplayName.Value) ? null : titleDisplayName.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(
                    request,
                    (result) =>
                        {
                            // Same hand-off as the first branch.
                            userInfoWrapper.userAccountInfo = result.UserInfo;
                            userInfo.Value = userInfoWrapper;

                            if (log)
                            {
                                UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");
                            }

                            Finish();
                        },
                    (error) =>
                        {
                            UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");

                            this.error.Value = error.Error.ToString();
                            Fsm.Event(errorEvent);
                        });
            }
        }
    }
}

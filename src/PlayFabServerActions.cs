/*
 * Each action wraps one server-rights PlayFab read call. OnEnter copies the editor's request
 * variables into a PlayFab request, starts the asynchronous call and returns at once; the success
 * or error callback later writes back into the action's variables. Returned PlayFab model objects
 * are each wrapped in a newly created ScriptableObject of a matching type, so editor arrays and
 * object variables can hold them. Success always ends with Finish(). Failure always logs, stores
 * the error text and sends errorEvent without finishing. The actions share no state with one
 * another.
 */
namespace HutongGames.PlayMaker.Actions {

    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Retrieves a list of ranked users for the given statistic, centered on the currently signed-in user.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, centered on the currently signed-in user.")]
    public class PVUEActionsServerGetLeaderboardAroundUser : FsmStateAction {

        /// <summary>
        /// Copied unchanged into the request when the state is entered.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// Read as a plain int and passed through with no clamping here, so any range limit is
        /// enforced by the server.
        /// </summary>
        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;
        
        /// <summary>
        /// Replaced as a whole on each success by wrapper objects, one per returned entry, in the
        /// order the server sent them.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerLeaderboardEntry))]
        public FsmArray leaderBoard;

        /// <summary>
        /// Written only by the error callback, so it keeps its previous value after a successful
        /// call.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Only gates the success message; the error callback logs whatever this flag is set to.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent on failure instead of Finish(), so a transition on this event is the action's only
        /// way out of the state when the call fails.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// The request is built from the variable values at state entry, so changing those
        /// variables afterwards does not affect a call already in flight.
        /// </summary>
        public override void OnEnter() {
            
            PlayFab.ServerModels.GetLeaderboardAroundUserRequest request = new PlayFab.ServerModels.GetLeaderboardAroundUserRequest();

            request.StatisticName = statisticName.Value;
            request.PlayFabId = playfabID.Value;
            request.MaxResultsCount = maxResultsCount.Value;

            // The call is asynchronous: OnEnter returns before either callback runs, and the state
            // stays active until the success callback calls Finish().
            PlayFab.PlayFabServerAPI.GetLeaderboardAroundUser(request,
            (result) => {
                
                // The array is sized to the server list, so three entries give indices 0 to 2,
                // each filled below. An empty leaderboard yields an empty array rather than
                // leaving the old values in place.
                WeltaLin.ServerModels.PlayerLeaderboardEntry[] playerLeaberboardEntryArray_TEMP = new WeltaLin.ServerModels.PlayerLeaderboardEntry[result.Leaderboard.Count];
            
                for (int i = 0; i < result.Leaderboard.Count; i++) {
                    // A wrapper is created per entry because the editor array is typed to the
                    // wrapper type, not to the PlayFab model; the model object itself is stored by
                    // reference inside it.
                    playerLeaberboardEntryArray_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerLeaderboardEntry>();
                    playerLeaberboardEntryArray_TEMP[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                // Assigned only after every slot is filled, so the variable never holds a partly
                // built array.
                leaderBoard.Values = playerLeaberboardEntryArray_TEMP;

                // Only the success message depends on the log flag.
                if (log) {
                    Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");
                }
                // Finish() is reached only on the success path, after all outputs are written.
                Finish();   
            }, (errorCall) => {
                // Logged whatever the log flag is set to.
                Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                // The error text is stored before the event is sent, so states reached through
                // errorEvent can read it.
                error.Value = errorCall.Error.ToString();
                // Sending the event replaces finishing: the state leaves through whatever
                // transition is bound to errorEvent.
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves all of the user's different kinds of info.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves all of the user's different kinds of info.")]
    public class PVUEActionsServerGetPlayerCombinedInfo : FsmStateAction {

        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        /// <summary>
        /// Must hold a GetPlayerCombinedInfoRequestParams wrapper; OnEnter reads the wrapper's
        /// inner PlayFab params object to choose which kinds of info are requested.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;

        [ActionSection("Response Properties")]
        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playfabIDResult;

        /// <summary>
        /// Receives a new wrapper around the returned payload on each success, replacing whatever
        /// object the variable held before.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload))]
        public FsmObject infoResultPayload;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// Unwraps the editor-held params, sends the request, and on success fills both the ID and
        /// the payload variables.
        /// </summary>
        public override void OnEnter() {

            // The as cast yields null if the variable is empty or holds another type, and the
            // dereference of its inner params object below then throws before any request is sent.
            WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams localGetPlayerCombinedInfoRequestParams = infoRequestParameters.Value as WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams;

            PlayFab.ServerModels.GetPlayerCombinedInfoRequest request = new PlayFab.ServerModels.GetPlayerCombinedInfoRequest();
            
            
            
            // The inner params object is passed by reference, so the request uses whatever flags
            // the wrapper holds at this moment.
            PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams localRequestParams = localGetPlayerCombinedInfoRequestParams.getPlayerCombinedInfoRequestParams;
            
            // The request carries only the player ID and the params object; no other lookup
            // identifier is set.
            request = new PlayFab.ServerModels.GetPlayerCombinedInfoRequest() {
                PlayFabId = playfabID.Value,
                InfoRequestParameters = localRequestParams
            };

            PlayFab.PlayFabServerAPI.GetPlayerCombinedInfo(request,
            (result) => {
                
                // The returned ID is written before the payload is wrapped, so both outputs are
                // set before Finish().
                playfabIDResult.Value = result.PlayFabId;

                // A fresh wrapper on each call means a payload object stored in another variable
                // by an earlier run is not changed by this one.
                WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload localGetPlayerCombinedInfoResultPayload = ScriptableObject.CreateInstance<WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload>();
                localGetPlayerCombinedInfoResultPayload.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                infoResultPayload.Value = localGetPlayerCombinedInfoResultPayload;


                if (log) {
                    Debug.Log("PVUELog - Getting Player Combined Info was successful (Server)!");
                }
                Finish();   
            }, (errorCall) => {
                // Same failure handling as the other actions: always logged, text stored, then
                // errorEvent sent with no Finish().
                Debug.Log("PVUELog - There was an error Getting Player Combined Info (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
    
    /// <summary>
    /// Retrieves the information on the available versions of the specified statistic.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsServerGetPlayerStatisticVersions : FsmStateAction {

        /// <summary>
        /// The only request input; whatever string it holds, empty or not, is sent as is.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Version change history of the statistic. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerStatisticVersion))]
        public FsmArray statisticVersions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter() {
            
            PlayFab.ServerModels.GetPlayerStatisticVersionsRequest request = new PlayFab.ServerModels.GetPlayerStatisticVersionsRequest();

            request.StatisticName = statisticName.Value;

            // Asynchronous like the others; the state stays active until the callback finishes it
            // or sends errorEvent.
            PlayFab.PlayFabServerAPI.GetPlayerStatisticVersions(request,
            (result) => {

                // One wrapper per returned version, in server order, so two versions give a
                // two-element array and none gives an empty one.
                WeltaLin.ServerModels.PlayerStatisticVersion[] playerStatisticVersion_TEMP = new WeltaLin.ServerModels.PlayerStatisticVersion[result.StatisticVersions.Count];
            
                for (int i = 0; i < result.StatisticVersions.Count; i++) {
                    // Each wrapper gets its PlayFab version object by reference.
                    playerStatisticVersion_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerStatisticVersion>();
                    playerStatisticVersion_TEMP[i].playerStatisticVersion = result.StatisticVersions[i];
                }

                statisticVersions.Values = playerStatisticVersion_TEMP;

                if (log) {
                    Debug.Log("PVUELog - Getting Player Statistic Versions was successful!");
                }
                // Success ends the action; failure below does not.
                Finish();   
            }, (errorCall) => {
                Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves the current version and values for the indicated statistics, for the local player.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the current version and values for the indicated statistics, for the local player.")]
    public class PVUEActionsServerGetPlayerStatistics : FsmStateAction {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("User for whom statistics are being requested.")]
        public FsmString playfabID;

        [Tooltip("Statistics to return (current version will be returned for each).")]
        [ArrayEditor(VariableType.String)]
        public FsmArray statisticNames;

        /// <summary>
        /// Must hold StatisticNameVersion wrappers; OnEnter unwraps each
        /// element into the PlayFab type before building the request.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to return, if StatisticNames is not set (only statistics which have a version matching that provided will be returned).")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.StatisticNameVersion))]
        public FsmArray statisticNameVersions;

        
        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose statistics are being returned.")]
        public FsmString playfabIDResponse;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.StatisticValue))]
        [Tooltip("User statistics for the requested user. (Read Only)")]
        public FsmArray statistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// Both request lists are built before the server is called, and both are always set on the
        /// request, even when they are empty.
        /// </summary>
        public override void OnEnter() {

            // Statistic Name Version
            WeltaLin.ServerModels.StatisticNameVersion[] localE = Array.ConvertAll(statisticNameVersions.Values, v => v as WeltaLin.ServerModels.StatisticNameVersion);
            // Each element is cast to the wrapper; one of another type becomes null. With two
            // wrappers, the loop fills indices 0 and 1.
            PlayFab.ServerModels.StatisticNameVersion[] statisticNameVersions_Temp = new PlayFab.ServerModels.StatisticNameVersion[localE.Length];

            // Each slot ends up holding the wrapper's inner PlayFab object by reference, so the
            // request shares those objects with the editor-held wrappers.
            for (int i = 0; i < statisticNameVersions_Temp.Length; i++) {
                statisticNameVersions_Temp[i] = new PlayFab.ServerModels.StatisticNameVersion();
                statisticNameVersions_Temp[i] = localE[i].statisticNameVersion;
            }


            // Statistic Name
            List<string> keys_Temp = new List<string>(Array.ConvertAll(statisticNames.Values, v => v as string));
            

            // Both inputs are copied into new List instances, so the request shares no list
            // storage with the local arrays.
            PlayFab.ServerModels.GetPlayerStatisticsRequest request = new PlayFab.ServerModels.GetPlayerStatisticsRequest() {
                PlayFabId = playfabID.Value,
                StatisticNames = keys_Temp,
                StatisticNameVersions = new List<PlayFab.ServerModels.StatisticNameVersion>(statisticNameVersions_Temp)
            };

            PlayFab.PlayFabServerAPI.GetPlayerStatistics(request,
            (result) => {
                
                // Written before the statistics array, and only on success.
                playfabIDResponse.Value = result.PlayFabId;
                
                // One wrapper per returned statistic, in server order; if the server returns none,
                // the variable becomes an empty array.
                WeltaLin.ServerModels.StatisticValue[] statVals_TEMP = new WeltaLin.ServerModels.StatisticValue[result.Statistics.Count];
            
                for (int i = 0; i < result.Statistics.Count; i++) {
                    statVals_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.StatisticValue>();
                    statVals_TEMP[i].statisticValue = result.Statistics[i];
                }

                // Assigned after the loop, so the variable never holds a partly filled array.
                statistics.Values = statVals_TEMP;

                if (log) {
                    Debug.Log("PVUELog - Getting Player Statistics was successful (Server)!");
                }
                Finish();   
            }, (errorCall) => {
                Debug.Log("PVUELog - There was an error Getting Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // On failure the previous statistics and ID values stay in place; only error is
                // updated before the event.
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves the title-specific custom data for the user which is readable and writable by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsServerGetUserData : FsmStateAction {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;

        /// <summary>
        /// Converted to an unsigned value when the request is built; a negative number makes
        /// Convert.ToUInt32 throw OverflowException in OnEnter, before any call is made.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        
        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;

        /// <summary>
        /// Filled in step with Data_Values, so Data_Keys[i] names the record held in
        /// Data_Values[i].
        /// </summary>
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair.(Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        public FsmArray Data_Values;
        

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter() {

            // The key list passed on is non-null whenever this line succeeds, so this action sends
            // an explicit list even when no keys are configured. The publisher-data actions send
            // null for an empty key array.
            List<string> localKeys = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            
            PlayFab.ServerModels.GetUserDataRequest request = new PlayFab.ServerModels.GetUserDataRequest() {
                Keys = localKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // The success callback turns the returned dictionary into two parallel arrays plus the
            // version number.
            PlayFab.PlayFabServerAPI.GetUserData(request,
            (result) => {
                thePlayfabID.Value = result.PlayFabId;
                
                // A Dictionary enumerates Keys and Values in matching order, which keeps the two
                // output arrays aligned: data {gold: r1, level: r2} gives keys [gold, level] and
                // values [w(r1), w(r2)].
                List<string> localDataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = localDataKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> localUserDataRecordList = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                // Sized to the record count, so the values array has the same length as the keys
                // array written above.
                WeltaLin.ServerModels.UserDataRecord[] userDataRecordArray_TEMP = new WeltaLin.ServerModels.UserDataRecord[localUserDataRecordList.Count];
            
                for (int i = 0; i < localUserDataRecordList.Count; i++) {
                    // Each record is wrapped in a new ScriptableObject, holding the PlayFab record
                    // by reference.
                    userDataRecordArray_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataRecordArray_TEMP[i].userDataRecord = localUserDataRecordList[i];
                }

                Data_Values.Values = userDataRecordArray_TEMP;

                // Convert.ToInt32 throws OverflowException for a version too large for an int,
                // which would end the callback before Finish() runs.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);



                if (log) {
                    Debug.Log("PVUELog - Getting User Data was successful (Server)!");
                }
                // Reached only after the keys, values and version are all written.
                Finish();   
            }, (errorCall) => {
                Debug.Log("PVUELog - There was an error Getting User Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves the title-specific custom data for the user which cannot be accessed by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the user which cannot be accessed by the client.")]
    public class PVUEActionsServerGetUserInternalData : FsmStateAction {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        
        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;

        [Tooltip("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        public FsmArray Data_Values;
        

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter() {

            // Same key handling as the client-writable user-data action.
            List<string> localKeys = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            
            // Uses the same GetUserDataRequest type as the client-writable action; only the server
            // call below selects internal data.
            PlayFab.ServerModels.GetUserDataRequest request = new PlayFab.ServerModels.GetUserDataRequest() {
                Keys = localKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Selects the internal store; the result is unpacked exactly as in the client-writable
            // action.
            PlayFab.PlayFabServerAPI.GetUserInternalData(request,
            (result) => {
                thePlayfabID.Value = result.PlayFabId;
                
                // Keys and records are read from the same dictionary, so their orders match index
                // for index.
                List<string> localDataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = localDataKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> localUserDataRecordList = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] userDataRecordArray_TEMP = new WeltaLin.ServerModels.UserDataRecord[localUserDataRecordList.Count];
            
                for (int i = 0; i < localUserDataRecordList.Count; i++) {
                    // Each record is wrapped in a new ScriptableObject, holding the PlayFab record
                    // by reference.
                    userDataRecordArray_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataRecordArray_TEMP[i].userDataRecord = localUserDataRecordList[i];
                }

                Data_Values.Values = userDataRecordArray_TEMP;

                // The same int conversion as the client-writable action, with the same overflow
                // exception for a version too large for an int.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);



                if (log) {
                    Debug.Log("PVUELog - Getting User Internal Data was successful (Server)!");
                }
                Finish();   
            }, (errorCall) => {
                // Failure leaves all previous outputs as they were and only updates error before
                // sending errorEvent.
                Debug.Log("PVUELog - There was an error Getting User Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves the publisher-specific custom data for the user which cannot be accessed by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the publisher-specific custom data for the user which cannot be accessed by the client.")]
    public class PVUEActionsServerGetUserInternalPublisherData : FsmStateAction {

        /// <summary>
        /// An empty array here becomes a null key list in the request, not an empty one.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        [ActionSection("Response Properties")]
        [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [UIHint(UIHint.Variable)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
        public FsmInt DataVersion;

        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter() {

            // Starts as null so that zero configured keys sends no key list at all. For example,
            // an empty array gives Keys = null, while ["gold"] gives a one-element list.
            List<string> localKeys = null;
            if (keys.Values.Length > 0) {
                localKeys = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }

            

            PlayFab.ServerModels.GetUserDataRequest request = new PlayFab.ServerModels.GetUserDataRequest() {
                Keys = localKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Reads the publisher-level internal store, using the shared GetUserDataRequest type.
            PlayFab.PlayFabServerAPI.GetUserPublisherInternalData(request,
            (result) => {

                // Keys are taken in dictionary order and written out as a string array.
                List<string> localDataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = localDataKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> localUserDataRecordList = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] userDataRecordArray_TEMP = new WeltaLin.ServerModels.UserDataRecord[localUserDataRecordList.Count];
            
                for (int i = 0; i < localUserDataRecordList.Count; i++) {
                    userDataRecordArray_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataRecordArray_TEMP[i].userDataRecord = localUserDataRecordList[i];
                }

                Data_Values.Values = userDataRecordArray_TEMP;
                // A version too large for an int makes Convert.ToInt32 throw inside the callback,
                // and Finish() is then never reached.
                DataVersion.Value = Convert.ToInt32(result.DataVersion);

              

                if (log) {
                    Debug.Log("PVUELog - Getting User Publisher Internal Data was successful (Server)!");
                }
                // Success ends the action; the error path only signals errorEvent.
                Finish();   
            }, (errorCall) => {
                Debug.Log("PVUELog - There was an error Getting User Publisher Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Retrieves the publisher-specific custom data for the user which is readable and writable by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the publisher-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsServerGetUserPublisherData : FsmStateAction {

        [ActionSection("Request Properties")]
        [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        [ActionSection("Response Properties")]
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [UIHint(UIHint.Variable)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
        public FsmInt DataVersion;

        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter() {

            // Same rule as the internal publisher action: an empty key array leaves Keys null, and
            // any keys present are copied into a new list.
            List<string> localKeys = null;
            if (keys.Values.Length > 0) {
                localKeys = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }

            // A negative ifChangedFromDataVersion throws OverflowException here, before the
            // request is sent.
            PlayFab.ServerModels.GetUserDataRequest request = new PlayFab.ServerModels.GetUserDataRequest() {
                Keys = localKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Reads the client-writable publisher store; the request shape is identical to the
            // internal publisher action.
            PlayFab.PlayFabServerAPI.GetUserPublisherData(request,
            (result) => {

                // Keys come out in the dictionary's own enumeration order.
                List<string> localDataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = localDataKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> localUserDataRecordList = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] userDataRecordArray_TEMP = new WeltaLin.ServerModels.UserDataRecord[localUserDataRecordList.Count];
            
                for (int i = 0; i < localUserDataRecordList.Count; i++) {
                    userDataRecordArray_TEMP[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataRecordArray_TEMP[i].userDataRecord = localUserDataRecordList[i];
                }

                Data_Values.Values = userDataRecordArray_TEMP;
                // The version is converted to int with the same overflow exception as the other
                // data actions.
                DataVersion.Value = Convert.ToInt32(result.DataVersion);

                

                if (log) {
                    Debug.Log("PVUELog - Getting User Publisher Data was successful (Server)!");
                }
                // Reached only on success, after the outputs are written.
                Finish();   
            }, (errorCall) => {
                Debug.Log("PVUELog - There was an error Getting User Publisher Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Sent after the error text is stored, so handlers bound to errorEvent see the
                // current message.
                Fsm.Event(errorEvent);
            });
        }
    }
}

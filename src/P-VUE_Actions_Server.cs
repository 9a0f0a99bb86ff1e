/*
 * Each class is a PlayMaker state action that runs when its state is entered: it copies its
 * inspector-bound FSM variables into a PlayFab server request, sends the request, and returns at
 * once while the call is still pending. On success, the callback writes any response fields back
 * into FSM variables, logs if asked to, and calls Finish so the state can move on. On failure, the
 * callback always logs, stores the error code text in the error variable and fires errorEvent,
 * without calling Finish. Collection inputs and outputs travel through FsmArray variables as
 * WeltaLin wrapper objects; they are unwrapped before the call, and a fresh wrapper is
 * created around each returned item afterwards. The actions share no state with one another.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{

    //-------------------------------Overview--------------------------------

    #region Overview

    //------------------------------Push Notification--------------------------

    #region Push Notification

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Sends an iOS/Android Push Notification to a specific user, if that user's device has been configured for Push Notifications in PlayFab. If a user has linked both Android and iOS devices, both will be notified.")]
    public class PVUEActionsServerSendPushNotification : FsmStateAction
    {
        #region Properties

        /// <summary>
        /// Each request field is read once, when OnEnter builds the request, so changing these
        /// variables after the state is entered has no effect on the call already sent.
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFabId of the recipient of the push notification.")]
        public FsmString recepient;

        [RequiredField]
        [Tooltip("Text of message to send.")]
        public FsmString message;

        [Tooltip("Subject of message to send (may not be displayed in all platforms.")]
        public FsmString subject;

        /// <summary>
        /// Only the failure callback fills error and fires errorEvent. The log flag gates only the
        /// success message, because failures are logged whatever its value.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Builds the request and passes both callbacks to the SDK, and OnEnter returns before
        /// either callback runs. Success ends the action through Finish. Failure leaves the action
        /// running and relies on errorEvent to change state, so a state with no transition for that
        /// event stays where it is.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            // The three variables are copied as they stand, with no trimming or checks here. Any
            // validation of recipient and message comes from the editor's RequiredField marking or
            // from the service's reply.
            SendPushNotificationRequest request = new SendPushNotificationRequest
            {
                Recipient = recepient.Value,
                Message = message.Value,
                Subject = subject.Value
            };
            PlayFabServerAPI.SendPushNotification(request, (result) =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Sending Push Notification was successful!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Sending Push Notification! The error is: '" + errorCall.Error + "'!");
                // Stores the error code's name as text, the same value the log line above prints.
                error.Value = errorCall.Error.ToString();
                // Fired after error.Value is set, so any action reached through this event already
                // sees the error text.
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    #endregion

    //-----------------------------------Ban------------------------------

    #region Ban

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Updates information of a list of existing bans specified with Ban Ids.")]
    public class PVUEActionsServerUpdateBans : FsmStateAction
    {
        #region Properties

        /// <summary>
        /// Holds WeltaLin wrapper objects rather than PlayFab requests. OnEnter takes the
        /// PlayFab request out of each wrapper through its updateBanRequest field.
        /// </summary>
        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UpdateBanRequest), "", 0, 0, 65536)]
        [Tooltip("List of bans to be updated. Maximum 100.")]
        public FsmArray bans;


        /// <summary>
        /// Replaced on every success by a new array sized to the server's reply. After a failure it
        /// keeps its previous contents.
        /// </summary>
        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(WeltaLin.ServerModels.BanInfo), "", 0, 0, 65536)]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Unwraps the ban list, sends it in a single call, and on success wraps each returned ban
        /// record so it can sit in an FsmArray.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            WeltaLin.ServerModels.UpdateBanRequest[] bansBaseInput = Array.ConvertAll(bans.Values, v => v as WeltaLin.ServerModels.UpdateBanRequest);
            PlayFab.ServerModels.UpdateBanRequest[] bansInput = new PlayFab.ServerModels.UpdateBanRequest[bansBaseInput.Length];

            // Keeps positions aligned: three wrappers become a three-entry Bans list in the same
            // order, entry i taken from wrapper i.
            for (int i = 0; i < bansBaseInput.Length; i++)
            {
                bansInput[i] = bansBaseInput[i].updateBanRequest;
            }

            PlayFab.ServerModels.UpdateBansRequest request = new PlayFab.ServerModels.UpdateBansRequest
            {
                Bans = new System.Collections.Generic.List<PlayFab.ServerModels.UpdateBanRequest>(bansInput)
            };
            // The reply's BanData is a list, and its Count sets the size of the output array built
            // below.
            PlayFabServerAPI.UpdateBans(request, (result) =>
            {
                WeltaLin.ServerModels.BanInfo[] results = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];

                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // Every success creates a new ScriptableObject per ban. Instances held by the
                    // earlier banData array are not reused.
                    results[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
                    results[i].banInfo = result.BanData[i];
                }

                // Assigning Values swaps the whole array in one step, so readers never see a
                // partly filled result.
                banData.Values = results;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Updating Bans was successful! (Server)");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Updating Bans (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    #endregion

    #endregion

    //----------------------------Playstream------------------------------

    #region PlayStream

    //-------------------------------Events---------------------------

    #region Events

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Writes a character-based event into PlayStream.")]
    public class PVUEActionsServerWriteCharacterEvent : FsmStateAction
    {
        #region Properties

        /// <summary>
        /// Both IDs are required and go straight into the request. The body is built from the two
        /// key and value arrays below.
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [RequiredField]
        [Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
        public FsmString eventName;

        [Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
        public FsmString timeStamp;

        /// <summary>
        /// Matched to Body_Values by index, so key i names value i. The length of Body_Keys sets
        /// how many entries the body gets.
        /// </summary>
        [Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Body_Keys;

        /// <summary>
        /// Needs at least as many items as Body_Keys. Items beyond the key count are unwrapped but
        /// never placed in the body.
        /// </summary>
        [Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
        [ArrayEditor(VariableType.Object, "", 0, 0, 65536)]
        public FsmArray Body_Values;


        [ActionSection("Response Properties")]

        [Tooltip("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
        public FsmString eventID;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Unwraps the value array, pairs it with the keys into a dictionary, turns the timestamp
        /// text into an optional DateTime, then sends the event. All conversion errors surface
        /// here, before the request exists.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            Dictionary<string, object> jsonBody = new Dictionary<string, object>();

            // Values arrive as WeltaLin.JsonObject wrappers and are unwrapped, so the body
            // dictionary holds PlayFab's own JsonObject type. An element of another type becomes
            // null, and unwrapping it throws.
            WeltaLin.JsonObject[] BodyValuesBaseInput = Array.ConvertAll(Body_Values.Values, v => v as WeltaLin.JsonObject);
            PlayFab.Json.JsonObject[] BodyValuesInput = new PlayFab.Json.JsonObject[BodyValuesBaseInput.Length];

            // Runs over the value count, not the key count, so every value is unwrapped whether or
            // not a key refers to it.
            for (int i = 0; i < BodyValuesInput.Length; i++)
            {
                BodyValuesInput[i] = new PlayFab.Json.JsonObject();
                BodyValuesInput[i] = BodyValuesBaseInput[i].jsonObject;
            }

            // Example: keys ["score","level"] with two wrapped values give {score: first value,
            // level: second value}. A repeated key, or a non-string key (the as cast makes it
            // null), makes Dictionary.Add throw. Fewer values than keys throws
            // IndexOutOfRangeException. Each of these happens before the request is sent, and none
            // of them fires errorEvent.
            for (int i = 0; i < Body_Keys.Values.Length; i++)
            {
                jsonBody.Add(Body_Keys.Values[i] as string, BodyValuesInput[i]);
            }

            // Empty timestamp text sends null. Any other text is parsed by Convert.ToDateTime
            // using the current culture, and text it cannot parse throws FormatException in
            // OnEnter, so no request is sent.
            WriteServerCharacterEventRequest request = new WriteServerCharacterEventRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = jsonBody
            };
            PlayFabServerAPI.WriteCharacterEvent(
            request,
            (result) =>
            {
                // Written only on success. After a failure, eventID keeps whatever value it held
                // before.
                eventID.Value = result.EventId;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Writing Character Event was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Writing Character Event (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    /// <summary>
    /// Follows the same flow as the character event action, with no character ID. Its body values
    /// are unwrapped from their JsonObject wrappers in the same way.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Writes a player-based event into PlayStream.")]
    public class PVUEActionsServerWritePlayerEvent : FsmStateAction
    {
        #region Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
        public FsmString eventName;

        [Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
        public FsmString timeStamp;

        [Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Body_Keys;

        [Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
        [ArrayEditor(VariableType.Object, "", 0, 0, 65536)]
        public FsmArray Body_Values;


        [ActionSection("Response Properties")]

        [Tooltip("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
        public FsmString eventID;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Builds the body dictionary, converts the optional timestamp, and sends the player event.
        /// Like the character event, it raises conversion and dictionary errors synchronously
        /// inside OnEnter.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            Dictionary<string, object> jsonBody = new Dictionary<string, object>();
            // Each value is unwrapped from its WeltaLin.JsonObject wrapper, so the body holds
            // PlayFab's own JsonObject values. The key rules match the character event: keys pair
            // with values by index, a repeated or null key throws, and too few values throws.
            for (int i = 0; i < Body_Keys.Values.Length; i++)
            {
                jsonBody.Add(Body_Keys.Values[i] as string, (Body_Values.Values[i] as WeltaLin.JsonObject).jsonObject);
            }

            // The timestamp uses the same rule as the character event: empty text sends null, and
            // other text must parse or OnEnter throws FormatException.
            WriteServerPlayerEventRequest request = new WriteServerPlayerEventRequest
            {
                PlayFabId = playfabID.Value,
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = jsonBody
            };
            PlayFabServerAPI.WritePlayerEvent(
            request,
            (result) =>
            {
                // Filled only on success, from the ID the service assigned to the written event.
                eventID.Value = result.EventId;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Writing Player Event was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Writing Player Event (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    /// <summary>
    /// Follows the same pattern as the player event action, sending a title-level event whose body
    /// values are unwrapped from their JsonObject wrappers.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Writes a title-based event into PlayStream.")]
    public class PVUEActionsServerWriteTitleEvent : FsmStateAction
    {
        #region Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
        public FsmString eventName;

        [Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
        public FsmString timeStamp;

        /// <summary>
        /// Matched to Body_Values by index, exactly as in the player event action. Duplicate or
        /// null keys throw when the dictionary is built.
        /// </summary>
        [Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Body_Keys;

        [Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
        [ArrayEditor(VariableType.Object, "", 0, 0, 65536)]
        public FsmArray Body_Values;


        [ActionSection("Response Properties")]

        [Tooltip("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
        public FsmString eventID;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Builds the body from the unwrapped values and the optional timestamp, then sends a
        /// title event. On success it stores the returned event ID.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            Dictionary<string, object> jsonBody = new Dictionary<string, object>();
            for (int i = 0; i < Body_Keys.Values.Length; i++)
            {
                jsonBody.Add(Body_Keys.Values[i] as string, (Body_Values.Values[i] as WeltaLin.JsonObject).jsonObject);
            }

            // The request carries only the event name, the optional time and the body dictionary
            // built above.
            WriteTitleEventRequest request = new WriteTitleEventRequest
            {
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = jsonBody
            };
            PlayFabServerAPI.WriteTitleEvent(
            request,
            (result) =>
            {
                // Holds the service-assigned ID of the event just written. After a failure it is
                // left unchanged.
                eventID.Value = result.EventId;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Writing Title Event was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Writing Title Event (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    #endregion

    #endregion

    //-------------------------------Players-----------------------------

    #region Players

    //-------------------------------Authentication-------------------

    #region Authentication

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Validated a client's session ticket, and if successful, returns details for that user.")]
    public class PVUEActionsServerAuthenticateSessionTicket : FsmStateAction
    {
        #region Properties

        /// <summary>
        /// The ticket text is the only input, and it is sent to the service as it stands.
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Session ticket as issued by a PlayFab client login API..")]
        public FsmString sessionTicket;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Success is signalled only by Finish and failure only by errorEvent, so a state machine
        /// branches on ticket validity through those two transitions alone.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            PlayFab.ServerModels.AuthenticateSessionTicketRequest request = new PlayFab.ServerModels.AuthenticateSessionTicketRequest
            {
                SessionTicket = sessionTicket.Value
            };
            PlayFabServerAPI.AuthenticateSessionTicket(request, (result) =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Authenticating Session Ticket was successful!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Authenticating Session Ticket! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    #endregion

    //-------------------------------Data--------------------------------

    #region Data

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the character which is readable and writable by the client.")]
    public class PVUEActionsServerGetCharacterData : FsmStateAction
    {
        #region Properties

        /// <summary>
        /// The character ID is required. The player ID, the key filter and the version threshold
        /// shape which data comes back.
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
        public FsmString playfabID;

        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray keys;

        /// <summary>
        /// Converted to an unsigned value in OnEnter, so it must be zero or more. A negative value
        /// throws OverflowException before the request is built.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        /// <summary>
        /// All four response variables are written together in the success callback and left
        /// untouched on failure.
        /// </summary>
        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;

        /// <summary>
        /// Filled in the same pass and from the same dictionary as Data_Values, so entry i here is
        /// the key for record i there.
        /// </summary>
        [Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord), "", 0, 0, 65536)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Turns the key filter and version into a request, then unpacks the returned dictionary
        /// into parallel key and record arrays, wrapping each record.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            // An empty keys array leaves Keys null instead of sending an empty list. Each element
            // of a non-empty array is copied as a string.
            List<string> keysInput = null;
            if (keys.Values.Length > 0)
            {
                keysInput = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }

            GetCharacterDataRequest request = new GetCharacterDataRequest
            {
                CharacterId = characterID.Value,
                PlayFabId = playfabID.Value,
                Keys = keysInput,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };
            PlayFabServerAPI.GetCharacterData(request, (result) =>
            {
                characterIDResponse.Value = result.CharacterId;

                // A Dictionary's Keys and Values enumerate in matching order, which keeps the two
                // output arrays aligned. A reply holding keys a and b gives Data_Keys [a, b] and
                // Data_Values wrapping the records for a and b in that order.
                List<string> BodyKeysInput = new List<string>(result.Data.Keys);
                Data_Keys.Values = BodyKeysInput.ToArray() as string[];

                List<PlayFab.ServerModels.UserDataRecord> BodyValuesInput = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                // Sized by Data.Count, so a reply with no entries gives empty key and record
                // arrays rather than leaving the old ones in place.
                WeltaLin.ServerModels.UserDataRecord[] BodyValues = new WeltaLin.ServerModels.UserDataRecord[result.Data.Count];

                for (int i = 0; i < BodyValuesInput.Count; i++)
                {
                    // A new wrapper object is created for every record on every success.
                    BodyValues[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    BodyValues[i].userDataRecord = BodyValuesInput[i];
                }

                Data_Values.Values = BodyValues;

                // DataVersion arrives unsigned and is converted for the FsmInt, so 7 stays 7. A
                // version above int.MaxValue would throw OverflowException inside the callback,
                // before Finish is reached.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Character Data was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Character Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    /// <summary>
    /// Uses the same request type, the same unpacking and the same output variables as the
    /// character data action. Only the server method called differs.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the character which is readable and writable by the client.")]
    public class PVUEActionsServerGetCharacterInternalData : FsmStateAction
    {
        #region Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
        public FsmString playfabID;

        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray keys;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;

        [Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord), "", 0, 0, 65536)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Same steps as the character data action: an optional key filter, an unsigned version
        /// threshold, then the reply dictionary unpacked into aligned key and wrapped-record
        /// arrays.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            // Null Keys stands for no filter. A non-empty array must hold strings for the cast to
            // succeed.
            List<string> keysInput = null;
            if (keys.Values.Length > 0)
            {
                keysInput = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }

            GetCharacterDataRequest request = new GetCharacterDataRequest
            {
                CharacterId = characterID.Value,
                PlayFabId = playfabID.Value,
                Keys = keysInput,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };
            PlayFabServerAPI.GetCharacterInternalData(request, (result) =>
            {
                characterIDResponse.Value = result.CharacterId;

                // The key and record arrays come from the same dictionary, so their matching
                // enumeration order keeps index i paired.
                List<string> BodyKeysInput = new List<string>(result.Data.Keys);
                Data_Keys.Values = BodyKeysInput.ToArray() as string[];

                List<PlayFab.ServerModels.UserDataRecord> BodyValuesInput = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] BodyValues = new WeltaLin.ServerModels.UserDataRecord[result.Data.Count];

                for (int i = 0; i < BodyValuesInput.Count; i++)
                {
                    BodyValues[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    BodyValues[i].userDataRecord = BodyValuesInput[i];
                }

                Data_Values.Values = BodyValues;

                // Converted from unsigned to signed for the FsmInt. Values above int.MaxValue
                // throw inside the callback.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Character Internal Data was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Character Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    /// <summary>
    /// Same request and unpacking as the two other character-data actions, but it calls
    /// GetCharacterReadOnlyData, and here playfabID is marked required.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the character which can only be read by the client.")]
    public class PVUEActionsServerGetCharacterReadOnlyData : FsmStateAction
    {
        #region Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray keys;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;

        [Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord), "", 0, 0, 65536)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Builds the shared character-data request and unpacks the read-only reply into the same
        /// aligned output arrays and version variable.
        /// </summary>
        public override void OnEnter()
        {
            #region Code

            List<string> keysInput = null;
            // An empty key list sends null Keys. A non-empty list is copied into a new List of
            // strings.
            if (keys.Values.Length > 0)
            {
                keysInput = new List<string>(Array.ConvertAll(keys.Values, v => v as string));
            }

            GetCharacterDataRequest request = new GetCharacterDataRequest
            {
                CharacterId = characterID.Value,
                PlayFabId = playfabID.Value,
                Keys = keysInput,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };
            // The success callback overwrites characterIDResponse, both data arrays and
            // dataVersion in one pass before calling Finish.
            PlayFabServerAPI.GetCharacterReadOnlyData(request, (result) =>
            {
                characterIDResponse.Value = result.CharacterId;

                // Keys and values are read from one dictionary whose enumeration orders match, so
                // Data_Keys[i] names the record wrapped in Data_Values[i].
                List<string> BodyKeysInput = new List<string>(result.Data.Keys);
                Data_Keys.Values = BodyKeysInput.ToArray() as string[];

                List<PlayFab.ServerModels.UserDataRecord> BodyValuesInput = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] BodyValues = new WeltaLin.ServerModels.UserDataRecord[result.Data.Count];

                for (int i = 0; i < BodyValuesInput.Count; i++)
                {
                    BodyValues[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    BodyValues[i].userDataRecord = BodyValuesInput[i];
                }

                Data_Values.Values = BodyValues;

                // Uses the same unsigned-to-signed conversion as the other data actions, so a
                // version above int.MaxValue throws OverflowException.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Character Read Only Data was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Character Read Only Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }

        #endregion
    }

    #endregion

    #endregion

}

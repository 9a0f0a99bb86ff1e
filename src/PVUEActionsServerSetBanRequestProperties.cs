/*
 * Turns a list of ban entries filled in the inspector into an array of WeltaLin BanRequest
 * wrappers and stores it in banResults. Each BanRequests element supplies the user ID, addresses,
 * reason and an optional duration. OnEnter copies these field by field into each wrapped request
 * and finishes. The action only prepares data and sends nothing.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Ban Request properties and stores it.")]
    public class PVUEActionsServerSetBanRequestProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public BanRequests[] bans;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(BanRequest))]
        [Tooltip("Result of ban requests to be applied.")]
        public FsmArray banResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            BanRequest[] result = new BanRequest[bans.Length];

            for (int i = 0; i < bans.Length; i++)
            {
                // Fields are set through the wrapper's banRequest right after CreateInstance, so
                // the wrapper must create that inner object itself.
                result[i] = UnityEngine.ScriptableObject.CreateInstance<BanRequest>();
                result[i].banRequest.PlayFabId = bans[i].playfabID.Value;
                result[i].banRequest.IPAddress = bans[i].IPAddress.Value;
                result[i].banRequest.MACAddress = bans[i].MACAddress.Value;
                result[i].banRequest.Reason = bans[i].reason.Value;
                // A blank (zero) duration leaves DurationInHours unset, for a permanent ban.
                // Convert.ToUInt32 throws OverflowException for a negative value. For example, 24
                // becomes 24 hours.
                result[i].banRequest.DurationInHours = bans[i].durationInHours.Value == 0 ? (uint?)null : Convert.ToUInt32(bans[i].durationInHours.Value);
            }
            // Assigned after the loop, so a conversion that throws inside it leaves banResults as
            // it was.
            banResults.Values = result;
            Finish();
        }

        /// <summary>
        /// Holds one ban's inspector inputs. It is a separate type from the WeltaLin BanRequest
        /// wrapper it is copied into.
        /// </summary>
        public class BanRequests
        {
            [RequiredField]
            [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
            public FsmString playfabID;

            [RequiredField]
            [Tooltip("IP address to be banned. May affect multiple players.")]
            public FsmString IPAddress;

            [Tooltip("MAC address to be banned. May affect multiple players.")]
            public FsmString MACAddress;

            [Tooltip("The reason for this ban. Maximum 140 characters.")]
            public FsmString reason;

            /// <summary>
            /// OnEnter reads 0 here as blank; any positive count of hours is passed on unchanged.
            /// </summary>
            [Tooltip("The duration in hours for the ban. Leave this blank for a permanent ban.")]
            public FsmInt durationInHours;
        }
    }
}

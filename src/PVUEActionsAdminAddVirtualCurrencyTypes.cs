using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Adds one or more virtual currencies to the set defined for the title.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds one or more virtual currencies to the set defined for the title. Virtual Currencies have a maximum value of 2,147,483,647 when granted to a player. Any value over that will be discarded.")]
    public class PVUEActionsAdminAddVirtualCurrencyTypes : FsmStateAction
    {
        /// <summary>
        /// virtualCurrencies is a plain array of nested objects, not an Fsm variable. It can only
        /// be filled in the inspector, not bound to graph variables.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.
        /// </summary>
        [RequiredField]
        [Tooltip("List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.")]
        public VirtualCurrencyTypes[] virtualCurrencies;

        #region Configuration Parameters

        [ActionSection("Miscellaneous Properties")]

        /// <summary>
        /// Gets the error string fired.
        /// </summary>
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Turn on the provide the debug info.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fire this event when a Login error is received.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        #region Execution Code

        /// <summary>
        /// Each entry maps field for field onto one VirtualCurrencyData, keeping the inspector
        /// order. An empty array sends an empty list.
        /// </summary>
        public override void OnEnter()
        {
            // Co-Relate our Virtual Currency List
            VirtualCurrencyData[] VCDatas = new VirtualCurrencyData[this.virtualCurrencies.Length];
            for (int store = 0; store < VCDatas.Length; store++)
            {
                VCDatas[store] = new VirtualCurrencyData();
                // All five values are read from every entry, so each entry's FsmString and FsmInt
                // fields must be set rather than null.
                VCDatas[store].CurrencyCode = this.virtualCurrencies[store].currencyCode.Value;
                VCDatas[store].DisplayName = this.virtualCurrencies[store].displayName.Value;
                // InitialDeposit, RechargeRate and RechargeMax are ints, each capped at
                // 2,147,483,647 by type.
                VCDatas[store].InitialDeposit = this.virtualCurrencies[store].initialDeposit.Value;
                VCDatas[store].RechargeRate = this.virtualCurrencies[store].rechargeRate.Value;
                VCDatas[store].RechargeMax = this.virtualCurrencies[store].rechargeMax.Value;
            }

            // Prepare our Request
            var Request = new AddVirtualCurrencyTypesRequest
            {
                /// List of virtual currencies to add to title.
                VirtualCurrencies = new List<VirtualCurrencyData>(VCDatas)
            };

            PlayFabAdminAPI.AddVirtualCurrencyTypes(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Only the success message depends on log.
                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Adding Virtual Currency Types was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Errors are logged unconditionally and routed through errorEvent.
                    UnityEngine.Debug.Log("PVUELog - There was an error Adding Virtual Currency Types! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion

        /// <summary>
        /// Serves only as a holder for one currency's fields. It derives from FsmStateAction but
        /// defines no OnEnter of its own.
        /// </summary>
        public class VirtualCurrencyTypes : FsmStateAction
        {
            /// <summary>
            /// Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').
            /// </summary>
            [RequiredField]
            [Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').")]
            public FsmString currencyCode;

            /// <summary>
            /// Friendly name to show in the developer portal, reports, etc.
            /// </summary>
            [Tooltip("Friendly name to show in the developer portal, reports, etc.")]
            public FsmString displayName;

            /// <summary>
            /// Amount to automatically grant users upon first login to the title.
            /// </summary>
            [Tooltip("Amount to automatically grant users upon first login to the title.")]
            public FsmInt initialDeposit;

            /// <summary>
            /// Rate at which the currency automatically be added to over time, in units per day (24 hours).
            /// </summary>
            [Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours).")]
            public FsmInt rechargeRate;

            /// <summary>
            /// Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).
            /// </summary>
            [Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).")]
            public FsmInt rechargeMax;
        }
    }
}

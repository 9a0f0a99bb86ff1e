/*
 * Deletes the given virtual currencies from the title by converting each wrapped currency record
 * into a new PlayFab model and sending the list to the admin API. OnEnter does the conversion
 * synchronously before the call. The success callback optionally logs and calls Finish. The error
 * callback logs, stores the error text in error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes one or more virtual currencies from the set defined for the title.")]
    public class PVUEActionsAdminRemoveVirtualCurrencyTypes : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("List of virtual currency names defined for this title.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
        public FsmArray virtualCurrencyDatas;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Each element is cast to the wrapper type; an element of any other runtime type
            // throws before a request is sent.
            WeltaLin.AdminModels.VirtualCurrencyData[] arg = System.Array.ConvertAll(virtualCurrencyDatas.Values, v => (WeltaLin.AdminModels.VirtualCurrencyData)v);

            // There is one output slot per wrapper, so an empty input sends an empty currency
            // list, and two wrappers give two entries in the same order.
            PlayFab.AdminModels.VirtualCurrencyData[] array = new PlayFab.AdminModels.VirtualCurrencyData[arg.Length];

            for (int i = 0; i < array.Length; i++)
            {
                // Copying the five fields into new objects means the request holds its own records
                // rather than the ones the wrappers hold.
                array[i] = new PlayFab.AdminModels.VirtualCurrencyData();
                // Each wrapper's virtualCurrencyData must be non-null, since its fields are read
                // directly.
                array[i].CurrencyCode = arg[i].virtualCurrencyData.CurrencyCode;
                array[i].DisplayName = arg[i].virtualCurrencyData.DisplayName;
                array[i].InitialDeposit = arg[i].virtualCurrencyData.InitialDeposit;
                array[i].RechargeRate = arg[i].virtualCurrencyData.RechargeRate;
                array[i].RechargeMax = arg[i].virtualCurrencyData.RechargeMax;
            }

            PlayFab.AdminModels.RemoveVirtualCurrencyTypesRequest request = new PlayFab.AdminModels.RemoveVirtualCurrencyTypesRequest
            {
                VirtualCurrencies = new List<PlayFab.AdminModels.VirtualCurrencyData>(array)
            };

            PlayFab.PlayFabAdminAPI.RemoveVirtualCurrencyTypes(request, (PlayFab.AdminModels.BlankResult result) =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Removing Virtual Currency Types was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Adding Virtual Currency Types! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}

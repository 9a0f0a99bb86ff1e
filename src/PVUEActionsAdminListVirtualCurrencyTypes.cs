/*
 * Lists every virtual currency the title defines and stores the returned PlayFab currency records,
 * each wrapped in a ScriptableObject, in one PlayMaker array. OnEnter sends an empty request. The
 * success callback wraps the returned list into a new array, optionally logs and calls Finish. The
 * error callback logs the error, stores it in error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retuns the list of all defined virtual currencies for the title.")]
    public class PVUEActionsAdminListVirtualCurrencyTypes : FsmStateAction
    {

        [ActionSection("Response Properties")]

        [RequiredField]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
        [Tooltip("List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.")]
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
            // The request has no fields to fill, so this action takes no inputs.
            ListVirtualCurrencyTypesRequest request = new ListVirtualCurrencyTypesRequest();

            PlayFab.PlayFabAdminAPI.ListVirtualCurrencyTypes(request, (ListVirtualCurrencyTypesResult result) =>
            {

                // The array is sized from the list count and filled in list order by the running
                // index: with two currencies returned, slots 0 and 1 hold them in that order, and
                // an empty list yields a zero-length array.
                WeltaLin.AdminModels.VirtualCurrencyData[] shuffleArray = new WeltaLin.AdminModels.VirtualCurrencyData[result.VirtualCurrencies.Count];
                int iHolder = 0;

                foreach (VirtualCurrencyData eachItem in result.VirtualCurrencies)
                {
                    shuffleArray[iHolder] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.VirtualCurrencyData>();
                    shuffleArray[iHolder].virtualCurrencyData = eachItem;
                    iHolder++;
                }

                // Each PlayFab model is wrapped in a ScriptableObject, as in the store and
                // drop-table actions.
                virtualCurrencyDatas.Values = shuffleArray;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Listing Virtual Currency Types was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Listing Virtual Currency Types! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}

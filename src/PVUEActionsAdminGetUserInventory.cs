using System.Collections.Generic;
using WeltaLin.AdminModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the specified user's current inventory of virtual goods.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the specified user's current inventory of virtual goods.")]
    public class PVUEActionsAdminGetUserInventory : FsmStateAction
    {
        #region Request Parameters

        [ActionSection("Request Properties")]

        /// <summary>
        /// Unique PlayFab assigned ID of the user on whom the operation will be performed
        /// </summary>
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;


        #endregion

        #region Response Parameters

        /// <summary>
        /// Every field here is filled only on success. The inventory and currency arrays are
        /// replaced whole each time, never merged with earlier contents.
        /// </summary>
        [ActionSection("Response Properties")]

        /// <summary>
        /// Unique PlayFab assigned ID of the user on whom the operation will be performed.
        /// </summary>
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString thePlayfabID;

        /// <summary>
        /// Array of inventory items belonging to the user. 
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ItemInstance))]
        [Tooltip("Array of inventory items belonging to the user. (Read Only)")]
        public FsmArray inventory;

        /// <summary>
        /// Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. 
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Keys;

        /// <summary>
        /// Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. 
        /// </summary>
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Values;

        /// <summary>
        /// Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyRecharge_Keys;

        /// <summary>
        /// Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyRechargeTime))]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyRecharge_Values;

        #endregion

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
        /// An empty inventory or currency set yields zero-length arrays rather than null.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new GetUserInventoryRequest
            {
                /// Unique PlayFab assigned ID of the user on whom the operation will be performed.
                PlayFabId = playfabID.Value
            };

            PlayFabAdminAPI.GetUserInventory(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result.
                    thePlayfabID.Value = result.PlayFabId;

                    // Each SDK ItemInstance is wrapped in a new ScriptableObject so the array
                    // holds the element type declared in ArrayEditor. A fresh set of wrappers is
                    // created on every success, and nothing here destroys the previous set.
                    var InventoryFixed = new WeltaLin.AdminModels.ItemInstance[result.Inventory.Count];
                    for (var i = 0; i < result.Inventory.Count; i++)
                    {
                        InventoryFixed[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.ItemInstance>();
                        InventoryFixed[i].itemInstance = result.Inventory[i];
                    }
                    inventory.Values = InventoryFixed;

                    // Keys and Values of the same Dictionary enumerate in matching order. So index
                    // i of VirtualCurrency_Keys pairs with index i of VirtualCurrency_Values, and
                    // the recharge arrays pair the same way. Reordering one list without the other
                    // breaks the pairing.
                    List<string> Virtual_Keys = new List<string>(result.VirtualCurrency.Keys);
                    List<int> Virtual_Values = new List<int>(result.VirtualCurrency.Values);
                    List<string> Recharge_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                    List<PlayFab.AdminModels.VirtualCurrencyRechargeTime> Recharge_Values = new List<PlayFab.AdminModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                    // FsmArray.Values is object[], so this string[] is stored through array
                    // covariance. Writing a non-string element into it later throws
                    // ArrayTypeMismatchException.
                    VirtualCurrency_Keys.Values = Virtual_Keys.ToArray();
                    // An int[] cannot be assigned to object[], so the balances go into a plain
                    // object[] one at a time, each boxed.
                    VirtualCurrency_Values.Values = new object[Virtual_Values.Count];
                    for (var i = 0; i < Virtual_Values.Count; i++)
                    {
                        VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(Virtual_Values[i]);
                    }

                    VirtualCurrencyRecharge_Keys.Values = Recharge_Keys.ToArray();
                    // The array is sized from the dictionary count, which equals
                    // Recharge_Values.Count, so Recharge_Values[i] below stays in range.
                    var RechargeValuesFixed = new WeltaLin.AdminModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                    for (var i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                    {
                        RechargeValuesFixed[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.VirtualCurrencyRechargeTime>();
                        RechargeValuesFixed[i].virtualCurrencyRechargeTime = Recharge_Values[i];
                    }
                    VirtualCurrencyRecharge_Values.Values = RechargeValuesFixed;

                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Getting User Inventory was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Finish is not called on failure. The state moves on only through errorEvent,
                    // and the output arrays keep their previous contents.
                    UnityEngine.Debug.Log("PVUELog - There was an error getting the User's Inventory! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}

/*
 * Picks one currency recharge entry out of an array and copies its parts into PlayMaker variables.
 * OnEnter reads the element at the index, casts it to the WeltaLin wrapper and writes the seconds
 * left, next recharge time and cap from the inner entry. It stores the wrapper itself in an object
 * variable and finishes in the same call.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Virtual Current Recharge Time properties using given index.")]
    public class PVUEActionsClientGetVirtualCurrencyRechargeTimePropertiesFromIndex : FsmStateAction
    {
        #region Request

        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Recharge Time values for virtual currencies.")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
        public FsmArray VirtualCurrencyRechargeTime;
        /// <summary>
        /// Zero-based and unchecked: with two entries only 0 and 1 work, and any other value makes
        /// the array access throw.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        #endregion

        #region Results

        [ActionSection("Response Properties")]
        [Tooltip("Time remaining (in seconds) before the next recharge increment of the virtual currency. (Read Only)")]
        public FsmInt secondsToReCharge;
        [Tooltip("Server timestamp in UTC indicating the next time the virtual currency will be incremented. (Read Only)")]
        public FsmString rechargeTime;
        [Tooltip("Maximum value to which the regenerating currency will automatically increment. Note that it can exceed this value through use of the AddUserVirtualCurrency API call. However, it will not regenerate automatically until it has fallen below this value. (Read Only)")]
        public FsmInt rechargeMax;

        [Tooltip("Store the current Virtual Currency Recharge Time Info.")]
        [ObjectType(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
        [UIHint(UIHint.Variable)]
        public FsmObject storeVirtualCurrentTime;

        #endregion

        #region Misc

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        public override void OnEnter()
        {
            // Inside this class the simple name VirtualCurrencyRechargeTime means the array field,
            // so the wrapper type must keep its namespace. An element of another type casts to
            // null, and the next line then throws.
            var temp = VirtualCurrencyRechargeTime.Values[index.Value] as WeltaLin.ClientModels.VirtualCurrencyRechargeTime;
            var info = temp.virtualCurrencyRechargeTime;

            secondsToReCharge.Value = info.SecondsToRecharge;
            // The time becomes text through ToString, so its format follows the current culture.
            rechargeTime.Value = info.RechargeTime.ToString();
            rechargeMax.Value = info.RechargeMax;
            storeVirtualCurrentTime.Value = temp;

            Finish();
        }
    }
}

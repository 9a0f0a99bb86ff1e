/*
 * Unwraps a virtual currency recharge record held in a state-machine object variable and copies
 * its seconds to recharge, next recharge time and recharge maximum into separate variables, then
 * finishes immediately.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Retrieves the Virtual Currency Time properties.")]
  public class PVUEActionsClientGetVirtualCurrencyRechargeTimeProperties : FsmStateAction
  {
    /// <summary>
    /// The input holds one recharge record wrapper, not an array. Its inner
    /// virtualCurrencyRechargeTime carries the values, and a null or differently typed object makes
    /// OnEnter throw.
    /// </summary>
    [ActionSection("Request Properties")]

    [UIHint(UIHint.Variable)]
    [Tooltip("Array of Recharge Time values for virtual currencies.")]
    [ObjectType(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
    public FsmObject VirtualCurrencyRechargeTime;

    [ActionSection("Response Properties")]

    [Tooltip("Time remaining (in seconds) before the next recharge increment of the virtual currency. (Read Only)")]
    public FsmInt secondsToReCharge;

    [Tooltip("Server timestamp in UTC indicating the next time the virtual currency will be incremented. (Read Only)")]
    public FsmString rechargeTime;

    [Tooltip("Maximum value to which the regenerating currency will automatically increment. Note that it can exceed this value through use of the AddUserVirtualCurrency API call. However, it will not regenerate automatically until it has fallen below this value. (Read Only)")]
    public FsmInt rechargeMax;

    [ActionSection("Miscellaneous Properties")]

    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip ("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      var _properties = (WeltaLin.ClientModels.VirtualCurrencyRechargeTime)VirtualCurrencyRechargeTime.Value;
      var _info = _properties.virtualCurrencyRechargeTime;

      // The two counts are copied unchanged as whole numbers, so 90 seconds remaining is stored as
      // 90. No countdown is kept, and the output stays at 90 until the action runs again.
      secondsToReCharge.Value = _info.SecondsToRecharge;
      // The timestamp is turned into text by concatenation, giving an empty string if it is null.
      rechargeTime.Value = _info.RechargeTime + "";
      rechargeMax.Value = _info.RechargeMax;

      Finish ();
    }
  }
}

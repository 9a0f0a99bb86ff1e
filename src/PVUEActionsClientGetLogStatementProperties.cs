/*
 * Reads one wrapped log statement from a PlayMaker object variable and copies its level, message
 * and data into FSM variables when the state is entered. OnEnter unwraps the WeltaLin LogStatement
 * to the PlayFab model it holds, assigns the three outputs, then calls Finish so the action
 * completes at once.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Log statement.")]
    public class PVUEActionsClientGetLogStatementProperties : FsmStateAction {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ObjectType(typeof(LogStatement)), Tooltip("The log statement.")]
        public FsmObject logStatement;
        [ActionSection("Response Properties")]
        [Tooltip("'Debug', 'Info', or 'Error'")]
        public FsmString level;
        public FsmString message;
        [Tooltip("Optional object accompanying the message as contextual information.")]
        public FsmObject data;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter() {
            // The as cast gives null when the variable holds something other than a LogStatement,
            // and the next line dereferences the result, so the variable must hold one.
            LogStatement _LogStatement = this.logStatement.Value as LogStatement;
            PlayFab.ClientModels.LogStatement _logStatement = _LogStatement.logStatement;

            // Response Properties
            this.level.Value = _logStatement.Level;
            this.message.Value = _logStatement.Message;
            // This is an explicit cast: a null Data stays null, and any value that is not a
            // UnityEngine.Object throws InvalidCastException.
            this.data.Value = (UnityEngine.Object)_logStatement.Data;

            Finish();
        }
    }
}

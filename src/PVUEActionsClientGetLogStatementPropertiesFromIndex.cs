/*
 * Picks one wrapped log statement out of a PlayMaker array by index, copies its level, message and
 * data into FSM variables, and also stores the picked wrapper itself. OnEnter indexes the array,
 * unwraps the PlayFab model, fills the outputs and calls Finish, which is the work of the
 * single-object log statement action plus the lookup.
 */
using System;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Log Statement properties using given index.")]
    public class PVUEActionsClientGetLogStatementPropertiesFromIndex : FsmStateAction {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(LogStatement))]
        [Tooltip("The log statements.")]
        public FsmArray logStatements;
        [Tooltip("The index of the item requested from the Payment Options.")]
        public FsmInt index;
        [ActionSection("Response Properties")]
        [Tooltip("'Debug', 'Info', or 'Error'")]
        public FsmString level;
        public FsmString message;
        [Tooltip("Optional object accompanying the message as contextual information.")]
        public FsmObject data;
        [UIHint(UIHint.Variable), ObjectType(typeof(LogStatement))]
        [Tooltip("Store the current Log Statement Info.")]
        public FsmObject storeLogStatement;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter() {
            // The index counts from zero: with three statements, 0 to 2 are valid and 3 throws
            // IndexOutOfRangeException. An element that is not a LogStatement becomes null here.
            LogStatement _logStatement = this.logStatements.Values[index.Value] as LogStatement;
            PlayFab.ClientModels.LogStatement _LogStatement = _logStatement.logStatement;

            // Response Properties
            this.level.Value = _LogStatement.Level;
            this.message.Value = _LogStatement.Message;
            this.data.Value = (UnityEngine.Object)_LogStatement.Data;
            // This stores the wrapper rather than the PlayFab model, so it fits an
            // ObjectType(LogStatement) variable such as the one the single-object action reads.
            this.storeLogStatement.Value = _logStatement;

            Finish();
        }
    }
}

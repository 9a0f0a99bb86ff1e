/*
 * Runs a CloudScript function for one player through the PlayFab server API and spreads the result
 * over PlayMaker variables. OnEnter builds one of two near-identical requests, which differ only
 * in whether FunctionParameter is set, and sends it; the state stays active until a callback runs.
 * The success callback copies the function name, revision, JSON-serialized return value, the log
 * entries split into three parallel arrays, and the usage counters, then finishes. The failure
 * callback stores the error code in error and fires errorEvent without finishing.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.Json;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Executes a CloudScript function, with the 'currentPlayerId' set to the PlayFab ID of the authenticated player.")]
	public class PVUEActionsServerExecuteCloudScript : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("The name of the CloudScript function to execute.")]
		public FsmString functionName;

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[Tooltip("Object that is passed in to the function as the first argument.")]
		public FsmObject functionParameter;

		[Tooltip("Option for which revision of the CloudScript to execute. 'Latest' executes the most recently created revision, 'Live' executes the current live, published revision, and 'Specific' executes the specified revision. The default value is 'Specific', if the SpeificRevision parameter is specified, otherwise it is 'Live'.")]
		public CloudScriptRevisionOption revisionSelection;

		[Tooltip("The specivic revision to execute, when RevisionSelection is set to 'Specific'.")]
		public FsmInt specificRevision;

		[Tooltip("Generate a 'player_executed_cloudscript' PlayStream event containing the results of the function execution and other contextual information. This event will show up in the PlayStream debugger console for the player in Game Manager.")]
		public bool generatePlayStream;

		//Response Outputs
		[ActionSection("Response Properties")]
		[Tooltip("The name of the function that executed.")]
		public FsmString functionNameResponse;

		[Tooltip("The revision of the CloudScript that executed.")]
		public FsmInt revision;

		[Tooltip("The object returned in string form from the CloudScript function, if any.")]
		public FsmString functionResult; //Object response!

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. 'Debug', 'Info', or 'Error'")]
		public FsmArray logsLevels;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. The log message.")]
		public FsmArray logsMessages;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. Optional object accompanying the message as contextual information.")]
		public FsmArray logsData;

		[Tooltip("The time it takes to execute.")]
		public FsmFloat executionTimeSecs;

		[Tooltip("The memory used during execution.")]
		public FsmInt memoryConsumedBytes;

		[Tooltip("Number of PlayFab API requests issued by the CloudScript function.")]
		public FsmInt apiRequestsIssued;

		[Tooltip("Number of external HTTP requests issued by the CloudScript function.")]
		public FsmInt httpRequestsIssued;

		[Tooltip("Point during the execution of the script at which the error occurred, if any.")]
		public FsmString errorStackTrace;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// When no parameter object is bound, the request is built in the else branch without
			// FunctionParameter.
			if (functionParameter.Value != null){

				// For Latest and Live the specific revision is forced to 0. This overwrites the
				// FSM variable itself, so a number left in it is not sent with a non-Specific
				// selection. With Specific the variable's value is sent unchanged, so 12 stays 12.
				if (revisionSelection == CloudScriptRevisionOption.Latest || revisionSelection == CloudScriptRevisionOption.Live){
					specificRevision.Value = 0;
				}

				var request = new ExecuteCloudScriptServerRequest
				{
					FunctionName = functionName.Value,
					PlayFabId = playfabID.Value,
					FunctionParameter = functionParameter.Value,
					RevisionSelection = revisionSelection,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};
				// The call returns at once and either callback runs later, so no output variable
				// has been set when OnEnter returns.
				PlayFabServerAPI.ExecuteCloudScript(request, (result) =>
				{
					functionNameResponse.Value = result.FunctionName;
					revision.Value = result.Revision;
					// FunctionResult is turned back into JSON text, so a returned object reaches
					// the graph as a string that it must parse itself.
					functionResult.Value = JsonWrapper.SerializeObject(result.FunctionResult);

					// The three log arrays are replaced by new arrays of the same length, so index
					// i in each refers to the same log entry. For example, three log entries give
					// three levels, three messages and three data objects, and no entries give
					// three empty arrays.
					logsLevels.Values = new string[result.Logs.Count];
					logsMessages.Values = new string[result.Logs.Count];
					// Data entries are stored as plain objects with no conversion.
					logsData.Values = new object[result.Logs.Count];
					for (int i = 0; i < result.Logs.Count; i++){
						logsLevels.Values[i] = result.Logs[i].Level;
						logsMessages.Values[i] = result.Logs[i].Message;
						logsData.Values[i] = result.Logs[i].Data;
					}
					// The seconds value is narrowed to float to fit FsmFloat.
					executionTimeSecs.Value = Convert.ToSingle(result.ExecutionTimeSeconds);
					// Convert.ToInt32 throws OverflowException for a value above 2,147,483,647,
					// which would end the callback before Finish.
					memoryConsumedBytes.Value = Convert.ToInt32(result.MemoryConsumedBytes);
					apiRequestsIssued.Value = result.APIRequestsIssued;
					httpRequestsIssued.Value = result.HttpRequestsIssued;

					// A script error reaches this success callback inside the result, not the
					// failure callback, and only its stack trace is kept. When no error occurred,
					// errorStackTrace keeps whatever it held before.
					if (result.Error != null){
						errorStackTrace.Value = result.Error.StackTrace;
					}

					if (log){
						Debug.Log("PVUELog - Executing Cloud Script was successful!");
					}

					// Finish runs only on success; on failure, errorEvent is what leaves the
					// state.
					Finish();
				}, (errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});

			} else{
				// Same revision rule as the branch with a parameter.
				if (revisionSelection == CloudScriptRevisionOption.Latest || revisionSelection == CloudScriptRevisionOption.Live){
					specificRevision.Value = 0;
				}

				// FunctionParameter is left out here; every other field matches the first branch.
				var request = new ExecuteCloudScriptServerRequest
				{
					FunctionName = functionName.Value,
					PlayFabId = playfabID.Value,
					RevisionSelection = revisionSelection,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};
				PlayFabServerAPI.ExecuteCloudScript(request, (result) =>
				{
					functionNameResponse.Value = result.FunctionName;
					revision.Value = result.Revision;
					functionResult.Value = JsonWrapper.SerializeObject(result.FunctionResult);

					logsLevels.Values = new string[result.Logs.Count];
					logsMessages.Values = new string[result.Logs.Count];
					logsData.Values = new object[result.Logs.Count];
					for (int i = 0; i < result.Logs.Count; i++){
						logsLevels.Values[i] = result.Logs[i].Level;
						logsMessages.Values[i] = result.Logs[i].Message;
						logsData.Values[i] = result.Logs[i].Data;
					}
					executionTimeSecs.Value = Convert.ToSingle(result.ExecutionTimeSeconds);
					memoryConsumedBytes.Value = Convert.ToInt32(result.MemoryConsumedBytes);
					apiRequestsIssued.Value = result.APIRequestsIssued;
					httpRequestsIssued.Value = result.HttpRequestsIssued;

					if (result.Error != null){
						errorStackTrace.Value = result.Error.StackTrace;
					}

					if (log){
						Debug.Log("PVUELog - Executing Cloud Script was successful!");
					}

					Finish();
				}, (errorCall) =>
				{
					// This branch's log line also includes ErrorDetails, but the stored error
					// value is the same code text as in the other branch.
					Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'! The detail about the error is " + errorCall.ErrorDetails + "!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});

			}
		}    
	}
}

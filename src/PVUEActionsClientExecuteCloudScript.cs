/*
 * Runs a named server-side script function for the signed-in player and copies back everything the
 * server reports: function name, revision, JSON-encoded return value, log entries, resource counts
 * and any script stack trace. OnEnter first turns the FsmEnum into a CloudScriptRevisionOption and
 * zeroes the specific revision for Latest or Live. It then takes one of two nearly identical
 * branches: with a parameter object the request carries it, and without one FunctionParameter
 * stays unset. Both branches fill the outputs the same way and call Finish on success. On failure
 * both store the error code and fire errorEvent.
 */
using UnityEngine;
using System;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	// This action requires the user be authenticated and will take effect on the requesting client's user.
	
	// Implements: https://api.playfab.com/Documentation/Client/method/ExecuteCloudScript
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Executes a CloudScript function, with the 'currentPlayerId' set to the PlayFab ID of the authenticated player.")]

	public class PVUEActionsClientExecuteCloudScript : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The name of the CloudScript function to execute.")]
		public FsmString functionName;
		
		/// <summary>
		/// Optional; a null value selects the branch that leaves FunctionParameter out of the
		/// request.
		/// </summary>
		[Tooltip("Object that is passed in to the function as the first argument.")]
		public FsmObject functionParameter;
		
		[Tooltip("Option for which revision of the CloudScript to execute. 'Latest' executes the most recently created revision, 'Live' executes the current live, published revision, and 'Specific' executes the specified revision. The default value is 'Specific', if the SpeificRevision parameter is specified, otherwise it is 'Live'.")]
		[ObjectType(typeof(CloudScriptRevisionOption))]
		public FsmEnum revisionSelection;
		
		/// <summary>
		/// OnEnter overwrites this with 0 whenever the selection is Latest or Live, and the state
		/// machine sees that change after the action runs.
		/// </summary>
		[Tooltip("The specivic revision to execute, when RevisionSelection is set to 'Specific'.")]
		public FsmInt specificRevision;
		
		[Tooltip("Generate a 'player_executed_cloudscript' PlayStream event containing the results of the function execution and other contextual information. This event will show up in the PlayStream debugger console for the player in Game Manager.")]
		public bool generatePlayStream;

		
		[ActionSection("Response Properties")]
		
		[Tooltip("The name of the function that executed.")]
		public FsmString functionNameResponse;

		[Tooltip("The revision of the CloudScript that executed.")]
		public FsmInt revision;
		
		/// <summary>
		/// Holds the function's return value serialized back into JSON text, not the object itself.
		/// </summary>
		[Tooltip("The object returned in string form from the CloudScript function, if any.")]
		public FsmString functionResult;
		
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. 'Debug', 'Info', or 'Error'")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsLevels;
		
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. The log message.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsMessages;
		
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. Optional object accompanying the message as contextual information.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsData;
		
		[Tooltip("The time it takes to execute.")]
		public FsmFloat executionTimeSecs;

		[Tooltip("The memory used during execution.")]
		public FsmInt memoryConsumedBytes;
		
		[Tooltip("Number of PlayFab API requests issued by the CloudScript function.")]
		public FsmInt apiRequestsIssued;
		
		[Tooltip("Number of external HTTP requests issued by the CloudScript function.")]
		public FsmInt httpRequestsIssued;
		
		/// <summary>
		/// Written only when the reply carries a script error; otherwise it keeps whatever it held
		/// before.
		/// </summary>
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
			// Enum.Parse with the boxed value's own type and name, followed by a cast, turns the
			// editor's enum into a CloudScriptRevisionOption; a value named Live comes back as
			// CloudScriptRevisionOption.Live.
			CloudScriptRevisionOption selection = (CloudScriptRevisionOption) Enum.Parse(revisionSelection.Value.GetType (), revisionSelection.Value.ToString ());

			// Allow function parameters to be optional
			if (functionParameter.Value != null)
			{
				// Per the revisionSelection tooltip, a specific revision only matters for
				// Specific, so the shared variable is reset first; with Live selected and
				// specificRevision at 7, both the request and the variable end up with 0.
				if (selection == CloudScriptRevisionOption.Latest || selection == CloudScriptRevisionOption.Live)
				{
					specificRevision.Value = 0;
				}

				// Create request object (Some info as comments only, avaliable ones are in the request)
				ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();	
				request.FunctionName = functionName.Value;
				// The object held by the FSM variable is handed over unchanged.
				request.FunctionParameter = (object) functionParameter.Value;
				request.RevisionSelection = selection;
				request.SpecificRevision = specificRevision.Value;
				request.GeneratePlayStreamEvent = generatePlayStream;

				PlayFabClientAPI.ExecuteCloudScript(request, new System.Action <ExecuteCloudScriptResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					functionNameResponse.Value = result.FunctionName;
					
					revision.Value = result.Revision;
					
					// Re-encodes the deserialized return value as JSON text, so one string
					// variable can carry whatever shape the script returned.
					functionResult.Value = JsonWrapper.SerializeObject (result.FunctionResult);
					
					// All three arrays are rebuilt at the log count on every run, so entries from
					// an earlier run never linger.
					logsLevels.Values = new string [result.Logs.Count];
					
					logsMessages.Values = new string [result.Logs.Count];
					
					// A string array, because each entry's Data is an arbitrary object stored
					// as JSON text.
					logsData.Values = new string [result.Logs.Count];
					
					for (int i = 0; i < result.Logs.Count; i++)
					{
						logsLevels.Values [i] = result.Logs[i].Level;
						
						logsMessages.Values [i] = result.Logs[i].Message;
						
						logsData.Values [i] = JsonWrapper.SerializeObject (result.Logs[i].Data);
					}
					
					// Narrowed to the single-precision float an FsmFloat holds.
					executionTimeSecs.Value = Convert.ToSingle (result.ExecutionTimeSeconds);
					
					// Convert.ToInt32 throws OverflowException for values above 2,147,483,647,
					// which would end the callback before Finish.
					memoryConsumedBytes.Value = Convert.ToInt32 (result.MemoryConsumedBytes);
					
					apiRequestsIssued.Value = result.APIRequestsIssued;
					
					httpRequestsIssued.Value = result.HttpRequestsIssued;
					
					// A script error still arrives on the success path: only its stack trace is
					// recorded and the action finishes normally, so errorStackTrace is where a
					// failed script shows up.
					if (result.Error != null)
					{
						errorStackTrace.Value = result.Error.StackTrace;
					}
				
					if (log)
					{
						Debug.Log("PVUELog - Executing Cloud Script was successful!");
					}
				
					// Finish runs only here; the failure callback leaves the action active and
					// relies on the transition for errorEvent.
					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'!");

						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
			}
			else
			{
				// Same revision handling as the parameter branch; the only difference in the
				// request is that FunctionParameter stays unset.
				if (selection == CloudScriptRevisionOption.Latest || selection == CloudScriptRevisionOption.Live)
				{
					specificRevision.Value = 0;
				}

				// Create request object (Some info as comments only, avaliable ones are in the request)
				ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();	
				request.FunctionName = functionName.Value;
				request.RevisionSelection = selection;
				request.SpecificRevision = specificRevision.Value;
				request.GeneratePlayStreamEvent = generatePlayStream;

				PlayFabClientAPI.ExecuteCloudScript(request, new System.Action <ExecuteCloudScriptResult>(
					(result) => 
						{       
							// Handle request results (Some info as comments only, avaliable ones are in the request)
							functionNameResponse.Value = result.FunctionName;
							
							revision.Value = result.Revision;
							
							functionResult.Value = JsonWrapper.SerializeObject (result.FunctionResult);
							
							logsLevels.Values = new string [result.Logs.Count];
							
							logsMessages.Values = new string [result.Logs.Count];
							
							logsData.Values = new string [result.Logs.Count];
							
							for (int i = 0; i < result.Logs.Count; i++)
							{
								logsLevels.Values [i] = result.Logs[i].Level;
								
								logsMessages.Values [i] = result.Logs[i].Message;
								
								logsData.Values [i] = JsonWrapper.SerializeObject (result.Logs[i].Data);
							}
							
							executionTimeSecs.Value = Convert.ToSingle (result.ExecutionTimeSeconds);
							
							memoryConsumedBytes.Value = Convert.ToInt32 (result.MemoryConsumedBytes);
							
							apiRequestsIssued.Value = result.APIRequestsIssued;
							
							httpRequestsIssued.Value = result.HttpRequestsIssued;
							
							if (result.Error != null)
							{
								errorStackTrace.Value = result.Error.StackTrace;
							}
							
							if (log)
							{
								Debug.Log("PVUELog - Executing Cloud Script was successful!");
							}
							
							Finish ();
						}), new System.Action<PlayFabError>(
						(errorCall) => 
							{
								// Unlike the other branch, this log line also prints ErrorDetails;
								// the stored error variable still gets only the code name.
								Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'! The detail about the error is " + errorCall.ErrorDetails + "!");

								error.Value = errorCall.Error.ToString();

								Fsm.Event(errorEvent);
							}));
			}
		}
	}
}

/*
 * Hands a client's session ticket to PlayFab's matchmaker API so the matchmaking service can have
 * the player checked. The request goes out when the state is entered. Success finishes the action;
 * failure stores the error text and fires errorEvent.
 */
using System;
using PlayFab.MatchmakerModels;
using PlayFab;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
  [Tooltip("Validates a user with the PlayFab service.")]
  public class PVUEActionsMatchmakerAuthUser : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Session Ticket provided by the client.")]
    public FsmString authorizationTicket;
    
    [ActionSection("Response Properties")]
    [Tooltip("Boolean indicating if the user has been authorized to use the external match-making service. (Read Only)")]
    public FsmBool authorized;

    [Tooltip("PlayFab unique identifier of the account that has been authorized. (Read Only)")]
    public FsmString playfabID;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // The ticket is passed on unchanged, and this action does no checking of its own.
      AuthUserRequest request = new AuthUserRequest {
        AuthorizationTicket = authorizationTicket.Value
      };

      PlayFabMatchmakerAPI.AuthUser(request, result => {
        authorized.Value = result.Authorized;
        playfabID.Value = result.PlayFabId;
        if (log)
        { Debug.Log("PVUELog - Authorizing User was successful (Matchmaker)!"); }
        // Finish is only called from this callback, after the server has replied without an error.
        Finish();
      }, errorCall =>
      {
        // This is logged even when log is off.
        Debug.Log("PVUELog - There was an error Authorizing User (Matchmaker)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}

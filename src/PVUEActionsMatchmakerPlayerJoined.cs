/*
 * Tells PlayFab's matchmaker API that a given player has joined a given game server instance. Both
 * IDs are read from FSM variables when the state is entered and sent asynchronously. Success
 * finishes the action; failure stores the error text and fires errorEvent.
 */
using PlayFab.MatchmakerModels;
using PlayFab;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
  [Tooltip("Informs the PlayFab game server hosting service that the indicated user has joined the Game Server Instance specified.")]
  public class PVUEActionsMatchmakerPlayerJoined : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Unique identifier of the Game Server Instance the user is joining.")]
    public FsmString lobbyID;

    [RequiredField]
    [Tooltip("PlayFab unique identifier for the user joining.")]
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
      // Both IDs are passed on unchanged, with no checks here.
      PlayerJoinedRequest request = new PlayerJoinedRequest {
        LobbyId = lobbyID.Value,
        PlayFabId = playfabID.Value
      };

      PlayFabMatchmakerAPI.PlayerJoined(request, result => {
        if (log)
        { Debug.Log("PVUELog - Player Joining was successful (Matchmaker)!"); }
        // Finish only runs once the server has accepted the report.
        Finish();
      }, errorCall =>
      {
        // This is logged even when log is off, and Finish is not called.
        Debug.Log("PVUELog - There was an error Player Joining (Matchmaker)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}

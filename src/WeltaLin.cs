// The project's root wrapper: a ScriptableObject that holds one PlayFab JsonObject, so that FsmObject
// and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin
{
    public class JsonObject : ScriptableObject { public PlayFab.Json.JsonObject jsonObject = new PlayFab.Json.JsonObject(); }
}

// The project's wrappers for PlayFab server models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ServerModels
{
}

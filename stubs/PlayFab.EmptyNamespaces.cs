// Stand-in for the PlayFab SDK's shared and authentication models: the actions only name these
// namespaces in a using. An empty namespace does not reach a referencing assembly, so
// src/PVUE.csproj compiles this file itself.
namespace PlayFab.SharedModels
{
}

namespace PlayFab.AuthenticationModels
{
}

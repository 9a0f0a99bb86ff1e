// Stand-in for the PlayFab SDK's authentication models: an empty namespace, named by a using and used by no line. An empty namespace does not reach a referencing assembly, so src/PVUE.csproj also compiles this file.
namespace PlayFab.AuthenticationModels
{
}

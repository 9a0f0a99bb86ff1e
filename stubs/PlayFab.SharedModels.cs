// Stand-in for the PlayFab SDK's shared models: the actions only name the namespace in a `using`.
// A namespace with no type is not emitted into the assembly, so one internal placeholder keeps it.
namespace PlayFab.SharedModels
{
    internal static class NamespacePlaceholder
    {
    }
}

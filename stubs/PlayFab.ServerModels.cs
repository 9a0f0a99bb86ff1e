// Stand-in for the PlayFab SDK's server models: the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public enum UserDataPermission { Private, Public }
}

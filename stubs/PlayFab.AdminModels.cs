// Stand-in for the PlayFab SDK's admin models: the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public enum UserDataPermission { Private, Public }
}

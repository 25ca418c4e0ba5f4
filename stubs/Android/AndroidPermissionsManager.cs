// Stand-in for the Android permission plugin (AndroidPermissionsManager, AndroidPermissionCallback):
// Application.platform is not Android here, so every permission counts as granted.
using System;

public class AndroidPermissionCallback
{
    internal readonly Action<string> granted;

    public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback, Action<string> onDeniedAndDontAskAgainCallback)
    {
        granted = onGrantedCallback;
    }
}

public class AndroidPermissionsManager
{
    public static bool IsPermissionGranted(string permissionName)
    {
        return true;
    }

    public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
    {
        foreach (string permission in permissionNames)
        {
            callback.granted?.Invoke(permission);
        }
    }
}

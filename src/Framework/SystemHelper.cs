/*
 * True when Unity reports carrier data or local area network reachability, false otherwise.
 */
using UnityEngine;

public static class SystemHelper
{
    public static bool isInternetReachable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}

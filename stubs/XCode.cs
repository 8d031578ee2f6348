// Stand-in for the iOS native log bridge (XCode.NSLog): writes the line to the log.
public static class XCode
{
    public static void NSLog(string message)
    {
        UnityEngine.Debug.Log(message);
    }
}

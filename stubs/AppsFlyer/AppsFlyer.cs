// Stand-in for the AppsFlyer Unity SDK's AppsFlyer class (outside library that can't be had here); the id is a fixed local one.
public class AppsFlyer
{
    public static string getAppsFlyerId()
    {
        return "0000000000000-0000000000000000000";
    }
}

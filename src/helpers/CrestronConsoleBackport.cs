namespace libEvnenix.helpers
{
    /// <summary>
    /// Stands in for Console in the json files built for .NET (NETCOREAPP), which alias Console to
    /// this class. Nothing calls a member on it.
    /// </summary>
    public class CrestronConsoleBackport
    {
    }
}

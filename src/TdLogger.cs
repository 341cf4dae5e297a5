using Crestron.SimplSharp.CrestronLogger;

namespace libEvnenix
{
    /// <summary>
    /// The library's own logger. Errors go to the processor's log with the "Evnenix-ERR: " prefix.
    /// </summary>
    public class TdLogger
    {
        public static void err(string msg)
        {
            CrestronLogger.WriteToLog("Evnenix-ERR: " + msg, 1);
        }
    }
}

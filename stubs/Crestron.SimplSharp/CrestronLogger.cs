// Stand-in for CrestronLogger of Crestron's SIMPL# SDK, which no registry serves: on the processor
// it writes to the system log; here each line goes to standard error.
using System;

namespace Crestron.SimplSharp.CrestronLogger
{
    public static class CrestronLogger
    {
        public static void WriteToLog(string msg, uint level)
        {
            Console.Error.WriteLine(msg);
        }
    }
}

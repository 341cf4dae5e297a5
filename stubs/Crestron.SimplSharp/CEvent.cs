// Stand-in for CEvent of Crestron's SIMPL# SDK, which no registry serves: only the members that
// libEvnenix calls, over System.Threading.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CEvent
    {
        private readonly ManualResetEvent handle = new ManualResetEvent(false);

        public void Reset()
        {
            handle.Reset();
        }

        /// <summary>
        /// Blocks up to timeoutMs milliseconds; returns whether the event was set.
        /// </summary>
        public bool Wait(int timeoutMs)
        {
            return handle.WaitOne(timeoutMs);
        }

        public void Close()
        {
            handle.Close();
        }
    }
}

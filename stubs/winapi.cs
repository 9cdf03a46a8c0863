// Stand-in for the kernel32 event calls (CreateEvent, CloseHandle), which exist only on Windows:
// each event is a managed ManualResetEvent or AutoResetEvent, known by its handle.
using System;
using System.Collections.Generic;
using System.Threading;

namespace WindowsFormsApplication_AirSet
{
    public static class winapi
    {
        private static readonly Dictionary<IntPtr, EventWaitHandle> events = new Dictionary<IntPtr, EventWaitHandle>();

        public static IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName)
        {
            EventWaitHandle ev = new EventWaitHandle(bInitialState, bManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset);
            IntPtr handle = ev.SafeWaitHandle.DangerousGetHandle();
            lock (events)
            {
                events[handle] = ev;
            }
            return handle;
        }

        public static bool CloseHandle(IntPtr hObject)
        {
            EventWaitHandle ev;
            lock (events)
            {
                if (!events.TryGetValue(hObject, out ev))
                {
                    return false;
                }
                events.Remove(hObject);
            }
            ev.Close();
            return true;
        }
    }
}

using System.Diagnostics;

namespace Telranix.CommonUtil
{
    /// <summary>
    /// Reports an error to the trace listeners (the debugger output, or a log the host adds).
    /// </summary>
    public static class ErrorReport
    {
        public static void ReportError(string message)
        {
            Trace.TraceError(message);
        }
    }
}

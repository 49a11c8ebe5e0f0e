using System;

namespace Telranix.CommonUtil
{
    /// <summary>
    /// Checks a condition the caller relies on; a failed check is reported and then thrown.
    /// </summary>
    public static class ErrorAssert
    {
        public static void NotNull(object value, string message)
        {
            if (value == null)
            {
                ErrorReport.ReportError(message);
                throw new ArgumentNullException(message);
            }
        }
    }
}

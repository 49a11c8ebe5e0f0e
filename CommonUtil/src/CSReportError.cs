namespace Welridex
{
    /// <summary>
    /// The error reporter the download and browser parts call; it reports through ErrorReport.
    /// </summary>
    public static class CSReportError
    {
        public static void ReportError(string message)
        {
            Telranix.CommonUtil.ErrorReport.ReportError(message);
        }
    }
}

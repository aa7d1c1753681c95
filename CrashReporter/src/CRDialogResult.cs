namespace CrashReporter
{
    /// <summary>
    /// How the crash dialog was left; Nothing until a button sets it.
    /// </summary>
    public enum CRDialogResult
    {
        Nothing,
        SendReport,
        DontSend,
        DontAskDontSend,
        ClosedByUser
    }
}

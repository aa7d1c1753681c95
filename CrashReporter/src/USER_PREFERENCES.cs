namespace CrashReporter
{
    /// <summary>
    /// The user's choice for sending crash reports; ERROR is returned when it cannot be read.
    /// </summary>
    internal enum USER_PREFERENCES
    {
        NEVER,
        ASK,
        ALWAYS,
        ERROR
    }
}

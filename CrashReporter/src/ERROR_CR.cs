namespace CrashReporter
{
    /// <summary>
    /// Result of the last CRHandler call, read through GetCRLastError.
    /// </summary>
    internal enum ERROR_CR
    {
        ERROR_CR_SUCCESS = 0,
        ERROR_CR_NOT_INITIALIZED,
        ERROR_CR_OPTED_OUT,
        ERROR_CR_USER_OPTED_OUT,
        ERROR_CR_LOCALE_NOT_SUPPORTED,
        ERROR_CR_CD_BAD_LENGTH,
        ERROR_CR_CD_FILE_OPERATION_FAILED,
        ERROR_CR_CLEAR_USER_SETTING_FAILED,
        ERROR_CR_PRODUCT_SET_ALWAYS,
        ERROR_CR_PARAMETERS_NOT_VAILD
    }
}

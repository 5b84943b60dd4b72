namespace ExceptionTranslator
{
    /// <summary>
    /// Error codes the DAOs put in CommonException.ErrorCode.
    /// </summary>
    public enum ErrorCodes
    {
        ADO_DATA_READ_CANNOT = 5
    }
}

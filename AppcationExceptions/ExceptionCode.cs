namespace AppcationExceptions
{
    /// <summary>
    /// Values of CommonException.ErrorCode; ConfigurationDAO's licence-key methods write 2, 5 and 7
    /// as literals.
    /// </summary>
    public enum ExceptionCode
    {
        ErrorSqlDelete = 2,
        ErrorSqlInsert = 3,
        ErrorSqlUpdate = 4,
        ErrorSqlSelect = 5,
        ErrorSqlExitEdit = 7
    }
}

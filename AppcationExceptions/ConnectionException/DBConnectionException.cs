using System;

namespace AppcationExceptions.ConnectionException
{
    /// <summary>
    /// The database server cannot be reached or refuses the login.
    /// </summary>
    public class DBConnectionException : Exception
    {
    }
}

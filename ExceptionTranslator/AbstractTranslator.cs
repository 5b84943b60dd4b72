using System;
using AppcationExceptions;
using AppcationExceptions.ConnectionException;
using MySql.Data.MySqlClient;
using NHibernate;

namespace ExceptionTranslator
{
    /// <summary>
    /// Turns an NHibernate error into the exception the DAOs throw.
    /// </summary>
    public abstract class AbstractTranslator
    {
        /// <summary>
        /// DBConnectionException when the driver could not reach or log in to the server, else a
        /// CommonException with the error's message.
        /// </summary>
        public static Exception ThrowException(HibernateException e)
        {
            for (Exception inner = e; inner != null; inner = inner.InnerException)
            {
                MySqlException sqlException = inner as MySqlException;
                if (sqlException != null && (sqlException.Number == (int)MySqlErrorCode.UnableToConnectToHost
                    || sqlException.Number == (int)MySqlErrorCode.AccessDenied))
                {
                    return new DBConnectionException();
                }
            }
            return new CommonException(e.Message, "AbstractTranslator", "ThrowException");
        }
    }
}

using System;

namespace AppcationExceptions
{
    /// <summary>
    /// Error raised by the DAOs: a message, the class and method that raised it, and an error code
    /// (see ExceptionCode).
    /// </summary>
    public class CommonException : Exception
    {
        public CommonException(string message, string className, string methodName)
            : base(message)
        {
            Source = className + "." + methodName;
        }

        public int ErrorCode { get; set; }
    }
}

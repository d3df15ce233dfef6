// Stand-in for ELMAH, which no registry here serves: an error log kept in memory.
using System;
using System.Collections.Generic;
using System.Web;

namespace Elmah
{
    public class Error
    {
        public Exception Exception;
        public string ApplicationName, Message;
        public int StatusCode;

        public Error(Exception exception, HttpContext context)
        {
            Exception = exception;
        }
    }

    public class ErrorLog
    {
        public static readonly ErrorLog Default = new ErrorLog();
        public List<Error> Errors = new List<Error>();

        public void Log(Error error)
        {
            Errors.Add(error);
        }
    }
}

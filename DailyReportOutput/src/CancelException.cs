/*
 * Exception for a user-requested stop of the daily report export, carrying a message and optional
 * inner exception.
 */
using System;

namespace DailyReportOutput
{
    public class CancelException : System.Exception
    {
        public CancelException(string Message) : base(Message) { }
        public CancelException(string Message, Exception innerException) : base(Message, innerException) { }
    }
}

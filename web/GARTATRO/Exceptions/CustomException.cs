/*
 * Exception whose message LogToFile deliberately leaves out of the log.
 */
using System;

namespace GARTATRO.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message)
            : base(message)
        {
        }
    }
}

/*
 * Logger that ignores every message and exception it receives.
 */
using System;

namespace Ralvorix.Core.Logging
{
    public class DummyLogger : ILogger
    {
        public void Log(LogLevel level, string message, Exception e = null)
        {
        }
    }
}

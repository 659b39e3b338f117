/*
 * Wraps a logger and forwards only those messages whose level the filter accepts.
 */
using System;
using Ralvorix.Core.Filters;

namespace Ralvorix.Core.Logging
{
    public class LevelFilteredLogger : ILogger
    {
        private readonly IFilter<LogLevel> levelFilter;
        private readonly ILogger internalLogger;

        public LevelFilteredLogger(IFilter<LogLevel> levelFilter, ILogger internalLogger)
        {
            this.levelFilter = levelFilter;
            this.internalLogger = internalLogger;
        }

        public void Log(LogLevel level, string message, Exception e = null)
        {
            // A message the filter does not match is dropped, and a matching one reaches the inner
            // logger unchanged.
            if (!levelFilter.IsMatch(level)) return;

            internalLogger.Log(level, message, e);
        }
    }
}

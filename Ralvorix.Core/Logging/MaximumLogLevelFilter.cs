/*
 * Filter on log levels that compares each level with a fixed threshold.
 */
using Ralvorix.Core.Filters;

namespace Ralvorix.Core.Logging
{
    public class MaximumLogLevelFilter : IFilter<LogLevel>
    {
        private readonly LogLevel maximumLevel;

        public MaximumLogLevelFilter(LogLevel maximumLevel)
        {
            this.maximumLevel = maximumLevel;
        }

        public bool IsMatch(LogLevel level)
        {
            // Matches the configured level and every level with a greater enum value. Used with
            // LevelFilteredLogger, it passes the threshold and everything ranked above it.
            return level >= maximumLevel;
        }
    }
}

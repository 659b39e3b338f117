namespace Ralvorix.Core.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}

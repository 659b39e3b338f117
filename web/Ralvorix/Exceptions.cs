using System;

namespace Ralvorix.Exceptions
{
    /// <summary>Thrown when the browser has gone before the answer was written; ErrorLogging does not log it.</summary>
    public class BrowserSessionClosedException : Exception
    {
    }
}

/*
 * Declares a supplier of a DateTime value.
 */
using System;

namespace Ralvorix.Core.DateSources
{
    public interface IDateSource
    {
        DateTime GetDate();
    }
}

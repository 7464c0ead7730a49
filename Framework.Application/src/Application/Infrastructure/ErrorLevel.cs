/*
 * Error severities as bit flags, so levels combine, e.g. Error | Fatal = 5.
 */
using System;

namespace Framework.Application.Infrastructure
{
    [Flags]
    public enum ErrorLevel
    {
        Error    = 1,
        Critical = 2,
        Fatal    = 4,
    }
}

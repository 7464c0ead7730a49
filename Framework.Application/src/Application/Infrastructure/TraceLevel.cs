/*
 * Trace severities as bit flags, e.g. Info | Warning = 10 selects both.
 */
using System;

namespace Framework.Application.Infrastructure
{
    [Flags]
    public enum TraceLevel
    {
        Trace   = 1,
        Info    = 2,
        Notice  = 4,
        Warning = 8,
    }
}

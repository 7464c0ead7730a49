/*
 * Bit flags for permitted value kinds; Any combines all three.
 */
using System;

namespace Inject.Models
{
    [Flags]
    public enum AllowedTypes
    {
        String = 0x0001,
        Numeric = 0x0002,
        DateTime = 0x0004,
        Any = String | Numeric | DateTime
    }
}

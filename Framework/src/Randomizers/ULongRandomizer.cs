/*
 * Yields random UInt64 values built from eight random bytes by NextUInt64.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// UInt64类型随机器
    /// </summary>
    public class ULongRandomizer : Randomizer<UInt64>
    {
        protected override UInt64 GetValue() { return Random.NextUInt64(); }
    }
}

/*
 * Yields random Int64 values built from eight random bytes by NextInt64.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Int64类型随机器
    /// </summary>
    public class LongRandomizer : Randomizer<Int64>
    {
        protected override Int64 GetValue() { return Random.NextInt64(); }
    }
}

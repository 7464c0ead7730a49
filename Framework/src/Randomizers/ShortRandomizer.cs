/*
 * Yields random Int16 values built from two random bytes by NextInt16.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Int16类型随机器
    /// </summary>
    public class ShortRandomizer : Randomizer<Int16>
    {
        protected override Int16 GetValue() { return Random.NextInt16(); }
    }
}

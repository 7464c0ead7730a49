/*
 * Yields random UInt16 values built from two random bytes by NextUInt16.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// UInt16类型随机器
    /// </summary>
    public class UShortRandomizer : Randomizer<UInt16>
    {
        protected override UInt16 GetValue() { return Random.NextUInt16(); }
    }
}

/*
 * Yields UInt32 values by casting Random.Next, so they always stay below Int32.MaxValue.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// UInt32类型随机器
    /// </summary>
    public class UIntRandomizer : Randomizer<UInt32>
    {
        protected override UInt32 GetValue() { return (UInt32)Random.Next(); }
    }
}

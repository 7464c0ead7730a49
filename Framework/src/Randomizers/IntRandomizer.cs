/*
 * Yields random Int32 values, negatives included, from the NextInt32 extension on the inherited
 * Random.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Int32类型随机器
    /// </summary>
    public class IntRandomizer : Randomizer<Int32>
    {
        protected override Int32 GetValue() { return Random.NextInt32(); }
    }
}

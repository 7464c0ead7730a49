/*
 * Yields random doubles from Random.NextDouble, which returns values in [0, 1).
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Double类型随机器
    /// </summary>
    public class DoubleRandomizer : Randomizer<Double>
    {
        protected override Double GetValue() { return Random.NextDouble(); }
    }
}

/*
 * Yields random singles by casting the double from Random.NextDouble, which lies in [0, 1), to
 * Single.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Single类型随机器
    /// </summary>
    public class FloatRandomizer : Randomizer<Single>
    {
        protected override Single GetValue() { return (Single)Random.NextDouble(); }
    }
}

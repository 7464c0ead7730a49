/*
 * Yields a fresh Guid.NewGuid value on each request, through either the IGenerator interface or an
 * implicit conversion to Guid. Unlike the numeric randomizers, it keeps no Random instance.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Guid类型随机器
    /// </summary>
    public class GuidRandomizer : IGenerator
    {
        private Guid GetValue() { return Guid.NewGuid(); }

        /// <summary>
        /// 将<see cref="GuidRandomizer"/>类型隐式转换成<see cref="Guid"/>类型
        /// </summary>
        /// <param name="generator">Guid随机器</param>
        /// <returns>Guid类型值</returns>
        public static implicit operator System.Guid(GuidRandomizer generator)
        {
            return generator.GetValue();
        }

        object IGenerator.Generate() { return GetValue(); }
    }
}

/*
 * Maps a requested type to a generator. Strings, dates and the listed numeric types each get a new
 * randomizer, Guid gets a new-Guid generator, and any other type gets a generator that returns
 * that type's default value. stringSize is passed only to the string case and dateStart only to
 * the date case.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// 随机器工厂
    /// </summary>
    public sealed class RandomizerFactory
    {
        /// <summary>
        /// 根据类型生成随机器
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="stringSize">字符串长度</param>
        /// <param name="dateStart">日期起始</param>
        /// <returns>随机器</returns>
        public static IGenerator Create(Type type, Int32 stringSize, DateTime dateStart)
        {
            // The checks use exact type equality, so a type such as Nullable<Int32> matches no
            // branch and ends at the default generator.
            if (type == typeof(String)) { return new StringRandomizer(stringSize); }
            if (type == typeof(DateTime)) { return new DateTimeRandomizer(dateStart); }
            if (type == typeof(Int32)) { return new IntRandomizer(); }
            if (type == typeof(UInt32)) { return new UIntRandomizer(); }
            if (type == typeof(Int64)) { return new LongRandomizer(); }
            if (type == typeof(UInt64)) { return new ULongRandomizer(); }
            if (type == typeof(Int16)) { return new ShortRandomizer(); }
            if (type == typeof(UInt16)) { return new UShortRandomizer(); }
            if (type == typeof(Decimal)) { return new DecimalRandomizer(); }
            if (type == typeof(Double)) { return new DoubleRandomizer(); }
            if (type == typeof(Single)) { return new FloatRandomizer(); }
            if (type == typeof(Guid)) { return new GuidRandomizer(); }
            return new DefaultGenerator(type);
        }
    }
}

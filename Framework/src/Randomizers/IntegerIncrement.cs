/*
 * Hands out consecutive integers, one per Generate call, starting at the given value and boxed as
 * the integral type chosen at construction. The counter is a long that is read and then advanced,
 * so a start of 5 with Int16 yields 5, 6, 7 as Int16.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// 整型递增器
    /// </summary>
    public class IntegerIncrement : IGenerator
    {
        private long Current { get; set; }
        private readonly TypeCode _TypeCode;
        private TypeCode TypeCode { get { return _TypeCode; } }

        /// <summary>
        /// 初始化<see cref="IntegerIncrement"/>实例
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="start">起始值</param>
        public IntegerIncrement(Type type, Int32 start)
        {
            Current = start;
            _TypeCode = Type.GetTypeCode(type);
        }

        object IGenerator.Generate()
        {
            var current = Current;
            Current += 1;
            switch (TypeCode)
            {
                case TypeCode.Int16:
                    return (Int16)current;
                case TypeCode.Int32:
                    return (Int32)current;
                case TypeCode.Int64:
                    return current;
                case TypeCode.UInt16:
                    return (UInt16)current;
                case TypeCode.UInt32:
                    return (UInt32)current;
                case TypeCode.UInt64:
                    return (UInt64)current;
            }
            // Types other than the six integer type codes fall through to a boxed Int32 zero, and
            // the counter still advances.
            return 0;
        }
    }
}

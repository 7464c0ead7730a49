using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// System.Random类型的扩展方法
    /// </summary>
    public static class RandomExtensions
    {
        /// <summary>
        /// 随机生成指定长度的字符串
        /// </summary>
        /// <param name="r">随机器</param>
        /// <param name="size">长度</param>
        /// <returns>随机字符串</returns>
        /// <remarks>
        /// Next参数使用方法：
        ///     Next() 返回大于等于 0 并且小于 MaxValue 的随机正整数。
        ///     Next(Int32 maxValue) 返回大于等于 0 并且小于 maxValue 的随机正整数。
        ///     Next(Int32 minValue, Int32 maxValue) 返回大于等于 minValue 且小于 maxValue 的随机正整数。
        /// </remarks>
        public static string NextString(this Random r, int size)
        {
            // A size of 0 gives an empty string, and a negative size throws when the array is
            // allocated.
            byte[] data = new byte[size];
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte decodes to exactly one printable character.
                data[i] = (byte)r.Next(32, 127); //ASCII码32到126，其中32是空格
            }
            return new System.Text.ASCIIEncoding().GetString(data);
        }
        /// <summary>
        /// 生成随机长整型数值
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>随机长整型数</returns>
        /// <remarks>产生64位随机数，所以是8个字节</remarks>
        public static Int64 NextInt64(this System.Random rng)
        {
            byte[] buffer = new byte[8];
            // All eight bytes are random, so every Int64 value, negatives included, can occur.
            rng.NextBytes(buffer);
            return BitConverter.ToInt64(buffer, 0);
        }
        /// <summary>
        /// 生成随机的无符号长整型数值
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>无符号的长整型数</returns>
        public static UInt64 NextUInt64(this System.Random rng)
        {
            byte[] buffer = new byte[8];
            rng.NextBytes(buffer);
            return BitConverter.ToUInt64(buffer, 0);
        }
        /// <summary>
        /// 生成随机的32位整型数值
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>32位整型数</returns>
        public static Int32 NextInt32(this System.Random rng)
        {
            // Next(0, 16) fills the top 4 bits and Next(0, 1 << 28) the low 28 bits, so all 32
            // bits vary; for example, 15 << 28 is 0xF0000000.
            Int32 firstBits = rng.Next(0, 16) << 28; //Next(0, 16)的返回值是0~15而左移28则是超过整型数最大值，造成负数出现。
            Int32 lastBits = rng.Next(0, 1 << 28);
            return firstBits | lastBits;
        }
        /// <summary>
        /// 生成随机的16位整型
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>16位整型</returns>
        public static Int16 NextInt16(this System.Random rng)
        {
            byte[] buffer = new byte[2];
            rng.NextBytes(buffer);
            return BitConverter.ToInt16(buffer, 0);
        }
        /// <summary>
        /// 生成随机的无符号16位整型
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>无符号16位整型</returns>
        public static UInt16 NextUInt16(this System.Random rng)
        {
            byte[] buffer = new byte[2];
            rng.NextBytes(buffer);
            return BitConverter.ToUInt16(buffer, 0);
        }
        /// <summary>
        /// 生成随机的Decimal类型
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <returns>Decimal类型</returns>
        public static decimal NextDecimal(this System.Random rng)
        {
            // Next(29) yields 0..28, which is exactly the scale range the decimal constructor
            // accepts.
            byte scale = (byte)rng.Next(29);
            bool sign = rng.Next(2) == 1;
            // Three random 32-bit words form the 96-bit mantissa; a sign of true makes the result
            // negative.
            return new decimal(NextInt32(rng),
                                NextInt32(rng),
                                NextInt32(rng),
                                sign,
                                scale);
        }
        /// <summary>
        /// 生成随机的日期
        /// </summary>
        /// <param name="rng">随机生成器</param>
        /// <param name="start">起始日期</param>
        /// <returns>随机DateTime对象</returns>
        public static DateTime NextDate(this System.Random rng, DateTime start)
        {
            // Days drops partial days, and start's time of day is kept. A start 10 days back adds
            // 0..9 days. A start within the last day returns start, and a start after today makes
            // Next throw ArgumentOutOfRangeException.
            return start.AddDays(rng.Next((DateTime.Today - start).Days));
        }
    }
}

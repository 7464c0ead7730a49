/*
 * Yields random strings of the fixed length given at construction. Each character is drawn from
 * the printable ASCII codes 32 through 126 by the NextString extension.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// 字符串随机器
    /// </summary>
    public class StringRandomizer : Randomizer<String>
    {
        private readonly Int32 _Size;
        private Int32 Size { get { return _Size; } }

        /// <summary>
        /// 初始化<see cref="StringRandomizer"/>实例
        /// </summary>
        /// <param name="size">生成字符串长度</param>
        public StringRandomizer(Int32 size)
        {
            _Size = size;
        }

        protected override string GetValue() { return Random.NextString(Size); }
    }
}

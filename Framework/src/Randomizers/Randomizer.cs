using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// 随机器
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    public abstract class Randomizer<T> : IGenerator
    {
        private readonly Random _Random;
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <returns>随机数</returns>
        protected abstract T GetValue();
        /// <summary>
        /// 生成随机数的生成器
        /// </summary>
        protected Random Random { get { return _Random; } }

        /// <summary>
        /// 初始化 <see cref="Randomizer{T}"/> 类型实例
        /// </summary>
        protected Randomizer()
        {
            // Each instance seeds its own Random from the system clock.
            _Random = new Random();
        }

        /// <summary>
        /// 将<see cref="Randomizer{T}"/>类型隐式转换成泛型类型
        /// </summary>
        /// <param name="generator">随机器</param>
        /// <returns>泛型类型值</returns>
        public static implicit operator T(Randomizer<T> generator)
        {
            // Each conversion calls GetValue again, so converting the same generator twice usually
            // gives two different values; a null generator throws NullReferenceException.
            return generator.GetValue();
        }

        object IGenerator.Generate() { return GetValue(); }
    }
}

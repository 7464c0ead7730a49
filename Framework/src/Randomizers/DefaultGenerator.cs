using System;
using Framework.Reflection;

namespace Framework.Randomizers
{
    /// <summary>
    /// 默认随机器
    /// </summary>
    /// <remarks>
    /// 生成默认的制定类型的默认值
    /// </remarks>
    public class DefaultGenerator : IGenerator
    {
        private readonly object _Default;
        private object Default { get { return _Default; } }

        /// <summary>
        /// 初始化<see cref="DefaultGenerator"/>实例
        /// </summary>
        /// <param name="type">类型</param>
        public DefaultGenerator(Type type)
        {
            // The default is computed once here, and every Generate call returns this same stored
            // value.
            _Default = type.GetDefault();
        }

        object IGenerator.Generate() { return Default; }
    }
}

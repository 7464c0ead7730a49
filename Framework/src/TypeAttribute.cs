using System;

namespace Framework
{
    /// <summary>
    /// 实体对象添加一个类型标记
    /// </summary>
    public class TypeAttribute : Attribute
    {
        private readonly int _Type;
        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get { return _Type; } }
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="type">类型</param>
        public TypeAttribute(int type) { _Type = type; }
        /// <summary>
        /// 重写Equals方法，比较类型是否一致
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>true:一致,false:不一致</returns>
        public override bool Equals(object obj)
        {
            // The "as" cast also accepts subclasses, so any TypeAttribute-derived object with the
            // same number counts as equal.
            TypeAttribute bind = obj as TypeAttribute;
            if (bind == null)
            {
                return false;
            }
            // Equality depends only on the numeric tag, and GetHashCode hashes the same value so
            // the two stay consistent.
            return Type == bind.Type;
        }
        /// <summary>
        /// 重写GetHashCode
        /// </summary>
        /// <returns>类型对应的HashCode</returns>
        public override int GetHashCode() { return Type.GetHashCode(); }
    }
}

using Newtonsoft.Json;
/// <summary>
/// 用于运算时临时存储变量值
/// </summary>
public class ValueSet
{
    /// <summary>
    /// 值的缓存区
    /// </summary>
    public int theValue;
    /// <summary>
    /// 字符解析的位置指针
    /// </summary>
    public int pos;
}

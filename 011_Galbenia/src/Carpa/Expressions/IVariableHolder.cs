namespace Carpa.Expressions
{
    /// <summary>
    /// 表达式计算时提供变量值的对象。
    /// </summary>
    public interface IVariableHolder
    {
        /// <summary>
        /// 是否存在指定名称的变量。
        /// </summary>
        bool Exists(string name);

        /// <summary>
        /// 取指定名称的变量值。
        /// </summary>
        object GetVariable(string name);
    }
}

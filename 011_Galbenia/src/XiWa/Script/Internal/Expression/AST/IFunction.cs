namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 函数表达式的标记接口：由函数名创建的表达式（见 FunctionExpression.CreateFunction）。
    /// </summary>
    public interface IFunction
    {
    }
}

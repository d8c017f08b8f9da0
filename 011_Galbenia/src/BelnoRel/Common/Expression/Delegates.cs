namespace BelnoRel.Common.Expression
{
    /// <summary>
    /// 表达式方法调用委托。
    /// </summary>
    public delegate object ExpressionFunction(object[] args);
}

using System;

namespace Carpa.Expressions
{
    /// <summary>
    /// 表达式计算失败的异常。
    /// </summary>
    public class ExpressionException : Exception
    {
        public ExpressionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

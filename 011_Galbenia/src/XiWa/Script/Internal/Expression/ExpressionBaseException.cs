using System;
using Carpa.Expressions;

namespace Galbenia.XiWa.Script.Internal.Expression
{
    /// <summary>
    /// 表达式异常的基类.
    /// </summary>
    public abstract class ExpressionBaseException : Exception
    {

        /// <summary>
        /// 错误发生的行号.
        /// </summary>
        int _Line;
        /// <summary>
        /// 错误发生的列号.
        /// </summary>
        int _Col;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionBaseException"/> class.
        /// </summary>
        public ExpressionBaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionBaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ExpressionBaseException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionBaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ExpressionBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Keeps the position of the error so callers can point to it in the source.
        /// </summary>
        public ExpressionBaseException(string msg, int line, int col)
            : base(msg)
        {
            _Line = line;
            _Col = col;
        }
        /// <summary>
        /// Takes the line and column from the token that failed.
        /// </summary>
        public ExpressionBaseException(string msg, Token token) : base(msg)
        {
            _Line = token.Line;
            _Col = token.Col;
        }

        /// <summary>
        /// 错误发生的列号.
        /// </summary>
        public int Col { get { return _Col; } }
        /// <summary>
        /// Gets the line.
        /// </summary>
        /// <value>The line.</value>
        public int Line { get { return _Line; } }
    }
}

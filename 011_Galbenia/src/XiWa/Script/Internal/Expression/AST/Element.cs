/*
 * Holds the line and column of a parsed element; both are set once in the constructor and exposed
 * read-only for expression nodes built on it.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 逻辑单位
    /// </summary>
    public class Element
    {
        #region 变量

            /// <summary>行</summary>
            private int line;
            /// <summary>列</summary>
            private int col;

        #endregion

        #region 构造函数

            public Element(int line, int col)
            {
                this.line = line;
                this.col = col;
            }
        
        #endregion

        #region 属性

            public int Col
            {
                get { return col; }
            }

            public int Line
            {
                get { return line; }
            }

        #endregion
    }
}

/*
 * Carries one lexer token: its kind, its text, and the line and column where it starts. The
 * position is fixed at construction, while Data and TokenKind can be changed through their
 * setters. Expression nodes take their position from Line and Col, and function nodes use Data as
 * the function name.
 */
namespace Galbenia.XiWa.Script.Internal.Expression
{
    public class Token
    {
        #region 变量

            private int _Line;
            private int _Col;
            private string _Data;
            private TokenKind _TokenKind;

        #endregion

        #region 构造函数

            public Token(TokenKind kind, string data, int line, int col)
            {
                this._TokenKind = kind;
                this._Line = line;
                this._Col = col;
                this._Data = data;
            }
        
        #endregion

        #region 属性

            public int Col
            {
                get { return _Col; }
            }

            public string Data
            {
                get { return _Data; }
                set { _Data = value; }
            }

            public int Line
            {
                get { return _Line; }
            }

            public TokenKind TokenKind
            {
                get { return _TokenKind; }
                set { _TokenKind = value; }
            }

        #endregion
    }
}

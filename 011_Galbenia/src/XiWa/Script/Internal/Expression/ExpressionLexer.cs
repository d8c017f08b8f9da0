/*
 * Splits expression text into tokens one at a time: numbers, identifiers, the words and, or and
 * not, operators, parentheses and commas. NextExpression records the start with StartRead,
 * dispatches on the current character and builds the token from the consumed span. Meanwhile line
 * and col track positions for tokens and errors. Peek performs the same scan and then restores
 * line, col and pos, so the following Next returns the same token. Unexpected characters throw
 * ExpressionParserException.
 */
using System;

namespace Galbenia.XiWa.Script.Internal.Expression
{
	/// <summary>
	/// 词法分析器。
	/// </summary>
	public class ExpressionLexer
	{
		/// <summary>
		/// LA returns this '\0' sentinel past the end of the input, and NextExpression turns it
		/// into the EOF token.
		/// </summary>
		private const char EOF = '\0';
		private string data;
		private int line;
		private int col;
		private int pos;
		// 保存开始读取的信息
		private int saveLine;
		private int saveCol;
		private int savePos;


		public ExpressionLexer( string data )
		{
			this.data = data;
			this.line = 1;
			this.col = 1;
			this.pos = 0;
		}

		private string CurrentData
		{
			get
			{
				return this.data.Substring( this.savePos, this.pos - this.savePos );
			}
		}

		public Token Next()
		{
			return NextExpression();
		}


		public Token Peek()
		{
			int nextCol = this.col;
			int nextLine = this.line;
			int nextPos = this.pos;
			Token nextToken = this.NextExpression();
			this.col = nextCol;
			this.line = nextLine;
			this.pos = nextPos;
			return nextToken;
		}

		protected char LA( int count )
		{
			// Returns the character count places past pos, or EOF once that index reaches the end,
			// so reading ahead never goes out of range.
			if ( this.pos + count >= this.data.Length )
				return EOF;
			return this.data[this.pos + count];
		}

		protected string LAs( int count )
		{
			string tmp = string.Empty;
			for ( int i = 0; i < count; i++ ) {
				tmp += LA( i );
			}
			return tmp;
		}

		protected char Consume()
		{
			char ch = this.data[this.pos];
			this.pos += 1;
			this.col += 1;
			return ch;
		}

		protected char Consume( int count )
		{
			if ( count <= 0 )
				throw new ArgumentOutOfRangeException( "count", "要销毁的字符数量不能为负。" );
			char ch = ' ';
			while ( count > 0 ) {
				ch = Consume();
				count--;
			}
			return ch;
		}

		protected Token CreateToken( TokenKind kind, string value )
		{
			return new Token( kind, value, this.line, this.col );
		}

		protected Token CreateToken( TokenKind kind )
		{
			string data = this.CurrentData;

			// String spans include both quotes: doubled quotes collapse to one and the outer
			// characters are cut, so "a""b" becomes a"b.
			if (kind == TokenKind.String) {
				data = data.Replace("\"\"", "\"");
				data = data.Substring(1, data.Length - 2);
			}

			return new Token( kind, data , this.saveLine, this.saveCol );
		}

		protected void ReadWhitespace()
		{
			while ( true ) {
				char ch = LA( 0 );
				switch ( ch ) {
					case '\t':
					case ' ':
						Consume();
						continue;

					// Form feed and vertical tab end the skip without being consumed, so
					// NextExpression then reports them as unexpected characters.
					case '\f':
					case '\v':
						return;

					// A \r\n pair counts as one line break.
					case '\r':
						Consume();
						if ( LA( 0 ) == '\n' )
							Consume();
						NewLine();
						continue;

					case '\n':
						Consume();
						NewLine();
						continue;

					default:
						return;
				}
			}
		}

		protected Token ReadNumber()
		{
			StartRead();
			Consume();
			bool hasDot = false;
			while ( true ) {
				char ch = LA( 0 );
				if ( char.IsNumber( ch ) ) {
					Consume();
					continue;
				}

				// A dot is accepted once, and only when a digit follows, so 3.14 is one token
				// while 3. or 1.2.3 throws at the current position.
				if ( ch == '.' ) {
					if ( hasDot )
						throw new ExpressionParserException( "扫描表达式时发生错误，数字中出现两个小数点。", this.line, this.col );
					else if ( !char.IsNumber( LA( 1 ) ) ) {
						throw new ExpressionParserException( "扫描表达式时发生错误，小数点后边必须跟数字。", this.line, this.col );
					}
					Consume();
					hasDot = true;
					continue;
				}
				break;
			}

			return CreateToken( TokenKind.Numberic );
		}

		protected Token ReadIdentity()
		{
			Consume();
			while ( true ) {
				char ch = this.LA( 0 );
				if ( char.IsLetterOrDigit( ch ) || ch == '_' || char.IsNumber( ch ) ) {
					Consume();
					continue;
				}
				break;
			}

			// Keywords are compared ignoring case after the whole word is read, so AND becomes And
			// while android stays an identifier.
			if ( string.Compare( this.CurrentData, "and", true ) == 0 ) {
				return CreateToken( TokenKind.And );
			} else if ( string.Compare( this.CurrentData, "or", true ) == 0 ) {
				return CreateToken( TokenKind.Or );
			} else if ( string.Compare( this.CurrentData, "not", true ) == 0 ) {
				return CreateToken( TokenKind.Not );
			} else {
				return CreateToken( TokenKind.Identity );
			}
		}

		private void NewLine()
		{
			this.line++;
			this.col = 1;
		}

		private void StartRead()
		{
			this.saveLine = this.line;
			this.saveCol = this.col;
			this.savePos = this.pos;
		}

		private void ReverseRead()
		{
			this.line = this.saveLine;
			this.col = this.saveCol;
			this.pos = this.savePos;
		}

		private Token NextExpression()
		{
			StartRead();
			char ch = LA( 0 );
			// Digits are tested before the switch, so a leading minus is always a separate Sub
			// token.
			if ( char.IsNumber( ch ) ) {
				return ReadNumber();
			}

			switch ( ch ) {
				case EOF:
					return CreateToken( TokenKind.EOF );

				case '+':
					Consume();
					return CreateToken( TokenKind.Plus );

				case '-':
					Consume();
					return CreateToken( TokenKind.Sub );

				case '*':
					Consume();
					return CreateToken( TokenKind.Multi );

				case '/':
					Consume();
					return CreateToken( TokenKind.Division );

				case '^':
					Consume();
					return CreateToken( TokenKind.Power );

				case '%':
					Consume();
					return CreateToken( TokenKind.Mod );

				// & and | give the same tokens as the words and and or, and ! gives the same token
				// as not.
				case '&':
					Consume();
					return CreateToken( TokenKind.And );

				case '|':
					Consume();
					return CreateToken( TokenKind.Or );

				case '(':
					Consume();
					return CreateToken( TokenKind.LParen );

				case ')':
					Consume();
					return CreateToken( TokenKind.RParen );

				case ',':
					Consume();
					return CreateToken( TokenKind.Comma );

				case '>':
					Consume();
					return CreateToken( TokenKind.Greater );

				case '<':
					Consume();
					return CreateToken( TokenKind.Less );

				case '=':
					Consume();
					return CreateToken( TokenKind.Equal );

				case '!':
					Consume();
					return CreateToken( TokenKind.Not );

				case ' ':
				case '\t':
				case '\n':
				case '\r':
					ReadWhitespace();
					// The scan restarts after whitespace, so the returned token's start excludes
					// the skipped characters.
					return this.NextExpression();
			}

			if ( IsLetter( ch ) || ch == '_' ) {
				return ReadIdentity();
			}

			throw new ExpressionParserException( string.Format( "解析模板时发生错误，出现不可预期的字符{0}。", ch ), this.line, this.col );
		}

		private static bool IsLetter( char ch )
		{
			if ( char.IsLetter( ch ) )
				return true;
			// Characters from 0x4E00 to 0x9FFF also count as identifier starts, besides those
			// accepted by char.IsLetter.
			if ( ch >= 0x4E00 && ch <= 0x9FFF ) {
				return true;
			}
			return false;
		}
	}
}

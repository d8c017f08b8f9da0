/*
 * Builds one-argument function nodes in layers. The base layer checks that exactly one parameter
 * was given, the numeric layer also requires that parameter to be an INumber, and Sqrt evaluates
 * it. Constructors run base-first, so the count check happens before parameters[0] is read and its
 * type is checked. An evaluation error is reported by setting a flag on the context, not by
 * throwing.
 */
using System;
using System.Collections.Generic;
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 单目函数Expression
	/// </summary>
	public abstract class MonocularFunctionExpression : FunctionExpression
	{
		Expression firstExpression;

		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.AST.MonocularFunctionExpression 类的实例。
		/// </summary>
		/// <param name="token">当前的Token实例。</param>
		/// <param name="parameters">参数表达式列表。</param>
		public MonocularFunctionExpression( Token token, IList<Expression> parameters )
			: base( token, parameters )
		{
			// Zero or several arguments are rejected at parse time; for example, sqrt(1,2) fails
			// here with the function name in the message.
			if ( parameters.Count != 1 )
			{
				throw new ExpressionParserException( string.Format( "函数“{0}”的参数要求为1个。", FunctionName ), token );
			}
			this.firstExpression = parameters[0];
		}

		/// <summary>
		/// 获取函数第一个参数的表达式对象。返回函数第一个参数的表达式对象。
		/// </summary>
		public Expression FirstParameters
		{
			get { return this.firstExpression; }
		}
	}

	/// <summary>
	/// 单目函数Expression
	/// </summary>
	public abstract class MonocularNumberFunctionExpression : MonocularFunctionExpression
	{
		INumber number;

		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.AST.MonocularNumberFunctionExpression 类的实例。
		/// </summary>
		/// <param name="token">当前的Token实例。</param>
		/// <param name="parameters">参数表达式列表。</param>
		public MonocularNumberFunctionExpression( Token token, IList<Expression> parameters )
			: base( token, parameters )
		{
			// Index 0 exists here because the base constructor has already thrown unless Count is
			// exactly 1.
			var firstExpr = parameters[0];
			if ( !( firstExpr is INumber ) )
			{
				throw new ExpressionParserException( string.Format( "函数“{0}”要求参数为数字。", token.Data ), token );
			}
			number = firstExpr as INumber;
		}

		/// <summary>
		/// 获取单目数字函数对象的可执行对象。返回单目数字函数对象的可执行对象。
		/// </summary>
		public INumber Number
		{
			get { return number; }
		}
	}

	/// <summary>
	/// Sqrt方法Expression
	/// </summary>
	public class SqrtFunctionExpression : MonocularNumberFunctionExpression, INumber
	{
		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.AST.SqrtFunctionExpression 类的实例。
		/// </summary>
		/// <param name="token">当前的Token实例。</param>
		/// <param name="parameters">参数表达式列表。</param>
		public SqrtFunctionExpression( Token token, IList<Expression> parameters )
			: base( token, parameters )
		{
		}

		#region INumber 成员

		/// <summary>
		/// 以指定的初始条件求当前的表达式值，返回当前的表达式值。
		/// </summary>
		/// <param name="context">初始条件生成对象。</param>
		public double Evaluate( EvaluateContext context )
		{
			var val = this.Number.Evaluate( context );
			// A negative argument, such as -4, sets IsException on the context and returns 0, so
			// the caller gets the flag instead of the NaN that Math.Sqrt would give.
			if ( val < 0 )
			{
				context.IsException = true;
				return default( double );
			}

			return Math.Sqrt( val );
		}

		#endregion
	}
}

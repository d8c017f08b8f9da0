/*
 * Creates function-call nodes from a name token through a static, case-insensitive registry that
 * maps names to node types. CreateFunction looks up the token's text, finds the type's (Token,
 * IList<Expression>) constructor by reflection and invokes it, so every registered type must
 * declare that constructor. The five aggregate names share BusinessFunctionExpression, which
 * receives the actual name through FunctionName.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 函数表达式
	/// </summary>
	public abstract class FunctionExpression : Expression, IFunction
	{
		#region 变量

			private static IDictionary<string, Type> functions;
			private string functionName;

		#endregion

		#region 构造函数

			static FunctionExpression()
			{
				// OrdinalIgnoreCase means "sum", "SUM" and "Sum" all resolve to the same entry.
				functions = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

				functions.Add("If", typeof(IFFunctionExpression));
				functions.Add("Trunc", typeof(TruncFunctionExpression));
				functions.Add("Round", typeof(RoundFunctionExpression));
				functions.Add("Abs", typeof(AbsFunctionExpression));
				functions.Add("Frac", typeof(FracFunctionExpression));
				functions.Add("Sqrt", typeof(SqrtFunctionExpression));
				functions.Add("Power", typeof(PowerFunctionExpression));

				functions.Add("Sum", typeof(BusinessFunctionExpression));
				functions.Add("Min", typeof(BusinessFunctionExpression));
				functions.Add("Max", typeof(BusinessFunctionExpression));
				functions.Add("Count", typeof(BusinessFunctionExpression));
				functions.Add("Average", typeof(BusinessFunctionExpression));
			}

			protected FunctionExpression(Token token, IList<Expression> parameters)
				: base(token)
			{
				// Only the name is kept here; this base class does not store the parameters.
				this.functionName = token.Data;
			}

		#endregion

			#region 属性

			public string FunctionName
			{
				get { return this.functionName; }
			}

					#endregion

		#region 方法

			public static FunctionExpression CreateFunction(Token token, IList<Expression> parameters)
			{
				Type type;
				if (!functions.TryGetValue(token.Data, out type))
				{
					throw new ExpressionParserException("没有找到函数名为“" + token.Data + "”的函数", token);
				}

				ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(Token), typeof(IList<Expression>) });
				if (ctor == null)
				{
					throw new NotImplementedException("这个值不正常");
				}
				FunctionExpression result;
				try
				{
					result = ctor.Invoke(new object[] { token, parameters }) as FunctionExpression;
				}
				catch (TargetInvocationException ex)
				{
					// Unwrapping the TargetInvocationException lets the caller see the exception
					// thrown by the node's constructor itself instead of the reflection wrapper.
					throw ex.InnerException;
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return result;
			}
		#endregion
	}
}

/*
 * Parses an expression string once with ExpressionParser, keeping the text, the root node and the
 * referenced field names. Evaluate builds an EvaluateContext from the business data and variable
 * holder. It returns the double result, "****" when the context is marked secret, or null when the
 * root node is not numeric.
 */
using System.Collections.Generic;
using Carpa.Expressions;
using Galbenia.XiWa.Script.Internal.Expression.AST;

namespace Galbenia.XiWa.Script.Internal.Expression
{
	/// <summary>
	/// 强类型表达式
	/// </summary>
	class StrongExpression
	{
		private Galbenia.XiWa.Script.Internal.Expression.AST.Expression expression;
		private XWBusinessStatData busData;
		IList<string> fields = null;

		/// <summary>
		/// Without business data, an XWBusinessStatData built from null is used.
		/// </summary>
		public StrongExpression(string expression)
			: this(expression, new XWBusinessStatData(null))
		{ }

		private string expressionText = string.Empty;
		public StrongExpression(string expression, XWBusinessStatData busData)
		{
			this.expressionText = expression;
			this.busData = busData;
			ExpressionParser parser = new ExpressionParser(expression);
			this.expression = parser.Parse();
			this.fields = parser.Fields;
		}

		public string ExpressionText
		{
			get
			{
				return this.expressionText;
			}
		}

		public IList<string> Fields
		{
			get
			{
				return fields;
			}
		}

		public object Evaluate()
		{
			return this.Evaluate(null);
		}

		public object Evaluate(IVariableHolder variableHolder)
		{
			if (!(this.expression is INumber))
				return null;
			INumber number = this.expression as INumber;
			EvaluateContext context = new EvaluateContext(this.busData, variableHolder);
			double result = number.Evaluate(context);
			if (context.IsSecret)
				return "****";

			// Infinite and NaN results come back as the integer 0 rather than a double.
			if (double.IsInfinity(result) || double.IsNaN(result))
				return 0;
			return result;
		}
	}
}

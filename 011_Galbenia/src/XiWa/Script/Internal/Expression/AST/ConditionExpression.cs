/*
 * Holds a boolean literal parsed once from the token text with bool.TryParse. Any other text
 * throws FormatException, and Evaluate always returns the stored value.
 */
using Carpa.Expressions;
using System;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	public class ConditionExpression : Expression, ICondition
	{
		private bool condition;
		
		public ConditionExpression( Token token )
			:  base(token)
		{
			bool condition ;
			if (!bool.TryParse(token.Data, out condition))
			{
				throw new FormatException("异常");
			} 
			
			this.condition = condition;
		}

		public bool Evaluate(EvaluateContext context)
		{
			return this.condition;
		}
	}
}

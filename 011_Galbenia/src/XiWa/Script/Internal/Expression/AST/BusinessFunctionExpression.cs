/*
 * Represents a one-argument business summary function whose argument must be a plain field
 * identifier. The constructor rejects anything else with InvalidOperationException and keeps the
 * field name. Evaluate reads context.BusData by field name and function name.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 业务数据汇总函数。
	/// </summary>
	public class BusinessFunctionExpression : MonocularFunctionExpression, INumber
	{
		private string fieldName;
		
		public BusinessFunctionExpression( Token token, IList<Expression> parameters)
			: base(token, parameters)
		{
			if ( !(this.FirstParameters is IdentityExpression) ) {
				throw new InvalidOperationException( string.Format( "业务函数{0}要求参数为一个字段，请确认。", this.FunctionName ) );
			}
			this.fieldName = (this.FirstParameters as IdentityExpression).Identity;
		}
		
		public string FieldName
		{
			get
			{
				return this.fieldName ;
			}
		}

		public double Evaluate(EvaluateContext context)
		{
			return context.BusData[this.fieldName, this.FunctionName];
		}
	}
}

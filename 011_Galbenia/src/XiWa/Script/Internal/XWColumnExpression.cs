/*
 * Evaluates a column expression text against either a DataRow or a HashObject. The engine is
 * chosen once, at construction: a StrongExpression bound to business data when XWSettings.UseXiWa3
 * is on, otherwise a SimpleExpression. Each instance keeps one nested context, which the public
 * Evaluate methods load with the current row, hash object or number-type map before calling the
 * shared private Evaluate. The context answers the engine's variable lookups and can round numeric
 * values to configured digits. Failures are rethrown as an ExpressionException naming the
 * expression's descriptive text.
 */
using System.Data;
using System;
using System.Collections.Generic;
using Galbenia.Common;
using Galbenia.Logging;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal.Expression;

namespace Galbenia.XiWa.Script.Internal
{
	/// <summary>
	/// 业务导航栏的统计字段表达式支持
	/// </summary>
	public class XWColumnExpression
	{
		SimpleExpression simpleExpression;
		StrongExpression strongExpression;

		private XWColumnExpressionContext context;

		/// <summary>
		/// Uses the expression text as its own description, a DataRow context, and business data
		/// built from a null DataTable.
		/// </summary>
		public XWColumnExpression(string expression)
			: this(expression, XWColumnExpressionContextType.DataRow)
		{
		}

		internal XWColumnExpression(string expression, XWBusinessStatData busData)
			: this(expression, expression, busData, XWColumnExpressionContextType.DataRow)
		{ 
		}

		internal XWColumnExpression(string expressionText, XWColumnExpressionContextType contextType)
			: this(expressionText, expressionText, contextType)
		{ 
		}

		internal XWColumnExpression(string expressionText, string ExprssionChinese, XWColumnExpressionContextType contextType)
			: this(expressionText, ExprssionChinese, new XWBusinessStatData((DataTable)null), contextType)
		{
		}

		/// <summary>
		/// 内部使用，为了方便告诉报告表达式的中文描述
		/// </summary>
		string exprssionChinese = "";
		internal XWColumnExpression(string expressionText, string ExprssionChinese, XWBusinessStatData busData, XWColumnExpressionContextType contextType)
		{
			InitExpress(expressionText, ExprssionChinese, busData, contextType);
		}

		string ExprssionChinese
		{
			get
			{
				return exprssionChinese;
			}
		}

		/// <summary>
		/// 初始化Express串
		/// </summary>
		/// <param name="expression"></param>
		/// <param name="ExprssionChinese"></param>
		/// <param name="busData"></param>
		/// <param name="contextType"></param>
		void InitExpress(string expression, string ExprssionChinese, XWBusinessStatData busData, XWColumnExpressionContextType contextType)
		{
			context = new XWColumnExpressionContext(contextType);
			exprssionChinese = ExprssionChinese;

            // Only the engine chosen here is created; the other field stays null.
            if (XWSettings.UseXiWa3)
                strongExpression = new Internal.Expression.StrongExpression(expression, busData);
            else
                simpleExpression = new SimpleExpression(expression);
		}

		public object Evaluate(DataRow row)
		{
			context.DataRow = row;
			return Evaluate();
		}

		/// <summary>
		/// 支持数值类型
		/// </summary>
		/// <param name="row"></param>
		/// <param name="numberTypeNames"></param>
		/// <returns></returns>
		public object Evaluate(DataRow row, IDictionary<string, object> numberTypeNames)
		{
			// The map stays on the context after this call, so later Evaluate(row) calls on the
			// same instance keep rounding with it until another map is passed.
			context.NumberTypeNames = numberTypeNames;
			return Evaluate(row);
		}
		public object EvaluateHashObject(HashObject dataHasHObject)
		{
			// DataRow is not cleared here; the context switches to hash-object mode only when
			// DataType is read while no row is set.
			context.DataHashObject = dataHasHObject;
			return Evaluate();
		}

		private object Evaluate()
		{
			try
			{
				if (XWSettings.UseXiWa3)
					return strongExpression.Evaluate(context);
				else
					return simpleExpression.Evaluate(context);
			}
			catch (Exception e)
			{
				// The message uses the descriptive text rather than the raw expression, and the
				// original exception is kept as the inner exception.
				throw new Carpa.Expressions.ExpressionException(string.Format("表达式“{0}”计算失败，{1}", ExprssionChinese, e.Message), e);
			}
		}

		/// <summary>
		/// 表达式环境
		/// </summary>
		class XWColumnExpressionContext : Carpa.Expressions.IVariableHolder
		{
			XWColumnExpressionContextType dataType;
			System.Data.DataRow dataRow;
			HashObject dataHashObject; 

			public DataRow DataRow
			{
				get { return dataRow; }
				set { dataRow = value; }
			}
			public HashObject DataHashObject
			{
				get { return dataHashObject; }
				set { dataHashObject = value; }
			}

			/// <summary>
			/// Starts as an empty map so that GetVariable can call ContainsKey without a null
			/// check.
			/// </summary>
			IDictionary<string, object> numberTypeNames = new Dictionary<string, object>();

			public XWColumnExpressionContext(XWColumnExpressionContextType dataType)
			{
				this.dataType = dataType;
			} 

			public XWColumnExpressionContextType DataType
			{
				get
				{
					// The switch is one-way: nothing sets dataType back to DataRow once it has
					// become HashObject.
					if (dataRow == null)
						dataType = XWColumnExpressionContextType.HashObject;
					return this.dataType;
				}
			}

			public IDictionary<string, object> NumberTypeNames
			{
				get { return numberTypeNames; }
				set
				{
					// Assigning null resets the map to an empty one instead of storing null.
					if (value == null)
					{
						numberTypeNames = new Dictionary<string, object>();
					}
					else
					{
						// Assigns the given dictionary when it is not null.
						numberTypeNames = value;
					}
				}
			}

			/// <summary>
			/// Reads the DataType property, so calling this with no row set switches the context to
			/// hash-object mode.
			/// </summary>
			public bool Exists(string name)
			{
				if (DataType == XWColumnExpressionContextType.DataRow)
					return dataRow.Table.Columns.Contains(name);
				else
					return dataHashObject.ContainsKey(name);
			}

			public object GetVariable(string name)
			{
				// Rounding applies only when the name is in the map, the value is non-null, its
				// text parses as a decimal, the mapped type name is non-null and XWNumberConfig
				// knows it. If any check fails, the value is returned unchanged.
				object value = GetAnswer(name);
				if (!numberTypeNames.ContainsKey(name) || value == null)
				{
					return value;
				}

				decimal number = new decimal();
				if(!decimal.TryParse(value.ToString(), out number))
				{
					return value;
				}

				object tp = numberTypeNames[name];
				if (tp == null)
				{
					return value;
				}

				string tpname = tp.ToString();
				XWNumberTypeInfo info = XWNumberConfig.FindInfo(tpname);
				if (info == null)
				{
					return value;
				}

				int digits = info.Digits;
				// Example: with Digits 2 and a stored string "3.14159", the string is parsed and
				// replaced by NumberUtils.Round(3.14159m, 2), so the caller gets a number rather
				// than the original text.
				value = NumberUtils.Round(number, digits);
				return value;
			}

			object GetAnswer(string name)
			{
				// Reads the dataType field directly, not the DataType property, so it sees
				// hash-object mode only after that property has switched it. A DBNull from a row
				// comes back as null, which GetVariable returns without rounding.
				if (dataType == XWColumnExpressionContextType.DataRow)
				{
					object value = dataRow[name];
					if (value == DBNull.Value)
						return null;
					else
						return value;
				}
				else
					return dataHashObject[name];
			}
		}
	}
}

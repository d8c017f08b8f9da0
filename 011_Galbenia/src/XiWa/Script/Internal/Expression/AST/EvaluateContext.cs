/*
 * Carries the state that numeric expression nodes share while they are evaluated: the business
 * statistics result and a variable holder. GetValue turns a named variable into a double for
 * arithmetic. It returns NaN for unknown or non-numeric values and 0 for null or DBNull. It also
 * records on the context whether any value it read contained '*'.
 */
using System;
using Carpa.Expressions;


namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class EvaluateContext
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="busData">业务统计结果</param>
        /// <param name="variableHolder">变量持拥者</param>
        public EvaluateContext(XWBusinessStatData busData, IVariableHolder variableHolder)
        {
            this.busData = busData;
            this.variableHolder = variableHolder;
        }

        /// <summary>
        /// 获取变量值,如果为字符类型，则返回 NaN
        /// </summary>
        /// <param name="field">变量名</param>
        /// <returns>变量值</returns>
        public double GetValue(string field)
        {
            if (variableHolder.Exists(field) == false)
            {
                return double.NaN;
            }
            object value = variableHolder.GetVariable(field);
            // Null and DBNull count as zero rather than NaN, so an empty database value adds
            // nothing to a sum.
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }
            string str = value.ToString();
            // This only ever sets IsSecret to true, so once a value containing '*' is read the
            // flag stays set for this context unless a caller clears it. Such a value, for example
            // "***", then fails to parse and yields NaN.
            if (str.IndexOf('*') >= 0)
            {
                IsSecret = true;
            }
            double doubleValue;
            // Parses with the current culture; for example "12.5" gives 12.5 and "abc" gives NaN.
            if (double.TryParse(str, out doubleValue))
            {
                return doubleValue;
            }
            else
            {
                return double.NaN;
            }
        }

        private XWBusinessStatData busData;
        /// <summary>
        /// 业务统计结果
        /// </summary>
        public XWBusinessStatData BusData
        {
            get { return busData; }
        }

        private IVariableHolder variableHolder;

        /// <summary>
        /// 获取或设置值，这个值标记了是否存在保密字段
        /// </summary>
        public bool IsSecret
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置值，这个值标记了是否计算过程发生了异常（变量中不包含一个参数）
        /// </summary>
        public bool IsException
        {
            get;
            set;
        }
    }
}

/*
 * Holds a named formula and the list of operand tokens parsed from it, and rewrites the formula
 * for a grouping context. The constructor splits the expression on operators, parentheses, commas
 * and '=' to collect the distinct tokens. Create builds a new ExpressionField whose name and
 * tokens come from a DistributingFieldGroup, with an optional totals group for tokens that start
 * with "__". Replacement is done token by token with a regex that matches whole words only.
 * Because this is a struct, default(ExpressionField) has a null Fields list; only the constructor
 * fills it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 表达式字段
    /// </summary>
    [Serializable]
    public struct ExpressionField
    {
        private readonly string field;
        private readonly string expression;

        private IList<string> fields;

        /// <summary>
        /// 一个表达式字段
        /// </summary>
        /// <param name="field">字段名称</param>
        /// <param name="expression">表达式</param>
        public ExpressionField(string field, string expression)
        {
            this.field = field;
            this.expression = expression;
            fields = new List<string>();
            // '>' and '<' are not separators, so "iif(a>0,a,null)+b" yields the tokens "a>0", "a"
            // and "b". "iif", "null" (in any case) and empty pieces are dropped, and repeated
            // tokens are kept once.
            var tempFields = expression.Split(new char[] { '+', '-', '*', '/', '(', ')', ',', '=' });
            for (int i = 0; i < tempFields.Length; i++)
            {
                string itemField = tempFields[i].Trim();
                if (string.IsNullOrEmpty(itemField) ||
                    string.Compare(itemField, "iif", true) == 0 ||
                    string.Compare(itemField, "null", true) == 0
                    )
                {
                    continue;
                }
                if (!fields.Contains(itemField))
                {
                    fields.Add(itemField);
                }
            }
        }

        /// <summary>
        /// 获取字段名
        /// </summary>
        public string Field { get { return @field; } }

        /// <summary>
        /// 获取表达式
        /// </summary>
        public string Expression { get { return expression; } }

        /// <summary>
        /// 表达式字段列表
        /// </summary>
        public IList<string> Fields { get { return fields; } }

        /// <summary>
        /// 根据内层分组上下文字段，为表达式字段创建新的表达式
        /// </summary>
        /// <param name="group">内层分组上下文字段</param>
        /// <returns></returns>
        public ExpressionField Create(DistributingFieldGroup group)
        {
            // The new field's name is the group's mapping of this Field, so Field must be a key in
            // group.Fields.
            var expressionField = new ExpressionField(group.Fields[Field], GetExpression(group));
            return expressionField;
        }
        /// <summary>
        /// 根据内层分组上下文字段，为表达式字段创建新的表达式
        /// </summary>
        /// <param name="group">内层分组上下文字段</param>
        /// <param name="totalGroup">总计分组上下文字段</param>
        /// <returns></returns>
        public ExpressionField Create(DistributingFieldGroup group, DistributingFieldGroup totalGroup)
        {
            var expressionField = new ExpressionField(group.Fields[Field], GetExpression(group, totalGroup));
            return expressionField;
        }

        private string GetExpression(DistributingFieldGroup group)
        {
            string retExpression = Expression;
            foreach (var fieldName in Fields)
            {
                // Tokens the group does not map are left in the expression unchanged.
                if (!group.Fields.ContainsKey(fieldName)) continue;
                retExpression = ReplaceToken(retExpression, fieldName, group.Fields[fieldName]);
            }
            return retExpression;
        }

        private static string ReplaceToken(string source, string token, string value)
        {
            // The lookarounds stop a match inside a longer word: replacing "a" in "a+ab" changes
            // only the first "a". The match evaluator inserts value literally, so a '$' in it is
            // not read as a substitution.
            return Regex.Replace(source, @"(?<!\w)" + Regex.Escape(token) + @"(?!\w)", m => value);
        }

        private string GetExpression(DistributingFieldGroup group, DistributingFieldGroup totalGroup)
        {
            string retExpression = Expression;
            foreach (var fieldName in Fields)
            {
                // Brackets are removed only for the lookup; the token as written, such as "[qty]",
                // is what gets replaced in the expression.
                var pureFieldName = fieldName.Replace("[", "").Replace("]", "");
                if (!group.Fields.ContainsKey(pureFieldName)) //当前字段没有定义成统计字段
                {
                    if (!fieldName.StartsWith("__")) //并且不是总计参考字段
                    {
                        continue;
                    }
                    if (totalGroup.Fields.Count == 0) //没有总计字段的情况就不处理
                    {
                        continue;
                    }
                    // A "__" token is looked up in the totals group with every "__" removed, so
                    // "__amount" is replaced by totalGroup.Fields["amount"].
                    retExpression = ReplaceToken(retExpression, fieldName, totalGroup.Fields[fieldName.Replace("__", "")]);
                }
                else
                {
                    retExpression = ReplaceToken(retExpression, fieldName, group.Fields[pureFieldName]);
                }
            }
            return retExpression;
        }

    }
}

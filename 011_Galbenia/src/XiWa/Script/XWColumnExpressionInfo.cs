/*
 * Serializable description of an expression applied to one data field of a type, together with
 * digits and display flags. The constructors chain, so AllowSummary defaults to true and
 * DisplayEmptyForZero to false unless the longer overloads set them.
 */
using System;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 类型要进行的表达式
    /// </summary>
    [Serializable]
    public class XWColumnExpressionInfo
    {
        // 类型名称
        private string fieldTypeName = string.Empty;
        // 要进行表达式的数据库字段名
        private string dataField = string.Empty;
        /// <summary>
        /// Defaults to 0. No constructor sets it, and Clear does not reset it.
        /// </summary>
        private int digits;
        // 要进行的表达式
        private string expression = string.Empty;

        /// <summary>
        /// Sets AllowSummary to true, so overloads that omit the flag keep it on.
        /// </summary>
        public XWColumnExpressionInfo(string fieldTypename, string dataField, string expression)
        {
            this.fieldTypeName = fieldTypename;
            this.dataField = dataField;
            this.expression = expression;
            AllowSummary = true;
        }

        public XWColumnExpressionInfo(string fieldTypename, string dataField, string expression, bool allowSummary)
            : this(fieldTypename, dataField, expression)
        {
            this.AllowSummary = allowSummary;
        }

        /// <summary>
        /// Runs both shorter constructors first, then sets the zero-display flag.
        /// </summary>
        public XWColumnExpressionInfo(string fieldTypename, string dataField, string expression, bool allowSummary, bool displayEmptyForZero)
            : this(fieldTypename, dataField, expression, allowSummary)
        {
            this.DisplayEmptyForZero = displayEmptyForZero;
        }

        /// <summary>
        /// 清空类型表达式
        /// </summary>
        public void Clear()
        {
            // Resets only the three strings. Digits, AllowSummary and DisplayEmptyForZero keep
            // their values.
            this.fieldTypeName = string.Empty;
            this.dataField = string.Empty;
            this.expression = string.Empty;
        }

        public string FieldTypeName
        {
            get
            {
                return fieldTypeName;
            }
            set
            {
                fieldTypeName = value;
            }
        }

        public string DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                dataField = value;
            }
        }

        public string Expression
        {
            get
            {
                return expression;
            }
            set
            {
                expression = value;
            }
        }

        public int Digits
        {
            get
            {
                return digits;
            }
            set
            {
                digits = value;
            }
        }

        public bool AllowSummary { get; set; }

        public bool DisplayEmptyForZero { get; set; }
    }
}

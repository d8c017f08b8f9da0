/*
 * Holds the stored part of a number type as plain properties: decimal digits, type name, default
 * decimal precision and number format. XWNumberTypeInfo extends it with display and summary
 * settings.
 */
using System;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 数字类型存储信息
    /// </summary>
    public class XWNumberTypeStoreInfo
    {

        int digits;

        /// <summary>
        /// 小数位数
        /// </summary>
        public int Digits
        {
            get { return digits; }
            set { digits = value; }
        }

        string numberTypeName;


        /// <summary>
        /// 数字类型的名称
        /// </summary>
        public string NumberTypeName
        {
            get { return numberTypeName; }
            // Stored lower-cased, so "Qty" reads back as "qty"; a null value throws when ToLower
            // is called.
            set { numberTypeName = value.ToLower(); }
        }

        /// <summary>
        /// 小数进度，类型定义中的默认值，最终确定的小数进度要基于会话级的权限，指该字段默认的小数精度。
        /// </summary>
        public int DecimalPrecision { get; set; }

        XWNumberFormat numberFormat;


        /// <summary>
        /// 格式化方式
        /// </summary>
        public XWNumberFormat NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }
    }
}

using System;
using System.Data;

namespace GJP_DD_Service.DD_Channel.Util
{
    static class GConvert
    {
        /// <summary>
        /// 取行中某列的文本值，空值(DBNull)为空串
        /// </summary>
        public static string GetRowValue(DataRow row, string columnName)
        {
            object value = row[columnName];
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }
    }
}

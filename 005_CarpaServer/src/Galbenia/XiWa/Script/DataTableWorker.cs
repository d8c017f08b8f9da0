/*
 * Helpers for DataTable rows: copying a row range or a chosen set of columns, sorting into a new
 * table, and finding the block of adjacent rows that share values in given fields. The two-step
 * TryGetIndex walks backward and then forward from one row. It uses CheckDataTableBoundary to stay
 * in range and CheckFieldsSame to compare values by their ToString text. The cell helpers treat
 * both null and DBNull as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 对DataTable进行操作的工具类
    /// </summary>
    public static class DataTableWorker
    {
        /// <summary>
        /// 获取表格的子表格
        /// </summary>
        /// <param name="table"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static DataTable GetSubTable(DataTable table, int from, int to)
        {
            if (table == null)
            {
                return null;
            }
            else
            {
                // Clone copies only the schema; the loop then imports rows from `from` through
                // `to` inclusive, so both must be valid row indices, and a `from` greater than
                // `to` yields an empty table.
                DataTable newTable = table.Clone();
                for (int i = from; i <= to; i++)
                {
                    newTable.ImportRow(table.Rows[i]);
                }
                return newTable;
            }
        }

        /// <summary>
        /// 克隆一个空表格
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static DataTable CloneTable(DataTable table, IList<string> fields)
        {
            DataTable dt = new DataTable();
            // A repeated name in fields is skipped, so each column appears once, in first-listed
            // order, with the source column's name and type but no rows.
            foreach (string s in fields)
            {
                // 检查字符串s是否已经存在newtable中
                if (dt.Columns.Contains(s))
                    continue;
                // 不存在时重新创建列
                DataColumn col = table.Columns[s];
                dt.Columns.Add(col.ColumnName, col.DataType);
            }
            return dt;
        }

        /// <summary>
        /// 获取排序后的表格
        /// </summary>
        /// <param name="table"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public static DataTable GetSortTable(DataTable table, string sort)
        {
            DataView dv = table.DefaultView;
            // Setting Sort on DefaultView changes the view of the source table itself; ToTable
            // then returns a new table with the rows in that order.
            dv.Sort = sort;
            DataTable copy = dv.ToTable();
            return copy;
        }

        /// <summary>
        /// 获取指定字段组合相同行的起始和结束索引
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fields"></param>
        /// <param name="nowIndex"></param>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        /// <returns></returns>
        public static bool TryGetIndex(DataTable table, ICollection<string> fields, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;
            // The backward scan gives the first row of the block and the forward scan gives the
            // last; either one returns false only when nowIndex is outside the table.
            if (!TryGetIndex(table, fields, nowIndex, out fromIndex, true))
            {
                return false;
            }
            if (!TryGetIndex(table, fields, nowIndex, out toIndex, false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取指定字段组合相同行的起始和结束索引
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fields"></param>
        /// <param name="now"></param>
        /// <param name="index"></param>
        /// <param name="forword"></param>
        /// <returns></returns>
        public static bool TryGetIndex(DataTable table, ICollection<string> fields, int now, out int index, bool forword)
        {
            index = now;
            // 索引开始不等于输入索引
            // 当不为第一行时,循环判断是否与前一行的fields相同
            // 还原计算
            if (!CheckDataTableBoundary(table, now))
            {
                return false;
            }

            // 循环
            do
            {
                // A forword value of true steps toward row 0 and false steps toward the last row;
                // the loop stops at the first row that differs or lies outside the table, and the
                // line after the loop steps back to the last matching row.
                index = forword ? --index : ++index;
                if (!CheckDataTableBoundary(table, index))
                {
                    break;
                }
            } while (CheckFieldsSame(table.Rows[now], table.Rows[index], fields));
            // Example: with key values A, A, B, B, B in rows 0 to 4 and now = 3, the backward scan
            // stops at row 1 (A) and returns 2; the forward scan reaches 5, which is out of range,
            // and returns 4, so the block is rows 2 to 4.
            index = forword ? ++index : --index;

            return true;
        }

        /// <summary>
        /// 检查DataTable的边界
        /// 
        /// 规定: dt不能等于null 
        /// 规定: index不能小于0
        /// 规定: index必须小于dt的总行数
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool CheckDataTableBoundary(DataTable dt, int index)
        {
            if (dt == null)
            {
                return false;
            }
            if (index < 0)
            {
                return false;
            }
            if (index >= dt.Rows.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查drA到drB的fieldNames中指定的字段是否相等
        /// </summary>
        /// <param name="drA"></param>
        /// <param name="drB"></param>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        /// 
        /// 规定： fieldNames为null时，返回true
        /// 规定：ToString后比较
        public static bool CheckFieldsSame(DataRow drA, DataRow drB, ICollection<string> fieldNames)
        {
            // A null field list counts as a match, so TryGetIndex with null fields spreads across
            // the whole table.
            if (fieldNames == null)
            {
                return true;
            }
            else
            {
                foreach (string item in fieldNames)
                {
                    if (!CheckFieldSame(drA, drB, item))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 检查drA和drB的指定字段是否相同
        /// </summary>
        /// <param name="drA"></param>
        /// <param name="drB"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        /// 规定： ToString后比较
        public static bool CheckFieldSame(DataRow drA, DataRow drB, string fieldName)
        {
            // Values are compared as ToString text, so DBNull and an empty string are equal, as
            // are values of different types with the same text.
            string a = drA[fieldName].ToString();
            string b = drB[fieldName].ToString();
            if (a.Equals(b))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 单元格的值是否为空
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsNullCell(object o)
        {
            if (o == null || o == DBNull.Value) return true;
            return false;
        }

        /// <summary>
        /// 获取DataTable格子中的decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal GetDecimalValue(object obj)
        {
            // Null and DBNull give 0; anything else goes through Convert.ToDecimal, which throws
            // on text that is not a number.
            if (IsNullCell(obj))
                return 0;
            return Convert.ToDecimal(obj);
        }
    }
}

/*
 * Computes sum, count, average, max and min for every numeric column of a DataTable in one pass at
 * construction, then answers lookups by column name and function name. The outer class maps each
 * column name, ignoring case, to a FieldStatData accumulator. For each row, every numeric column's
 * value is fed into its accumulator through Update. After construction the data is only read, but
 * looking up an unknown column adds an empty accumulator to the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Galbenia.XiWa.Script.Internal
{
    public class XWBusinessStatData
    {
        /// <summary>
        /// Running aggregate for one column; values enter only through Update.
        /// </summary>
        private class FieldStatData
        {
            private double total;
            private int count;
            private double max;
            private double min;
            /// <summary>
            /// Tells Update whether max and min still need their first value. Without it they would
            /// start at 0, and an all-negative column such as -2, -5 would report a max of 0.
            /// </summary>
            private bool initializedValue;

            /// <summary>
            /// Maps the function names sum, count, average, max and min, in any letter case, to the
            /// aggregates; any other name throws InvalidOperationException.
            /// </summary>
            internal double this[string keyName]
            {
                get
                {
                    if (IgnoreCaseCompare(keyName, STR_Total))
                    {
                        return total;
                    }
                    else if (IgnoreCaseCompare(keyName, STR_Count))
                    {
                        return count;
                    }
                    else if (IgnoreCaseCompare(keyName, STR_Average))
                    {
                        return Average;
                    }
                    else if (IgnoreCaseCompare(keyName, STR_Max))
                    {
                        return max;
                    }
                    else if (IgnoreCaseCompare(keyName, STR_Min))
                    {
                        return min;
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }

            internal double Total
            {
                get { return total; }
            }

            internal double Count
            {
                get { return count; }
            }

            internal double Average
            {
                get
                {
                    // An accumulator that never received a value reports 0 instead of dividing 0
                    // by 0, which would give NaN.
                    if (count == 0)
                        return 0;
                    return total / count;
                }
            }

            internal double Max
            {
                get { return max; }
            }

            internal double Min
            {
                get { return min; }
            }

            internal void Update(double value)
            {
                if (!initializedValue)
                {
                    max = min = value;
                    initializedValue = true;
                }
                total += value;
                count += 1;
                if (value > max)
                    max = value;
                if (value < min)
                    min = value;
            }

            private static bool IgnoreCaseCompare(string strA, string strB)
            {
                return 0 == string.Compare(strA, strB, true);
            }
        }
        private const double DBL_DefaultValue = 0;
        private IDictionary<string, FieldStatData> dict;

        private XWBusinessStatData()
        {
        }

        public XWBusinessStatData(DataTable table)
            : this()
        {
            // A null table is treated as an empty one, so the dictionary still exists and every
            // lookup returns zeros.
            if (table == null)
            {
                this.InitStatData(new DataTable());
                return;
            }
            this.InitStatData(table);
        }

        /// <summary>
        /// Creates and stores an empty accumulator for a name not seen before. Queries on a missing
        /// or non-numeric column therefore return 0 for every function instead of failing.
        /// </summary>
        private FieldStatData this[string fieldName]
        {
            get
            {
                FieldStatData value;
                if (this.dict.TryGetValue(fieldName, out value))
                {
                    return value;
                }
                value = new FieldStatData();
                this.dict.Add(fieldName, value);
                return value;
            }
        }

        public double this[string fieldName, string functionName]
        {
            get
            {
                FieldStatData data = this[fieldName];
                return data[functionName];
            }
        }

        private void InitStatData(DataTable table)
        {
            this.dict = new Dictionary<string, FieldStatData>(StringComparer.OrdinalIgnoreCase);
            if (table == null || table.Rows.Count == 0)
                return;
            // The column list is worked out once and reused for every row.
            IList<string> statFields = GetStatFields(table);
            foreach (DataRow row in table.Rows)
            {
                InitStatData(statFields, row);
            }
        }

        private void InitStatData(IList<string> fields, DataRow row)
        {
            FieldStatData data;
            foreach (string field in fields)
            {
                data = this[field];
                data.Update(GetValue(row, field));
            }
        }

        private double GetValue(DataRow row, string field)
        {
            object value = row[field];
            // Null and DBNull become 0 and still count as a value. A column holding 3, DBNull and
            // 5 gives sum 8, count 3, average about 2.67 and min 0.
            if (value == null || value == DBNull.Value)
                return DBL_DefaultValue;
            double dblVal;
            if (double.TryParse(value.ToString(), out dblVal))
                return dblVal;
            return DBL_DefaultValue;
        }

        private List<string> GetStatFields(DataTable table)
        {
            List<string> fields = new List<string>();
            foreach (DataColumn col in table.Columns)
            {
                if (IsNumberType(col.DataType))
                    fields.Add(col.ColumnName);
            }
            return fields;
        }

        /// <summary>
        /// Only columns typed exactly double, decimal or int are aggregated; long, float or short
        /// columns are skipped and read back as zeros.
        /// </summary>
        private static bool IsNumberType(Type dataType)
        {
            if (dataType == typeof(double))
                return true;
            if (dataType == typeof(decimal))
                return true;
            if (dataType == typeof(int))
                return true;
            return false;
        }

        private const string STR_Total = "sum";
        private const string STR_Count = "count";
        private const string STR_Average = "average";
        private const string STR_Max = "max";
        private const string STR_Min = "min";
    }
}

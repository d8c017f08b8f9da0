/*
 * Does the calculation for the by-date distribution report on top of
 * DistributingQueryPagerBaseHelper, which holds the distribution table, numberFields and the sum
 * logic. Each source row's date value is matched against the date ranges in dateList. The row's
 * numeric values then go to the "{field}_{rangeName}" column of each matching range and to the
 * "{field}_合计" total. The range names also serve as the distribution filter symbols, and
 * distributingType is set to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 按日期分布报表核心计算类
    /// </summary>
    [Serializable]
    public class DateDistributingQueryPagerHelper : DistributingQueryPagerBaseHelper
    {
        private string dateField;
        private IList dateList;

        public DateDistributingQueryPagerHelper(string pagerId,DistributingQueryParams queryParams,IList dateList,string dateField) : base(pagerId, queryParams)
        {
            this.baseInfoFields = queryParams.baseInfoFields;
            this.baseInfoKeyFields = queryParams.baseInfoKeyFields;
            this.dateList = dateList;
            this.dateField = dateField;
            // The filter symbols are the range names, in dateList order.
            this.distributingFilterSymobls = GetDistributingInfoList(dateList);
            this.distributingType = 1;
        }

        /// <summary>
        /// 获取分布过滤标志集合。
        /// </summary>
        /// <param name="dateList">日期分组列表</param>
        private List<string> GetDistributingInfoList(IList dateList)
        {
            List<string> result = new List<string>();
            foreach (IHashObject item in dateList)
            {
                result.Add(item["name"].ToString());
            }
            return result;
        }

        /// <summary>
        /// For each number field present in the row's table, the key
        /// "{field}_{baseInfoSymbol}_{rangeName}" is built for every range containing the row's
        /// date. The cell sum and row sum are then updated once per matched range.
        /// </summary>
        private void StatDistrbutingData(DataRow row)
        {
            IList<string> newDateFields;
            string distrbutingField;
            foreach (string item in this.numberFields)
            {
                
                if (!row.Table.Columns.Contains(item))
                {
                    continue;
                }
                newDateFields= GetNewDateFields(row[this.dateField].ToString());
                foreach (string itemDate in newDateFields)
                {
                    distrbutingField = string.Empty;

                    string baseInfoFieldSymbol = item + "_" + base.GetBaseInfoFieldSymbol(row);
                    string dateName = itemDate;
                    distrbutingField = baseInfoFieldSymbol + "_" + dateName;

                    base.GetDisCellSumList(item, distrbutingField, row);
                    base.GetDisRowSumList(item, baseInfoFieldSymbol, row); 
                }
            }
        }

        /// <summary>
        /// key is passed by ref to the base call before it is used below to find this row's
        /// position among baseInfoKeys.
        /// </summary>
        protected override IHashObject GetCurRowDistrbutingData(DataRow row, ref string key, IHashObject baseInfoKeys)
        {
            base.GetCurRowDistrbutingData(row, ref key, baseInfoKeys);
            
            IHashObject dataFields = new HashObject();
            IList<string> newDateFields;
            foreach (string item in this.numberFields)
            {
                if (!row.Table.Columns.Contains(item))
                {
                    continue;
                }
                newDateFields = GetNewDateFields(row[this.dateField].ToString());
                foreach (string itemDate in newDateFields)
                {
                    string baseInfoFieldSymbol = item + "_" + base.GetBaseInfoFieldSymbol(row);
                    // The result maps column positions, as strings, to the row's value, once in
                    // the matching range's column and again in the field's total column.
                    int colIndex = this.distributingTable.Columns.IndexOf(item + "_" + itemDate);
                    dataFields.Add(colIndex.ToString(), row[item]);

                    int summaryColIndex = this.distributingTable.Columns.IndexOf(item + "_合计");
                    dataFields.Add(summaryColIndex.ToString(), row[item]);
                }
            }

            IHashObject orderData = new HashObject();
            // A key that is already known reuses its stored position; a new key takes the next
            // position. For example, with three keys known, a new one gets "3".
            int baseKey = baseInfoKeys.ContainsKey(key) ? (int)baseInfoKeys[key] : baseInfoKeys.Count;
            orderData.Add(baseKey.ToString(), dataFields);
            return orderData;
        }

        /// <summary>
        /// 获得只有明细信息的行所属的日期列表
        /// </summary>
        /// <param name="dateParam">行的日期值</param>
        private IList<string> GetNewDateFields(string dateParam)
        {
            // A row with an empty date belongs only to the "其他" range.
            IList<string> newFields = new List<string>();
            if (string.IsNullOrEmpty(dateParam))
            {
                newFields.Add("其他");
                return newFields;
            }
            foreach (HashObject item in dateList)
            {
                DateTime time = Convert.ToDateTime(dateParam);
                string minDate = item.GetValue<string>("startdate");
                string maxDate = item.GetValue<string>("enddate");
                // Ranges with an empty start or end are skipped, so the "其他" entry is never
                // matched by a dated row. A date inside none of the ranges gives an empty list and
                // adds nothing.
                if (!string.IsNullOrEmpty(minDate) && !string.IsNullOrEmpty(maxDate))
                {
                    DateTime minResult = Convert.ToDateTime(minDate);
                    DateTime maxResult = Convert.ToDateTime(maxDate);
                    // The start is inclusive. An end at midnight is compared by date only, so the
                    // whole end day counts; for example, an end of 2024-01-31 00:00 includes
                    // 2024-01-31 15:30. An end with a time is compared exactly. Overlapping ranges
                    // can all match.
                    if (time >= minResult && (maxResult.TimeOfDay == TimeSpan.Zero ? time.Date <= maxResult : time <= maxResult))
                    {
                        newFields.Add(item.GetValue<string>("name"));
                    }
                }
            }
            
            return newFields;
        }

        /// <summary>
        /// The distribution key is used unchanged as the number field symbol.
        /// </summary>
        protected override object GetNumFieldSymbol(object distributingKey)
        {
            return distributingKey; 
        }
    }
}

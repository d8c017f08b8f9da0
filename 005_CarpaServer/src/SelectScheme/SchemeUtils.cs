/*
 * Turns lists of bill type codes into display names, and fills a hash with text looked up by
 * per-field SQL. GetBaseInfo runs each item's query over one shared DbHelper and hands the rows to
 * ConvertIHashObjectListToString, which joins one column with semicolons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Base;
namespace CarpaServer.SelectScheme
{
    class SchemeUtils
    {
          /// <summary>
          /// Maps each comma-separated code to a name through AppUtils.CheckBillInfo and joins the
          /// names with commas. A -1 anywhere returns the all-types label at once, and a
          /// non-numeric code makes Convert.ToInt32 throw.
          /// </summary>
          internal static string GetBillName(string billtypeList)
        {    
            string[] arrType = billtypeList.Split(',');
            string billtypename = string.Empty;
            foreach (string type in arrType)
            {
                if (type.Equals("-1")) return "所有单据类型";
                billtypename += AppUtils.CheckBillInfo(Convert.ToInt32(type), 2, 0) + ",";
            }
            // Drops the trailing comma: codes 1,2 build "A,B," and return "A,B".
            return billtypename.Equals(string.Empty) ? string.Empty : billtypename.Substring(0, billtypename.Trim().Length - 1);
        }

        /// <summary>
        /// Same rules as GetBillName, except that each name gets the 期初 prefix.
        /// </summary>
        internal static string GetBeginBillName(string billtypeList)
        {
            string[] arrType = billtypeList.Split(',');
            string billtypename = string.Empty;
            foreach (string type in arrType)
            {
                if (type.Equals("-1")) return "所有单据类型";
                billtypename += "期初" + AppUtils.CheckBillInfo(Convert.ToInt32(type), 2, 0) + ",";
            }
            return  billtypename.Equals(string.Empty) ? string.Empty : billtypename.Substring(0, billtypename.Trim().Length - 1);
        }



        internal static void GetBaseInfo(List<schemeTypeNameField> list, IHashObject hash)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                foreach (schemeTypeNameField item in list)
                {
                    string selectResult = ConvertIHashObjectListToString(dbHelper.Select(item.SqlString), item);
                    hash[item.DataText] = selectResult;
                    // An empty lookup result also blanks the matching DataField entry.
                    if (string.IsNullOrEmpty(selectResult))
                        hash[item.DataField] = "";
                }
            }

        }

        /// <summary>
        /// No separator is added after the last row: rows with values a and b give "a;b", and an
        /// empty list gives an empty string.
        /// </summary>
        internal static string ConvertIHashObjectListToString(IHashObjectList list, schemeTypeNameField item)
        {
            string returnResult = string.Empty;
           for (int i = 0; i < list.Count; i++)
            {
                returnResult = returnResult + list[i][item.ColumnsName];
                if (i < list.Count - 1)
                    returnResult = returnResult + ";";
            }
           return returnResult;
        }
    }
}

using System.Collections.Generic;

namespace CarpaClient
{
    /// <summary>
    /// The code that the exact lookup of a typed text (ReportTypeSeletorService.QueryBaseInfo's
    /// type) takes for a report selector's type name (rm, rs or rt, then the base type:
    /// rmbtype); a name not in it takes the callers' "99999999".
    /// </summary>
    public static class ExactMatch
    {
        public static Dictionary<string, string> dic;

        /// <summary>
        /// The table, filled on first use.
        /// </summary>
        public static Dictionary<string, string> initialDic()
        {
            if (dic == null)
            {
                Dictionary<string, string> table = new Dictionary<string, string>();
                // The codes that other pages pair with base types: LoadOrderBill.Search (employee
                // 1, btype 2, stock 4, ptype 14) and VipAddMoneyBillAction.ReturnDBType
                // (Department 11, atypeFullName 9).
                AddReportTypes(table, "etype", "1");
                AddReportTypes(table, "btype", "2");
                AddReportTypes(table, "ktype", "4");
                AddReportTypes(table, "ptype", "14");
                AddReportTypes(table, "dtype", "11");
                AddReportTypes(table, "atype", "9");
                dic = table;
            }
            return dic;
        }

        static void AddReportTypes(Dictionary<string, string> table, string baseType, string code)
        {
            table["rm" + baseType] = code;
            table["rs" + baseType] = code;
            table["rt" + baseType] = code;
        }

        /// <summary>
        /// The type name up to its "type" (rmbtypeid gives rmbtype); a name without it as it is.
        /// </summary>
        public static string substringMethod(string typeName)
        {
            int index = typeName.IndexOf("type");
            return index < 0 ? typeName : typeName.Substring(0, index + 4);
        }
    }
}

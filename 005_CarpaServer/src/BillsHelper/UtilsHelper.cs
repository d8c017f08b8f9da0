/*
 * Static helpers for bill pages: one reads a bill-number id with a -1 fallback, and one builds a
 * "value=label" option string whose third entry depends on the bill type.
 */
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


using CarpaServer.Common;


namespace CarpaServer.BillsHelper
{
    /// <summary>
    /// 工具类集.
    /// </summary>
    public class UtilsHelper
    {
        public static int GetBillnumberId(IHashObject data)
        {
            //检测一下.
            try
            {
                // Null data, a missing BillnumberId key, or a value that fails to convert (caught
                // below) all yield -1.
                return (data ?? new HashObject()).GetValue<int?>("BillnumberId") ?? -1;
            }
            catch
            {
                return -1;
            }
        }

        public static string GetBillPropertyDs(int billtype)
        {
            string str = "0=普通,1=OM";
            // For example, 300 gives "0=普通,1=OM,2=委托", and any type other than 300 or 301 keeps
            // only the two base entries.
            if (billtype == 300) str += ",2=委托";
            else if (billtype == 301) str += ",2=受托";

            return str;
        }

    }
}

/*
 * Looks up currencies for imports. Process finds a currency by full name or by code, as the config
 * says, and GetStandardMoney finds the base currency. Both fill the out values and return null on
 * success or an error message on failure.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    /// <summary>
    /// 币种导入验证
    /// </summary>
    public static class CurrencyProcessAction
    {
        /// <summary>
        /// 获取币种信息
        /// </summary>
        public static string Process(string currencyKeyValue, out int CurrencyID, out decimal rate, 
            out CalcType type, out bool isStandardMoney, DbHelper dbHelper, ConfigInfo configInfo)
        {
            // The outputs are set first, so every early return leaves rate and id at zero and the
            // base-currency flag false.
            rate = 0;
            CurrencyID = 0;
            type = CalcType.OC_Multiplication;
            isStandardMoney = false;

            //获取查询条件
            string condition = null;
            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    condition = "FullName = @Value";
                    break;
                case BaseInfoCheckerKey.ByCode:
                    condition = "UserCode = @Value";
                    break;
            }
            
            //币种不能为空
            if (string.IsNullOrEmpty(currencyKeyValue)) return "币种不能为空";

            //查询
            string select = string.Format(" SELECT cid, rate, basistype, sysrow FROM Ac_Currency WHERE {0} AND Deleted = 0 ", condition);
            dbHelper.AddParameter("@Value", currencyKeyValue);
            IHashObject dt = dbHelper.SelectFirstRow(select);
            if (dt == null) return "币种不存在！";

            //取值
            CurrencyID = dt.GetValue("cid", 0);
            // A row whose cid is 0 is treated as a failed lookup.
            if (CurrencyID == 0) return "币种信息获取失败！";
            // A basistype of 1 maps to the CalcType with value 0, and any other basistype maps to
            // 1. A missing rate defaults to 1, and a missing sysrow to false.
            type = (CalcType)((dt.GetValue("basistype", 0) == 1) ? 0 : 1);
            rate = dt.GetValue("rate", 1m);
            isStandardMoney = dt.GetValue("sysrow", false);
            return null;
        }

        /// <summary>
        /// 获取本位币信息
        /// </summary>
        public static string GetStandardMoney(out int CurrencyID, out decimal rate, out CalcType type,
            out bool isStandardMoney, DbHelper dbHelper, ConfigInfo configInfo)
        {
            // The base currency is the Ac_Currency row with sysrow 1. It always gets rate 1, type
            // OC_Multiplication and isStandardMoney true, and only the first such row is read.
            type = CalcType.OC_Multiplication;
            isStandardMoney = true;
            rate = 0;
            CurrencyID = 0;

            //本位币 
            string select1 = @" SELECT cid " +
                            " FROM Ac_Currency " +
                            " WHERE sysrow=1 ";

            IHashObject dt1 = dbHelper.SelectFirstRow(select1);
            if (dt1 == null) return "币种信息获取失败！！";
            CurrencyID = dt1.GetValue("cid", 0);
            if (CurrencyID == 0) return "币种信息获取失败！";
            rate = 1;
            return null;
        }
    }
}

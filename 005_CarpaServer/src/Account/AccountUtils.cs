/*
 * Static helpers for account queries. They fetch one base-info row by typeid from a caller-named
 * table, report the related-party control setting as 1 or 0, read a pre-period receivable/payable
 * balance from a stored procedure, and pick a fixed product string. Each database helper opens its
 * own DbHelper in a using block, so the calls share no connection or state.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    public class AccountUtils
    {
        /// <summary>
        /// Returns the first row of the given table whose typeid matches, or null when none does. A
        /// null TypeId is queried as an empty string.
        /// </summary>
        public static DataRow GetBaseInfoRow(string dbName, string TypeId)
        {            
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", TypeId ?? "");
                // Only the typeid value is a parameter. A table name cannot be one, so it is
                // spliced into the text through QuoteTableName.
                DataRow drtable = dbHelper.ExecuteFirstRowSQL(string.Format("select * from {0} where typeid=@typeid", QuoteTableName(dbName)));
                if (drtable != null)
                {
                    return drtable;
                }
                return null;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so "a]b" becomes
        /// "[a]]b]" and null becomes "[]".
        /// </summary>
        private static string QuoteTableName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 检查是否启用往来单位控制
        /// </summary>
        /// <returns>返回 1 为启用， 0为不启用</returns>
        public static int CheckBtypeAll()
        {
            int check = 1;
            if (UserConfig.BtypeAll) return check; else check = 0;
            return check;
        }


        public static decimal GetPreArApTotal(string ntype, string startdate, string btypeid, string etypeid, string showzero)
        {
            decimal result = 0;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            { 
                helper.AddParameter("@OperatorID", UserInfo.UserID);
                helper.AddParameter("@nType", ntype);
                helper.AddParameter("@StartDate", startdate);              
                helper.AddParameter("@BtypeID", btypeid);
                helper.AddParameter("@ETypeId", etypeid);
                helper.AddParameter("@showZero", showzero);
                helper.AddOutputParameter("@PreTotal", new decimal(0));
                helper.AddParameter("@stypeid", "");

                IHashObject ret = helper.ExecuteOutputParameterProcedure("GP_GetBeforeDateAROrAPBalance23");
                result = Convert.ToDecimal(ret["@PreTotal"]);
            }

            return result;
        }

        /// <summary>
        /// 产品简称
        /// </summary>
        /// <returns></returns>
        public string setProductShortString()
        {
            // Stays empty for any product other than V3 or A8. For those two, one of two fixed
            // strings is chosen by whether UserConfig.WebVouch is empty.
            string result = string.Empty;

            if (AppUtils.productName == "V3")
            {
                if (string.IsNullOrEmpty(UserConfig.WebVouch))
                {
                    result = "pcr9UCfbfndSnAPsLhoPEegBuDmUAzV2evMd302cCkzTn9R5fkD3ni1e47DW4E4zApzr2nnhsPQF467riisReZoekUxQBKyUNHBbAelUH0ud+hud08+5I/+8K2YAvKW+1J+x2KNaIMJgIJodlRwuch6W57WsCNslIRKCt0ZaxmQ=";                   
                }
                else
                {
                    result = "Q1hyRU9cfsnGwKpdlZ3+FJT9CA+siW2PmJQu/Za583FdFAHC0Y059sjxkpUiINkej+EGlZ70qATzYgSVwPsYabUfqENc8kbhdili6Z4dbzUQa8O5E1loQFNb6hv4VDTYUEgLkVappn5zRSKpTGiRrAWUQW1nhZ0WXaYGNUEwg8Y=";
                }
            }

            if (AppUtils.productName == "A8")
            {
                if (string.IsNullOrEmpty(UserConfig.WebVouch))
                {
                    result = "9xpsT24ZXlNJXMckpKg5EoFmbeK1tGkRrFIYDhj/7pb1S3W5MmdKTRJJIsPWXPHluaz4s0I5l+7z7kYWAWvSwPAapl4/v5YhEkygdSCr8F9YHxZECZVv84geIAsxzYFIwJ45AEXRNjCK5e6NzEqTVj10t23clWiezjEqIanxuG4=";
                }
                else
                { 
                    result = "tDX9FHDs7lZiFMRznM4wFh88IVPjFTrq+n7acwqfVayvImmkQuXHV52yvIasagKEoFiU0ZwSYRX0fHxhYCEHPAyBcLk4jY07ZhHtrdaaTOzvy+GhjXYKLZ1PuJndlKirAvJwSdnPLy1xgGxwS59Od7De6WvPBPWce2cQzhmcu0M=";
                }
            }

            return result;
        }

    }
}

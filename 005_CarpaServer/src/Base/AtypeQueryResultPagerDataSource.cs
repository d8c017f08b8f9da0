/*
 * Prepares a search over account-type records. The constructor maps the incoming parid onto a
 * search mode and a fixed parid, then may restore the original parid. It blanks the filter,
 * barcode and date keys, sets ktypeid to "00000", and sets the three paging values to 999999.
 * DoQuery passes the parameter set to BaseUtils.SearchBase.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 构造函数的参数:对分类管理中按右键,选择查询的命令后,参数初始化.
    /// </summary>
    [Serializable]
    internal class AtypeQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public AtypeQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            // The original parid is saved here because ChargeAtypeType may replace it.
            string parid = qeryParams.GetValue<string>("parid","");
            queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            ChargeAtypeType(queryParams.GetValue<string>("parid", ""));
            // This check runs before the CheckSetValue calls below, so it sees only the caller's
            // keys. With neither key present, the original parid is restored. For example,
            // "000030000300001" gets mode Atype2 and keeps its full value. With usercode or
            // fullname present, parid stays the 10-character "0000300003".
            if (!queryParams.ContainsKey("usercode") && !queryParams.ContainsKey("fullname"))
                queryParams["parid"] = parid;
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";//默认库存为空
            queryParams["startdate"] = "";//起始日期
            queryParams["enddate"] = "";//结束日期
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
        }

        /// <summary>
        /// 按分页条件查询数据.
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
           return BaseUtils.SearchBase(queryParams);
        }

        //查询从哪个类型而来.
        private void ChargeAtypeType(string parid)
        { 
            //这里先处理均为0的最高层.
            string parid1 = parid;
            // Any parid other than "00000" is reduced to its leftmost 10 characters via
            // AppUtils.Left, so longer ids match the case for their leading part. Ids that match
            // no case leave mode and parid unchanged.
            if (parid1 != "00000")
            {
                parid1 = AppUtils.Left(parid1, 10);
            }
            switch (parid1)
            {
                case "00000":
                    queryParams["mode"] = BaseTypeOfSearch.Atype5;
                    queryParams["parid"] = "00000";
                    break;
                case "0000300003":
                    queryParams["mode"] = BaseTypeOfSearch.Atype2;
                    queryParams["parid"] = "0000300003";
                    break;
                case "0000400003":
                    queryParams["mode"] = BaseTypeOfSearch.Atype3;
                    queryParams["parid"] = "0000400003";
                    break;
                case "0000100004":
                    queryParams["mode"] = BaseTypeOfSearch.Atype1;
                    queryParams["parid"] = "0000100004";
                    break;
                case "0000100002":
                    queryParams["mode"] = BaseTypeOfSearch.Atype4;
                    queryParams["parid"] = "0000100002";
                    break;
            }
            // A type of "16" overrides whatever the switch chose.
            if (queryParams.GetValue<string>("type") == "16")//Atype5
            {
                queryParams["mode"] = BaseTypeOfSearch.Atype5;
                queryParams["parid"] = "00000";
            }
        }

    }
}

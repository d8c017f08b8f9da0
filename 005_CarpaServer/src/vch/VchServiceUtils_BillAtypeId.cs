using System.Data.SqlClient;
using System.Web;
using Galbenia.XiWa;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据的账户ID定义
    /// </summary>
    public static class VchServiceUtils_BillAtypeId
    {
        //商品帐户代码
        public static string DF_Goods = "0000100001";
        ////现金帐户代码
        public static string DF_Cash = "0000100003";
        //基础账户下现金子户
        public static string DF_BaseCash = "000010000300001";
        ////银行帐户代码
        public static string DF_Bank = "0000100004";
        ////票据账户代码
        public static string DF_Ticket = "000040000300006";
        //VIP储值帐户代码
        public static string DF_VIPSAVING = "0000299999";
        //预收账款帐户代码
        public static string DF_YUSHOU = "0000200888";
        //预付账款帐户代码
        public static string DF_YUFU = "0000100888";
    }
}

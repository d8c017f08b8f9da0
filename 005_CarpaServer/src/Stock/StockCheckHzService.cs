/*
 * Drives the stock-count summary page and its automatic draft generation. Initialize fills Context
 * with the warehouse name, a StockCheckHzDataSource, and display flags and labels derived from
 * rights, configuration and ifwx. StockCheckHzAutoCaoGao runs Gp_StockCheckHzBillAutoCaoGao inside
 * a transaction and reads its two output parameters through SplitString and PanDianCount. It
 * commits on a return value of 0 and rolls back otherwise. It returns the return value, the
 * failed-location text and the generated row count to the client.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 盘点汇总通知
    /// </summary>
    [NeedLogin]
    public class StockCheckHzService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty typeid means all warehouses; otherwise the stock name is looked up.
            Context["fullname"] = PageParams["typeid"].ToString() == ""
                      ? "全部仓库"
                      : AppUtils.GetBaseFullName("stock", PageParams["typeid"].ToString());
            Context["StockCheckHzDataSource"] = new StockCheckHzDataSource(PageParams);
            // Without the cost-price right the page gets "****" as a mask instead of an empty
            // string.
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // Only "0" counts as normal goods. Any other ifwx value yields the repair-goods label.
            Context["ifwx"] = PageParams.GetValue<string>("ifwx") == "0" ? "正常商品盘点" : "维修商品盘点";
            Context["mngcargospace"] = UserConfig.mngcargospace && PageParams.GetValue<string>("ifwx") == "0";
            Context["isfreeitem"] = SysData.IsFreeItem;
            // Goods numbers show only when configured and when Costing is 3 or 0.
            Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0);
            Context["showUnit"] = UserConfig.DoubleUnit;
        }

        /// <summary>
        /// 盘点汇总自动草稿生成算法【需要权限“盘点建单”功能权限】
        /// </summary>
        /// <param name="ktypeid">仓库</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="usercode"></param>
        /// <param name="fullname"></param>
        /// <param name="flag">1表示使用基本单位盘点;3表示使用辅助单位盘点</param>
        /// <param name="ifwx">是否是除去维修商品进行盘点</param>
        /// <returns></returns>
        [WebMethod]
        public object[] StockCheckHzAutoCaoGao(string ktypeid
            , string enddate
            , string usercode
            , string fullname
            , string flag
            , int ifwx)
        {
            int returnValue = 0;
            int panDianCount = 0;    //盘点条数
            string str = "";   //产生盘点数据失败的仓位
#region 调用存储过程
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@chrKtypeId", ktypeid);
                dbHelper.AddParameter("@EndDatePoint", AppUtils.GetCruDate());
                dbHelper.AddParameter("@UserCode", usercode);
                dbHelper.AddParameter("@FullName", fullname);
                dbHelper.AddParameter("@Flag", flag);
                dbHelper.AddParameter("@IfWx", ifwx);
                // Both outputs come back in hsOut after the call.
                dbHelper.AddOutputParameter("@bcode", "");
                dbHelper.AddOutputParameter("@autocount", "");
               
                IHashObject hsOut;
                try
                {
                    dbHelper.BeginTransaction();
                    // Outputs are parsed before the commit or rollback, so the client receives
                    // them in both cases.
                    returnValue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_StockCheckHzBillAutoCaoGao", out hsOut);
                    str = SplitString(hsOut);
                    panDianCount = PanDianCount(hsOut);
                    if (returnValue == 0)
                    {
                        dbHelper.CommitTransaction();
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                    }

                }
                catch (Exception)
                {
                   // Any failure in this block, including in the parsing helpers, becomes this
                   // generic message; the original exception is not kept.
                   throw new Exception("执行生成算法出错！");
                }
#endregion
            }

            return new object[] { returnValue, str, panDianCount};
        }

        /// <summary>
        /// 返回盘点条数
        /// </summary>
        /// <param name="hs"></param>
        /// <returns></returns>
        private int PanDianCount(IHashObject hs)
        {
            // A null output set, a null count or a count that cannot be converted all yield 0.
            if (hs == null) return 0;

            try
            {
                return Convert.ToInt32(hs["@autocount"]??0);
            }
            catch 
            {
                return 0;
            }
        }

        /// <summary>
        /// 返回盘点失败的仓位名
        /// </summary>
        /// <param name="hs"></param>
        /// <returns></returns>
        private string SplitString(IHashObject hs)
        {

            if (hs == null || !hs.ContainsKey("@bcode")) return "";

            // @bcode holds entries separated by 'я'. Element 0 is skipped and each later one is
            // wrapped in brackets on its own line, so "xяAяB" gives "【A】\r\n【B】\r\n". A value with
            // no separator gives an empty string.
            string[] strBString = hs["@bcode"].ToString().Split('я');
            if (strBString.Length < 0) return "";
            string strB = "";
            for (int i = 1; i < strBString.Length; i++)
            {
                strB += string.Format("【{0}】\r\n", strBString[i]);
            }

            return strB;
        }

    }
}

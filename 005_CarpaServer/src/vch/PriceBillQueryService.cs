/*
 * Backs the price bill query page for quote bills and inquiry bills, chosen by the "type" page
 * parameter. Initialize runs first: it installs the data binder, checks access through getBase,
 * and then sets flags for the page. The web methods then act directly on Billindex and printrecord
 * rows by bill number.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using CarpaServer.Properties;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PriceBillQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The helper gets the same page parameters, so the URL filters reach data binding.
            Context["databinder"] = new PriceBillQueryHelper(this.PageParams);
            getBase(PageParams);
            Context["isquotepricebill"] = PageParams.GetValue<string>("type", "") == "quotepricebill";

            if (PageParams.GetValue<string>("type", "") != "quotepricebill")
            {
                // Cost price shows as-is only with LIMIT_CHECKCOSTPRICE; otherwise the page gets
                // the "****" mask.
                Context["showcostrpice"] = Limit.LIMIT_CHECKCOSTPRICE?"":"****";
            }
            else
            {
                Context["showcostrpice"] = "";
            }
        }
        private void getBase(IHashObject PageParams)
        {
            HashObject hash = new HashObject();
            // The delete limit code for quote bills differs from the one for every other type, and
            // CheckPurviewUtils reads it from this hash.
            hash["LIMIT_DELETE"] = PageParams.GetValue<string>("type", "") == "quotepricebill" ? 1372 : 1373;
            CheckPurviewUtils checkHelper = new CheckPurviewUtils(this, null, hash);
            checkHelper.CheckPurview();
        }

        [WebMethod]
        public void UpdateState(IHashObject hash,Int32 ifBargainOn)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {              
                // Both values are bound as parameters; a billnumberid that matches no row updates
                // nothing.
                dbHelper.AddParameter("@ifBargainOn", ifBargainOn);
                dbHelper.AddParameter("@billNumberId", hash.GetValue<string>("billnumberid"));
                dbHelper.ExecuteNonQuerySQL("Update Billindex   Set IfBargainOn=@ifBargainOn Where billNumberId=@billNumberId");
                
            }
        }

        [WebMethod]
        public void DeleteOrderBill(Int32 billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // 报价单、询价单各按其删除权限（同 getBase 的 LIMIT_DELETE）
                int billType = Convert.ToInt32(dbHelper.ExecuteScalerSQL("select BillType FROM Billindex  Where billNumberId=@billNumberId", new[] { "@billNumberId" }, new object[] { billnumberid }));
                // Any bill type other than the two price types is refused, whatever the limits.
                if (!(billType == (int)BillType.PRICERESPONSE_VCHTYPE && Limit.LIMIT_PRICERESPONSE_BILL_DELETE || billType == (int)BillType.PRICEQUERY_VCHTYPE && Limit.LIMIT_PRICEQUERY_BILL_DELETE))
                    throw new Exception("没有删除单据的权限！");
                // The scalar call passed its own parameter arrays, so the id is added again for
                // the delete.
                dbHelper.AddParameter("@billNumberId", billnumberid);
                dbHelper.ExecuteNonQuerySQL("delete  FROM Billindex  Where billNumberId=@billNumberId");
            }
        }

        /// <summary>
        /// 删除当前操作人的打印日志
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="billtype"></param>
        [WebMethod, NeedSyncProxy]
        public void DeletePrintrecord(Int32 billnumberid, Int32 billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only rows where both the bill number and the bill type match are removed.
                dbHelper.AddParameter("@billNumberId", billnumberid);
                dbHelper.AddParameter("@billtype", billtype);
                dbHelper.ExecuteNonQuerySQL("delete  FROM printrecord  Where billNumberId=@billNumberId and BillType=@billtype");
            }
        }

    }
}

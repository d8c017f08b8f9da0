/*
 * Builds the page context for a batch price-tracking editor and saves edited rows through a stored
 * procedure. Initialize turns the lx page parameter into a tracking-type label. It also assembles
 * a comma-separated list of id=label price columns, led by entry 19 for that label and followed by
 * one entry for each enabled Limit flag. Both values go into Context for the page. SavePriceInfo
 * takes one submitted row object, maps its fields to the GP_PriceTraceUpdate parameters and
 * returns the procedure's return value.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using CarpaServer.QP.Service;

namespace CarpaServer.PriceInfo
{
    [NeedLogin]
    public class PriceTrackBatchEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Stays empty when lx is none of 0 to 5, so the list then starts with a bare 19=
            // entry.
            String lxname = "";
            if (PageParams["lx"].ToString() == "0")
                lxname = "销售订单价格跟踪";
            if (PageParams["lx"].ToString() == "1")
                lxname = "销售价格跟踪";
            if (PageParams["lx"].ToString() == "2")
                lxname = "采购订单价格跟踪";
            if (PageParams["lx"].ToString() == "3")
                lxname = "采购价格跟踪";
            if (PageParams["lx"].ToString() == "4")
                lxname = "报价价格跟踪";
            if (PageParams["lx"].ToString() == "5")
                lxname = "询价价格跟踪";
            // Entries are appended in code order, not numeric order: sale prices 1 to 10, then 18,
            // 16 and 17, then buy prices 11 to 15. Example: lx "1" with only
            // LIMIT_DEFAULT_SALEPRICE1 and LIMIT_DEFAULT_RETAILPRICE set gives 19=<label for
            // 1>,1=预设售价1,18=零售价.
            string pricelist = "19=" + lxname;//序号19执行标题列
            // A disabled flag appends an empty string, so the list gets no gaps or stray commas.
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE1 ? ",1=预设售价1" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE2 ? ",2=预设售价2" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE3 ? ",3=预设售价3" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE4 ? ",4=预设售价4" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE5 ? ",5=预设售价5" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE6 ? ",6=预设售价6" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE7 ? ",7=预设售价7" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE8 ? ",8=预设售价8" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE9 ? ",9=预设售价9" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_SALEPRICE10 ? ",10=预设售价10" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_RETAILPRICE ? ",18=零售价" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_TOPSALEPRICE ? ",16=最高售价" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_LOWSALEPRICE ? ",17=最低售价" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_BUYPRICE1 ? ",11=预设进价1" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_BUYPRICE2 ? ",12=预设进价2" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_BUYPRICE3 ? ",13=预设进价3" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_BUYPRICE4 ? ",14=预设进价4" : "");
            pricelist = pricelist + (Limit.LIMIT_DEFAULT_BUYPRICE5 ? ",15=预设进价5" : "");
            Context["pricelist"] = pricelist;
            Context["lxname"] = lxname;
        }

        #region 批量保存价格跟踪
        [WebMethod]
        public int SavePriceInfo(HashObject obj)
        {
            int i = 0;
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Row values are passed as strings through ToString, except cid and uid, which
                    // are passed as the raw objects from the row.
                    dbHelper.AddParameter("@OperatOrId", UserInfo.UserID);
                    dbHelper.AddParameter("@BtypeId", ((Object)obj["btypeid"]).ToString());
                    dbHelper.AddParameter("@PtypeId", ((Object)obj["ptypeid"]).ToString());
                    dbHelper.AddParameter("@StypeId", ((Object)obj["stypeid"]).ToString());
                    dbHelper.AddParameter("@Price", ((Object)obj["c1"]).ToString());
                    dbHelper.AddParameter("@Caculate", ((Object)obj["l1"]).ToString());
                    dbHelper.AddParameter("@ZhengLiang", ((Object)obj["y1"]).ToString());
                    dbHelper.AddParameter("@QueryType", ((Object)obj["lx"]).ToString());
                    dbHelper.AddParameter("@PUserCode", ((Object)obj["pusercode"]).ToString());
                    dbHelper.AddParameter("@PFullName", ((Object)obj["pfullname"]).ToString());
                    dbHelper.AddParameter("@BUserCode", ((Object)obj["busercode"]).ToString());
                    dbHelper.AddParameter("@BFullName", ((Object)obj["bfullname"]).ToString());
                    dbHelper.AddParameter("@Flag", ((Object)obj["showzero"]).ToString());
                    dbHelper.AddParameter("@cid", obj["cid"]);
                    dbHelper.AddParameter("@uid", obj["uid"]);
                    // The procedure's return value becomes the method result.
                    i = dbHelper.ExecuteReturnValueProcedure("GP_PriceTraceUpdate");
                }
            }
            catch
            {
                // Any exception raised while reading the row or running the procedure is replaced
                // by this one exception with a fixed message, so the client sees the same text
                // whatever the cause.
                throw new Exception("您输入的数据过大，将导致部分数据溢出，请重新输入！");
            }
            return i;
        }
        #endregion


    }
}

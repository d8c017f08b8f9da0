/*
 * Sets up a paged query page for other in-bill detail rows, fed by the stored procedure
 * Web_QueryOtherInOrOutBillDetail. Initialize copies the login user and the filter ids from the
 * page parameters into QueryParams. It also fills Context with the title, a visibility flag, the
 * print permission and display names for the product and stock filters. A billtype of INOUTTYPE
 * switches the title, visibility and print permission together. The condition service adds nothing
 * to the base setup.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Carpa;
using Galbenia.Web;
using CarpaServer.Stock;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 其他入库单查询服务出口 的摘要说明
    /// </summary>
    /// 
    [NeedLogin]
    public class OtherInBillDetailService : XWDbQueryPageService
    {
      
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "OtherInBillDetailDataSource";
            this.ProcedureName = "Web_QueryOtherInOrOutBillDetail";
            // Comma-separated column names handed to the pager as the fields to total: in and out
            // quantities and amounts.
            this.SummaryFields = "inqty,outqty,intotal,outtotal";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["BillType"] = PageParams.GetValue<string>("billtype");
            this.QueryParams["stypeid"] = PageParams["stypeid"].ToString();
            this.QueryParams["dealbtypeid"] = PageParams["dealbtypeid"].ToString();
            this.QueryParams["dtypeid"] = PageParams["dtypeid"].ToString();
            this.QueryParams["ktypeid"] = PageParams["ktypeid"].ToString();
            // With billtype INOUTTYPE the caller's title is shown; any other billtype gets the
            // fixed title, and isvisi and ifprint below follow the same test.
            this.Context["title"] = (PageParams.GetValue<string>("billtype").Equals("INOUTTYPE")) ? PageParams.GetValue<string>("title").ToString() : "其他入库明细表";
            this.Context["isvisi"] = (PageParams.GetValue<string>("billtype").Equals("INOUTTYPE")) ? true : false;
            this.Context["ifprint"] = (PageParams.GetValue<string>("billtype").Equals("INOUTTYPE")) ? Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT : Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT;
            this.Context["ifstype"] = SysData.IfSType;
            QueryParams["EtypeId"] = (PageParams.GetValue<string>("etypeid").ToString().Equals("") ? "" : PageParams.GetValue<string>("etypeid").ToString());//操作员
            // An empty ptypeid shows the fixed all-products label; otherwise the full name is
            // looked up from Ptype, and kfullname below does the same for stock.
            this.Context["pfullname"] = PageParams.GetValue<string>("ptypeid").ToString().Equals("") ? "全部商品" : AppUtils.GetBaseFullName("Ptype", PageParams.GetValue<string>("ptypeid").ToString());
            this.Context["kfullname"] = (PageParams["ktypeid"].ToString() == "") ? "全部仓库" : StockUtils.GetBaseInfoNoOrder("stock", PageParams["ktypeid"].ToString(), "1");
            this.PagerDataProcessor = new OtherInBillDetailXWDbPagerDataProcessor();
        }
    }
    /// <summary>
    /// Overrides DoAfterJoin with an empty body, so this processor adds no step after the join.
    /// </summary>
    [Serializable]
    public class OtherInBillDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        //有汇总字段时覆盖方法
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }

    /// <summary>
    /// 其他入库单查询条件服务出口 的摘要说明
    /// </summary>
    /// 
    [NeedLogin]
    public class OtherInBillConditionService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}

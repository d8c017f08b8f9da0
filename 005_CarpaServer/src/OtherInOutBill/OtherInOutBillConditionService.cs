/*
 * Page services for the stock in/out detail query. The condition page only runs base
 * initialisation. OtherOutBillDetailService sets up a paged query on
 * Web_QueryOtherInOrOutBillDetail, with in/out quantities and totals as summary fields. Its
 * parameters are fixed to outgoing bills for the current operator, and it adds product and stock
 * titles for the form.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;

namespace CarpaServer.OtherInOutBill
{
    #region Services

    #region 仓库收发明细

    [NeedLogin]
    public class OtherInOutBillConditionService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

        }
    }
    #endregion

    #region 仓库收发明细

    [NeedLogin]
    public class OtherOutBillDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //数据来源
            PagerDataSourceName = "OtherInOrOutBillDetailDataSource";
            ProcedureName = "Web_QueryOtherInOrOutBillDetail";
            //统计字段
            SummaryFields = "inqty,outqty,intotal,outtotal";
            QueryParams["OperatorId"] = UserInfo.UserID;
            Context["ifstype"] = SysData.IfSType;
            //设置通过were传入的参数值
            QueryParams["BillType"] = "OUTTYPE";
            QueryParams["EtypeId"] = PageParams.GetValue<String>("etypeid").ToString().Equals("") ? "" : PageParams.GetValue<String>("etypeid").ToString();
            //传递给表单作为标题
            Context["pfullname"] = PageParams.GetValue<string>("ptypeid").ToString().Equals("") ? "全部商品" : AppUtils.GetBaseFullName("Ptype", PageParams.GetValue<string>("ptypeid").ToString());
            Context["kfullname"] = (PageParams["ktypeid"].ToString() == "") ? "全部仓库" : Stock.StockUtils.GetBaseInfoNoOrder("stock", PageParams["ktypeid"].ToString(), "1");
            PagerDataProcessor = new OtherInOrOutBillDetailXWDbPagerDataProcessor();
        }
        
    }
    [Serializable]
    public class OtherInOrOutBillDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Left empty, so joined rows reach the page unchanged.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            
        }
    }
    #endregion

    #endregion
}

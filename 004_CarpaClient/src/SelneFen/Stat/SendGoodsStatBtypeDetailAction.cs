/*
 * Runs the sent-goods statistics report as a paged grid. Initialize shows the date range and masks
 * the cost columns. Double-clicking opens the source bill after permission checks for the two
 * sent-goods bill types. Bill-type filtering opens a chooser popup limited to those two types and
 * re-queries the grid when it is confirmed. Other handlers filter rows through FilterTraveler.
 */
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using CarpaClient.Common;
using SelneFen.Start;
using CarpaServer.Stat;
using Galbenia.Web;
using CommonAttribute;
using System;
using System.ComponentModel;
using System.Windows;
using System.Json;
using CarpaClient.Stat;

namespace SelneFen.Stat
{
    /// <summary>
    /// 描 述：销售发出商品统计表 -----业务往来分析的发出商品统计表
    /// 日 期：2012-10-26
    /// </summary>
    public class SendGoodsStatBtypeDetailAction : ReportBasePager<SendGoodsStatBtypeDetailForm, CarpaServer.Stat.Proxy.SendGoodsStatBtypeDetailServiceProxy>
    {
        public SendGoodsStatBtypeDetailAction(SendGoodsStatBtypeDetailForm form)
            : base(form)
        {
        }

        public SendGoodsStatBtypeDetailAction()
        {
        }

        protected override SendGoodsStatBtypeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatBtypeDetailForm>("Stat/SendGoodsStatBtypeDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Missing "startDate" or "endDate" keys fall back to empty text. With A and B the
            // label reads "(A至B)".
            this.Form.lbldata.Text = "(" + this.PageParams.GetValue<string>("startDate", "") + "至" + this.PageParams.GetValue<string>("endDate", "") + ")";
            this.LimitSet();
        }

        public void LimitSet()
        {
            // Without LIMIT_CHECKCOSTPRICE these cost columns show "****"; with it the replacement
            // text is cleared.
            this.Form.grid.Columns["costprice"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["costtotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["invoicecosttotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// 是否有导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }

        /// <summary>
        /// 是否有打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }

        //分页
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {

        }


        // 单据查看事件触发函数
        internal void doShowBill(object sender, EventArgs e)
        {
            // 根据选中的Id查看当前单据
            IHashObject o = this.Form.grid.SelectedRowData;
            // The rights check runs only when a row is selected. Type 402 needs the sent-goods
            // out-bill query right, and 403 the sent-goods return-bill query right.
            if (o != null)
            {
                string billType = o["billtype"].ToString();
                if (billType == "402" && !CarpaClient.Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据[发出商品出库单]的权限！");
                if (billType == "403" && !CarpaClient.Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据[发出商品退货单]的权限！");
            }

            // The bill is opened in AuditBill mode, with grid column 0 passed to ShowBill.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        // 鼠标选中移动触发函数
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        // 数据库赋值触发的事件
        internal void doAfterDataBind(object sender, EventArgs e)
        {
        }


        // 过滤数据的方法
        internal void doFilter(object sender, System.EventArgs e)
        {
            // The grid is filtered through the traveler built with the "checke" key.
            new FilterTraveler("checke").FilterChecke(this.Form.grid);
        }

        // 自定义行列属性事件触发函数
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
        }

        // 选择单据类型事件
        internal void doBillType(object sender, EventArgs e)
        {
            String codeid = string.Empty, name = string.Empty;
            // The current bill-type filter is read from the grid's pager query parameters so the
            // popup can preselect it.
            IHashObject pageparams = Form.GetControl<DataGrid>("grid").Pager.QueryParams;
            String billType = pageparams.GetValue<string>("billType");
            // 销售发出商品统计表的单据类型查询只能从
            // 发出商品出库单 402 发出商品退货单 403两种类型中选择
            codeid = "402,403";
            name = "发出商品出库单,发出商品退货单";
            PageAction ac = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BillConfigAction), new object[0]);

            ac.PageParams["billType"] = codeid;
            ac.PageParams["billName"] = name;
            ac.PageParams["selectBillType"] = billType;
            ac.ExecuteModal();
            var popup = ac.Form;
            // On OK, the grid is re-queried with a fresh parameter set holding only the chosen
            // billType.
            EventHandler<CancelEventArgs> Ok = delegate(object s, CancelEventArgs args)
            {
                IHashObject search = new HashObject();
                search["billType"] = popup.PageParams.GetValue<string>("billType");
                //如果改变了选择单据类型为空将会查询全部！
                Form.GetControl<DataGrid>("grid").Pager.Refresh(search);// 刷新数据
            };
            // The handler is attached to the popup form after ExecuteModal has been called, and
            // only OK triggers a refresh.
            popup.Ok += Ok;
        }
    }
}

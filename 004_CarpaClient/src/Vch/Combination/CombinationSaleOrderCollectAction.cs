/*
 * Combination-product sales order summary report. Initialize fills the header from PageParams
 * through Init and applies permissions in HandLimit. DoInput opens a modal query dialog. When the
 * dialog reports OK, its parameters are merged into this page, the header is rebuilt and the grid
 * is reloaded. DoShowDetail and doClick open a bill page for the selected row in an MDI window.
 * Rows flagged billover are drawn in red.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Vch.Combination.Proxy;
using System.Collections.Generic;




namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// 组合品销售订单汇总表
    /// </summary>
    public class CombinationSaleOrderCollectAction : ReportBasePager<CombinationSaleOrderCollectForm, CombinationSaleOrderCollectServiceProxy>
    {
        #region 标准事件代码(InitPage)

        /// <summary>
        /// 初始化页面，用户可以在初始化方法中覆盖暂存区的值
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Init();
            HandLimit();
        }

        /// <summary>
        /// Export and print are each allowed only by their own permission for this report.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_SUMORDERBILL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_SUMORDERBILL_PRINT;
        }
        #endregion


        #region 页面事件
        private void Init()
        {
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty branch name is shown as "所辖分支机构"; the branch field is visible only when
            // SysData.IfSType is set.
            Form.stype.Text = (PageParams["sfullname"].ToString() == "") ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;

            string Title = "";
            Title = "组合品销售订单汇总表";
            Form.Title = Title;
            Form.lblTitle.Text = Title;
            Form.report.ReportName = Title;
        }

        void HandLimit()
        {
            Form.btnShowDetail.IsVisible = Limit.SALE_ORDER_GROUPMX;

            // Masking happens only when the user lacks cost-price rights and "flag" is "1" (absent
            // counts as "0"). In that case the detail button follows LIMIT_BUYORDER_MXINFO instead
            // of SALE_ORDER_GROUPMX, and all fifteen price and total columns show "****".
            if (!Limit.LIMIT_CHECKCOSTPRICE && PageParams.GetValue<string>("flag", "0") == "1")
            {
                Form.btnShowDetail.IsVisible = Limit.LIMIT_BUYORDER_MXINFO;
                Form.grid.Columns["pricew"].ReplaceText = "****";
                Form.grid.Columns["total"].ReplaceText = "****";
                Form.grid.Columns["taxtotal"].ReplaceText = "****";
                Form.grid.Columns["reachpricpe"].ReplaceText = "****";
                Form.grid.Columns["reachtotal"].ReplaceText = "****";
                Form.grid.Columns["reachtaxtotal"].ReplaceText = "****";
                Form.grid.Columns["notpriced"].ReplaceText = "****";
                Form.grid.Columns["nottotal"].ReplaceText = "****";
                Form.grid.Columns["nottaxtotal"].ReplaceText = "****";
                Form.grid.Columns["orderpricet"].ReplaceText = "****";
                Form.grid.Columns["ordertotal"].ReplaceText = "****";
                Form.grid.Columns["ordertaxtotal"].ReplaceText = "****";
                Form.grid.Columns["overproice"].ReplaceText = "****";
                Form.grid.Columns["overtotal"].ReplaceText = "****";
                Form.grid.Columns["overtaxtotal"].ReplaceText = "****";
            }
        }
        #endregion

        #region 事件

        public void DoInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationSaleOrderCollectInputAction));
            // "notre" set to "1" asks the dialog to exclude orders that are closed or have no
            // quantity.
            action.PageParams["doinput"] = 1;
            action.PageParams["notre"] = "1";//排除关闭状态或没有数量的 销售订单 
            action.ExecuteModal();
            // On OK the dialog's parameters are copied into this page first, so Init shows the new
            // dates and branch. The merged set is then copied back into param, so the grid refresh
            // queries with every parameter.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject param = action.Form.PageParams;
                param.CopyTo(PageParams);
                Init();
                PageParams.CopyTo(param);
                GridPagerRefresh.doGridPagerRefresh(param, null, null, Form.grid);
            };
        }

        public void DoShowDetail(object sender, EventArgs e)
        {
            IHashObject select = Form.grid.SelectedRowData;
            // With no selected row, no detail page opens.
            if (select == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationSaleOrderBillAction));
            action.PageParams = PageParams;
            // The detail page gets bill type "303", the selected row's usercode and ptypeid, and
            // "isstop" read from "includestop" as an int.
            action.PageParams["billtype"] = "303";
            action.PageParams["isstop"] = PageParams.GetValue<int>("includestop");
            action.PageParams["usercode"] = select["usercode"];
            action.PageParams["ptypeid"] = select["ptypeid"];
            action.ExecuteMDI();
        }

        /// <summary>
        /// 按类型获取查询字段
        /// </summary>
        /// <param name="queryType"></param>
        /// <returns></returns>
        private string GetQueryType(string queryType)
        {
            // Maps a query type code to its field name; for example "3" gives "etypeid", and any
            // unknown code gives "1".
            string qf = "1";
            switch (queryType)
            {
                case "1": qf = "ptypeid"; break;
                case "2": qf = "dealbtypeid"; break;
                case "3": qf = "etypeid"; break;
                case "4": qf = "ktypeid"; break;
            }
            return qf;
        }

        /// <summary>
        /// 获取对应查询类型的主键id
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        private int GetConfigID(string typeName)
        {
            IHashObject config = new HashObject();
            config["ptypeid"] = 2;
            config["dealbtypeid"] = 3;
            config["etypeid"] = 4;
            config["ktypeid"] = 5;

            // Maps a field name to its id, for example "etypeid" to 4; names not in the table give
            // 1.
            return config.GetValue<int>(typeName, 1);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            // A row whose "billover" is true is drawn in red text.
            bool isover = data.GetValue<bool>("billover");
            if (isover)
                e.TextColor = "red";
        }

        public void doClick(object sender, EventArgs e)
        {
            // Clicking a row does exactly what the detail button does.
            DoShowDetail(sender, e);
        }
        #endregion

        #region 构造

        public CombinationSaleOrderCollectAction(CombinationSaleOrderCollectForm form)
            : base(form)
        {
        }

        public CombinationSaleOrderCollectAction()
        {
        }
        #endregion

        #region 配置窗体
        protected override CombinationSaleOrderCollectForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationSaleOrderCollectForm>("Vch/Combination/CombinationSaleOrderCollect.gaml");
        }

        #endregion
    }
}

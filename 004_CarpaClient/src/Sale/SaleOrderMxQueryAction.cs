/*
 * Drives a paged order report whose title, permissions, grid configuration and follow-up actions
 * all depend on the page parameters "billtype" and "querytype". Init fills the form from
 * PageParams. doInput reopens the criteria dialog and, on OK, copies the new values back into
 * PageParams, reruns Init and refreshes the grid. Row handlers open the selected bill or a process
 * page, but only when the row carries a non-empty "billnumberid". doSummaryLoaded post-processes
 * the grid's column totals after they load.
 */
using System;


using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Sale.Proxy;
using CarpaClient.Base;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    public class SaleOrderMxQueryAction
        : ReportBasePager<SaleOrderMxQueryForm, SaleOrderMxQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Init();
            
        }

        /// <summary>
        /// Fills the date and scope fields and picks the title; an empty "sfullname" shows a
        /// default scope caption, and it is rerun after each new query.
        /// </summary>
        void Init()
        {

            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.stype.Text = (PageParams["sfullname"].ToString() == "") ? "所辖分支机构" : PageParams["sfullname"].ToString();
           
            Form.stype.IsVisible = SysData.IfSType;
            // The default title covers any querytype other than 2, 3 or 4; billtype "300" selects
            // the first title of each pair.
            String Title = PageParams["billtype"].ToString() == "300" ? "商品销售订单分组明细表" : "商品采购订单分组明细表";
            if (PageParams["querytype"].ToString() == "2")
            {
                Title = PageParams["billtype"].ToString() == "300" ? "往来单位销售订单分组明细表" : "往来单位采购订单分组明细表";
            }
            if (PageParams["querytype"].ToString() == "3")
            {
                Title = PageParams["billtype"].ToString() == "300" ? "职员销售订单分组明细表" : "职员采购订单分组明细表";
            }
            if (PageParams["querytype"].ToString() == "4")
            {
                Title = PageParams["billtype"].ToString() == "300" ? "仓库销售订单分组明细表" : "仓库采购订单分组明细表";
            }
            // One title string feeds the window, the hint label and the print report name, so
            // these never disagree.
            Form.Title = Title;
            Form.hintLabel.Text = Title;
            Form.printGrid.ReportName = Title;

            // Under billtype "300" the sale-order query limit is used, otherwise the buy-order
            // one.
            Form.loadOrderBill.IsVisible = PageParams["billtype"].ToString() == "300" ? Limit.LIMIT_SALEORDER_QUERY : Limit.LIMIT_BUYORDER_QUERY;
        }

        public override bool ExportLimit()
        {
            return PageParams["billtype"].ToString() == "300" ? Limit.LIMIT_SALE_ORDER_GROUPMX_EXPORT : Limit.LIMIT_BUYORDER_MXINFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams["billtype"].ToString() == "300" ? Limit.LIMIT_SALE_ORDER_GROUPMX_PRINT : Limit.LIMIT_BUYORDER_MXINFO_PRINT;            
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
                
        public void doLoadOrderBill(object sender, EventArgs e)
        {
            bool IsSaleOrder = PageParams["billtype"].ToString() == "300";
            // The button is hidden without the permission, but the limit is checked again here
            // before a bill is shown.
            if (IsSaleOrder && !Limit.LIMIT_SALEORDER_QUERY || !IsSaleOrder && !Limit.LIMIT_BUYORDER_QUERY)
            {
                return;
            }

            IHashObject item = Form.grid.SelectedRowData;
            if (item == null || string.IsNullOrEmpty(item.GetValue<string>("billnumberid", ""))) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);

        }

        public void doExecPro(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null || string.IsNullOrEmpty(item.GetValue<string>("billnumberid", ""))) return;
            // The grid's current query parameters are passed on, plus the selected bill's id and
            // code.
            IHashObject obj2 = Form.grid.Pager.QueryParams.Clone();
            obj2["billnumberid"] = item["billnumberid"];
            obj2["billcode"] = item["billcode"];
            // flag is "0" for billtype "300" and "1" for anything else.
            obj2["flag"] = PageParams["billtype"].ToString() == "300" ? "0" : "1";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SaleOrderProcessAction)), obj2, Form);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject first = (IHashObject)e.RowData;

            // Rows whose "billover" is true are drawn in red.
            bool oover = first.GetValue<bool>("billover");
            if (oover)
                e.TextColor = "red";
        }

        public void doInput(object sender, EventArgs e)
        {
            IHashObject paramObject;
            PageAction action;

            paramObject = Form.grid.Pager.QueryParams.Clone();

            action = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryInputAction));
            action.PageParams = paramObject;
            // Set after the dictionary is assigned, so "notre" reaches the input dialog.
            action.PageParams["notre"] = "1";

            // The Ok handler is attached once the modal has started; it copies only the four
            // criteria into PageParams and refreshes the grid with the dialog's full parameters.
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject dict = action.Form.PageParams;
                PageParams["startdate"] = dict["startdate"];
                PageParams["enddate"] = dict["enddate"];
                PageParams["sfullname"] = dict["sfullname"];
                PageParams["querytype"] = dict["querytype"];

                Init();

                GridPagerRefresh.doGridPagerRefresh(dict, null, null, Form.grid);
            };
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Each listed quantity or amount column with a non-empty, non-zero total has that
            // total halved, so a loaded total of 240 is shown as 120.
            string[] str = { "qty", "total", "taxtotal", "fhqty", "fhtotal", "fhtaxtotal", "wfhqty", "wfhtotal", "wfhtaxtotal", "bdhqty", "bdhtotal", "bdhtaxtotal", "yzzqty", "yzztotal", "yzztaxtotal" };
            for (int i = 0; i < str.Length; i++)
            {
                if (Form.grid.Columns[str[i]].SummaryValue.HasValue && Form.grid.Columns[str[i]].SummaryValue.ToString() != "" && Form.grid.Columns[str[i]].SummaryValue.ToString() != "0")
                {
                    decimal r = Form.grid.Columns[str[i]].SummaryValue.Value;
                    Form.grid.Columns[str[i]].SummaryValue = r / 2;
                }
            }
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // The grid layout is chosen by the numeric billtype, e.g. "300" gives ConfigID 300; a
            // non-numeric value makes Convert.ToInt32 throw.
            Form.grid.ConfigID = Convert.ToInt32(PageParams["billtype"]);
        }

        public SaleOrderMxQueryAction(SaleOrderMxQueryForm form) : base(form) { }
        public SaleOrderMxQueryAction() : base() { }
        protected override SaleOrderMxQueryForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderMxQueryForm>("Sale/SaleOrderMxQuery.gaml");
        }
    }
}

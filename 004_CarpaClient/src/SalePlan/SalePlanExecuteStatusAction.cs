/*
 * A paged report of how well sales plans were carried out. Setup adds a grouped header column
 * whose two achievement sub-columns show either amounts or percentages, according to the page's
 * flag parameter. DoChange flips that flag and reloads, and DoSaleChoose merges new filter choices
 * into the page parameters and reloads from page 1. Detail asks for a date range and opens a
 * detail report for the selected row. Paging of the second customer header and the print-all
 * confirmation are handled here too.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.SalePlan.Proxy;
using Carpa.Collections;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// 执行状况表Action
    /// </summary>
    public class SalePlanExecuteStatusAction : ReportBasePager<SalePlanExecuteStatusForm, SalePlanExecuteStatusServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 型号大类是否显示
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            // A grouped header column whose four children are, in order, rated amount,
            // achievement, plan and achievement.
            Column column = new Column() { Caption = "" };
            column.ColumnName = "Customer";

            var tc = new XWNumberColumn() { Caption = "额定", TypeName = "total" };
            var cc = new XWNumberColumn();
            var xc = new XWNumberColumn() { Caption = "计划", TypeName = "total" };
            var dc = new XWNumberColumn();
            // A flag of "1" makes both achievement columns percentages; a missing flag counts as
            // "0", which gives totals.
            if (PageParams.GetValue<string>("flag", "0") == "1")
            {
                cc.Caption = "达成(%)";
                cc.TypeName = "percentage";
                dc.Caption = "达成(%)";
                dc.TypeName = "percentage";
            }
            else
            {
                cc.Caption = "达成";
                cc.TypeName = "total";
                dc.Caption = "达成";
                dc.TypeName = "total";
            }
            column.Children.Add(tc);
            column.Children.Add(cc);
            column.Children.Add(xc);
            column.Children.Add(dc);

            Form.grid.Columns.Add(column);
        }

        public override bool ExportLimit() {
            return Limit.LIMIT_SALE_PLAN_EXEC_QUERY_EXPORT;
        }
        public override bool PrintLimit() {
            return Limit.LIMIT_SALE_PLAN_EXEC_QUERY_PRINT;
        }
        public void DoSaleChoose(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SalePlanExecuteStatusQueryAction));
            // notre is set before the page parameters are copied in, so a notre value already in
            // PageParams takes its place.
            action.PageParams["notre"] = "1";
            PageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var para = action.Form.SaveData();
                // A new query always starts at page 1.
                para["pageno"] = 1;
                // Copying both ways merges the two sets: the dialog's values overwrite existing
                // page parameters, and the page's other keys are then added to para. For example,
                // a dialog value of dtypeid X and a page value of dtypeid Y with etypeid Z give
                // both sets dtypeid X and etypeid Z.
                para.CopyTo(PageParams);
                PageParams.CopyTo(para);
                Form.Refresh(Form.Url, para);
            };
        }
        /// <summary>
        /// 切换是否达成(%)和计数
        /// </summary>
        public void DoChange(object sender, EventArgs e)
        {
            // Any flag other than "0" is switched to "0", so only "0" leads to percentages.
            if (PageParams.GetValue<string>("flag", "0") == "0")
                PageParams["flag"] = "1";
            else
                PageParams["flag"] = "0";
            Form.Refresh(Form.Url, PageParams);
        }

        /// <summary>
        /// 查看订单明细
        /// </summary>
        public void Detail(object sender, EventArgs e)
        {
            // Without a selected row no date dialog is shown.
            if (Form.grid.SelectedRowData == null) return;
            PageAction dateaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetDateRangeAction));
            dateaction.ExecuteModal();
            dateaction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var action = ObjectFactory.Create<PageAction>(typeof(SalePlanDetailAction));
                PageParams.CopyTo(action.PageParams);
                // The chosen date range is copied after the page parameters, so its values win
                // over any date keys already in PageParams.
                var pr = dateaction.Form.SaveData();
                pr.CopyTo(action.PageParams);
                IHashObject ro = new HashObject();
                // The selected row is read when the date dialog is confirmed, not when Detail was
                // clicked.
                ro = Form.grid.SelectedRowData;
                action.PageParams["sfullname"] = ro.GetValue<string>("stypeid_fullname");
                action.PageParams["stypeid"] = ro.GetValue<string>("stype", "");
                // When the row has no department or employee, the report's current filter is used,
                // so a summary row still narrows the detail by the page's filters.
                action.PageParams["dtypeid"] = string.IsNullOrEmpty(ro.GetValue<string>("dtype")) ? PageParams.GetValue<string>("dtypeid", "") : ro.GetValue<string>("dtype");
                action.PageParams["etypeid"] = string.IsNullOrEmpty(ro.GetValue<string>("etype")) ? PageParams.GetValue<string>("etypeid", "") : ro.GetValue<string>("etype");
                // Product, unit and warehouse filters are cleared so the detail is not narrowed by
                // them.
                action.PageParams["ptypeid"] = "";
                action.PageParams["btypeid"] = "";
                action.PageParams["ktypeid"] = "";
                action.ExecuteMDI();
            };
        }
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Links the grid's summary with the customer pager used for the multi-row header.
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
        }
        public void DoFormLoading(object sender, EventArgs e)
        {
        }
        public void doCustomerPageIndexChanged(Object sender, EventArgs e)
        {
            // The customer pager writes its page index under bpageno and reloads the grid.
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "bpageno" , Form.grid);
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden button does nothing; otherwise the user must confirm before the full-data
            // print runs, because a large report can stall the print manager.
            if (!(sender as Button).IsVisible) { return; }
            MessageBoxConfirm.ConfirmOk
                ("您选择了打印销售计划执行状况表的所有数据，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate()
                {
                    ((sender as Button).Action as IAction).Execute();
                }
          );
        }
        public SalePlanExecuteStatusAction(SalePlanExecuteStatusForm form)
            : base(form)
        {
        }

        public SalePlanExecuteStatusAction() { }

        #region IExecute 成员

        protected override SalePlanExecuteStatusForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanExecuteStatusForm>("SalePlan/SalePlanExecuteStatus.gaml");
        }

        #endregion
    }
}

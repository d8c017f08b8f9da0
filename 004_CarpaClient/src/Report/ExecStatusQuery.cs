/*
 * Order execution report whose kind comes from the page parameter flag: "i" for combined kit sales
 * orders, "b" for purchase orders and "s" for sales orders. That one value picks the grid
 * ConfigID, the limit ID, the bill form name sent to GetInitialAmount, and the title. Any other
 * value leaves ConfigID and title unset, makes Limit return 0 and sends an empty form name. flag
 * is read only in AppendGridColumns, so Limit, InitPage and DoBeforeBind depend on that having run
 * first. Before each data bind, the opening executed amount is fetched into the Amount label and
 * tax_total may be masked.
 */
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaClient;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System;
using GraspControls;
using CarpaClient;
using CarpaClient.BillRunner;





namespace CarpaClient.Report
{
    public class ExecStatusQuery : ReportPage<ExecStatusQueryServiceProxy>
    {
        
        
        /// <summary>
        /// Holds the PageParams flag value, which Limit, DoBeforeBind, CheckLimit and InitPage all
        /// read.
        /// </summary>
        private string flag;
        
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        
        /// <summary>
        /// Any other flag, including null before AppendGridColumns runs, gives 0.
        /// </summary>
        public override int Limit()
        {
            int limitId = 0;
            if ((flag == "i"))
            {
                limitId = 515;
            }
            else
            {
                if ((flag == "b"))
                {
                    limitId = 212;
                }
                else
                {
                    if ((flag == "s"))
                    {
                        limitId = 241;
                    }
                }
            }
            return limitId;
        }
        
        
        protected override IList<Column> AppendGridColumns()
        {
            this.flag = this.PageParams.GetValue<string>("flag", string.Empty);
            if ((this.flag == "i"))
            {
                this.MainForm.Grid.ConfigID = 1036;
            }
            else
            {
                if ((this.flag == "b"))
                {
                    this.MainForm.Grid.ConfigID = 535;
                }
                else
                {
                    if ((this.flag == "s"))
                    {
                        this.MainForm.Grid.ConfigID = 536;
                    }
                }
            }
            // The report is shown as a flat list, not as a tree.
            this.MainAction.isTree = false;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.DateColumn("执行日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "执行人编号,执行人姓名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TotalColumn("金额", "tax_total", true, true));
            columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true));
            return columns;
        }
        
        
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            string FormName = string.Empty;
            if ((this.flag == "i"))
            {
                FormName = "ISDlysale";
            }
            else
            {
                if ((this.flag == "b"))
                {
                    FormName = "DlyBuy";
                }
                else
                {
                    if ((this.flag == "s"))
                    {
                        FormName = "Dlysale";
                    }
                }
            }
            // Sends the chosen form name and the PageParams vchcode to the service; the callback
            // writes the result into the Amount label that InitPage creates, so InitPage must
            // already have run.
            this.Service.GetInitialAmount(FormName, this.PageParams.GetValue<int>("vchcode"), delegate(double result)
            {
                this.MainForm.FindControl<TextLabel>("Amount").Text = result.ToString();
            });
            this.CheckLimit();
        }
        
        
        /// <summary>
        /// Calls ReportCommon.ReplaceToMack on tax_total when the operator lacks ShowCash limit 403
        /// on purchase orders or 846 on sales orders; kit orders ("i") aren't masked here.
        /// </summary>
        private void CheckLimit()
        {
            if ((((this.flag == "b") 
                        && !LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.ShowCash, 0)) 
                        || ((this.flag == "s") 
                        && !LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.ShowCash, 0))))
            {
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, "tax_total");
            }
        }
        
        
        internal void DoViewBill(object sender, EventArgs e)
        {
            // Opens the selected row's bill in the Open state; a double-click on a row does the
            // same.
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.Open);
        }
        
        
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            this.DoViewBill(sender, e);
        }
        
        
        internal void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowDistributing = true;
        }
        
        protected override void InitPage()
        {
            if ((this.flag == "i"))
            {
                this.Form.Title = "组合套件销售订单执行情况";
            }
            else
            {
                if ((this.flag == "b"))
                {
                    this.Form.Title = "进货订单执行情况";
                }
                else
                {
                    if ((this.flag == "s"))
                    {
                        this.Form.Title = "销售订单执行情况";
                    }
                }
            }
            this.MainForm.PageTitle.Text = this.Form.Title;
            // The label is named "Amount" so the callback in DoBeforeBind can find it with
            // FindControl.
            TextLabel txtAmount = new TextLabel();
            txtAmount.Label = "期初执行金额：";
            txtAmount.Text = "";
            txtAmount.Width = 150;
            txtAmount.Name = "Amount";
            this.MainForm.Controls.Add(txtAmount);
            this.MainForm.SecondLeft.Items.Add(txtAmount);
            HPanel panel = new HPanel();
            panel.Width = 140;
            this.MainForm.Controls.Add(panel);
            this.MainForm.SecondLeft.Items.Add(panel);
            GraspButton viewButton = new GraspButton();
            viewButton.Text = "查看单据";
            viewButton.Name = "ViewBill";
            viewButton.Click += this.DoViewBill;
            this.MainForm.Controls.Add(viewButton);
            this.MainForm.BottomLeft.Items.Add(viewButton);
            // The handlers are subscribed here, so view on double-click, the amount fetch before
            // binding and the load setting take effect only after InitPage has run.
            this.MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
            this.MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
            this.MainForm.Grid.Loaded += DoLoaded;
        }
    }
}

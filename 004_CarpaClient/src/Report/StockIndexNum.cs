/*
 * Shows a paged grid of stock held by serial number, with the warehouse and product it belongs to,
 * cost price, production date, expiry date and batch number. InitPage builds the page chrome: two
 * read-only labels named "Ktype" and "Ptype" and a condition button. DoQuery opens a condition
 * dialog and, on OK, copies its result into PageParams and reloads the pager. Before each bind,
 * DoBeforeBind looks those labels up by name and fills them from the kfullname and pfullname
 * values in PageParams, so the labels must exist before the grid first binds.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Report.ReportPage;

namespace CarpaClient.Report
{
    
    public class StockIndexNum : ReportPage <StockIndexNumServiceProxy>{

        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            return 481;
        }

        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            MainForm.Grid.PagerShowAll = true;
            MainForm.Grid.ConfigID = 705;

            System.Collections.Generic.IList<Column> columns = new System.Collections.Generic.List<Column>();
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8",false));
            // The stock location column depends on a system setting, so the grid has 9 columns
            // when it is on and 8 when it is off.
            if (SysCon.UseStockLocation)
            {
                columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            }
            columns.Add( HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true,"*@#$%8",false));
            columns.Add(HHColumn.TextColumn("序列号", "snno", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("序列号备注", "sndemo", true, true, System.Windows.HorizontalAlignment.Left));
            XWNumberColumn colprice = (XWNumberColumn)HHColumn.PriceColumn("成本单价", "price", true, true);
            // Without view right 403 the price column still exists, but its displayed text is
            // replaced with "***".
            if (!LimitUtils.Limit(403, OperatorLimit.View))
            {
                colprice.ReplaceText = "***";
            }
            columns.Add(colprice);
            columns.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
            columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            columns.Add(HHColumn.TextColumn("批号", "jobnumber", true, true, System.Windows.HorizontalAlignment.Left));
            return columns;
        }

        #region events
        internal void DoQuery(object sender, EventArgs e)
        {
            StockIndexCondAction action = new StockIndexCondAction();
            // The handler is attached before ExecuteModal and runs only on OK, so cancelling
            // leaves PageParams and the grid as they were.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Copying into PageParams both drives the refresh below and supplies kfullname and
                // pfullname to DoBeforeBind.
                action.result.CopyTo(this.PageParams);
                this.MainForm.Grid.Pager.RefreshPage(PageParams);
            };
            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // The names looked up here must match the Name values set in InitPage.
            MainForm.FindControl<TextLabel>("Ktype").Text= this.PageParams.GetValue<string>("kfullname");
            MainForm.FindControl<TextLabel>("Ptype").Text=this.PageParams.GetValue<string>("pfullname");
        }
        #endregion

        

        protected override void InitPage()
        {
            // The title set here is reused for the page heading and the printed report name.
            this.Form.Title = "序列号库存状况";
            MainForm.PageTitle.Text = this.Form.Title;
            MainForm.PrintReport.ReportName = this.Form.Title;

            #region Ktype
            TextLabel Ktype = new TextLabel();
            Ktype.Name = "Ktype";
            Ktype.Width = 150;
            Ktype.Label = "仓    库:";
            MainForm.Controls.Add(Ktype);
            MainForm.SecondLeft.Items.Add(Ktype);

            // A 5-wide spacer panel separates the warehouse label from the product label.
            HPanel hp = new HPanel();
            hp.Width = 5;
            MainForm.Controls.Add(hp);
            MainForm.SecondLeft.Items.Add(hp);
            #endregion

            #region Ptype
            TextLabel Ptype = new TextLabel();
            Ptype.Name = "Ptype";
            Ptype.Width = 150;
            Ptype.Label = "商    品:";
            MainForm.Controls.Add(Ptype);
            MainForm.SecondLeft.Items.Add(Ptype);
            #endregion

            #region ConditionQuery

            GraspControls.GraspButton btnCondition = new GraspControls.GraspButton();
            btnCondition.Text = "查询条件";
            btnCondition.Name = "Query";
            btnCondition.Click += new System.EventHandler(DoQuery);
            MainForm.Controls.Add(btnCondition);
            MainForm.BottomLeft.Items.Add(btnCondition);

            #endregion
            // Hooking this event keeps the labels in step with each reload, including reloads
            // after DoQuery.
            MainForm.Grid.BeforeDataBind += new System.EventHandler(DoBeforeBind);
            MainForm.Grid.ShowFooter = false;
        }
    }
}

/*
 * Shows an auxiliary-accounting general ledger report in one of three modes, "DB", "DE" or "DD",
 * read from PageParams["Mode"]. The mode picks the permission number, grid config ID, window title
 * and the fields that fill the filter drop-down. InitPage builds the period label, the filter and
 * two buttons. Changing the filter writes PageParams["typeid"] and reloads the current grid page.
 * The query-conditions dialog overwrites PageParams with its result and reloads the filter list. A
 * double-click or the detail button opens a subsidiary ledger page in the matching mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using GraspControls;
using Carpa.Collections;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class frmAssistantLedger : ReportPage<frmAssistantLedgerServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override string HelpFileName()
        {
            return "辅助核算总账";
        }
        /// <summary>
        /// Returns the permission number for the current mode; a missing or unrecognised mode falls
        /// through the switch and yields 0.
        /// </summary>
        public override int Limit()
        {
            int result=0;
            switch(PageParams.GetValue<string>("Mode"))
            {
                case "DB":
                    result=1425;
                    break;
                case "DE":
                    result=1426;
                    break;
                case "DD":
                    result=1427;
                    break;
            }
            return result;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.OperatorAndPropertyCardLimit;
        }
        /// <summary>
        /// Sets up the grid before building columns; with an unrecognised mode ConfigID keeps
        /// whatever value it already had.
        /// </summary>
        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;
            switch(PageParams.GetValue<string>("Mode"))
            {
                case "DB":
                    MainForm.Grid.ConfigID = 994;
                    break;
                case "DE":
                    MainForm.Grid.ConfigID = 995;
                    break;
                case "DD":
                    MainForm.Grid.ConfigID = 996;
                    break;
            }

            IList<Column> columns =new List<Column>();
            // Built with false where the other columns pass true; ShowDetailed reads this row
            // field as the "ftypeid" it passes to the detail page.
            columns.Add(HHColumn.TextColumn("ftypeid", "ftypeid", false,true));
            columns.Add(HHColumn.TextColumn("会计科目编号","fusercode",true,true));
            columns.Add(HHColumn.TextColumn("会计科目全名", "ffullname", true, true));
            columns.Add(HHColumn.IntColumn("期间","period", true, true));
            columns.Add(HHColumn.TextColumn("摘要", "fmfullname", true,true));  
            columns.Add(HHColumn.AcTotalColumn("借方","debit", true, true));
            columns.Add(HHColumn.AcTotalColumn("贷方", "credit", true, true));

            // Parent column that groups the balance direction and the balance amount under one
            // caption.
            Column group = new Column()
            {
                Caption = "余额",
                DataField="balance"
            };
            group.Children.Add(HHColumn.TextColumn("方向", "ffdc", true, true));
            // The amount column is cast through object to XWNumberColumn so its GetDisplayText
            // event can be hooked to NumberGetDisplayText.
            XWNumberColumn column5 =(XWNumberColumn)(object) HHColumn.AcTotalColumn("金额", "btotal", true, true);
            column5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(NumberGetDisplayText);
            group.Children.Add(column5);
            columns.Add(group);

            return columns;
        }

        protected override void InitPage()
        {
            MainForm.Screening.IsVisible = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDisplayNumberFormat = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowExpression = false;
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowFrozen = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowHideColumn = false;
            MainForm.Grid.AllowAddColumn = false;
            // Double-clicking a row runs the same handler as the detail button, so both paths send
            // identical parameters.
            MainForm.Grid.RowDoubleClick += new EventHandler(ShowDetailed);

            switch (PageParams.GetValue<string>("Mode"))
            {
                case "DB":
                    Form.Title = "往来单位辅助核算总账";
                    break;
                case "DE":
                    Form.Title = "职员辅助核算总账";
                    MainForm.Grid.SummaryText = string.Empty;
                    break;
                case "DD":
                    Form.Title = "部门辅助核算总账";
                    MainForm.Grid.SummaryText = string.Empty;
                    break;
            }


            GraspLabel label = new GraspLabel();
            label.Label = "查询期间:";
            label.Name = "Period";
            // Shows the queried period; DoQueryClick finds this label by the name "Period" and
            // updates its text.
            label.Text = PageParams.GetValue<string>("ResultProid", string.Empty);
            MainForm.SecondLeft.Items.Add(label);
            MainForm.Controls.Add(label);
            MainForm.Grid.SummaryText = string.Empty;

            //筛选控件
            GraspDropDownEdit filter = new GraspDropDownEdit();
            switch (PageParams.GetValue<string>("Mode"))
            {
                case "DB":
                    filter.Label = "往来单位";
                    filter.DataValueField = "btypeid";
                    filter.DataTextField = "bfullname";
                    break;
                case "DE":
                    filter.Label = "职  员";
                    filter.DataValueField = "etypeid";
                    filter.DataTextField = "efullname";
                    break;
                case "DD":
                    filter.Label = "部  门";
                    filter.DataValueField = "dtypeid";
                    filter.DataTextField = "dfullname";
                    break;
            }
            // ShowDetailed, DoQueryClick and the Change handler all look the drop-down up by this
            // name, so renaming it breaks them.
            filter.Name = "Filter";
            MainForm.Controls.Add(filter);
            filter.DropDownStyle = DropDownStyle.List;
            filter.Width = 150;
            filter.Change += (sender, e) =>
            {
                // An empty list returns early, so Value is not read when there is nothing to
                // select.
                if (filter.ItemCount == 0)
                {
                    return;
                }

                string typeid = MainForm.FindControl<DropDownEdit>("Filter").Value.ToString();
                PageParams["typeid"] = typeid;

                // The selected row and page are saved before the refresh. The callback can then
                // reselect the same row index and return focus to the filter.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int currentpage = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, currentpage, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
            };
            // The "as" cast gives a null DataSource if the context entry is not an IList.
            filter.DataSource = ServerContext["FilterData"] as IList;
            filter.SelectedIndex = 0;
            MainForm.SecongRight.Items.Add(filter);

            //查询条件查询按钮
            GraspButton btn0 = new GraspButton();
            btn0.Text = "查询条件";
            btn0.Name = "Query";
            btn0.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(btn0);
            MainForm.BottomLeft.Items.Add(btn0);
            //明细账按钮
            GraspButton btn1 = new GraspButton();
            btn1.Text = "明细账";
            btn1.Name = "Modify";
            btn1.Click += new EventHandler(ShowDetailed);
            MainForm.Controls.Add(btn1);
            MainForm.BottomLeft.Items.Add(btn1);

            //不显示小数位设置
            MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        /// <summary>
        /// Changes display text only for "btotal". A missing field reads as the default 0, so a
        /// missing amount and a zero amount both show "0.00". Every other value keeps the grid's
        /// own text.
        /// </summary>
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if(data==null)
            {
                return;
            }
            Column column=e.Column;
            double value = FormatData.GetHashObject<double>(data, column.DataField, 0);
            if (column.DataField == "btotal" && value == 0)
            { 
                e.Text = "0.00";
            }
        }

        /// <summary>
        /// Returns with nothing done when no row is selected. Otherwise each mode calls
        /// LimitUtils.Limit with its own number and maps DB→EB, DE→EE, DD→ED. The filter value is
        /// stored under that mode's key, with "-1" when the drop-down has no selection. An
        /// unrecognised mode leaves Mode empty and sets no key.
        /// </summary>
        private void ShowDetailed(object sender, EventArgs e)
        {
            var rowData = MainForm.Grid.SelectedRowData;
            if(rowData==null)
            {
                return;
            }
            IHashObject parms = new HashObject();
            string mode=string.Empty;
            switch (PageParams.GetValue<string>("Mode"))
            {
                case "DB":
                    LimitUtils.Limit(1428);
                    mode = "EB";
                    parms["btypeid"] = MainForm.FindControl<GraspDropDownEdit>("Filter").SelectedIndex == -1 ? "-1" : MainForm.FindControl<GraspDropDownEdit>("Filter").Value.ToString();
                    break;
                case "DE":
                    LimitUtils.Limit(1429);
                    mode = "EE";
                    parms["etypeid"] = MainForm.FindControl<GraspDropDownEdit>("Filter").SelectedIndex == -1 ? "-1" : MainForm.FindControl<GraspDropDownEdit>("Filter").Value.ToString();
                    break;
                case "DD":
                    LimitUtils.Limit(1430);
                    mode="ED";
                    parms["dtypeid"] = MainForm.FindControl<GraspDropDownEdit>("Filter").SelectedIndex == -1 ? "-1" : MainForm.FindControl<GraspDropDownEdit>("Filter").Value.ToString();
                    break;
            }
            parms["Mode"] = mode;
            // The period range, "chk1", "ResultProid" and "typeLevel" are passed through unchanged
            // from this page's parameters.
            parms["ShowMode"] = "V";
            parms["PeriodStart"] = this.PageParams["PeriodStart"];
            parms["PeriodEnd"] = this.PageParams["PeriodEnd"];
            parms["chk1"] = this.PageParams["chk1"];
            // The same filter value also goes under "typeid", again "-1" when nothing is selected.
            parms["typeid"] = this.MainForm.FindControl<GraspDropDownEdit>("Filter").SelectedIndex == -1 ? "-1" : MainForm.FindControl<GraspDropDownEdit>("Filter").Value.ToString();
            parms["ResultProid"] = this.PageParams["ResultProid"];
            // The row's "ftypeid" falls back to an empty string when the field is missing.
            parms["ftypeid"] = rowData.GetValue<string>("ftypeid", string.Empty);
            parms["typeLevel"] = this.PageParams["typeLevel"];

            var ss = new SubsidiaryLedgerAssist();
            // The parameters are copied into the new page before ExecuteMDI, so they are in place
            // when that page opens.
            parms.CopyTo(ss.PageParams);
            ss.ExecuteMDI();
        }
        /// <summary>
        /// Opens the query-conditions page modally, passing the current mode as "cmode". The Ok
        /// handler is attached before ExecuteModal, so it is in place when the dialog confirms.
        /// </summary>
        private void DoQueryClick(object sender, EventArgs e)
        {
            var sp = new FinanceInputBasePageAction();
            sp.PageParams["cmode"] = PageParams.GetValue<string>("Mode");
            sp.Form.Ok += (sender1, e1) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int currentpage = MainForm.Grid.Pager.PageIndex;

                // The dialog result overwrites matching keys in PageParams. That happens before
                // the filter reload and grid refresh, because both read the new values.
                sp.ResultData.CopyTo(PageParams);

                var filter = MainForm.FindControl<GraspDropDownEdit>("Filter");
                // The filter list is fetched again for the new conditions and reset to its first
                // item. "typeid" then becomes that item's value, or an empty string when nothing
                // is selected.
                filter.DataSource = Service.GetFilterData(PageParams);
                filter.SelectedIndex = 0;
                this.PageParams["typeid"] = filter.Value == null ? string.Empty : filter.Value.ToString(); 


                MainForm.Grid.Pager.RefreshPage(PageParams, currentpage, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // The period label takes "ResultProid" from the dialog result, or an empty string
                // when it is missing.
                MainForm.FindControl<GraspLabel>("Period").Text = sp.ResultData.GetValue<string>("ResultProid", string.Empty);
            };
            sp.ExecuteModal();
        }
      
    }
}

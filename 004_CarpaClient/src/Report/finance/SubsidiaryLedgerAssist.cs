/*
 * Shows a voucher-by-voucher ledger for one subsidiary accounting dimension, chosen by the "Mode"
 * page parameter ("EB", "EE" or "ED"). Mode also picks the permission number, grid configuration,
 * title and the fields of the filter drop-down. InitPage builds a filter drop-down, an account
 * drop-down and query and show-voucher buttons. A filter change reloads the account list from the
 * service before the pager refreshes, while an account change only updates "ftypeid" and
 * refreshes. The query dialog replaces both lists and copies its result into PageParams before
 * refreshing. Rendering and display handlers colour rows by posting state, turn negative or
 * red-word entries red, and rewrite amounts and the direction column.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.Report.finance.Proxy;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// 辅助核算明细账
    /// </summary>
    public class SubsidiaryLedgerAssist : CarpaClientScheme.Report.ReportPage<SubsidiaryLedgerAssistServiceProxy>
    {
        /// <summary>
        /// Holds the account list last bound to the Account drop-down. InitPage, the filter's
        /// Change handler and the query dialog's Ok handler replace it, and its Count and first row
        /// feed "AccountDataCount" and "ftypeid".
        /// </summary>
        System.Collections.IList AccountData = new ArrayList();
        public override void Initialize()
        {
            base.Initialize();
        }

        public override string HelpFileName()
        {
            return "辅助核算科目明细分类账";
        }

        public override int Limit()
        {
            // Any Mode other than the three listed, including a missing one, falls through and
            // returns 0.
            int limit = 0;
            switch (this.PageParams.GetValue<string>("Mode"))
            {
                case "EB":
                    limit = 1428;
                    break;
                case "EE":
                    limit = 1429;
                    break;
                case "ED":
                    limit = 1430;
                    break;
            }
            return limit;

        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.TySpecial;
        }

        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            // Sorting is turned off. ConfigID is left untouched when Mode matches none of the
            // cases.
            this.MainForm.Grid.AllowSort = false;
            switch (this.PageParams.GetValue<string>("Mode"))
            {
                case "EB":
                    this.MainForm.Grid.ConfigID = 1000;
                    break;
                case "EE":
                    this.MainForm.Grid.ConfigID = 1007;
                    break;
                case "ED":
                    this.MainForm.Grid.ConfigID = 1008;
                    break;
            }

            System.Collections.Generic.IList<Column> columns = new System.Collections.Generic.List<Column>();
            // Carries the voucher id that DoShowBill reads to open the voucher for the selected
            // row.
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false));
            columns.Add(HHColumn.TextColumn("凭证日期", "voucherdate"));
            columns.Add(HHColumn.TextColumn("凭证字号", "voucherstr"));
            columns.Add(HHColumn.TextColumn("凭证摘要", "summary"));
            Column coBunterAccount = HHColumn.TextColumn("对方科目", "otherAccount");
            columns.Add(coBunterAccount);
            // Outside ShowMode "V", the counterpart-account column is shown only when "chk3" is 1.
            // In "V" mode the column keeps the visibility HHColumn gave it.
            if (this.PageParams.GetValue<string>("ShowMode")!="V") 
            {
                coBunterAccount.DesignVisible = coBunterAccount.IsVisible = this.PageParams.GetValue<int>("chk3") == 1 ? true : false;
            }
           
            // Debit and credit share NumberGetDisplayText, so negative amounts on their rows can
            // be shown without a sign.
            Galbenia.Windows.Controls.XWNumberColumn debit = HHColumn.AcTotalColumn("借方", "debit", true, true) as XWNumberColumn;
            debit.GetDisplayText += NumberGetDisplayText;
            columns.Add(debit);

            Galbenia.Windows.Controls.XWNumberColumn credit = HHColumn.AcTotalColumn("贷方", "credit", true, true) as XWNumberColumn;
            credit.GetDisplayText += NumberGetDisplayText;
            columns.Add(credit);

            // These flag columns are read by DoGridRowRendering and DoGridCellRendering to pick
            // row and text colours.
            columns.Add(HHColumn.IntColumn("ischarged", "ischarged", false));
            columns.Add(HHColumn.IntColumn("isredword", "isredword", false));
            columns.Add(HHColumn.AcTotalColumn("借方打印金额", "printdebit", false, true));
            columns.Add(HHColumn.AcTotalColumn("贷方打印金额", "printcredit", false, true));

            // Groups the balance as two child columns: the direction from "yfdc", rewritten by
            // YFDCGetDisplayText, and the amount from "total".
            Column coBunch = new Column() { Caption = "余额", DataField = "alltotal" };
            TextColumn coYFDC = HHColumn.TextColumn("方向", "yfdc") as Galbenia.Windows.Controls.TextColumn;
            coYFDC.GetDisplayText += YFDCGetDisplayText;
            coBunch.Children.Add(coYFDC);

            XWNumberColumn total = HHColumn.AcTotalColumn("金额", "total") as XWNumberColumn;
            total.GetDisplayText += NumberGetDisplayText;
            coBunch.Children.Add(total);
            columns.Add(coBunch);

            return columns;
        }

        /// <summary>
        /// Only changes the text in two cases and leaves the grid's default text otherwise. A
        /// negative debit or credit on a row whose "IsCharged" is not -1 is shown by its absolute
        /// value (-125.5 is formatted from "125.5"). A zero total is shown as "0.00".
        /// </summary>
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            Carpa.Collections.IHashObject rowData = e.RowData as Carpa.Collections.IHashObject;
            if (rowData == null)
            {
                return;
            }
            var coColumn = e.Column;
            // A missing field reads as 0, so a row without "total" also displays "0.00" in the
            // total column.
            var number = rowData.GetHashObject<double>(coColumn.DataField, 0);
            if (number < 0)
            {
                if (coColumn.DataField == "debit" || coColumn.DataField == "credit")
                {
                    if (rowData.GetValue<int>("IsCharged") != -1)
                    {
                        e.Text = Galbenia.Common.NumberUtils.Format(System.Math.Abs(number).ToString(), 2, 2, true, false);
                        return;
                    }

                }
            }
            if (number == 0 && coColumn.DataField == "total")
            {
                e.Text = "0.00";
            }
        }

        /// <summary>
        /// Maps the stored direction codes to the characters for debit ("1"), credit ("-1") and
        /// balanced ("0"). Any other text, empty included, is left as it is.
        /// </summary>
        private void YFDCGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var colData = e.Text;
            switch (colData)
            {
                case "1":
                    e.Text = "借";
                    break;
                case "-1":
                    e.Text = "贷";
                    break;
                case "0":
                    e.Text = "平";
                    break;
            }
        }

        /// <summary>
        /// Sets the row background from "ischarged": one colour each for "-1", "0" and "1". Any
        /// other value, including a missing field, keeps the default background.
        /// </summary>
        private void DoGridRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            Carpa.Collections.IHashObject rowData = (Carpa.Collections.IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }

            var value = rowData.GetValue<string>("ischarged", string.Empty);
            switch (value)
            {
                case "-1":
                    e.BackColor = "#A6CAF0";
                    break;
                case "0":
                    e.BackColor = "#C0DCC0";
                    break;
                case "1":
                    e.BackColor = "#FFFFFF";
                    break;
            }
        }

       
         /// <summary>
        /// 记录部分当表项&lt;0时,颜色变红.
        /// 红字分录颜色变红.
        /// </summary>
        private void DoGridCellRendering(object sender, Galbenia.Windows.Controls.DataGridCellRenderingEventArgs e)
        {
            Carpa.Collections.IHashObject rowData = (Carpa.Collections.IHashObject)e.RowData;
            // The direction and balance-amount cells are skipped first, so they never turn red,
            // even on red-word rows.
            if (e.Column.DataField == "yfdc" || e.Column.DataField == "total")
            {
                return;
            }
            if (rowData == null)
            {
                return;
            }

            var chargevalue = rowData.GetValue<string>("ischarged", string.Empty);
            double debit = rowData.GetHashObject<double>("debit", 0);
            double credit = rowData.GetHashObject<double>("credit", 0);
            // Rows whose "ischarged" is "-1" are never turned red here. For other rows, a negative
            // debit or credit makes every cell except the two balance cells red.
            if (chargevalue != "-1")
            {
                if (debit < 0 || credit < 0)
                {
                    e.TextColor = "red";
                }
            }
            

            var isredwordvalue = rowData.GetValue<string>("isredword", string.Empty);
            // A red-word entry ("isredword" is "T") is also red unless "ischarged" is "-1". Either
            // condition on its own is enough.
            if (chargevalue != "-1")
            {
                if (isredwordvalue == "T")
                {
                    e.TextColor = "red";
                }
            }
                        
        }

        protected override void InitPage()
        {
            //不用筛选框
            this.MainForm.Screening.IsVisible = false;

            // Turns off the grid's interactive features, so users cannot regroup, filter, hide or
            // add columns on this report.
            this.MainForm.Grid.AllowBaseInfoFilter = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowDisplayNumberFormat = false;
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowExpression = false;
            this.MainForm.Grid.AllowFilter = false;
            this.MainForm.Grid.AllowFrozen = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowHideColumn = false;
            this.MainForm.Grid.AllowAddColumn = false;

            // A double-click on a row runs DoShowBill, the same handler as the show-voucher
            // button.
            this.MainForm.Grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(this.DoGridRowRendering);
            this.MainForm.Grid.CellRendering += new EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(this.DoGridCellRendering);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoShowBill);
            this.MainForm.Grid.SummaryText = string.Empty;

            switch (this.PageParams.GetValue<string>("Mode"))
            {
                case "EB":
                    this.Form.Title = "往来单位科目明细分类账";
                    break;

                case "EE":
                    this.Form.Title = "职员科目明细分类账";
                    break;

                case "ED":
                    this.Form.Title = "部门科目明细分类账";
                    break;
            }

            // Adds an image with a label to the top-right area as a legend.
            Galbenia.Windows.Controls.ImageButton imaUnLocked = new Galbenia.Windows.Controls.ImageButton();
            imaUnLocked.Image = "Images/common/gry.png";
            imaUnLocked.UrlKind = Galbenia.Windows.Controls.UrlKind.AbsoluteUrl;
            this.MainForm.FirstRight.Items.Add(imaUnLocked);
            this.MainForm.Controls.Add(imaUnLocked);

            Galbenia.Windows.Controls.Label lblUnLocked = new Galbenia.Windows.Controls.Label();
            lblUnLocked.Text = "未记账凭证";
            this.MainForm.FirstRight.Items.Add(lblUnLocked);
            this.MainForm.Controls.Add(lblUnLocked);

            GraspLabel Period = new GraspLabel();
            Period.Name = "Period";
            Period.Label = "查询期间:";
            // Shows the period text passed in "ResultProid". DoQueryClick overwrites it after each
            // query.
            Period.Text = this.PageParams.GetValue<string>("ResultProid", string.Empty);

            this.MainForm.SecondLeft.Items.Add(Period);
            this.MainForm.Controls.Add(Period);

            GraspDropDownEdit filter = new GraspDropDownEdit();
            switch (this.PageParams.GetValue<string>("Mode"))
            {
                case "EB":
                    filter.Label = "往来单位";
                    filter.DataValueField = "btypeid";
                    filter.DataTextField = "bfullname";
                    break;

                case "EE":
                    filter.Label = "职  员";
                    filter.DataValueField = "etypeid";
                    filter.DataTextField = "efullname";
                    break;

                case "ED":
                    filter.Label = "部  门";
                    filter.DataValueField = "dtypeid";
                    filter.DataTextField = "dfullname";
                    break;

            }
            filter.Name = "Filter";
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Width = 150;
            // Returns when the list is empty. Otherwise it writes the selected id to "typeid",
            // reloads the accounts for it and takes the first account as "ftypeid". It then
            // refreshes the current page and restores the row selection and focus.
            filter.Change += (sender, e) =>
            {
                if (filter.ItemCount == 0)
                {
                    return;
                }

                string filterid = MainForm.FindControl<DropDownEdit>("Filter").Value.ToString();
                GraspDropDownEdit account = MainForm.FindControl<GraspDropDownEdit>("Account");
                this.PageParams["typeid"] = filterid;
                var selectRow = this.MainForm.Grid.SelectedRowIndex;
                var oldIndex = this.MainForm.Grid.Pager.PageIndex;

                // The service receives PageParams, which already holds the new "typeid", so the
                // account list matches the chosen entry.
                account.DataSource = AccountData = this.Service.GetAccountData(this.PageParams);
                this.PageParams["AccountDataCount"] = AccountData.Count;
                account.SelectedIndex = 0;
                this.PageParams["ftypeid"] = MainForm.FindControl<GraspDropDownEdit>("Account").Value;
                // Refreshes at the page index held before the change. The callback reselects the
                // previous row index and returns focus to the filter.
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, oldIndex,
                    () =>
                    {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, selectRow);
                        MainForm.FindControl<Galbenia.Windows.Controls.DropDownEdit>("Filter").Focus();
                    }
                );
            };

            // The first filter list comes from the server context. DoQueryClick later replaces it
            // through GetFilterData.
            filter.DataSource = this.ServerContext["FilterData"] as System.Collections.IList;
            if (this.PageParams.GetValue<string>("ShowMode") == "V")
            {
                // In ShowMode "V", a "typeid" other than "00000" preselects that entry. "00000",
                // like the normal mode, falls back to the first item.
                if (this.PageParams.GetValue<string>("typeid") !="00000")
                {
                    filter.Value = this.PageParams.GetValue<string>("typeid");
                }
                else
                {
                    filter.SelectedIndex = 0;
                }
            }
            else
            {
                filter.SelectedIndex = 0;
            }
            this.MainForm.SecongRight.Items.Add(filter);


            // Lists the accounts as "ftypename" text with "ftypeid" values. Its Change handler,
            // DoAccountChange, reloads the grid for the chosen account.
            GraspDropDownEdit Account = new GraspDropDownEdit();
            Account.Name = "Account";
            Account.Label = "科目";
            Account.DataTextField = "ftypename";
            Account.DataValueField = "ftypeid";
            Account.DropDownStyle = DropDownStyle.DropDownList;
            Account.Change += this.DoAccountChange;
            this.MainForm.SecongRight.Items.Add(Account);
            this.MainForm.Controls.Add(Account);

            GraspButton btnPramsQuery = new GraspButton();
            btnPramsQuery.Text = "查询条件";
            btnPramsQuery.Name = "Query";
            btnPramsQuery.Click += this.DoQueryClick;
            this.MainForm.Controls.Add(btnPramsQuery);
            this.MainForm.BottomLeft.Items.Add(btnPramsQuery);

            GraspButton btnShowBill = new GraspButton();
            btnShowBill.Text = "调阅凭证";
            btnShowBill.Name = "ShowBill";
            btnShowBill.Click += this.DoShowBill;
            this.MainForm.Controls.Add(btnShowBill);
            this.MainForm.BottomLeft.Items.Add(btnShowBill);

            if (this.PageParams.GetValue<string>("ShowMode") == "V")
            {
                // In ShowMode "V" the list holds one item built from cached base info, shown as
                // "code-name" with the passed "ftypeid" as its value. The query button is hidden
                // in this mode.
                string ftypeid = this.PageParams.GetValue<string>("ftypeid", string.Empty);
                string ftypecode = AppUtilsClient.GetbaseInfoCach("ftype", ftypeid).GetValue<string>("fusercode");
                string ftypename = AppUtilsClient.GetbaseInfoCach("ftype", ftypeid).GetValue<string>("ffullname");
                Account.Items.Add(new Galbenia.Windows.Controls.ListItem() { Text = string.Format("{0}-{1}", ftypecode, ftypename), Value = ftypeid });
                Account.SelectedIndex = 0;
                btnPramsQuery.IsVisible = false;
            }
            else
            {
                // Normal mode binds the account list from the server context and keeps it in
                // AccountData.
                Account.DataSource = AccountData = this.ServerContext["AccountData"] as System.Collections.IList;
                Account.SelectedIndex = 0;
            }
            // Set again after all controls are built, so the number-format option stays off at the
            // end of InitPage.
            this.MainForm.Grid.AllowDisplayNumberFormat = false;
         }

        /// <summary>
        /// Opens the finance input dialog modally and passes the current Mode as "cmode". The Ok
        /// handler below is attached before ExecuteModal, so it runs when the user confirms.
        /// </summary>
        private void DoQueryClick(object sender, EventArgs e)
        {
            GraspDropDownEdit Account = MainForm.FindControl<GraspDropDownEdit>("Account");

            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = this.PageParams.GetValue<string>("Mode");
            action.Form.Ok += (sender1, e1) =>
            {
                this.PageParams["query"] = 1;
                GraspDropDownEdit filter = MainForm.FindControl<GraspDropDownEdit>("Filter");
                // "typeid" is first taken from the dialog result under the filter's value field
                // (e.g. "btypeid" in "EB" mode), so GetFilterData loads the list for that choice.
                // It is then overwritten with the filter's first entry, or empty when there is
                // none.
                this.PageParams["typeid"] = action.ResultData.GetValue<string>(filter.DataValueField);
                filter.DataSource = this.Service.GetFilterData(this.PageParams);
                filter.SelectedIndex = 0;
                this.PageParams["typeid"] = (filter.Value == null ? string.Empty : (filter.Value).ToString());
                // The result gets the same "typeid" before it is passed to GetAccountData, because
                // the account list is loaded from the result rather than from PageParams.
                action.ResultData["typeid"] = (filter.Value == null ? string.Empty : (filter.Value).ToString());
                Account.DataSource = AccountData = this.Service.GetAccountData(action.ResultData);
                Account.SelectedIndex = 0;
                // "ftypeid" is the first account's id, or empty when the list is empty. Either way
                // it is set before the result is copied.
                action.ResultData["ftypeid"] = AccountData.Count > 0 ? (AccountData[0] as Carpa.Collections.IHashObject).GetValue<string>("ftypeid", string.Empty) : string.Empty;

                // Copies the dialog result over PageParams, so every key the dialog returns
                // replaces the current value before the refresh.
                action.ResultData.CopyTo(this.PageParams);
                this.PageParams["AccountDataCount"] = Account.ItemCount;
                var selectRow = this.MainForm.Grid.SelectedRowIndex;
                var oldIndex = this.MainForm.Grid.Pager.PageIndex;
                // The counterpart-account column is re-evaluated from "chk3", because the copied
                // result may have changed it.
                this.MainForm.Grid.FindColumn("otherAccount").DesignVisible = this.MainForm.Grid.FindColumn("otherAccount").IsVisible = this.PageParams.GetValue<int>("chk3") == 1 ? true : false;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, oldIndex,
                    () =>
                    {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, selectRow);
                    }
                );
                // The period label is updated after the refresh request, from the same dialog
                // result.
                this.MainForm.FindControl<GraspLabel>("Period").Text = action.ResultData.GetValue<string>("ResultProid", string.Empty);

            };
            action.ExecuteModal();

        }

        /// <summary>
        /// Returns quietly when no row is selected. Otherwise it passes the condition vchcode &lt;=
        /// 0 (a missing "vchcode" reads as 0) to UIUtils.CheckError with a message naming the row's
        /// summary.
        /// </summary>
        private void DoShowBill(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            Carpa.Collections.IHashObject rowData = this.MainForm.Grid.SelectedRowData;
            string summary = rowData.GetValue<string>("summary", string.Empty);
            var vchcode = rowData.GetHashObject<int>("vchcode", 0);
            UIUtils.CheckError(vchcode <= 0, string.Format("{0}行不能调阅凭证！", summary));
            // Permission 1409 is checked before the voucher form opens, and the method returns if
            // the check fails.
            if (!LimitUtils.Limit(1409, OperatorLimit.TyNormal, 1))
            {
                return;
            }
            // Opens the row's voucher in view state through VoucherHelp.
            VoucherHelp.CallFormVoucher(vchcode, BillOpenState.vsView, 0, true, 0, 0);
        }

        private void DoAccountChange(object sender, System.EventArgs e)
        {
            // In ShowMode "V" the single account was added through Items, not DataSource, and the
            // handler returns before DataSource is read.
            if (this.PageParams.GetValue<string>("ShowMode") == "V")
            {
                return;   
            }
            
            GraspDropDownEdit Account = MainForm.FindControl<GraspDropDownEdit>("Account");
            // Returns when the bound account list is empty, so "ftypeid" and the grid stay
            // unchanged.
            if ((Account.DataSource as System.Collections.IList).Count == 0)
            {
                return;
            }

            var selectRow = this.MainForm.Grid.SelectedRowIndex;
            var oldIndex = this.MainForm.Grid.Pager.PageIndex;
            // Stores the selected account's "ftypeid", then refreshes at the old page index. The
            // callback reselects the old row and returns focus to the account drop-down.
            this.PageParams["ftypeid"] = (Account.SelectedItem as Carpa.Collections.IHashObject).GetValue<string>("ftypeid", string.Empty);
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, oldIndex,
                () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, selectRow);
                    MainForm.FindControl<Galbenia.Windows.Controls.DropDownEdit>("Account").Focus();
                }
            );
        }

        
    }
}

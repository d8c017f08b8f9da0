/*
 * Shows a ledger report of voucher lines for one account at a time, with a debit/credit balance
 * column group, in a read-only grid. InitPage builds the header controls and reads Mode. In Mode
 * "C", the account list comes from ServerContext, or from the service after the query dialog, and
 * it can be stepped through. Otherwise a single account from the FtypeId page parameter is fixed.
 * Each account change writes FtypeId into PageParams and refreshes the pager on the same page,
 * then reselects the previously selected row. Render handlers colour rows and cells by the
 * ischarged and isredword fields, and display handlers rewrite the amount and direction text.
 */
namespace CarpaClient.Report.finance
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Utils;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using CarpaClientScheme.Report;
using CarpaServer.Account.Proxy;
using Label = Galbenia.Windows.Controls.Label;
using ListItem = Galbenia.Windows.Controls.ListItem;
using Math = System.Math;


    public class SubsidiaryLedger : ReportPage<SubsidiaryLedgerServiceProxy>
    {
        /// <summary>
        /// Paired with LimitType below; DoShowBill passes the same kind of
        /// number-plus-OperatorLimit pair to LimitUtils.Limit.
        /// </summary>
        public override int Limit()
        {
            return 1420;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Format;
        }
  
        /// <summary>
        /// Sorting is turned off before the columns are built. The last column is a "alltotal"
        /// group holding the direction (yfdc) and amount (total) sub-columns.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.AllowSort = false;
            this.MainForm.Grid.ConfigID = 998;
            var list = new List<Column>
            {
                HHColumn.TextColumn("凭证日期", "voucherdate", true, true),
                HHColumn.TextColumn("凭证字号", "voucherstr", true, true),
                HHColumn.TextColumn("凭证摘要", "summary", true, true),
                HHColumn.TextColumn("对方科目", "otherAccount", true, true),
            };
            // list[3] is the otherAccount column, so reordering the four text columns above would
            // change which column this toggles. It is shown only when chk3 is "1"; DoQueryClick
            // repeats the same rule by field name.
            if (this.PageParams.GetValue<string>("Mode") == "C")
            {
                list[3].DesignVisible = list[3].IsVisible = this.PageParams.GetValue<string>("chk3") == "1";
            }

            var amountDebit = HHColumn.AcTotalColumn("借方", "debit", true, true) as XWNumberColumn;
            amountDebit.GetDisplayText += this.NumberGetDisplayText;
            list.Add(amountDebit);
            var amountCredit = HHColumn.AcTotalColumn("贷方", "credit", true, true) as XWNumberColumn;
            amountCredit.GetDisplayText += NumberGetDisplayText;
            list.Add(amountCredit);
            var grp = new Column { Caption = "余额", DataField = "alltotal" };
            var yfdc = HHColumn.TextColumn("方向", "yfdc", true, true) as TextColumn;
            yfdc.GetDisplayText += this.YFDCGetDisplayText;
            grp.Children.Add(yfdc);
            var amount = HHColumn.AcTotalColumn("金额", "total", true, true) as XWNumberColumn;
            amount.GetDisplayText += this.NumberGetDisplayText;
            grp.Children.Add(amount);
            list.Add(grp);
            return list;
        }

        /// <summary>
        /// Shared by the debit, credit and total columns. A negative debit or credit is shown as
        /// its absolute value, e.g. -150.5 goes through NumberUtils.Format as "150.5", unless
        /// ischarged is "-1". DoGridCellRendering paints those same cells red, so the sign is
        /// carried by colour. A zero balance total shows "0.00", and a negative total keeps its
        /// default text.
        /// </summary>
        void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var d = e.RowData as IHashObject;
            // Rows that are not IHashObject keep the default text.
            if (d == null) return;

            var column = e.Column;
            double val = d.GetHashObject<double>(column.DataField, 0);
            if (val < 0 && column.DataField != "total" && d.GetValue<string>("ischarged") != "-1")
            {
                e.Text = NumberUtils.Format(Math.Abs(val).ToString(), 2, 2, true);
            }
            else if (val == 0 && column.DataField == "total")
            {
                e.Text = "0.00";
            }
        }

        /// <summary>
        /// Maps the balance direction code to a label: "1" to 借, "-1" to 贷, "0" to 平. Any other
        /// value is left as the grid formatted it.
        /// </summary>
        void YFDCGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var c = e.Text;
            
            if (c == "1")
            {
                e.Text = "借";
            }
            else if (c == "-1")
            {
                e.Text = "贷";
            }
            else if (c == "0")
            {
                e.Text = "平";
            }
        }

        /// <summary>
        /// Mode must be read first, because the account setup at the end and every later handler
        /// branch on it.
        /// </summary>
        protected override void InitPage()
        {
            Mode = this.PageParams.GetValue<string>("Mode");
            this.MainForm.Screening.IsVisible = false;
            this.MainForm.PageTitle.Text = this.Form.Title = "明细分类账";
            this.MainForm.Grid.SummaryText = string.Empty;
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
            // The grid handlers are attached once here, so later data refreshes reuse them.
            this.MainForm.Grid.RowRendering += DoGridRowRendering;
            this.MainForm.Grid.CellRendering += this.DoGridCellRendering;
            this.MainForm.Grid.RowDoubleClick += DoShowBill;
            var undoc = new ImageButton
            {
                Image = "Images/common/gry.png",
                UrlKind = UrlKind.Static
            };
            // Each control goes into a layout area's Items and into MainForm.Controls. The
            // handlers below look controls up by Name through FindControl, so the Name values must
            // stay in step with those lookups.
            this.MainForm.FirstRight.Items.Add(undoc);
            this.MainForm.Controls.Add(undoc);
            var text1 = new Label { Text = "未记账凭证" };
            this.MainForm.FirstRight.Items.Add(text1);
            this.MainForm.Controls.Add(text1);
            var Period = new GraspLabel
            {
                Label = "查询期间:",
                Name = "Period",
                Text =PageParams.GetValue<string>("ResultProid",string.Empty),
            };
            this.MainForm.SecondLeft.Items.Add(Period);
            this.MainForm.Controls.Add(Period);
            var space1 = new HSpacer
            {
                Repeat = 10
            };
            this.MainForm.SecondLeft.Items.Add(space1); 
            // Starts hidden because the first account is selected initially.
            var PreAccount = new AlsaLixageButton //向前
            {
                Name = "PreAccount",
                Image = "Images/common/forwardBill.png",
                UrlKind = UrlKind.Static,
                IsVisible = false
            }; 
            
            PreAccount.Click += this.DoPreAccountClick;
            this.MainForm.SecondLeft.Items.Add(PreAccount);
            this.MainForm.Controls.Add(PreAccount);
            var Account = new GraspDropDownEdit //科目
            {
                Name = "Account",
                DataTextField = "ftypename", 
                DataValueField = "ftypeid",
                DropDownStyle = DropDownStyle.DropDownList,
            };
            Account.Change += this.DoAccountChange;
            Account.TextChanged += this.DoAccountTextChanged;
            this.MainForm.SecondLeft.Items.Add(Account);
            this.MainForm.Controls.Add(Account);
            var NextAccount = new AlsaLixageButton //向后
            {
                Name = "NextAccount",
                Image = "Images/common/NextBill.png",
                UrlKind = UrlKind.Static,
                IsVisible = false
            };
            NextAccount.Click += this.DoNextAccountClick;
            this.MainForm.SecondLeft.Items.Add(NextAccount);
            this.MainForm.Controls.Add(NextAccount);
            var QueryButton = new GraspButton //查询
            {
                Text = "查询条件", 
                Name = "Query",
            };
            QueryButton.Click += this.DoQueryClick;
            this.MainForm.Controls.Add(QueryButton);
            this.MainForm.BottomLeft.Items.Add(QueryButton);
            var ShowBill = new GraspButton //调阅凭证
            {
                Text = "调阅凭证",
                Name = "ShowBill",
            };
            ShowBill.Click += this.DoShowBill;
            this.MainForm.Controls.Add(ShowBill);
            this.MainForm.BottomLeft.Items.Add(ShowBill);
            // Outside Mode "C", the dropdown gets one ListItem built from the base-info cache,
            // formatted as code-name. The query button is hidden, so this single account never
            // changes.
            if (Mode != "C")
            {
                Account.Label = "会计科目：";
                var item = PageParams.GetValue<string>("FtypeId", string.Empty);
                var code = AppUtilsClient.GetbaseInfoCach("ftype", item).GetValue<string>("fusercode");
                var name = AppUtilsClient.GetbaseInfoCach("ftype", item).GetValue<string>("ffullname");
                Account.Items.Add(new ListItem
                {
                    Text = string.Format("{0}-{1}", code, name),
                    Value = item,
                });
                Account.SelectedIndex = 0;
                QueryButton.IsVisible = false;
            }
            else
            {
                Account.ReportField = "会计科目";
                // AccountData is kept in the field so that later Count checks and the query reload
                // share the same list. NextAccount shows only when there is more than one account,
                // e.g. Count 1 leaves both arrows hidden.
                Account.DataSource = AccountData = ServerContext["AccountData"] as IList;
                Account.SelectedIndex = 0;
                NextAccount.IsVisible = AccountData.Count > 1;
            }
            this.MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        /// <summary>
        /// Red text marks negative debit or credit cells and, on red-word rows (isredword "T"),
        /// every column except direction, total, debit and credit. Both rules are skipped when
        /// ischarged is "-1".
        /// </summary>
        void DoGridCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            var d = (IHashObject)e.RowData;
            var field = e.Column.DataField;
            if (d == null) return;
            string ischarged = d.GetValue<string>("ischarged", string.Empty);
            if (field == "debit" || field == "credit") 
            {
                if (d.GetHashObject<double>(field, 0) < 0 && ischarged != "-1")
                {
                    e.TextColor = "red";
                }
            }
            if (ischarged != "-1" && d.GetValue<string>("isredword", string.Empty) == "T") 
            {
                if (field != "yfdc" && field != "total" && field != "debit" && field != "credit")
                {
                    e.TextColor = "red";
                }
            }
        }

        /// <summary>
        /// Copies the selected text into the hint, so a long account name can still be read when it
        /// is cut off.
        /// </summary>
        private void DoAccountTextChanged(object sender, EventArgs e)
        {
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            Account.Hint = Account.Text;
        }

        /// <summary>
        /// Also reached by double-clicking a row. Rows without a positive vchcode stop in
        /// CheckError, with the row's summary in the message. The limit check runs only after that,
        /// and the voucher opens in view state.
        /// </summary>
        private void DoShowBill(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null) return;
            var selectData = this.MainForm.Grid.SelectedRowData;
            string summary =selectData.GetValue<string>("summary",string.Empty);
            int vchcode = selectData.GetHashObject<int>("vchcode", 0);
            UIUtils.CheckError(vchcode <= 0, String.Format("{0}行不能调阅凭证！", summary));
            if (!LimitUtils.Limit(1409, OperatorLimit.View))
            {
                return;
            }
            VoucherHelp.CallFormVoucher(vchcode, BillOpenState.vsView, 0, true, 0, 0);
        }

        /// <summary>
        /// Opens the query dialog modally with cmode "C"; all the work happens in its Ok handler.
        /// </summary>
        private void DoQueryClick(object sender, EventArgs e)
        {
            var NextAccount = this.MainForm.FindControl<AlsaLixageButton>("NextAccount");
            var PreAccount = this.MainForm.FindControl<AlsaLixageButton>("PreAccount");
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            var action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = "C";  
            action.Form.Ok += (sender1, e1) =>
            {              
                // The account list is rebuilt from the dialog result and reset to the first entry,
                // so PreAccount is hidden and NextAccount depends on the new Count.
                Account.DataSource = AccountData = this.Service.GetAccountData(action.ResultData);
                Account.SelectedIndex = 0;
                NextAccount.IsVisible = AccountData.Count > 1;
                PreAccount.IsVisible = false;
                // FtypeId is set to the first account, or to empty if none came back, before the
                // results are copied into PageParams. This ensures the refresh below queries that
                // account.
                action.ResultData["FtypeId"] = AccountData.Count > 0 ? (AccountData[0] as IHashObject).GetValue<string>("ftypeid", string.Empty) : string.Empty;
                if (action.ResultData.GetValue<string>("Mode") == "C")
                {
                    this.MainForm.Grid.FindColumn("otherAccount").DesignVisible = this.MainForm.Grid.FindColumn("otherAccount").IsVisible = action.ResultData.GetValue<string>("chk3") == "1";
                }
                action.ResultData.CopyTo(PageParams);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                var oldpage = this.MainForm.Grid.Pager.PageIndex;
                // Stays on the old page index and, after the load, reselects the previously
                // selected row index.
                this.MainForm.Grid.Pager.RefreshPage(action.ResultData, oldpage, () =>
                {
                   ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                this.MainForm.FindControl<GraspLabel>("Period").Text = action.ResultData.GetValue<string>("ResultProid", string.Empty); 
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Moves one account back and keeps the arrow visibility consistent, e.g. going from index
        /// 1 to 0 hides PreAccount. ChangeAccount runs even when no move happened, which reloads
        /// the current account.
        /// </summary>
        private void DoPreAccountClick(object sender, EventArgs e)
        {
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            var NextAccount = this.MainForm.FindControl<AlsaLixageButton>("NextAccount");
            var PreAccount = this.MainForm.FindControl<AlsaLixageButton>("PreAccount");
            if (Account.SelectedIndex > 0)
            {
                Account.SelectedIndex--;
                if (!NextAccount.IsVisible)
                {
                    NextAccount.IsVisible = true;
                }
                if (Account.SelectedIndex == 0)
                {
                    PreAccount.IsVisible = false;
                }
            }
            ChangeAccount();
        }

        /// <summary>
        /// Arrow visibility follows the selected position, e.g. with 3 items at index 2, PreAccount
        /// is shown and NextAccount is hidden.
        /// </summary>
        private void DoAccountChange(object sender, EventArgs e)
        {
            var PreAccount = this.MainForm.FindControl<AlsaLixageButton>("PreAccount");
            var NextAccount = this.MainForm.FindControl<AlsaLixageButton>("NextAccount");
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            PreAccount.IsVisible = !(Account.SelectedIndex == 0);
            NextAccount.IsVisible = !(Account.SelectedIndex == Account.ItemCount - 1);

            // Outside Mode "C" the items are ListItem objects, not IHashObject. Returning here
            // keeps the IHashObject cast below to the AccountData case.
            if (Mode != "C") 
            {
                return;
            }
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            var oldpage = this.MainForm.Grid.Pager.PageIndex;
            PageParams["FtypeId"] = (Account.SelectedItem as IHashObject).GetValue<string>("ftypeid", string.Empty);
            // The reload keeps the old page and row, then returns focus to the account dropdown.
            this.MainForm.Grid.Pager.RefreshPage(PageParams, oldpage, () =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                Account.Focus();
            });
        }

        /// <summary>
        /// Same reload as DoAccountChange, but without refocusing the dropdown. It is used by the
        /// arrow buttons and does nothing outside Mode "C".
        /// </summary>
        private void ChangeAccount()
        {
            if (Mode != "C")
            {
                return;
            }
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            var oldpage = this.MainForm.Grid.Pager.PageIndex;
            PageParams["FtypeId"] = (Account.SelectedItem as IHashObject).GetValue<string>("ftypeid", string.Empty);
            this.MainForm.Grid.Pager.RefreshPage(PageParams, oldpage,() =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// Mirror of DoPreAccountClick, e.g. with 3 items, going from index 1 to 2 hides
        /// NextAccount.
        /// </summary>
        private void DoNextAccountClick(object sender, EventArgs e)
        {
            var Account = this.MainForm.FindControl<GraspDropDownEdit>("Account");
            var PreAccount = this.MainForm.FindControl<AlsaLixageButton>("PreAccount");
            var NextAccount = this.MainForm.FindControl<AlsaLixageButton>("NextAccount");
            if (Account.SelectedIndex < Account.ItemCount - 1)
            {
                Account.SelectedIndex++;
                if (!PreAccount.IsVisible)
                {
                    PreAccount.IsVisible = true;
                }
                if (Account.SelectedIndex == Account.ItemCount - 1)
                {
                    NextAccount.IsVisible = false;
                }
            }
            ChangeAccount();
        }

        /// <summary>
        /// Picks the row background from ischarged, with one fixed colour each for "-1", "0" and
        /// "1". Any other value leaves the background unchanged.
        /// </summary>
        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            var d = (IHashObject)e.RowData;
            if (d == null) return;
            string ischarged = d.GetValue<string>("ischarged", string.Empty);
            if (ischarged == "-1")
            {
                e.BackColor = "#A6CAF0";
                return;
            }
            if (ischarged == "0")
            {
                e.BackColor = "#C0DCC0";
                return;
            }
            if (ischarged == "1")
            {
                e.BackColor = "#FFFFFF";
            }
        }

        /// <summary>
        /// Set once in InitPage from the Mode page parameter. "C" turns on the multi-account list,
        /// the arrows and the reloads.
        /// </summary>
        private string Mode = string.Empty;
        /// <summary>
        /// Starts as an empty list, so Count reads 0 until InitPage (Mode "C") or the query dialog
        /// replaces it.
        /// </summary>
        private IList AccountData = new System.Collections.ArrayList();
    }
}

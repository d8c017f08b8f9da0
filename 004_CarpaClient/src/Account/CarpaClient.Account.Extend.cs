/*
 * Page actions for several account screens: three report pages, one query page that opens a detail
 * page, and one sort-order dialog. Each action loads its form from a gaml layout in CreateForm.
 * Each sets up its controls in Initialize after calling base.Initialize, then reacts to form
 * events. The report pages gate export and print through Limit flags. SubjectItemizedQueryAction
 * keeps its year, period and date fields in step with what GetFyearOrFperiod returns, checks them
 * on confirm, and hands the collected data to SubjectItemizedAction as page params.
 */
using System;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.SelectScheme;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Account;
namespace CarpaClient.Account
{
    /// <summary>
    /// Detail page for receivable/payable totals; the date range and branch label come from the
    /// PageParams of the page that opened it.
    /// </summary>
    public class YsYfCxDetailAction : ReportBasePager<YsYfCxDetailForm, YsYfCxDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname means no single branch was chosen, so a fixed label naming all
            // managed branches is shown instead.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The branch label is shown only when SysData.IfSType is set.
            Form.stype.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_YSYF_TOTAL_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_YSYF_TOTAL_QUERY_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new tooltip helper is built for each row hover and fills the tip from that row.
            SetTipDetailTraveler setTipDetailTraveler = new SetTipDetailTraveler();
            setTipDetailTraveler.Set(sender, e);
        }
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the selected grid row in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public YsYfCxDetailAction(YsYfCxDetailForm form) : base(form) { }
        public YsYfCxDetailAction() : base() { }
        protected override YsYfCxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<YsYfCxDetailForm>("Account/YsYfCxDetail.gaml");
        }
    }
}
namespace CarpaClient.Account
{
    /// <summary>
    /// Query form for itemized subject reports; the user picks a branch, a fiscal year, and either
    /// a period range or a date range, then confirms to open the result page.
    /// </summary>
    public class SubjectItemizedQueryAction : ReportBasePager<SubjectItemizedQueryForm, SubjectItemizedQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // In the V3 product the branch selector is hidden, so later calls send whatever
            // default value it holds.
            if (AppUtilsClient.produceName == "V3")
                Form.StypeId.IsVisible = false;
            // Period mode is the default, so the date fields are disabled but still prefilled with
            // the current date in case the user switches mode.
            Form.BilldateStart.IsEnabled = false;
            Form.BilldateEnd.IsEnabled = false;
            Form.BilldateStart.Text = SysData.CruDate;
            Form.BilldateEnd.Text = SysData.CruDate;
            Form.Period.IsChecked = true;
            Form.Leveal.Text = "1";
            // Order matters: FperiodChange returns early while Fyear has no value and sends the
            // selected year to the server, so the year list must be filled first.
            FyearChange();
            FperiodChange();

        }
        /// <summary>
        /// Asks the server (type 0) for the range of years the user and branch may use, and lists
        /// every year from minfyear to maxfyear inclusive, so minfyear 3 and maxfyear 5 give the
        /// items 3, 4 and 5. The year the server returns as fyear is then selected.
        /// </summary>
        private void FyearChange()
        {
            var dc = new HashObject();
            dc["etypeid"] = UserInfo.UserID;
            dc["stypeid"] = Form.StypeId.Value;
            dc["type"] = 0;
            dc["fyear"] = null;
            int minYear = 0, maxYear = 0;

            var rdo = Service.GetFyearOrFperiod(dc);
            minYear = rdo.GetValue<int>("minfyear");
            maxYear = rdo.GetValue<int>("maxfyear");
            Form.Fyear.DataSource = null;
            for (int i = minYear; i <= maxYear; i++)
            {
                var di = new ListItem();
                di.Value = i;
                di.Text = i.ToString();
                Form.Fyear.Items.Add(di);
            }
            Form.Fyear.Value = rdo.GetValue<int>("fyear");
        }
        /// <summary>
        /// Asks the server (type 1) for the period range of the selected year and fills both period
        /// dropdowns with the same items. The selection is set by index, not by value: minfperiod 1
        /// and fperiod 4 give index 3, which is the item "4".
        /// </summary>
        private void FperiodChange()
        {
            if (Form.Fyear.Value == null)
                return;
            var dc = new HashObject();
            dc["etypeid"] = UserInfo.UserID;
            dc["stypeid"] = Form.StypeId.Value;
            dc["type"] = 1;
            dc["fyear"] = Form.Fyear.Value;
            int minPeriod = 0, maxPeriod = 0;
            var rdo = Service.GetFyearOrFperiod(dc);
            minPeriod = rdo.GetValue<int>("minfperiod");
            maxPeriod = rdo.GetValue<int>("maxfperiod");
            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;
            for (int i = minPeriod; i <= maxPeriod; i++)
            {
                var di = new ListItem();
                di.Value = i;
                di.Text = i.ToString();
                Form.FPeriodStart.Items.Add(di);
                Form.FPeriodEnd.Items.Add(di);
            }
            int index = rdo.GetValue<int>("fperiod") - minPeriod;
            Form.FPeriodStart.SelectedIndex = index;
            Form.FPeriodEnd.SelectedIndex = index;
        }
        /// <summary>
        /// Asks the server (type 4) for the start and end dates of the selected year and writes
        /// them as short date strings; doConfirm and DateChange parse these strings back into
        /// dates.
        /// </summary>
        private void DateTimeChange()
        {
            if (Form.Fyear.Value == null)
                return;
            var dc = new HashObject();
            dc["etypeid"] = UserInfo.UserID;
            dc["stypeid"] = Form.StypeId.Value;
            dc["type"] = 4;
            dc["fyear"] = Form.Fyear.Value;
            DateTime dtStart, dtEnd;
            var rdo = Service.GetFyearOrFperiod(dc);
            dtStart = rdo.GetValue<DateTime>("begindate");
            dtEnd = rdo.GetValue<DateTime>("enddate");
            Form.BilldateStart.Text = dtStart.ToShortDateString();
            Form.BilldateEnd.Text = dtEnd.ToShortDateString();
        }
        /// <summary>
        /// Shared by both period dropdowns. If the other side is empty it copies the changed side.
        /// If the start was moved past the end, the end follows silently. Because of that, the
        /// final check only fires when the end was moved below the start: start 5 with end changed
        /// to 3 sets the end back to 5 and reports an error.
        /// </summary>
        public void PeriodChange(object sender, EventArgs e)
        {
            DropDownEdit start = (DropDownEdit)sender;

            if (start.Name.Equals("FPeriodStart")
                && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (start.Name.Equals("FPeriodEnd")
                && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                if (start.Name.Equals("FPeriodStart") && Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError(true, "结束期不能小于起始期！");
                }
            }
        }
        /// <summary>
        /// Shared by NoStart and NoEnd. Text that is not a positive integer is cleared and an error
        /// is reported; empty text is allowed.
        /// </summary>
        public void NumChange(object sender, EventArgs e)
        {
            int i = 0;
            var control = (TextEdit)sender;
            if ((!int.TryParse(control.Text, out i) || i < 1) && !string.IsNullOrEmpty(control.Text))
            {
                control.Text = string.Empty;
                UIUtils.CheckError(true, "请输入符合要求的正整数或为空！");
            }
            int start = 0;
            if (!string.IsNullOrEmpty(Form.NoStart.Text))
                int.TryParse(Form.NoStart.Text, out start);
            if (start > 0)
            {
                // Writing the parsed value back normalizes the text, so "007" becomes "7".
                Form.NoStart.Text = start.ToString();
            }
            int end = 0;
            if (!string.IsNullOrEmpty(Form.NoEnd.Text))
                int.TryParse(Form.NoEnd.Text, out end);
            if (end > 0)
            {
                Form.NoEnd.Text = end.ToString();
            }
            // The order is checked only when both bounds are set; start 8 and end 3 set the end to
            // 8.
            if (start != 0 && end != 0)
            {
                if (start > end)
                    Form.NoEnd.Text = Form.NoStart.Text;
            }
        }
        /// <summary>
        /// Checking "all levels" fixes the level at 9 and locks it; unchecking restores 1 and makes
        /// it editable.
        /// </summary>
        public void CheckAll(object sender, EventArgs e)
        {
            Form.Leveal.IsEnabled = Form.LevealCheck.IsChecked ? false : true;
            Form.Leveal.Text = Form.LevealCheck.IsChecked ? "9" : "1";
        }
        /// <summary>
        /// Collects the form data and checks it. Each enabled mode is checked: periods must be
        /// non-empty with end at least start, and dates must be non-empty, inside the chosen fiscal
        /// year and in order.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            var dc = Form.SaveData(false, true);
            // When the server's IsSelfVerify returns true for the chosen branch, an error asks the
            // user to choose an independent accounting unit.
            if (Service.IsSelfVerify(dc.GetValue<string>("stypeid")))
                UIUtils.CheckError(true, "请选择独立核算单位！");
            if (Form.Period.IsChecked)
            {
                UIUtils.CheckError(Form.FPeriodStart.Text == ""
                    , "开始期间不能为空！");
                UIUtils.CheckError(Form.FPeriodEnd.Text == ""
                    , "结束期间不能为空！");
                UIUtils.CheckError(int.Parse(Form.FPeriodEnd.Text) < int.Parse(Form.FPeriodStart.Text)
                   , "结束期间不能小于起始期间！");
            }
            if (Form.BillDate.IsChecked)
            {
                UIUtils.CheckError(Form.BilldateStart.Text == ""
                    , "开始日期不能为空！");
                UIUtils.CheckError(DateTime.Parse(Form.BilldateStart.Text).Year
                    != int.Parse(Form.Fyear.Text)
                    , "开始日期不在财务年度内！");
                UIUtils.CheckError(Form.BilldateEnd.Text == ""
                      , "结束日期不能为空！");
                UIUtils.CheckError(DateTime.Parse(Form.BilldateEnd.Text).Year
                    != int.Parse(Form.Fyear.Text)
                    , "结束日期不在财务年度内！");
                UIUtils.CheckError(DateTime.Parse(Form.BilldateEnd.Text) < DateTime.Parse(Form.BilldateStart.Text)
                     , "结束日期不能小于起始日期！");
            }
            // When the user setting saveinput is on, the current inputs are stored as the default
            // scheme.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // If the page was opened with a notre param, no result page is opened here.
            if (!PageParams.ContainsKey("notre"))
            {
                FormParams.Clear();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SubjectItemizedAction));
                // The data is passed on under the key year as well as fyear.
                dc["year"] = dc["fyear"];
                action.PageParams = dc;
                action.ExecuteMDI();
            }
        }
        /// <summary>
        /// Runs when a saved scheme is loaded into the form, and rebuilds the control states that
        /// plain data binding would not set.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            if (e.DataSource.ContainsKey("levealcheck")
                && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                // A saved "all levels" choice forces the level to 9 and locks the field, matching
                // CheckAll.
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
                Form.Leveal.IsEnabled = true;
            // Schemes without a period entry count as period mode, because "True" is the default.
            if (e.DataSource.GetValue<string>("period", "True").Equals("True"))
            {
                Form.BilldateStart.IsEnabled = false;
                Form.BilldateEnd.IsEnabled = false;
                Form.FPeriodStart.IsEnabled = true;
                Form.FPeriodEnd.IsEnabled = true;
            }
            else
            {
                Form.FPeriodStart.IsEnabled = false;
                Form.FPeriodEnd.IsEnabled = false;
                Form.BilldateStart.IsEnabled = true;
                Form.BilldateEnd.IsEnabled = true;
            }

            // A saved branch rebuilds the year and period lists for that branch. This runs before
            // the saved year is applied, so that the year is chosen from the list for the right
            // branch.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.StypeId.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("fyear"))
            {
                // Setting the saved year and then reloading periods replaces the period list built
                // for the server's default year.
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }

        }
        /// <summary>
        /// Shared by both date fields. A date the server's IsBeyondDate check rejects for the
        /// chosen year is cleared, and an error is reported.
        /// </summary>
        public void DateChange(object sender, EventArgs e)
        {
            var ed = (DateEdit)sender;
            string dt = ed.Text;
            if (!Service.IsBeyondDate(dt, Form.Fyear.Text))
            {
                ed.Text = string.Empty;
                UIUtils.CheckError(true, "选择日期不在财务年度内");
            }
            // Changing the start pulls the end forward when the end is empty or earlier. A later
            // check still catches an end moved below the start and reports an error.
            if (ed.Name.Equals("BilldateStart") && !string.IsNullOrEmpty(Form.BilldateEnd.Text)
                && DateTime.Compare(Convert.ToDateTime(Form.BilldateStart.Text), Convert.ToDateTime(Form.BilldateEnd.Text)) > 0)
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
            else if (ed.Name.Equals("BilldateStart") && string.IsNullOrEmpty(Form.BilldateEnd.Text))
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
            if (!string.IsNullOrEmpty(Form.BilldateEnd.Text)
                && !string.IsNullOrEmpty(Form.BilldateStart.Text)
                && DateTime.Compare(Convert.ToDateTime(Form.BilldateStart.Text), Convert.ToDateTime(Form.BilldateEnd.Text)) > 0)
            {
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
                UIUtils.CheckError(true, "结束日期不能小于起始日期！");
            }


        }

        /// <summary>
        /// Handles the mode radio buttons. The one named "period", in any case, enables the period
        /// pickers; any other radio enables the date fields.
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            var rb = (Galbenia.Windows.Controls.RadioButton)sender;
            if (rb.Name.ToLower().Equals("period"))
            {
                Form.BilldateStart.IsEnabled = false;
                Form.BilldateEnd.IsEnabled = false;
                Form.FPeriodStart.IsEnabled = true;
                Form.FPeriodEnd.IsEnabled = true;
            }
            else
            {
                Form.FPeriodStart.IsEnabled = false;
                Form.FPeriodEnd.IsEnabled = false;
                Form.BilldateStart.IsEnabled = true;
                Form.BilldateEnd.IsEnabled = true;
            }
        }
        /// <summary>
        /// Asks the server for the new branch's current period and handles the answer in a
        /// callback. With ishasperiod 1 it reloads the years, then the periods, then the dates, in
        /// that order. Otherwise it clears the periods and the branch and shows the server's
        /// message.
        /// </summary>
        public void doStypeChange(object sender, EventArgs e)
        {
            Service.GetCurrentPeroidDate(Form.StypeId.Value as string, delegate(IHashObject data)
                        {
                            if (data.GetValue<int>("ishasperiod") == 1)
                            {
                                FyearChange();
                                FperiodChange();
                                DateTimeChange();
                            }
                            else
                            {
                                Form.FPeriodStart.Text = "";
                                Form.FPeriodEnd.Text = "";
                                Galbenia.Windows.Common.MessageBox.Show(data.GetValue<string>("msg"));
                                Form.StypeId.Text = "";
                            }
                        }
                );

        }
        /// <summary>
        /// A new year changes the valid period range, so the period lists are rebuilt.
        /// </summary>
        public void doYearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }
        public SubjectItemizedQueryAction(SubjectItemizedQueryForm form) : base(form) { }
        public SubjectItemizedQueryAction() : base() { }
        protected override SubjectItemizedQueryForm CreateForm()
        {
            return GamlReader.LoadForm<SubjectItemizedQueryForm>("Account/SubjectItemizedQuery.gaml");
        }

        /// <summary>
        /// Same handling of the current-period answer as the callback in doStypeChange.
        /// </summary>
        private void OnCurrentPeriodDate(IHashObject data)
        {
            if (data.GetValue<int>("ishasperiod") == 1)
            {
                FyearChange();
                FperiodChange();
                DateTimeChange();
            }
            else
            {
                Form.FPeriodStart.Text = "";
                Form.FPeriodEnd.Text = "";
                Galbenia.Windows.Common.MessageBox.Show(data.GetValue<string>("msg"));
                Form.StypeId.Text = "";
            }
        }
    }
}
namespace CarpaClient.Account
{
    /// <summary>
    /// Sort-order dialog. It writes the chosen column and direction into its PageParams under
    /// orderCol and orderType, then calls Form.DoOk.
    /// </summary>
    public class OrderByAction : PageAction<OrderByForm, OrderByServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            object orderCol = Form.orderCol.Value;
            // The checkbox picks ascending; when unchecked the direction is "desc".
            string orderType = "desc";
            if (Form.orderType.IsChecked)
            {
                orderType = "asc";
            }
            PageParams["orderCol"] = orderCol;
            PageParams["orderType"] = orderType;
            Form.DoOk();
        }
        public OrderByAction(OrderByForm form) : base(form) { }
        public OrderByAction() : base() { }
        protected override OrderByForm CreateForm()
        {
            return GamlReader.LoadForm<OrderByForm>("Account/OrderBy.gaml");
        }
    }
}
namespace CarpaClient.Account
{
    /// <summary>
    /// Balance report page. It can be limited to one branch, and it can hide or show items whose
    /// balance is zero; both settings live in PageParams and take effect on Form.Refresh.
    /// </summary>
    public class Js_BassetReportBase00Action : ReportBasePager<Js_BassetReportBase00Form, Js_BassetReportBase00ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // GetValue with a "" default makes a missing sfullname show the fallback label, as an
            // empty one does.
            Form.stypename.Text = PageParams.GetValue<string>("sfullname", "") == "" ? "管辖分支机构" : PageParams.GetValue<string>("sfullname", "");
            // The branch panel and its search button appear only when SysData.IfSType is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.serachbtn.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_ACCOUNT_REPORT_REPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_ACCOUNT_REPORT_PRINT;
        }
        /// <summary>
        /// Supplies the report header fields. The two grand totals are read from the footers of the
        /// total and total1 grid columns, so they reflect whatever the grid last summed.
        /// </summary>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("资产合计", "totalsum", true);
            e.AddMasterField("负债及所有者权益合计", "total1sum", true);
            var dataSource = new HashObject();
            dataSource["totalsum"] = Form.grid.Columns["total"].Footer;
            dataSource["total1sum"] = Form.grid.Columns["total1"].Footer;
            e.Data = dataSource;
        }
        /// <summary>
        /// Opens a modal branch picker with this form's title as input. The Ok handler is attached
        /// before ExecuteModal so that the chosen stypeid and sfullname reach PageParams before the
        /// refresh.
        /// </summary>
        public void doStypeSelect(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            action.PageParams["input"] = Form.Title.ToString();
            action.Form.Ok += delegate(object obj, System.ComponentModel.CancelEventArgs cancel)
            {
                var dc = action.Form.SaveData();
                PageParams["stypeid"] = dc.GetValue<string>("stypeid");
                PageParams["sfullname"] = dc.GetValue<string>("sfullname");
                Form.Refresh();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Flips hidezero between 0 and 1 and relabels the button to offer the opposite action. Any
        /// value other than 1, including a missing one, switches to hiding zero-balance items.
        /// </summary>
        internal void ToggleZeroClick(object sender, EventArgs e)
        {
            int hideZero = PageParams.GetValue<int>("hidezero");
            if (hideZero == 1)
            {
                Form.btnToggleZero.Text = "隐藏余额0的项目";
                PageParams["hidezero"] = 0;
            }
            else
            {
                Form.btnToggleZero.Text = "显示余额0的项目";
                PageParams["hidezero"] = 1;
            }
            Form.Refresh();
        }
        public Js_BassetReportBase00Action(Js_BassetReportBase00Form form) : base(form) { }
        public Js_BassetReportBase00Action() : base() { }
        protected override Js_BassetReportBase00Form CreateForm()
        {
            return GamlReader.LoadForm<Js_BassetReportBase00Form>("Account/Js_BassetReportBase00.gaml");
        }
    }
}

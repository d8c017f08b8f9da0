/*
 * Runs the editor for a time-period promotion bill. A bill has a header with a date range, a daily
 * time window and a daily, weekly or monthly cycle, a product grid of promotional prices, and
 * optional trading-unit, warehouse and VIP-card-type role grids. Initialize reads the open mode
 * and vchcode from PageParams. LoadBillDataBase then fills the form with defaults or with data
 * from the service, and SetReadOnly locks or unlocks the controls by status, open mode and
 * permission. Edit handlers set the shared saveTag flag, which closing, auditing and paging read
 * before they act. Saving runs CheckBill and then SaveBill, and audit, stop and paging send flow
 * or mode codes to the service and update status, billCurrentState and the labels from the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Base;
using CarpaServer.Other.Proxy;
using CarpaClient.Common;
using Galbenia.Windows;
using System.Windows.Threading;
using System.Windows;
using CarpaServer.Bill.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using BillPromoServiceProxy = CarpaServer.Bill.OtherBill.Proxy.BillPromoServiceProxy;


namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// 时段促销编制
    /// </summary>
    public class BillPromoAction : PageAction<BillPromoForm, BillPromoServiceProxy>
    {
        /// <summary>
        /// Shared selector mode set on both the product code and product name columns in
        /// DoFormLoading. ChangeSelectMult and UpdateTcMode add and remove its units as the
        /// selected row changes, so one change affects both columns at once.
        /// </summary>
        private SelectorMode ptypeMode;//商品选择器模式
        /// <summary>
        /// Open mode from PageParams. Check forces SetReadOnly into read-only, and Copy makes
        /// Initialize drop vchcode after loading so the bill saves as new. Paging, the bill-number
        /// lookup and DoSelectClick overwrite it.
        /// </summary>
        private CarpaServer.Common.Proxy.BillOpenState billOpenState;//单据编辑状态
        private int status = 0;//单据状态，0未审核，1已审核，2已终止，3反审核，4恢复

        /// <summary>
        /// Number of distinct products in the grid, as computed by DetalPromoCount and sent with
        /// the header on save.
        /// </summary>
        private int PromoCount = 0;//商品总数
        /// <summary>
        /// Cycle mode as stored with the bill: 0 every day, 1 weekly, 2 monthly on a day, 3 monthly
        /// on a weekday of a given week. LoadBillDataBase maps both 2 and 3 to DayWeek index 2, and
        /// SaveBill turns 2 into 3 when MonthWeek is checked.
        /// </summary>
        private int PromoMode = 0;//促销周期模式
        /// <summary>
        /// IsAuditOrStopped blocks unit changes, loading another bill's lines and the close prompt.
        /// UnAuditStatus marks an editable bill whose changes must be saved before auditing or
        /// paging.
        /// </summary>
        private BillCurrentState billCurrentState;
        /// <summary>
        /// 0 stands for a bill not yet stored. SaveBill takes the code returned by the service
        /// after the first save, and paging and lookup replace it with the bill they open.
        /// </summary>
        private int vchcode = 0;//单据内码
        /// <summary>
        /// Dirty flag set by nearly every edit handler. It is cleared at the end of
        /// LoadBillDataBase and after a save. DoCloseing, DoAuditClick, NextAndForwardBill and
        /// DoViewCodeBillClick read it.
        /// </summary>
        private bool saveTag = false;
        /// <summary>
        /// True when the selected row is empty or no row is selected. AfterPTypeSelector then
        /// appends every returned leaf product from that row down. When false, the selected row is
        /// replaced by the first returned product.
        /// </summary>
        private bool multFlag = false;
        /// <summary>
        /// Header as last loaded from the service. checkFormDateChange compares against it to find
        /// header edits that did not pass through a handler that sets saveTag. It stays null for a
        /// new bill.
        /// </summary>
        private IHashObject formDate;
        /// <summary>
        /// Set at the start of a paging click and cleared once the reply is handled or the change
        /// check refuses, so a second click during a pending request is ignored.
        /// </summary>
        private bool hasPressNextOrForward = false;//是否已经点击过下一单或上一单按钮，处理速度太快，万一进入死循环
        /// <summary>
        /// odata代理
        /// </summary>
        protected BillWebServiceProxy BillService
        {
            // Each access returns a new proxy instance.
            get
            {
                return new BillWebServiceProxy();
            }
        }

        protected GoodsMultiCodeSetServiceProxy GoodsService
        {
            // Each access returns a new proxy instance; CheckBill calls it several times in one
            // validation.
            get
            {
                return new GoodsMultiCodeSetServiceProxy();
            }
        }

        public BillPromoAction(BillPromoForm form)
            : base(form)
        {
        }

        public BillPromoAction()
        {
        }

        protected override BillPromoForm CreateForm()
        {
            return GamlReader.LoadForm<BillPromoForm>("Bill/OtherBill/BillPromo.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            ReportCommons.SetReportField(Form);
            Form.limit.Value = 425;
            Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.PosSystem;

            // The open mode and vchcode must be read before LoadBillDataBase, which branches on
            // both.
            billOpenState =  PageParams.GetValue<CarpaServer.Common.Proxy.BillOpenState>("mode");
            vchcode = PageParams.GetValue<int>("vchcode", 0);

            this.Form.Grid.RowEnterPress += Grid_RowEnterPress;

            // Check mode is marked non-editable before loading. For an existing bill,
            // LoadBillDataBase sets the state again from the stored status.
            if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Check)
            {
                billCurrentState = BillCurrentState.IsAuditOrStopped;
            }

            LoadBillDataBase();

            // For Copy, LoadBillDataBase has already filled the form from the source bill.
            // Clearing vchcode afterwards makes SaveBill create a new bill. saveTag is set again
            // because LoadBillDataBase clears it at its end.
            if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Copy)
            {
                vchcode = 0;
                saveTag = true;
            }

            //表格行删除作废
            ReportCommon.GridRowDeleted(Form.Grid);
            ReportCommon.GridRowDeleted(Form.Grid_BT);
            ReportCommon.GridRowDeleted(Form.Grid_KT);
            ReportCommon.GridRowDeleted(Form.Grid_VT);

            // Hooks the Enter search and the TC mode updates on the product code and name columns,
            // but only if those columns are already present in Form.Grid.
            RegisterModeEvent();
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);

            // Etype takes the selector registered under its own type and mode names, with the
            // Purchase unit removed.
            Form.Etype.Mode = GraspSelectorManager.FindSelector(Form.Etype.TypeName, Form.Etype.ModeName);
            Form.Etype.Mode.Units.Remove(SelectorUnit.Purchase);
            //监控单据商品特殊查询方式
            if (!CarpaClient.Common.LimitUtils.Limit(441, CarpaServer.Common.Proxy.OperatorLimit.OtherBill, 0))
            {
                Form.Grid.AllowExpression = false;
            }
        }
        /// <summary>
        /// 更新指定选择器的显示值和关联字段
        /// </summary>
        /// <param name="edit">选择器</param>
        /// <param name="value">关联值</param>
        /// <param name="text">显示值</param>
        public void SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            // Values are compared as strings, so 5 and "5" count as equal and nothing is written.
            // A null value and an empty string also match, because Convert.ToString turns null
            // into an empty string. A null edit is ignored.
            if (edit == null)
                return;
            if ((Convert.ToString(edit.Value) == Convert.ToString(value)))
                return;
            edit.Value = value;
            edit.Text = text;
            // The bound display and data fields are written too, so the data controller holds the
            // same value and text the selector shows.
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            if (edit.DataField != null)
                edit.Form.DataController.SetValue(edit.DataField, value);
        }

        #region 打印相关

        /// <summary>
        /// Adds five combined master fields to the print data and hides the controls they replace.
        /// Each auditor, stopper, date pair and time pair then prints as one text, and the cycle
        /// prints as readable words.
        /// </summary>
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("审核人/反审核人", "audit", true);
            e.AddMasterField("终止人/恢复人", "stop", true);
            e.AddMasterField("促销日期", "data", true);
            e.AddMasterField("促销时间", "time", true);
            e.AddMasterField("促销周期", "cycle", true);

            // e.Data may arrive null, so a new HashObject is created before any field is written.
            e.Data = e.Data ?? new HashObject();
            TextLabel audit = Form.FindControl<TextLabel>("AuditName");
            audit.ReportVisible = false;
            e.Data["audit"] = audit.Label + audit.Text;
            TextLabel StopName = Form.FindControl<TextLabel>("StopName");
            StopName.ReportVisible = false;
            e.Data["stop"] = StopName.Label + StopName.Text;
            Form.StartDate.ReportVisible = false;
            Form.StartTime.ReportVisible = false;
            Form.EndDate.ReportVisible = false;
            Form.EndTime.ReportVisible = false;
            DateTime.Now.ToString("yy_MM-dd");
            // Both dates are parsed back from the control values and printed as yyyy-MM-dd joined
            // by 到. The times are joined unchanged.
            e.Data["data"] = DateTime.Parse(Form.StartDate.Value.ToString()).ToString("yyyy-MM-dd") + "到" + DateTime.Parse(Form.EndDate.Value.ToString()).ToString("yyyy-MM-dd");
            e.Data["time"] = (Form.StartTime.Value).ToString() + "到" + Form.EndTime.Value;
            // The cycle text follows the DayWeek index. Index 0 gives 每天, 1 lists the checked
            // weekdays from Sunday to Saturday, and 2 uses either the month-day choice or the
            // week-and-weekday choice.
            switch (Form.DayWeek.SelectedIndex)
            {
                case 0:
                    e.Data["cycle"] = "每天";
                    break;
                case 1:
                    StringBuilder sb1 = new StringBuilder();
                    string str = "";
                    if (Form.Sunday.IsChecked) sb1.Append("周日、");
                    if (Form.Monday.IsChecked) sb1.Append("周一、");
                    if (Form.Tuesday.IsChecked) sb1.Append("周二、");
                    if (Form.Wednesday.IsChecked) sb1.Append("周三、");
                    if (Form.Thursday.IsChecked) sb1.Append("周四、");
                    if (Form.Friday.IsChecked) sb1.Append("周五、");
                    if (Form.Saturday.IsChecked) sb1.Append("周六、");
                    // Each day name is appended with a trailing 、, which TrimEnd removes. With
                    // Monday and Friday checked the text becomes 每周周一、周五. With no day checked the
                    // field is left empty and the method returns.
                    str = sb1.ToString().TrimEnd('、');
                    if (string.IsNullOrEmpty(str)) { e.Data["cycle"] = ""; return; }
                    e.Data["cycle"] = "每周" + str;
                    break;
                case 2:
                    // MonthDay and MonthWeek are the two monthly options. An empty choice leaves
                    // the cycle blank instead of printing a bare 每月.
                    if (Form.MonthDay.IsChecked)
                    {
                        string str1 = Form.MonthDayValue.Text;
                        e.Data["cycle"] = string.IsNullOrEmpty(str1) ? "" : ("每月" + str1);
                    }
                    else
                    {
                        string str3 = Form.MonthWeekValueWeek.Text;
                        string str4 = Form.MonthWeekValueDay.Text;
                        e.Data["cycle"] = string.IsNullOrEmpty(str3) || string.IsNullOrEmpty(str4) ? "" : ("每月" + str3 + str4);
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Enables only the inputs of the monthly option that is checked. SetReadOnly and
        /// DoDayWeekChange call it after enabling the whole monthly group, to narrow it back down.
        /// </summary>
        internal void DoFormLoaded()
        {
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
        }

        private void RegisterModeEvent()
        {
            // AfterEnterPress sends an Enter search result to TcSearch. selectorCollForTc lets
            // UpdateTcMode adjust the shared mode for the column that raised it. Both columns are
            // wired the same way.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn pusercodeSelectorColumn = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercodeSelectorColumn.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pusercodeSelectorColumn.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    this.UpdateTcMode(pusercodeSelectorColumn, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pfullname.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    this.UpdateTcMode(pfullname, isEnterPrice);
                };
            }
        }

        private void LoadBillDataBase()
        {
            // vchcode 0 is a new bill. The form gets defaults: the login date for the bill and
            // promotion dates, the full-day time window 00:00:00 to 23:59:59, the daily cycle, the
            // month-day option, counters at zero, and editable controls.
            if (vchcode == 0)
            {
                Form.Btype.SelectedIndex = 0;
                Form.Ktype.SelectedIndex = 0;
                Form.VType.SelectedIndex = 0;
                Form.Etype.Value = null;
                Form.Etype.Text = "";
                Form.Summary.Text = "";
                string StrLoginDate =CarpaClient.UserInfo.LoginDate;
                Form.InputDate.Value = Form.StartDate.Value = Form.EndDate.Value = StrLoginDate;
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "23:59:59";
                Form.DayWeek.SelectedIndex = 0;
                Form.Week.IsVisible = false;
                Form.Month.IsVisible = false;
                Form.MonthDay.IsChecked = true;
                Form.MonthDayValue.IsEnabled = true;
                Form.MonthWeek.IsChecked = false;
                Form.MonthWeekValueWeek.IsEnabled = false;
                Form.MonthWeekValueDay.IsEnabled = false;
                // SetReadOnly(false) below enables DayWeek again together with the other inputs.
                Form.DayWeek.IsEnabled = false;
                Form.IsAlone.IsChecked = false;
                status = 0;
                PromoCount = 0;
                PromoMode = 0;
                SetReadOnly(false);
            }
            else
            {
                // The loaded header is also kept in formDate for checkFormDateChange.
                IHashObject formparm = Service.LoadPromoNdx(vchcode);
                formDate = formparm;
                // If no header comes back, the form is closed and an error is reported.
                if (formparm == null) { Form.Close(true); UIUtils.CheckError(true, "该单据可能已经被删除！"); }
                Form.Btype.SelectedIndex = formparm.GetValue<int>("selbt", 0);
                Form.Ktype.SelectedIndex = formparm.GetValue<int>("selkt", 0);
                Form.VType.SelectedIndex = formparm.GetValue<int>("selvt", 0);
                string etypeid = formparm.GetValue<string>("etypeid", string.Empty);
                // The handler selector is filled from its id through
                // ReportCommon.SetSelectorEditName.
                ReportCommon.SetSelectorEditName(Form.Etype, etypeid, "e");

                Form.InputDate.Text = formparm.GetValue<string>("billdate");
                Form.PromoName.Text = formparm.GetValue<string>("billname");
                Form.PromoNumber.Text = formparm.GetValue<string>("number");
                Form.Summary.Text = formparm.GetValue<string>("summary");
                Form.StartDate.Text = formparm.GetValue<string>("promostartdate");
                Form.EndDate.Text = formparm.GetValue<string>("promoenddate");
                Form.StartTime.Text = formparm.GetValue<string>("promostarttime");
                Form.EndTime.Text = formparm.GetValue<string>("promoendtime");
                PromoCount = formparm.GetValue<int>("promocount");
                Form.PromoCount.Text = PromoCount.ToString();
                PromoMode = formparm.GetValue<int>("promomode");
                Form.IsAlone.IsChecked = formparm.GetValue<int>("isalone", 0) == 1;

                // All weekday boxes are cleared first, so a weekly bill shows only its own days
                // and the other modes show none.
                WeekDayClear();

                // PromoMode maps back to the DayWeek index. Modes 2 and 3 share index 2 and differ
                // only in which monthly option is checked and which list daypromo selects.
                switch (PromoMode)
                {
                    case 0:
                        Form.DayWeek.SelectedIndex = 0;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = false;
                        break;
                    case 1:
                        Form.DayWeek.SelectedIndex = 1;
                        Form.Week.IsVisible = true;
                        Form.Month.IsVisible = false;
                        Form.DayWeekPanel.Caption = "每周";
                        Form.DayWeekPanel.Render();
                        WeekDayIsChecked(formparm);
                        break;
                    case 2:
                        Form.DayWeek.SelectedIndex = 2;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = true;
                        Form.MonthDay.IsChecked = true;
                        Form.MonthDayValue.IsEnabled = true;
                        Form.MonthWeekValueDay.IsEnabled = false;
                        Form.MonthWeekValueWeek.IsEnabled = false;
                        // daypromo is the selected index of the month-day list in mode 2 and of
                        // the week-of-month list in mode 3.
                        Form.MonthDayValue.SelectedIndex = formparm.GetValue<int>("daypromo");
                        Form.DayWeekPanel.Caption = "每月";
                        Form.DayWeekPanel.Render();
                        break;
                    case 3:
                        Form.DayWeek.SelectedIndex = 2;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = true;
                        Form.MonthWeek.IsChecked = true;
                        Form.MonthDayValue.IsEnabled = false;
                        Form.MonthWeekValueDay.IsEnabled = true;
                        Form.MonthWeekValueWeek.IsEnabled = true;
                        Form.MonthWeekValueWeek.SelectedIndex = formparm.GetValue<int>("daypromo");
                        // weekspromo is a seven-character 0/1 string that starts at Sunday. In
                        // mode 3 SaveBill sets a single character, so the position of the first 1
                        // is the weekday index. For 0001000 the index is 3, which selects entry 3
                        // of the weekday list.
                        string weekspromo = formparm.GetValue<string>("weekspromo");
                        int index = weekspromo.IndexOf("1");
                        if (index >= 0)
                        {
                            Form.MonthWeekValueDay.SelectedIndex = index;
                        }
                        else
                        {
                            Form.MonthWeekValueWeek.SelectedIndex = 0;
                        }
                        Form.DayWeekPanel.Caption = "每月";
                        Form.DayWeekPanel.Render();
                        break;
                }

                // Copy loads the source lines but not the source status, so the copy stays
                // editable even when the source bill is audited or stopped.
                if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Copy)
                {
                    LoadBillDataGrid(vchcode);
                    SetReadOnly(false);
                }
                else
                {
                    status = formparm.GetValue<int>("status");
                    // Any status above 0 makes the bill read-only. Status 1 and status 2 differ
                    // only in the button captions and in which operator names are shown.
                    if (status > 0)
                    {
                        billCurrentState = BillCurrentState.IsAuditOrStopped;
                        SetReadOnly(true);
                        if (status == 1) //已审核
                        {
                            Form.Audit.Text = "反审核";
                            Form.Stop.Text = "终止";
                            Form.AuditName.Label = "审核人：";
                            Form.AuditName.Text = formparm.GetValue<string>("auditname");
                            Form.StopName.Label = !string.IsNullOrEmpty(formparm.GetValue<string>("unstopname")) ? "恢复人:" : "终止人:";
                            Form.StopName.Text = !string.IsNullOrEmpty(formparm.GetValue<string>("unstopname")) ? formparm.GetValue<string>("unstopname") : "";
                        }
                        else if (status == 2) //已终止
                        {
                            Form.Audit.Text = "反审核";
                            Form.Stop.Text = "恢复";
                            Form.AuditName.Label = "审核人：";
                            Form.AuditName.Text = formparm.GetValue<string>("auditname");
                            Form.StopName.Label = "终止人:";
                            Form.StopName.Text = formparm.GetValue<string>("stopname");
                        }
                    }
                    else
                    {
                        // An unaudited bill is editable only when the LimitUtils.Limit check
                        // passes and the form was not opened in Check mode. Otherwise it is shown
                        // read-only.
                        if (!CarpaClient.Common.LimitUtils.Limit(420, OperatorLimit.PosPromotion, 0) || billOpenState == CarpaServer.Common.Proxy.BillOpenState.Check)
                        {
                            billCurrentState = BillCurrentState.IsAuditOrStopped;
                            SetReadOnly(true);
                        }
                        else
                        {
                            billCurrentState = BillCurrentState.UnAuditStatus;
                            SetReadOnly(false);
                        }
                        Form.Audit.Text = "审核";
                        Form.Stop.Text = "终止";
                        // The audit label shows the last unauditor when there is one, otherwise an
                        // empty auditor. The stop label does the same with unstopname.
                        if (!string.IsNullOrEmpty( formparm.GetValue<string>("unauditname")))
                        {
                            Form.AuditName.Label = "反审核人：";
                            Form.AuditName.Text = formparm.GetValue<string>("unauditname");
                        }
                        else
                        {
                            Form.AuditName.Label = "审核人：";
                            Form.AuditName.Text = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(formparm.GetValue<string>("unstopname")))
                        {
                            Form.StopName.Label = "恢复人：";
                            Form.StopName.Text = formparm.GetValue<string>("unstopname");
                        }
                        else
                        {
                            Form.StopName.Label = "终止人：";
                            Form.StopName.Text = string.Empty;
                        }
                    }
                    // Lines are loaded after the header because LoadBillDataGrid reads the role
                    // selectors set above.
                    LoadBillDataGrid(vchcode);
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "", 0);
                }
            }
            // A role tab is shown only for selector index 1. The same test drives loading,
            // checking and saving of that role grid.
            Form.TabBT.IsVisible = Form.Btype.SelectedIndex == 1;
            Form.TabKT.IsVisible = Form.Ktype.SelectedIndex == 1;
            Form.TabVT.IsVisible = Form.VType.SelectedIndex == 1;
            Form.pageControl.SelectedTabIndex = 0;

            // Filling the controls can raise handlers that set saveTag, so the flag is cleared
            // last and a freshly loaded bill counts as unchanged.
            saveTag = false;
        }

        /// <summary>
        /// 加载订单表
        /// </summary>
        private void LoadBillDataGrid(int vchcode)
        {
            // The same parm object is reused. RoleType is overwritten before each role query, so
            // each grid gets only its own type. A role grid whose selector is not index 1 keeps
            // whatever it held before.
            Form.Grid.DataSource = Service.LoadPromoDly(vchcode);

            IHashObject parm = new HashObject();
            parm["Vchcode"] = vchcode;
            if (Form.Btype.SelectedIndex == 1)
            {
                parm["RoleType"] = "BT";
                Form.Grid_BT.DataSource = Service.LoadPosPromoRoleDly(parm);
            }
            if (Form.Ktype.SelectedIndex == 1)
            {
                parm["RoleType"] = "KT";
                Form.Grid_KT.DataSource = Service.LoadPosPromoRoleDly(parm);
            }
            if (Form.VType.SelectedIndex == 1)
            {
                parm["RoleType"] = "VT";
                Form.Grid_VT.DataSource = Service.LoadPosPromoRoleDly(parm);
            }
        }

        /// <summary>
        /// Position i of weekspromo drives the i-th day box, starting at Sunday. A character other
        /// than 1, or a slot left null by StringToArray, leaves the box unchecked. For 1000001,
        /// Sunday and Saturday are checked.
        /// </summary>
        public void WeekDayIsChecked(IHashObject row)
        {
            string[] arrayChecked = StringToArray(row.GetValue<string>("weekspromo"));
            int i = 0;
            foreach (string str in arrayChecked)
            {
                bool strBool = str == "1";
                switch (i)
                {
                    case 0: Form.Sunday.IsChecked = strBool;
                        break;
                    case 1: Form.Monday.IsChecked = strBool;
                        break;
                    case 2: Form.Tuesday.IsChecked = strBool;
                        break;
                    case 3: Form.Wednesday.IsChecked = strBool;
                        break;
                    case 4: Form.Thursday.IsChecked = strBool;
                        break;
                    case 5: Form.Friday.IsChecked = strBool;
                        break;
                    case 6: Form.Saturday.IsChecked = strBool;
                        break;
                }
                i++;
            }

        }

        public void WeekDayClear()
        {
            Form.Sunday.IsChecked = false;
            Form.Monday.IsChecked = false;
            Form.Tuesday.IsChecked = false;
            Form.Wednesday.IsChecked = false;
            Form.Thursday.IsChecked = false;
            Form.Friday.IsChecked = false;
            Form.Saturday.IsChecked = false;
        }
        /// <summary>
        /// 设置界面只读
        /// </summary>
        /// <param name="read"></param>
        private void SetReadOnly(bool read)
        {
            // Check mode overrides the argument. A bill opened for viewing can never be made
            // editable here, and its audit and stop buttons stay disabled.
            if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Check) { read = true; Form.Audit.IsEnabled = false; Form.Stop.IsEnabled = false; }
            Form.PromoName.IsReadOnly = read;
            Form.InputDate.IsEnabled = !read;
            Form.PromoNumber.IsReadOnly = read;
            Form.Btype.IsReadOnly = read;
            Form.Grid_BT.IsReadOnly = read;
            Form.Ktype.IsReadOnly = read;
            Form.Grid_KT.IsReadOnly = read;
            Form.VType.IsReadOnly = read;
            Form.Grid_VT.IsReadOnly = read;
            Form.DelVT.IsEnabled = !read;
            Form.Etype.IsReadOnly = read;
            Form.Summary.IsReadOnly = read;
            Form.StartDate.IsEnabled = !read;
            Form.EndDate.IsEnabled = !read;
            Form.StartTime.IsEnabled = !read;
            Form.EndTime.IsEnabled = !read;
            Form.Select.IsEnabled = !read;
            Form.DayWeek.IsEnabled = !read;
            Form.Week.IsEnabled = !read;
            Form.Month.IsEnabled = !read;
            Form.IsAlone.IsEnabled = !read;
            // The week and month groups are enabled or disabled as a whole here. In the editable
            // case DoFormLoaded then narrows the monthly inputs to the checked option.
            WeekIsEnabled(!read);
            MonthIsEnabled(!read);
            Form.Express.IsEnabled = !read;
            Form.Grid.IsReadOnly = read;
            Form.Grid.IsModifyOnly = read;
            // A read-only grid shows one default row. An editable one offers 500 blank rows, which
            // is why Grid_RowEnterPress treats row 499 as the last row.
            if (read)
            {
                Form.Grid.DefaultRowCount = 1;
                Form.Grid_BT.DefaultRowCount = 1;
                Form.Grid_KT.DefaultRowCount = 1;
                Form.Grid_VT.DefaultRowCount = 1;
            }
            else
            {
                Form.Grid.DefaultRowCount = 500;
                Form.Grid_BT.DefaultRowCount = 500;
                Form.Grid_KT.DefaultRowCount = 500;
                Form.Grid_VT.DefaultRowCount = 500;
                DoFormLoaded();
            }
        }

        private void WeekIsEnabled(bool isEndable)
        {
            Form.Sunday.IsEnabled = isEndable;
            Form.Monday.IsEnabled = isEndable;
            Form.Tuesday.IsEnabled = isEndable;
            Form.Wednesday.IsEnabled = isEndable;
            Form.Thursday.IsEnabled = isEndable;
            Form.Friday.IsEnabled = isEndable;
            Form.Saturday.IsEnabled = isEndable;
        }
        private void MonthIsEnabled(bool isEndable)
        {
            Form.MonthDay.IsEnabled = isEndable;
            Form.MonthDayValue.IsEnabled = isEndable;
            Form.MonthWeek.IsEnabled = isEndable;
            Form.MonthWeekValueWeek.IsEnabled = isEndable;
            Form.MonthWeekValueDay.IsEnabled = isEndable;
        }
        /// <summary>
        /// 在grid所在的Action里，不能加载grid的前后事件，那么这个必须在各自的源文件里，定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Grid_RowEnterPress(object sender, CancelEventArgs e)
        {
            // Enter moves from promoprice to vchmemo and from vchmemo to the first column of the
            // next row. On the last of the 500 rows it wraps to pusercode of the same row instead
            // of leaving the grid.
            if (Form.Grid.SelectedRowIndex == 499 && Form.Grid.FocusedColumn.DataField == "vchmemo")
            {
                Form.Grid.FocusSelectedRowColumn("pusercode");
            }
            else if (Form.Grid.FocusedColumn.DataField == "promoprice")
            {
                Form.Grid.FocusSelectedRowColumn("vchmemo");
            }
            else
            {
                Form.Grid.FocusNextRowFirstColumn();
            }
        }

        /// <summary>
        /// 促销周期
        /// </summary>
        internal void DoDayWeekChange(object sender, EventArgs e)
        {
            // Switching the cycle shows the matching week or month panel and sets the caption to
            // 每天, 每周 or 每月.
            switch (Form.DayWeek.SelectedIndex)
            {
                case 0:
                    Form.Week.IsVisible = false;
                    Form.Month.IsVisible = false;
                    Form.DayWeekPanel.Caption = "每天";
                    break;
                case 1:
                    Form.Week.IsVisible = true;
                    Form.Month.IsVisible = false;
                    Form.DayWeekPanel.Caption = "每周";
                    break;
                case 2:
                    Form.Week.IsVisible = false;
                    Form.Month.IsVisible = true;
                    // These two lines leave exactly one monthly option checked. If neither was
                    // checked, MonthDay becomes checked. If both were, MonthWeek stays checked and
                    // MonthDay is cleared.
                    Form.MonthDay.IsChecked = !Form.MonthWeek.IsChecked;
                    Form.MonthWeek.IsChecked = !Form.MonthDay.IsChecked;
                    Form.DayWeekPanel.Caption = "每月";
                    break;
            }
            // Render refreshes the panel caption, and DoFormLoaded re-syncs which monthly inputs
            // are enabled.
            Form.DayWeekPanel.Render();
            DoFormLoaded();
            saveTag = true;
        }

        /// <summary>
        /// An Enter search yields one product, which goes through the same path as a selector
        /// result. The focus move is queued on the dispatcher so it runs after the selector has
        /// finished with the grid.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            IHashObjectList lists = new HashObjectList();
            lists.Add(data);
            AfterPTypeSelector(lists);
            saveTag = true;
            Form.Grid.Dispatcher.BeginInvoke(delegate()
            {
                Form.Grid.FocusSelectedRowColumn("promoprice");
            });
        }

        /// <summary>
        /// 窗口加载后触发的事件
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            //选中切换布局后的效果
            Form.Grid.ConfigID = 556;

            //设置查询条件
            ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            // The shared mode drops the Purchase and FromExpense units and has its warehouse
            // filter emptied before the two selector columns take it.
            ptypeMode.Units.Remove(SelectorUnit.Purchase);
            ptypeMode.Units.Remove(SelectorUnit.FromExpense);
            ptypeMode.KtypeId = "";

            // Read-only ptypeid column, shown only when expanded. It carries the product id that
            // SaveBill and the checks read.
            Column column2 = new Galbenia.Windows.Controls.XWBaseInfoColumn
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname,unit2",
                IsReadOnly = true,
                OnlyExpandVisible = true,
            };
            Form.Grid.Columns.Add(column2);
            GraspXWSelectorColumn pusercodeSelector = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "商品编号",
                DataField = "pusercode",
                Width = new DataGridLength(120)
            };
            // Both selector columns share TcSelectorSelected, so a pick from either column fills
            // the row the same way.
            pusercodeSelector.SelectorSelected += TcSelectorSelected;
            Form.Grid.Columns.Add(pusercodeSelector);

            GraspXWSelectorColumn pfullnameSelector = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "商品名称",
                DataField = "pfullname",
                Width = new DataGridLength(150)
            };
            pfullnameSelector.SelectorSelected += TcSelectorSelected;
            Form.Grid.Columns.Add(pfullnameSelector);
            //辅单位
            Column uname = HHColumn.TextColumn("单位", "uname", true, true);
            // Double-clicking the unit cell opens the unit picker in DoUnameClick.
            uname.DoubleClick += DoUnameClick;
            Form.Grid.Columns.Add(uname);
            //原价
            Form.Grid.Columns.Add(HHColumn.PriceColumn("原始价格", "preprice1", true, true));
            //促销价
            Column promotional = HHColumn.BillPriceColumn("促销价格", "promoprice", true, false);
            // DoPromoPrice vets each entered promotional price before the grid stores it.
            promotional.Change += DoPromoPrice;
            Form.Grid.Columns.Add(promotional);
            //备注
            Form.Grid.Columns.Add(HHColumn.TextColumn("备注", "vchmemo"));

            (Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
            (Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;

            //贸易客户单定义表格列
            ReportCommon.BusinessColumn(Form.Grid);

            //初始化多选grid
            SalesCommon.DoInitMultiSelGrid(Form.Grid_BT);
            // Any edit in a role grid marks the bill as changed.
            Form.Grid_BT.Change += DoPromoNameChange;
            SalesCommon.DoInitMultiSelGrid(Form.Grid_KT);
            Form.Grid_KT.Change += DoPromoNameChange;
            SalesCommon.DoInitMultiSelGrid(Form.Grid_VT);
            Form.Grid_VT.Change += DoPromoNameChange;
            // DelVT carries its grid in Tag, so the shared SalesCommon delete handler knows which
            // grid to act on.
            Form.DelVT.Tag = Form.Grid_VT;
            Form.DelVT.Click += SalesCommon.DeleteVipCardType;
        }

        /// <summary>
        /// Selector index 1 is the only value that shows the trading-unit tab. The same test
        /// decides whether that role data is loaded, checked and saved.
        /// </summary>
        internal void DoBtypeChange(object sender, EventArgs e)
        {
            Form.TabBT.IsVisible = Form.Btype.SelectedIndex == 1;
            saveTag = true;
        }

        internal void DoKtypeChange(object sender, EventArgs e)
        {
            Form.TabKT.IsVisible = Form.Ktype.SelectedIndex == 1;
            saveTag = true;
        }

        internal void DoVTypeChange(object sender, EventArgs e)
        {
            Form.TabVT.IsVisible = Form.VType.SelectedIndex == 1;
            saveTag = true;
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            helpOcx.UseHelpChm("时段促销");
        }

        /// <summary>
        /// Reads the chosen rows from the selector form's action and keeps what
        /// SalesCommon.GetOnlyChiled returns. It passes them to AfterPTypeSelector, then moves
        /// focus to the price cell.
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObjectList data = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            data = SalesCommon.GetOnlyChiled(data);
            AfterPTypeSelector(data);
            Form.Grid.FocusSelectedRowColumn("promoprice");
            saveTag = true;
        }
        /// <summary>
        /// 商品选择器返回
        /// </summary>
        internal void AfterPTypeSelector(System.Collections.IList data)
        {
            // A null or empty result leaves the grid and the product count unchanged.
            if (data == null || data.Count == 0)
            { return; }

            // In multi mode only rows with sonnum 0 are converted and appended from the selected
            // row down. Otherwise only the first returned row is converted and replaces the
            // selected row.
            if (multFlag)
            {
                HashObjectList lists = new HashObjectList();
                foreach (IHashObject row in data)
                {
                    if (row.GetValue<int>("sonnum") == 0)
                    {
                        IHashObject rrow = ToNewRow(row);
                        lists.Add(rrow);
                    }
                }
                AddGridData(lists);
            }
            else
            {
                IHashObject newRow = ToNewRow(data[0] as HashObject);
                Form.Grid.ModifySelectedRowData(newRow);
            }
            // The product count is recomputed after every change to the grid content.
            DetalPromoCount();
        }
        /// <summary>
        /// Builds a grid row with only the fields this grid and SaveBill use. The barcode is
        /// fetched per row from the web service using the product, unit code and kwtypeid. The unit
        /// name comes from ClientBillUtils.GetUnitBaseInfo.
        /// </summary>
        private IHashObject ToNewRow(IHashObject row)
        {
            IHashObject newRow = new HashObject();
            newRow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            newRow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            newRow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            newRow["ucode"] = row.GetValue<int>("ucode");
            var wse = new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            newRow["ubarcode"] = wse.GetBarcodeUnitOne
                                (row.GetValue<string>("ptypeid", string.Empty), row.GetValue<int>("ucode", 0), row.GetValue<string>("kwtypeid", string.Empty));
            newRow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newRow.GetValue<string>("ptypeid"), newRow.GetValue<int>("ucode"));
            newRow["preprice1"] = row.GetValue<decimal>("preprice1", 0);
            newRow["pgmancode"] = row.GetValue<int>("pgmancode", 0);
            newRow["snmancode"] = row.GetValue<int>("snmancode", 0);
            newRow["ptypetype"] = row.GetValue<int>("ptypetype", 0);

            return newRow;
        }

        internal void AddGridData(System.Collections.IList list)
        {
            // Rows are written one after another starting at the selected row. The form is
            // disabled during the loop. If CheckCanAppend throws, the flag is reset before the
            // exception is rethrown, so the form is not left disabled.
            if (list.Count == 0) return;
            Form.IsTemporaryDisabled = true;

            int startIndex = Form.Grid.SelectedRowIndex;
            foreach (IHashObject row in list)
            {
                try
                {
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                // pusercodeempty records a product that arrived without a code.
                // DoSelectionBeforeChanged uses it to keep such a row instead of deleting it.
                row["pusercodeempty"] = (row["pusercode"].ToString() == string.Empty);
                // Writing stops once the grid runs out of rows. With the selected row at 498 and
                // 500 rows, only two products are placed and the rest are not added.
                if (startIndex >= Form.Grid.RowCount)
                    break;
                if (startIndex < 500 && startIndex < Form.Grid.RowCount - 1)//不是最终行
                {
                    Form.Grid.ModifyRowData(startIndex, row, true);
                }
                else if (startIndex == 499 && startIndex == Form.Grid.RowCount - 1)//最终行
                {
                    Form.Grid.ModifyRowData(startIndex, row, true);
                }
                else
                {
                    Form.Grid.ModifyRowData(startIndex, row, true);
                }
                startIndex++;
                saveTag = true;
            }
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// Runs before the selection leaves a row. A row with neither code nor name is cleared. A
        /// row with only one of them is deleted, except a row whose code is empty because its
        /// product had none and whose name is set.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            var grid = sender as DataGrid;
            IHashObject row = grid.SelectedRowData;
            if (row == null || row.Count == 0)
            {
                return;
            }
            string pusercode = row.GetValue<string>("pusercode");
            string pfullname = row.GetValue<string>("pfullname");

            if (string.IsNullOrEmpty(pusercode) && string.IsNullOrEmpty(pfullname))
            {
                row.Clear();
                grid.ModifySelectedRowData(row);
                return;
            }

            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                if (string.IsNullOrEmpty(pusercode) && row.GetValue<bool>("pusercodeempty", false) && !string.IsNullOrEmpty(pfullname))
                {
                    return;
                }
                grid.DeleteSelectedRow();
            }
        }

        internal void DoUnameClick(object sender, EventArgs e)
        {
            // Unit change is refused on a non-editable bill, for rows with a ptypetype other than
            // 0, for rows without a code, and for products whose pgmancode from the service is not
            // 0.
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null)
                return;

            if (billCurrentState == CarpaServer.Common.Proxy.BillCurrentState.IsAuditOrStopped)
                return;

            rowdata = Form.Grid.SelectedRowData;
            if (rowdata.GetValue<int>("ptypetype", 0) != 0) return;
            if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode"))) return;

            int pgmancode = Service.GetPgManCode(rowdata.GetValue<string>("ptypeid"));
            if (pgmancode != 0) return;

            var action = new BillPtypeUnitAction();
            (action.PageParams as IHashObject)["ptypeid"] = rowdata["ptypeid"];
            (action.PageParams as IHashObject)["pfullname"] = rowdata["pfullname"];
            action.ExecuteModal();
            // On Ok the picked unit must have a positive urate. Otherwise the picker closes and an
            // error is raised before the row is touched.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject rowFrom = action.Form.Grid.SelectedRowData;
                    if (rowFrom.GetValue<decimal>("urate", 0) <= 0)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                    }
                    int ucode = rowFrom.GetValue<int>("ucode", 0);
                    rowdata["uname"] = rowFrom["unit1"];
                    rowdata["ucode"] = ucode;
                    rowdata["preprice1"] = rowFrom.GetValue<decimal>("preprice1", 0);
                    // The barcode cache key depends on the unit: ucode 0 reads basebarcode and
                    // ucode 2 reads assbarcode2.
                    var field = ucode == 0 ? "basebarcode" : "assbarcode";
                    field = field == "assbarcode" ? "assbarcode" + ucode.ToString() : field;
                    rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",
                        rowdata.GetValue<string>("ptypeid", string.Empty), field);

                    Form.Grid.ModifySelectedRowData(rowdata);//　中的单位要更改
                    saveTag = true;
                };
        }

        /// <summary>
        /// Same unit change as DoUnameClick, but through the GetUnitInfo lookup on the unit name
        /// typed in the row, and with the row's own pgmancode checked instead of the service. An
        /// empty uname in the reply changes nothing.
        /// </summary>
        internal void DoKeyCtrlU(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null) return;

            if (billCurrentState == CarpaServer.Common.Proxy.BillCurrentState.IsAuditOrStopped) return;
            if (System.Convert.ToInt32(rowdata.GetValue<string>("pgmancode", "0")) > 0) return;

            BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty), rowdata.GetValue<string>("uname"), "C", selectData =>
                 {
                     if (selectData.GetValue<string>("uname", "") == "") return;
                     //防止只有单位名称，而消除了单位标示
                     int ucode = selectData.GetValue<int>("ucode", 0);
                     rowdata["uname"] = selectData.GetValue<string>("uname", "");
                     rowdata["ucode"] = ucode;
                     rowdata["preprice1"] = selectData.GetValue<decimal>("preprice1", 0);
                     var field = ucode == 0 ? "basebarcode" : "assbarcode";
                     field = field == "assbarcode" ? "assbarcode" + ucode.ToString() : field;
                     rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",
                         rowdata.GetValue<string>("ptypeid", string.Empty), field);

                     Form.Grid.ModifySelectedRowData(rowdata);//　中的单位要更改
                     saveTag = true;
                 });
        }

        /// <summary>
        /// 插入键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoKeyInsert(object sender, EventArgs e)
        {
            // Nothing is inserted when the bill is opened for viewing or when status is 1.
            if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Check || status == 1) return;

            //插入的时候需要焦点不落在grid上
            Form.Close.Focus();

            // The insert is queued on the dispatcher so it runs after focus has left the grid. The
            // blank row goes in at the selected index, and the selection is moved back to it
            // before the grid takes focus.
            Form.Dispatcher.BeginInvoke(delegate()
            {
                int startIndex = Form.Grid.SelectedRowIndex;
                Form.Grid.InsertRowData(startIndex, new HashObject());
                Form.Grid.SelectedRowIndex = startIndex;
                Form.Grid.Focus();
            });

        }

        internal void DoGridChange(object sender, EventArgs e)
        {
            // When the change will delete the row, counting is queued until after the deletion so
            // the removed product is not counted.
            if (ClientBillUtils.RwoWillDelete(Form.Grid, "pfullname", "pusercode"))
            {
                Form.Grid.Dispatcher.BeginInvoke(new Action(() => { DetalPromoCount(); }));
            }
            else
            {
                DetalPromoCount();
            }
        }
        /// <summary>
        /// 总数
        /// </summary>
        private void DetalPromoCount()
        {
            // Counts distinct non-empty ptypeid values by comparing each row with all earlier
            // rows. For rows A, B, A and one without a product, the count is 2. The result goes to
            // PromoCount and its label, and the bill is marked as changed.
            bool repea;
            int pcount = 0;
            IList rowsdata = Form.Grid.SaveData();
            for (int i = 0; i < rowsdata.Count; i++)
            {
                repea = false;
                string currentPtype = (rowsdata[i] as IHashObject).GetValue<string>("ptypeid", string.Empty);
                if (!string.IsNullOrEmpty(currentPtype))
                {
                    for (int j = 0; j < i; j++)
                    {
                        string beforePtype = (rowsdata[j] as IHashObject).GetValue<string>("ptypeid", string.Empty);
                        if (!string.IsNullOrEmpty(beforePtype))
                        {
                            if (currentPtype == beforePtype)
                            {
                                repea = true; break;
                            }
                        }
                    }
                    if (!repea) pcount++;
                }
            }
            PromoCount = pcount;
            Form.PromoCount.Text = pcount.ToString();
            saveTag = true;
        }

        internal void DoPriceClick(object sender, EventArgs e)
        {
            // After the formula dialog returns Ok, the base price name is prefixed with f to form
            // the field read from each product's price info. CheekPriceError then applies the
            // formula starting at the first row.
            var action = new PromoExpressAction();
            action.ExecuteModal();
            action.Form.Ok += (sernd1, e1) =>
                {
                    string baseprice = action.baseprice;
                    int oper = action.oper;
                    decimal price = action.price;

                    string priceName = "f" + baseprice;
                    IList lists = Form.Grid.SaveData();

                    CheekPriceError(0, lists, priceName, price, oper);
                };
        }

        public void CheekPriceError(int index, IList lists, string priceName, decimal price, int oper)
        {
            // Walks the rows from index and applies the formula to each product row that has price
            // info. The new promoprice is written back at its __rowIndex. On a row whose result is
            // out of range it shows a message and returns, and the message callback resumes at the
            // next row. Rows after a failure are handled only once the user closes the message.
            for (int i = index; i < lists.Count; i++)
            {
                IHashObject row = (IHashObject)lists[i];
                string errorStr = "商品【{0}】(商品编号{1})的促销价将在应用\n价格公式后发生错误！系统将不对该商品应用价格公式！";
                string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    int ucode = row.GetValue<int>("ucode", 0);
                    IHashObject parm = new HashObject();
                    parm["mode"] = 2;//获取不含税单价
                    parm["ptypeid"] = ptypeid;
                    parm["code"] = ucode;
                    IList resultlist = Service.GetPriceInfo(parm);
                    // Rows without a ptypeid or without price info are skipped and keep their
                    // price.
                    if (resultlist.Count != 0)
                    {
                        decimal result = 0;
                        if (!PromoPriceCompute((resultlist[0] as IHashObject).GetValue<decimal>(priceName, 0), price, oper, ref result))
                        {
                            row["promoprice"] = result;
                            Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                            saveTag = true;
                        }
                        else
                        {
                            string errorInfo = string.Format(errorStr, row.GetValue<string>("pfullname"), row.GetValue<string>("pusercode"));
                            GraspMessageBox.Show(errorInfo, () => { CheekPriceError(i + 1, lists, priceName, price, oper); });
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the result after FormatData.FormatPrice is negative or above
        /// 1000000000, and the caller treats true as an error. For example, base 10 with oper 1 and
        /// value 15 gives -5 and returns true, while oper 2 with 0.8 gives 8 and returns false. An
        /// oper outside 0 to 3 leaves result as passed in.
        /// </summary>
        private bool PromoPriceCompute(decimal price, decimal priceCal, int oper, ref decimal result)
        {
            switch (oper)
            {
                case 0:
                    result = price + priceCal;
                    break;
                case 1:
                    result = price - priceCal;
                    break;
                case 2:
                    result = price * priceCal;
                    break;
                case 3:
                    result = price / priceCal;
                    break;
            }
            result = CarpaClient.FormatData.FormatPrice(result);
            return result < 0 || result > 1000000000;
        }

        /// <summary>
        /// 月份选择器值改变触发
        /// </summary>
        internal void DoMonthDayChange(object sender, EventArgs e)
        {
            // Keeps the month-day list enabled only with its option, and the week and weekday
            // lists only with theirs.
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
            saveTag = true;
        }

        internal void DoMonthWeekChange(object sender, EventArgs e)
        {
            // Same enabling as DoMonthDayChange, run when the other monthly option changes.
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
            saveTag = true;
        }

        internal void DoWeekChange(object sender, EventArgs e)
        {
            saveTag = true;
        }

        internal void DoPromoNameChange(object sender, EventArgs e)
        {
            saveTag = true;
        }

        #region 保存 退出  审核 反审核  终止  恢复 上一单 下一单 示单 保存更新单据事件
        private bool EmptyGrid()
        {
            // Empty means SaveData returned no rows. The close, audit, paging and select handlers
            // branch on it.
            IList rowsdata = Form.Grid.SaveData();
            if (rowsdata.Count == 0) return true;
            return false;
        }
        internal void DoCloseing(object sender, CancelEventArgs e)
        {
            // The default close is always cancelled, and the method closes the form itself with
            // Close(true). It closes at once when there is nothing to save: no changes, a
            // non-editable bill, or an empty grid.
            e.Cancel = true;
            Form.Grid.Focus();
            if (!saveTag || billCurrentState == CarpaServer.Common.Proxy.BillCurrentState.IsAuditOrStopped || EmptyGrid())
            {
                Form.Close(true);
                return;
            }

            string info = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] choose = { "保存单据(S)", "废弃退出(C)" };
            // Choice 0 validates, logs and saves with close. Choice 1 closes without saving. Any
            // other answer, such as Esc, returns focus to the name field.
            GraspMessageBox.Ask(info, "单据提示", choose, MsgBoxTypeEnum.MsgBoxLeft, 0, true,
                    result =>
                    {
                        if (result == 0)
                        {
                            CheckBill();
                            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                            SaveBill(true, false);
                        }
                        else if (result == 1)
                            Form.Close(true);
                        else  Form.PromoName.Focus(true);
                    });

        }

        /// <summary>
        /// Runs the checks in order. Each failure focuses the field concerned and reports through
        /// UIUtils.CheckError. Role grids come first, then dates and times, the name, the number,
        /// deleted or classified base types, and finally each product line.
        /// </summary>
        private void CheckBill()
        {
            CheckRoleData();
            if (Form.StartDate.Date > Form.EndDate.Date)
            {
                Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "开始日期不能大于结束日期");
            }
            // The span is compared in days: equal dates pass, a span of 365 days passes and 366
            // days fails.
            if ((Form.EndDate.Date - Form.StartDate.Date) > TimeSpan.FromDays(365))
            {
                Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "促销单的结束日期和开始日期之差不能超过365天");
            }
            if (Convert.ToDateTime(Form.StartTime.Value) > Convert.ToDateTime(Form.EndTime.Value))
            {
                Form.StartTime.Focus(true);
                UIUtils.CheckError(true, "开始时间不能大于结束时间");
            }
            if (string.IsNullOrEmpty(Form.PromoName.Text))
            {
                Form.PromoName.Focus(true);
                UIUtils.CheckError(true, "促销单名称不能为空，请修改！");
            }
            string billNumber = Form.PromoNumber.Text;
            // The duplicate search excludes the current vchcode, so a stored bill does not clash
            // with its own number. An empty number gets its own message.
            if (Service.IsRepeatRec("PromoNDX", "number", billNumber, "c", "and vchcode <> " + vchcode) && string.IsNullOrEmpty(billNumber))
            {
                Form.PromoNumber.Focus(true);
                UIUtils.CheckError(true, "促销单编号为空的单据已经存在，请修改！");
            }
            else if (Service.IsRepeatRec("PromoNDX", "number", billNumber, "c", "and vchcode <> " + vchcode) && !string.IsNullOrEmpty(billNumber))
            {
                Form.PromoNumber.Focus(true);
                UIUtils.CheckError(true, string.Format("促销单编号为【{0}】单据已经存在，请修改！", billNumber));
            }
            if ((Form.Btype.Text != "") && GoodsService.Ischeckdel("B", Form.Btype.Value.ToString()))
            {
                Form.Btype.Focus(true);
                UIUtils.CheckError(true, "往来单位已经被删除，请重新选择！");
            }
            if ((Form.Ktype.Text != "") && GoodsService.Ischeckdel("K", Form.Ktype.Value.ToString()))
            {
                Form.Ktype.Focus(true);
                UIUtils.CheckError(true, "仓库已经被删除，请重新选择！");
            }
            if (Form.Etype.Text != "")
            {
                if (GoodsService.Ischeckcalss("E", Form.Etype.Value.ToString()))
                {
                    Form.Etype.Focus(true);
                    UIUtils.CheckError(true, "经手人已经被分类，请重新选择！");
                }
                if (GoodsService.Ischeckdel("E", Form.Etype.Value.ToString()))
                {
                    Form.Etype.Focus(true);
                    UIUtils.CheckError(true, "经手人已经被删除，请重新选择！");
                }
            }
            IList rowsdata = Form.Grid.SaveData();
            foreach (IHashObject currRow in rowsdata)
            {
                int rowNO = (currRow.GetValue<int>("__rowIndex", 0) + 1);
                // Per product row, classified, deleted or stopped products are rejected, as are
                // products already in another overlapping promotion and prices of 0 or below.
                // Messages show the row number one-based from __rowIndex.
                if (!string.IsNullOrEmpty(currRow.GetValue<string>("ptypeid", string.Empty)))
                {
                    UIUtils.CheckError(Service.Ischeckcalss("P", currRow.GetValue<string>("ptypeid", string.Empty)),
                        string.Format("第{0}行的商品已经被分类，不能保存！", rowNO));
                    UIUtils.CheckError(Service.Ischeckdel("P", currRow.GetValue<string>("ptypeid", string.Empty)),
                        string.Format("第{0}行的商品已经被删除，不能保存！", rowNO));
                    UIUtils.CheckError(Service.Ischeckisstop("P", currRow.GetValue<string>("ptypeid", string.Empty)),
                        string.Format("第{0}行的商品已经被停用，不能保存！", rowNO));
                    string billname = string.Empty;
                    UIUtils.CheckError(ExistPtypeInProm(currRow, ref billname),
                        string.Format("第{0}行的商品已经在促销单【{1}】中存在，不能保存！", rowNO, billname));
                    UIUtils.CheckError((currRow.GetValue<decimal>("promoprice", 0) <= 0),
                        string.Format("第{0}行商品录入的价格有误或为0，请修改！", rowNO));
                    // Compares each row with every other product row. The same product may appear
                    // twice only with different unit codes: A with ucode 0 and A with ucode 1
                    // pass, while two rows of A with ucode 0 fail.
                    for (int i = 0; i <= rowsdata.Count - 1; i++)
                    {
                        IHashObject row = rowsdata[i] as IHashObject;
                        if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty))
                            && (row.GetValue<int>("__rowIndex", 0) + 1) != rowNO)
                        {
                            UIUtils.CheckError((row.GetValue<string>("ptypeid", string.Empty) == currRow.GetValue<string>("ptypeid", string.Empty))
                                && (row.GetValue<string>("ucode", string.Empty) == currRow.GetValue<string>("ucode", string.Empty)),
                                 string.Format("第{0}行与第{1}行的商品相同，商品单位也相同，不能保存！", rowNO, (row.GetValue<int>("__rowIndex", 0) + 1)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tab index of a failing role grid depends on which role tabs before it are shown. The
        /// trading-unit tab is 1, the warehouse tab is 1 or 2, and the VIP-card tab is 1 to 3. With
        /// only the warehouse and VIP-card tabs shown, a VIP-card error selects tab 2.
        /// </summary>
        internal void CheckRoleData()
        {
            bool HasBt = Form.Btype.SelectedIndex == 1;
            bool HasKt = Form.Ktype.SelectedIndex == 1;
            bool HasVt = Form.VType.SelectedIndex == 1;

            string msg = string.Empty;
            if (HasBt)
            {
                msg = SalesCommon.GetRoleErrMsg(Form.Grid_BT, Form.TabBT.Caption);
                if (!string.IsNullOrEmpty(msg))
                {
                    Form.pageControl.SelectedTabIndex = 1;
                    Form.Grid_BT.Focus();
                    UIUtils.CheckError(true, msg);
                }
            }
            if (HasKt)
            {
                msg = SalesCommon.GetRoleErrMsg(Form.Grid_KT, Form.TabKT.Caption);
                if (!string.IsNullOrEmpty(msg))
                {
                    Form.pageControl.SelectedTabIndex = HasBt ? 2 : 1;
                    Form.Grid_KT.Focus();
                    UIUtils.CheckError(true, msg);
                }
            }
            if (HasVt)
            {
                msg = SalesCommon.GetRoleErrMsg(Form.Grid_VT, Form.TabVT.Caption);
                if (!string.IsNullOrEmpty(msg))
                {
                    Form.pageControl.SelectedTabIndex = (HasBt && HasKt != false) ? 3 : (HasBt || HasKt) ? 2 : 1;
                    Form.Grid_VT.Focus();
                    UIUtils.CheckError(true, msg);
                }
            }
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="close">是否关闭单据界面</param>
        /// <param name="audit">是否审核</param>
        private void SaveBill(bool close, bool audit)
        {
            // Builds the cycle fields first. lsPromoWeek is seven 0/1 flags from Sunday,
            // lsPromoCyc starts as the DayWeek text and gets the chosen days appended, and
            // PromoDay holds the monthly index.
            int PromoDay = 0;
            string[] lsPromoWeek = new string[7] { "0", "0", "0", "0", "0", "0", "0" };
            // PromoMode is rebuilt from the DayWeek value. Case 0 needs no extra fields and sends
            // seven zero flags.
            PromoMode = Convert.ToInt32(Form.DayWeek.Value);
            string lsPromoCyc = Form.DayWeek.Text;
            switch (PromoMode)
            {
                case 1:
                    lsPromoWeek[0] = Form.Sunday.IsChecked ? "1" : "0";
                    lsPromoWeek[1] = Form.Monday.IsChecked ? "1" : "0";
                    lsPromoWeek[2] = Form.Tuesday.IsChecked ? "1" : "0";
                    lsPromoWeek[3] = Form.Wednesday.IsChecked ? "1" : "0";
                    lsPromoWeek[4] = Form.Thursday.IsChecked ? "1" : "0";
                    lsPromoWeek[5] = Form.Friday.IsChecked ? "1" : "0";
                    lsPromoWeek[6] = Form.Saturday.IsChecked ? "1" : "0";
                    // period returns true when no weekday is checked, which raises the error.
                    UIUtils.CheckError(period(lsPromoWeek, ref lsPromoCyc), "周期没有设置，请选择每周促销设置！");
                    break;
                case 2:
                    if (Form.MonthDay.IsChecked)
                    {
                        string monthday = Form.MonthDayValue.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(monthday), "周期没有设置，请选择促销月份！");
                        lsPromoCyc += monthday;
                        PromoDay = Convert.ToInt32(Form.MonthDayValue.Value);
                    }
                    else if (Form.MonthWeek.IsChecked)
                    {
                        // A monthly cycle by week of month is stored as mode 3, with the chosen
                        // weekday as the single 1 in the week flags. Weekday index 3 yields
                        // 0001000.
                        PromoMode = 3;
                        string monthweek = Form.MonthWeekValueWeek.Text;
                        string weekday = Form.MonthWeekValueDay.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(monthweek) || string.IsNullOrEmpty(weekday), "周期没有设置，请选择促销月份！");
                        lsPromoCyc += monthweek + weekday;
                        PromoDay = Convert.ToInt32(Form.MonthWeekValueWeek.Value);
                        lsPromoWeek[Convert.ToInt32(Form.MonthWeekValueDay.Value)] = "1";
                    }
                    break;
            }

            IHashObject parm = new HashObject();
            parm["VchCode"] = vchcode;
            parm["BillDate"] = Form.InputDate.Text;
            parm["BillName"] = Form.PromoName.Text;
            parm["Number"] = Form.PromoNumber.Text;
            parm["ktypeid"] = "";
            parm["SelKT"] = Form.Ktype.SelectedIndex;
            parm["btypeID"] = "";
            parm["SelBT"] = Form.Btype.SelectedIndex;
            parm["SelVT"] = Form.VType.SelectedIndex;
            parm["etypeid"] = Convert.ToString(Form.Etype.Value);
            parm["summary"] = Form.Summary.Text;
            parm["InputNo"] = CarpaClient.UserInfo.UserID;
            parm["PromoStartDate"] = Form.StartDate.Text;
            parm["PromoEndDate"] = Form.EndDate.Text;
            parm["PromoStartTime"] = Form.StartTime.Text;
            parm["PromoEndTime"] = Form.EndTime.Text;
            parm["PromoCyc"] = lsPromoCyc;
            parm["PromoMode"] = PromoMode;
            // The flags are joined into one seven-character string, the form LoadBillDataBase and
            // WeekDayIsChecked read back.
            string weeks = string.Empty;
            foreach (string w in lsPromoWeek)
            {
                weeks += w;
            }
            parm["WeeksPromo"] = weeks;
            parm["DayPromo"] = PromoDay;
            parm["PromoCount"] = PromoCount;
            parm["PromoType"] = 1;
            parm["isalone"] = Form.IsAlone.IsChecked ? 1 : 0;
            // The callback receives the bill code or a negative error. Replies -1, -3, -6 and -7
            // have fixed messages. Replies -4 and -5 only alert and focus the name or the number.
            // Any other negative value reports a general failure.
            Service.SaveToPromoNDX(parm, delegate(int result)
            {
                if (result < 0)
                {
                    UIUtils.CheckError(result == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(result == -3, "该促销单在设定的促销规则下，无具体可促销的日期存在；请修改促销日期或促销规则!");
                    if (result == -4)
                    {

                        UIUtils.CheckAlert(true, "时段促销单名称已经存在，请修改！"); Form.PromoName.Focus();
                        return;
                    }
                    else if (result == -5)
                    {
                        UIUtils.CheckAlert(true, "单据编号已经存在，请修改！"); Form.PromoNumber.Focus();
                        return;
                    }
                    else
                    {
                        UIUtils.CheckError(result == -6, "保存失败，经手人信息已经被删除或分类！");
                        UIUtils.CheckError(result == -7, "保存失败，制单人信息已经被删除或分类！");
                        UIUtils.CheckError(true, "保存失败，请梢后重试！");
                    }
                }

                // Each grid line is saved under the code just returned. A -3 reply reports a
                // deleted or classified product, and any other negative reply a deleted auxiliary
                // unit.
                IList rowsDays = Form.Grid.SaveData();

                foreach (IHashObject rowDay in rowsDays)
                {
                    IHashObject parmDay = new HashObject();
                    parmDay["VchCode"] = result;
                    parmDay["ptypeid"] = rowDay.GetValue<string>("ptypeid", string.Empty);
                    parmDay["UCode"] = rowDay.GetValue<string>("ucode", string.Empty);
                    parmDay["Promoprice"] = rowDay.GetValue<decimal>("promoprice", 0);
                    parmDay["Comment"] = rowDay.GetValue<string>("vchmemo", string.Empty);
                    int result2 = Service.SavePromoDly(parmDay);
                    if (result2 < 0)
                    {
                        UIUtils.CheckError(result2 == -3, string.Format("数据保存失败，原因：第{0}行商品已经被删除或分类！", rowDay.GetValue<int>("__rowIndex", 0) + 1));
                        UIUtils.CheckError(true, string.Format("数据保存失败，原因：第{0}行商品所使用的辅助单位已经被删除！", rowDay.GetValue<int>("__rowIndex", 0) + 1));
                    }
                }

                // One GUID groups the role rows saved from all shown role grids, so
                // CheckPromoConflict can read them together.
                string dealguid = Guid.NewGuid().ToString();
                if (Form.Btype.SelectedIndex == 1)
                    Service.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(Form.Grid_BT, dealguid));
                if (Form.Ktype.SelectedIndex == 1)
                    Service.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(Form.Grid_KT, dealguid));
                if (Form.VType.SelectedIndex == 1)
                    Service.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(Form.Grid_VT, dealguid));

                // The conflict check gets both the stored vchcode, which is 0 for a new bill, and
                // the code just returned. Its error text comes back in @szstring.
                IHashObject parm2 = new HashObject();
                parm2["DealGUID"] = dealguid;
                parm2["VchCode"] = vchcode;
                parm2["VchcodeTemp"] = result;
                parm2["szString"] = "";
                IHashObject formRes = Service.CheckPromoConflict(parm2);
                int flowRes = formRes.GetValue<int>("result", 0);
                if (flowRes < 0)
                {
                    UIUtils.CheckError(flowRes == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(flowRes == -3, "该促销单不存在或已经被删除，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(true, formRes.GetValue<string>("@szstring", string.Empty), string.Empty);
                }
                // A new bill takes the returned code only after the conflict check, so later saves
                // update that bill.
                if (vchcode == 0) vchcode = result;

                if (close)
                {
                    Form.Close(true);
                }

                saveTag = false;
                // With audit set, the bill is audited right after saving through flow 1. On
                // success the form turns read-only with the current user as auditor, as in
                // DoAuditClick.
                if (audit)
                {
                    IHashObject parm3 = new HashObject();
                    parm3["vchcode"] = vchcode;
                    parm3["flow"] = 1;
                    parm3["Operater"] = CarpaClient.UserInfo.UserID;
                    parm3["string"] = string.Empty;
                    Service.DoQrySalePromotionManagement(parm3, auditParm =>
                    {
                        int ret = auditParm.GetValue<int>("value");
                        if (ret == 0)
                        {
                            status = 1;
                            billCurrentState = BillCurrentState.IsAuditOrStopped;
                            SetReadOnly(true);
                            Form.AuditName.Label = "审核人：";
                            Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                            Form.Audit.Text = "反审核";
                            Form.Grid.DataSource = Form.Grid.SaveData();
                        }
                        else
                        {
                            AppUtilsClient.ShowFlowMessage(ret, string.Empty);
                        }
                    });
                }
            });
        }


        /// <summary>
        /// 周期处理
        /// </summary>
        /// <param name="lsweeks"></param>
        /// <param name="lsPromoCyc"></param>
        private bool period(string[] lsweeks, ref string lsPromoCyc)
        {
            // Appends the names of the checked days to lsPromoCyc, joined with 、, and returns true
            // only when no day was checked. Flags 0100100 append 周一、周四.
            bool IsFirst = true;
            for (int i = 0; i < lsweeks.Length; i++)
            {
                if (lsweeks[i] == "1")//如果选中
                {
                    if (IsFirst)
                    {
                        lsPromoCyc = lsPromoCyc + ChangeWord(i);
                    }
                    else
                    {
                        lsPromoCyc = lsPromoCyc + "、" + ChangeWord(i);
                    }
                    IsFirst = false;
                }
            }
            return IsFirst;
        }
        /// <summary>
        /// Index 0 is Sunday through 6 for Saturday, the same order as the week flags. Any other
        /// index gives an empty string.
        /// </summary>
        private string ChangeWord(int day)
        {
            string strDay = string.Empty;

            switch (day)
            {
                case 0:
                    strDay = "周日";
                    break;
                case 1:
                    strDay = "周一";
                    break;
                case 2:
                    strDay = "周二";
                    break;
                case 3:
                    strDay = "周三";
                    break;
                case 4:
                    strDay = "周四";
                    break;
                case 5:
                    strDay = "周五";
                    break;
                case 6:
                    strDay = "周六";
                    break;
            }
            return strDay;
        }

        /// <summary>
        /// Asks the service about this product and unit name within the warehouse and the date and
        /// time window. Only the first returned row is used. It counts as a clash only when it
        /// names a bill other than vchcode, so the bill being edited never clashes with itself.
        /// billname is taken from that row even when no clash results.
        /// </summary>
        private bool ExistPtypeInProm(IHashObject row, ref string billname)
        {
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            string unitname = row.GetValue<string>("uname", string.Empty);
            string ktypeid = Form.Ktype.Value.ToString();
            string startDate = Form.StartDate.Date.Value.ToShortDateString();
            string endDate = Form.EndDate.Date.Value.ToShortDateString();
            string startTime = Form.StartTime.Text;
            string endTime = Form.EndTime.Text;
            IList countInfo = Service.PromoPtypeCount(ptypeid, unitname, string.Empty, ktypeid, startDate, endDate, startTime, endTime);
            if (countInfo.Count > 0)
            {
                IHashObject rowCount = countInfo[0] as IHashObject;
                billname = rowCount.GetValue<string>("billname", string.Empty);
                int count = rowCount.GetValue<int>("cnt");
                string vchCode = rowCount.GetValue<string>("vchcode", string.Empty);
                if (!string.IsNullOrEmpty(vchCode) && vchCode != vchcode.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits the string into one-character strings in a seven-slot array, and slots past the
        /// end of the string stay null. For 101, slots 0 and 2 hold 1 and slot 1 holds 0.
        /// </summary>
        private string[] StringToArray(string str)
        {
            string[] array = new string[7];
            for (int i = 0; i < str.Length; i++)
            {
                array[i] = str.Substring(i, 1);
            }
            return array;
        }

        /// <summary>
        /// Status 0 audits and any other status unaudits. Auditing needs at least one row. An
        /// editable bill with changes is offered a save first, and that path audits through
        /// SaveBill(false, true).
        /// </summary>
        internal void DoAuditClick(object sender, EventArgs e)
        {
            CarpaClient.Common.LimitUtils.Limit(0x1A8, OperatorLimit.OtherBill, 1);
            Form.SaveData();
            if (status == 0)
            {
                UIUtils.CheckError(EmptyGrid(), "表格中没有数据，请先录入！");
                if (billCurrentState == BillCurrentState.UnAuditStatus && saveTag)
                {
                    string info = "单据内容变动，必须先保存才能审核。是否保存后审核？";
                    string[] choose = { "确定(S)", "取消(C)" };
                    GraspMessageBox.Ask(info, "单据提示", choose, MsgBoxTypeEnum.MsgBoxLeft, 0, true,
                    result =>
                     {
                         if (result == 1 || result == -1) return;
                         CheckBill();
                         CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                         SaveBill(false, true);
                     });
                }
                else
                {
                    IHashObject formparm = new HashObject();
                    formparm["vchcode"] = vchcode;
                    formparm["flow"] = 1;
                    formparm["Operater"] = CarpaClient.UserInfo.UserID;
                    formparm["string"] = string.Empty;
                    // With no pending changes the service is called directly with flow 1. A value
                    // of 0 means success: status becomes 1 and the form turns read-only with the
                    // current user as auditor.
                    IHashObject resparm = Service.DoQrySalePromotionManagement(formparm);
                    int ret = resparm.GetValue<int>("value");
                    if (ret == 0)
                    {
                        status = 1;
                        billCurrentState = BillCurrentState.IsAuditOrStopped;
                        SetReadOnly(true);
                        Form.AuditName.Label = "审核人：";
                        Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                        Form.Audit.Text = "反审核";
                        Form.Grid.DataSource = Form.Grid.SaveData();
                    }
                    else
                    {
                        AppUtilsClient.ShowFlowMessage(ret, resparm.GetValue<string>("@szstring", string.Empty));
                    }
                }
            }
            else
            {
                // Flow 2 reverses the audit. Afterwards, whether the bill is editable follows the
                // same permission and Check-mode test as loading an unaudited bill.
                IHashObject formparm = new HashObject();
                formparm["vchcode"] = vchcode;
                formparm["flow"] = 2;
                formparm["Operater"] = CarpaClient.UserInfo.UserID;
                formparm["string"] = string.Empty;
                IHashObject resparm = Service.DoQrySalePromotionManagement(formparm);
                int ret = resparm.GetValue<int>("value");
                if (ret == 0)
                {
                    status = 0;
                    if (billOpenState == CarpaServer.Common.Proxy.BillOpenState.Check || !CarpaClient.Common.LimitUtils.Limit(420, CarpaServer.Common.Proxy.OperatorLimit.PosPromotion, 0))
                    {
                        billCurrentState = BillCurrentState.IsAuditOrStopped;
                        SetReadOnly(true);
                    }
                    else
                    {
                        billCurrentState = BillCurrentState.UnAuditStatus;
                        SetReadOnly(false);
                    }
                    Form.AuditName.Label = "反审核人：";
                    Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                    Form.Audit.Text = "审核";
                    Form.Grid.DataSource = Form.Grid.SaveData();
                }
                else
                {
                    AppUtilsClient.ShowFlowMessage(ret, string.Empty);
                }
            }
        }

        /// <summary>
        /// Status 2 resumes through flow 4 and returns the status to 1. Any other status stops
        /// through flow 3 and sets status 2. On failure the stop path passes the server text, and
        /// the resume path passes it only for reply -11.
        /// </summary>
        internal void DoStopClick(object sender, EventArgs e)
        {
            CarpaClient.Common.LimitUtils.Limit(0x1A7, OperatorLimit.OtherBill, 1);
            if (status == 2)
            {
                IHashObject formparm = new HashObject();
                formparm["vchcode"] = vchcode;
                formparm["flow"] = 4;
                formparm["Operater"] = CarpaClient.UserInfo.UserID;
                formparm["string"] = string.Empty;
                Service.DoQrySalePromotionManagement(formparm, parm =>
                {
                    int ret = parm.GetValue<int>("value");
                    if (ret == 0)
                    {
                        status = 1;
                        Form.StopName.Label = "恢复人：";
                        Form.StopName.Text = CarpaClient.UserInfo.UserName;
                        Form.Stop.Text = "终止";
                    }
                    else
                    {
                        AppUtilsClient.ShowFlowMessage(ret, ret == -11 ? parm.GetValue<string>("@szstring", string.Empty) : string.Empty);
                    }
                });
            }
            else
            {
                IHashObject formparm = new HashObject();
                formparm["vchcode"] = vchcode;
                formparm["flow"] = 3;
                formparm["Operater"] = CarpaClient.UserInfo.UserID;
                formparm["string"] = string.Empty;
                Service.DoQrySalePromotionManagement(formparm, parm =>
                        {
                            int ret = parm.GetValue<int>("value");
                            if (ret == 0)
                            {
                                status = 2;
                                Form.StopName.Label = "终止人：";
                                Form.StopName.Text = CarpaClient.UserInfo.UserName;
                                Form.Stop.Text = "恢复";
                            }
                            else
                            {
                                AppUtilsClient.ShowFlowMessage(ret, parm.GetValue<string>("@szstring", string.Empty));
                            }
                        });
            }
        }

        /// <summary>
        /// Asks for the previous bill with mode 1. For a stored bill, header edits that no handler
        /// saw are picked up by checkFormDateChange before the change check in NextAndForwardBill.
        /// </summary>
        internal void DoForwardBillClick(object sender, EventArgs e)
        {
            Form.Grid.Focus();
            if (hasPressNextOrForward)
                return;

            hasPressNextOrForward = true;

            var saveDate = Form.SaveData();

            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(saveDate);
            }

            NextAndForwardBill(1);
        }

        /// <summary>
        /// Asks for the next bill with mode 0; otherwise the same as DoForwardBillClick.
        /// </summary>
        internal void DoNextBillClick(object sender, EventArgs e)
        {
            Form.Grid.Focus();
            if (hasPressNextOrForward)
                return;
            hasPressNextOrForward = true;

            var saveData = Form.SaveData();

            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(saveData);
            }
            NextAndForwardBill(0);
        }

        /// <summary>
        /// Compares name, number and summary as strings, and bill date and both promotion dates as
        /// yyyy-MM-dd, against the loaded header. A date missing from the form data becomes today
        /// before formatting. Returns false when no header was loaded.
        /// </summary>
        private bool checkFormDateChange(IHashObject obj)
        {
            if (formDate == null)
                return false;

            if (formDate.GetValue<string>("billname", String.Empty) != obj.GetValue<string>("billname", String.Empty))
                return true;

            if (formDate.GetValue<string>("billdate", String.Empty) != obj.GetValue<DateTime>("billdate", DateTime.Now).ToString("yyyy-MM-dd"))
                return true;

            if (formDate.GetValue<string>("number", String.Empty) != obj.GetValue<string>("number", String.Empty))
                return true;

            if (formDate.GetValue<string>("promostartdate", String.Empty) != obj.GetValue<DateTime>("promostartdate", DateTime.Now).ToString("yyyy-MM-dd"))
                return true;

            if (formDate.GetValue<string>("promoenddate", String.Empty) != obj.GetValue<DateTime>("promoenddate", DateTime.Now).ToString("yyyy-MM-dd"))
                return true;

            if (formDate.GetValue<string>("summary", String.Empty) != obj.GetValue<string>("summary", String.Empty))
                return true;

            return false;
        }

        /// <summary>
        /// An editable bill with changes and at least one row blocks paging; one with an empty grid
        /// does not. The bill found is opened in Check mode, so paging always shows it read-only.
        /// </summary>
        private void NextAndForwardBill(int mode)
        {
            if (billCurrentState == BillCurrentState.UnAuditStatus && !saveTag)
            {
                Form.Grid.SaveData();
            }

            string strform = string.Empty;
            if (billCurrentState == BillCurrentState.UnAuditStatus && saveTag && !EmptyGrid())
            {
                // The guard is cleared before the error is reported, so the buttons respond again
                // once the user has dealt with the bill.
                hasPressNextOrForward = false;
                UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
            }

            // An unsaved bill sends 99999999 as its code to the lookup.
            strform = vchcode == 0 ? "99999999" : vchcode.ToString();
            IHashObject formparm = new HashObject();
            formparm["mode"] = mode;
            formparm["vchcode"] = strform;
            formparm["operid"] = CarpaClient.UserInfo.UserID;
            formparm["returnvchcode"] = string.Empty;
            Service.GetLastNextPromo(formparm, parm =>
            {
                int result = parm.GetValue<int>("result");
                int ret = parm.GetValue<int>("@nreturnvchcode");
                // @nreturnvchcode 0 means no bill in that direction. The guard is cleared when the
                // message is closed.
                if (ret == 0)
                {
                    if (mode == 1)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("没有上一张单据！", () => { hasPressNextOrForward = false; });
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("没有下一张单据！", () => { hasPressNextOrForward = false; });
                        return;
                    }
                }
                else
                {
                    // The bill found replaces the current one and is loaded in Check mode.
                    vchcode = ret;
                    billCurrentState = BillCurrentState.IsAuditOrStopped;
                    billOpenState = CarpaServer.Common.Proxy.BillOpenState.Check;
                    LoadBillDataBase();
                    Form.PromoName.Focus(true);
                    hasPressNextOrForward = false;
                }
            });
        }

        //示单
        internal void DoViewCodeBillClick(object sender, EventArgs e)
        {
            // Runs the same change check as paging, then prompts for a bill number, prefilled with
            // the current number.
            Form.Grid.Focus();
            var saveDate = Form.SaveData();

            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(saveDate);
            }

            UIUtils.CheckError((billCurrentState == BillCurrentState.UnAuditStatus && saveTag && !EmptyGrid()),
                              "当前单据已经被修改，请先处理完当前单据！");
            GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", Form.PromoNumber.Text, ShowViewCodebill, false);
        }

        /// <summary>
        /// 示单处理
        /// </summary>
        /// <param name="Vchcode"></param>
        private void ShowViewCodebill(string Vchcode)
        {
            // A prompt answer of false means cancel and ok_null means an empty entry. The lookup
            // uses mode 2 with the typed number. A bill found opens in Edit mode, so unlike paging
            // it may be editable.
            if (Vchcode == "false") return;
            if (Vchcode == "ok_null") Vchcode = string.Empty;

            IHashObject formparm = new HashObject();
            formparm["mode"] = 2;
            formparm["vchcode"] = Vchcode;
            formparm["operid"] = CarpaClient.UserInfo.UserID;
            formparm["returnvchcode"] = string.Empty;
            Service.GetLastNextPromo(formparm, promoparm =>
            {
                int result = promoparm.GetValue<int>("result");
                int ret = promoparm.GetValue<int>("@nreturnvchcode");
                UIUtils.CheckError((ret == 0), "本单据编号不存在或不是本促销类型或没有权限！");
                {
                    vchcode = ret;
                    billOpenState = CarpaServer.Common.Proxy.BillOpenState.Edit;
                    LoadBillDataBase();
                    Form.PromoName.Focus(true);
                }
            });
        }

        /// <summary>
        /// 商品详细资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPtypeDetailClick(object sender, EventArgs e)
        {
            // Opens read-only product details only on the first tab and only for a selected
            // non-empty row.
            var action = new PtypeEditAction();
            IHashObject row = Form.Grid.SelectedRowData;
            if (Form.pageControl.SelectedTabIndex != 0 || row == null || row.Count == 0)
                return;
            (action.PageParams as IHashObject)["typeid"] = row["ptypeid"];
            (action.PageParams as IHashObject)["mode"] = CarpaServer.Common.Proxy.BaseTypePageStatus.Query;
            (action.PageParams as IHashObject)["readonly"] = true;
            action.ExecuteModal();
        }
        /// <summary>
        /// 往来单位详细资料
        /// </summary>
        internal void DoBtypeDetailClick(object sender, EventArgs e)
        {
            // Requires the trading-unit tab to be selected and a row with a btypeid.
            IHashObject row = Form.Grid_BT.SelectedRowData;
            if (Form.pageControl.SelectedTab != Form.TabBT || row == null || row.GetValue<string>("btypeid", "") == "")
                return;
            var action = new BtypeEditAction();
            (action.PageParams as IHashObject)["typeid"] = row.GetValue<string>("btypeid", "");
            (action.PageParams as IHashObject)["mode"] = CarpaServer.Common.Proxy.BaseTypePageStatus.Query;
            (action.PageParams as IHashObject)["readonly"] = true;
            action.ExecuteModal();
        }
        /// <summary>
        /// 经手人详细资料
        /// </summary>
        internal void DoEmployDetailClick(object sender, EventArgs e)
        {
            // Nothing opens when no handler is chosen.
            var action = new EtypeEditAction();
            string etypeid = Form.Etype.Value.ToString();
            if (etypeid == string.Empty)
                return;
            (action.PageParams as IHashObject)["typeid"] = etypeid;
            (action.PageParams as IHashObject)["mode"] = CarpaServer.Common.Proxy.BaseTypePageStatus.Query;
            (action.PageParams as IHashObject)["readonly"] = true;
            action.ExecuteModal();
        }

        internal void DoSelectClick(object sender, EventArgs e)
        {
            // Loading another bill's lines is allowed only on an editable, empty bill. The chosen
            // bill is loaded in Copy mode, then vchcode is reset so saving creates a new bill, and
            // saveTag marks it as unsaved.
            if (billCurrentState == BillCurrentState.IsAuditOrStopped)
                return;
            UIUtils.CheckError(!EmptyGrid(), "单据中已经有数据，不能再调单！");
            var action = new SelectVchPromoAction();
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                {
                    var ret = action.ReturnBillData;
                    vchcode = ret.GetValue<int>("vchcode", 0);
                    billCurrentState = BillCurrentState.UnAuditStatus;
                    billOpenState = CarpaServer.Common.Proxy.BillOpenState.Copy;
                    LoadBillDataBase();
                    Form.PromoName.Focus(true);
                    vchcode = 0;//保持单据编辑状态
                    saveTag = true;
                };
        }
        #endregion


        //因为unit选择器不能同时选择商品编码 和商品名称　取消unit选择器中的商品编制和商品名称项
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            ChangeSelectMult();
        }

        /// <summary>
        /// An empty row adds code search and turns multi mode on. A filled row removes the code and
        /// name units and turns multi mode off. No selection adds both units and turns multi mode
        /// on.
        /// </summary>
        private void ChangeSelectMult()
        {
            if (Form.Grid.SelectedRowData != null)
            {
                if (string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pfullname"))
                    && string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pusercode")))
                {
                    ptypeMode.Units.Add(SelectorUnit.PTypeCode);
                    multFlag = true;
                }
                else
                {
                    bool isRemove = true;
                    bool isPtypeCodeRemove = true;
                    bool isPtypeNameRemove = true;
                    multFlag = false;
                    // Each empty-row selection adds units again, and Remove takes out one match
                    // per call. The loop therefore repeats until neither unit is found.
                    while (isRemove)
                    {
                        isPtypeCodeRemove = ptypeMode.Units.Remove(SelectorUnit.PTypeName);
                        isPtypeNameRemove = ptypeMode.Units.Remove(SelectorUnit.PTypeCode);
                        isRemove = (isPtypeCodeRemove == true ? true : (isPtypeNameRemove == true ? true : false));
                    }
                }
            }
            else
            {
                ptypeMode.Units.Add(SelectorUnit.PTypeCode);
                ptypeMode.Units.Add(SelectorUnit.PTypeName);
                multFlag = true;
            }
        }

        /// <summary>
        /// Text that does not parse as a decimal restores the old value. Values beyond plus or
        /// minus 1000000000 are clamped to that bound.
        /// </summary>
        internal void DoPromoPrice(object sender, ColumnChangeEventArgs e)
        {
            string valueString = (e.Value as object) == null ? "" : (e.Value as object).ToString();
            decimal value;
            if (!decimal.TryParse(valueString, out value))
            {
                e.Value = e.OldValue;
                return;
            }

            if (Convert.ToDecimal(valueString) > 1000000000)
            {
                e.Value = 1000000000;
                return;
            }
            else if (Convert.ToDecimal(valueString) < -1000000000)
            {
                e.Value = -1000000000;
                return;
            }

            //价格前9位后2位，防止总价运算会超出(9+9)的范围；所以当有小数的时候做以下修改
            //如果价格有小数且小数点后为9位，处理；
            if (valueString.Length < 16) return;
            // Only strings of 16 or more characters that contain a decimal point are shortened.
            // 12345678.1234567 has 16 characters but only seven decimals, so it is kept.
            if (valueString.IndexOf(".") == -1) return;

            string[] values = valueString.Split('.');
            // An 8-digit integer part keeps seven decimals and a 9-digit one keeps six, rounding
            // on the next digit. Example: 12345678.123456789 has 8 as its eighth decimal, so it
            // becomes 12345678.1234568.
            if (values[0].Length == 8)
            {
                if (values[1].Length <= 7) return;

                //需要处理                
                e.Value = Convert.ToInt32(values[1][7].ToString()) < 5 ? values[0].ToString() + "." + values[1].Substring(0, 7)
                    : values[0].ToString() + "." + (Convert.ToInt32(values[1].Substring(0, 7)) + 1);
            }
            else if (values[0].Length == 9)
            {
                if (values[1].Length <= 6) return;
                //需要处理                
                e.Value = Convert.ToInt32(values[1][6].ToString()) < 5 ? values[0].ToString() + "." + values[1].Substring(0, 6)
                    : values[0].ToString() + "." + (Convert.ToInt32(values[1].Substring(0, 6)) + 1);
            }
        }

        /// <summary>
        /// 使用Tc的状态更新时处理的事件
        /// <param name="column">表格列类型</param>
        /// <param name="isEnterPrice">是否回车查询</param>
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // dowork is true when the row has neither name nor code. In that case the Auto, code
            // and name search units are added to the shared mode; otherwise they are removed.
            bool dowork = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");

            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.SearchType = 0;
                if (dowork)
                {
                    column.Mode.Units.Add(SelectorUnit.Auto);
                    column.Mode.Units.Add(SelectorUnit.PTypeCode);
                    column.Mode.Units.Add(SelectorUnit.PTypeName);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.Auto);
                    column.Mode.Units.Remove(SelectorUnit.PTypeCode);
                    column.Mode.Units.Remove(SelectorUnit.PTypeName);
                }

                // An Enter search switches SearchType: 10 with BaseUnit 2 for the code column and
                // 20 for the name column. Without Enter it stays 0.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
            }
        }
    }
}

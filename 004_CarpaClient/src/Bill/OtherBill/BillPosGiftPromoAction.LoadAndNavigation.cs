/*
 * Loads a gift-promotion bill into its form and moves between bills. LoadBillDataBase does one of
 * two things: for vchcode 0 it resets the controls for a new bill, and otherwise it fills them
 * from the record returned by LoadPromoNdx. It picks the schedule panel from promomode and the
 * read-only state from status and the 701 modify right. The next, previous and view-by-number
 * handlers get another vchcode from GetLastNextPromo and then run one shared reload sequence. The
 * shared fields saveTag, billCurrentState and hasPressNextOrForward decide whether navigation or
 * closing can go ahead without stopping the user.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Common;
using CarpaClient;
using System.Windows.Controls;
using CarpaServer.Bill.OtherBill.Proxy;
namespace CarpaClient.Bill.OtherBill
{
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        #region 方法

        #region 单据控制

        /// <summary>
        /// 加载单据
        /// </summary>
        private void LoadBillDataBase()
        {
            // A vchcode of 0 means no stored bill, so the form gets new-bill defaults. These are
            // today's login date for the bill and the promo range, a whole-day time window, a
            // daily schedule and the whole-bill promotion type, all editable.
            if (this.vchcode == 0)
            {
                this.Form.Ktype.SelectedIndex = 0;
                this.Form.VType.SelectedIndex = 0;
                this.Form.Etype.Value = null;
                this.Form.Etype.Text = "";
                this.Form.Summary.Text = "";
                // The chained assignment gives the input date, start date and end date the same
                // login date.
                this.Form.InputDate.Value = this.Form.StartDate.Value = this.Form.EndDate.Value = UserInfo.LoginDate;
                this.Form.StartTime.Value = "00:00:00";
                this.Form.EndTime.Value = "23:59:59";
                this.Form.DayWeek.SelectedIndex = 0;
                this.Form.Week.IsVisible = false;
                this.Form.Month.IsVisible = false;
                // Day-of-month is the default monthly choice, so only its value list is enabled
                // and the two week-of-month lists stay disabled.
                this.Form.MonthDay.IsChecked = true;
                this.Form.MonthWeekValueWeek.IsEnabled = false;
                this.Form.MonthWeekValueDay.IsEnabled = false;
                this.Form.MonthDayValue.IsEnabled = true;
                this.Form.MonthWeek.IsChecked = false;
                this.PromoCount = 0;
                this.status = 0;
                this.auditid = "";
                this.Form.Bill.IsChecked = true;
                this.Form.PromoPattern.SelectedIndex = 0;
                this.Form.IsAlone.IsChecked = false;
                this.Form.IsRepeatUse.IsChecked = false;
                this.billCurrentState = BillCurrentState.Edit;
                this.Form.UseValueTotal.Text = "0";
                this.Form.Total.Text = "";
                this.SetReadOnly(false);
            }
            else
            {
                // A stored bill is read as one keyed record. The record is kept in formDate
                // because checkFormDateChange later compares the edited values against it.
                this.formDate = this.BillPromoService.LoadPromoNdx(this.vchcode);
                if (this.formDate == null)
                {
                    // A null record means the bill no longer exists, so the form is closed and
                    // CheckError is called with a true condition and the deleted-bill message.
                    this.Form.Close(true);
                    UIUtils.CheckError(true, "该单据可能已经被删除！");
                }
                this.Form.Ktype.SelectedIndex = this.formDate.GetValue<int>("selkt", 0);
                this.Form.VType.SelectedIndex = this.formDate.GetValue<int>("selvt", 0);
                string strID = this.formDate.GetValue<string>("etypeid", string.Empty);
                // The employee selector is filled from the stored id through the shared report
                // helper, with the "e" kind, and is not set directly.
                CarpaClient.Common.ReportCommon.SetSelectorEditName(this.Form.Etype, strID, "e");
                this.auditid = this.formDate.GetValue<string>("auditno", string.Empty);
                this.unAuditid = this.formDate.GetValue<string>("unauditno", string.Empty);
                this.stopID = this.formDate.GetValue<string>("stopno", string.Empty);
                this.unStopID = this.formDate.GetValue<string>("unstopno", string.Empty);
                this.Form.InputDate.Text = this.formDate.GetValue<string>("billdate");
                this.Form.PromoName.Text = this.formDate.GetValue<string>("billname");
                this.Form.PromoNumber.Text = this.formDate.GetValue<string>("number");
                this.Form.Summary.Text = this.formDate.GetValue<string>("summary");
                this.Form.StartDate.Text = this.formDate.GetValue<string>("promostartdate");
                this.Form.EndDate.Text = this.formDate.GetValue<string>("promoenddate");
                this.Form.StartTime.Text = this.formDate.GetValue<string>("promostarttime");
                this.Form.EndTime.Text = this.formDate.GetValue<string>("promoendtime");
                this.PromoMode = this.formDate.GetValue<int>("promomode");
                this.PromoCount = this.formDate.GetValue<int>("promocount", 0);
                int isBind = this.formDate.GetValue<int>("isbind", 0);
                // The promotion type comes from two fields. A promocount of 0 selects the
                // whole-bill option; otherwise isbind picks between per-goods (0) and bound (any
                // other value).
                if (this.PromoCount == 0)
                {
                    this.Form.Bill.IsChecked = true;
                }
                else if (isBind == 0)
                {
                    this.Form.Goods.IsChecked = true;
                }
                else
                {
                    this.Form.RbBind.IsChecked = true;
                }
                // The isalone and isrepeatuse flags are stored as integers, and only the value 1
                // counts as checked.
                this.Form.IsAlone.IsChecked = (this.formDate.GetValue<int>("isalone", 0) == 1);
                this.Form.IsRepeatUse.IsChecked = (this.formDate.GetValue<int>("isrepeatuse", 0) == 1);
                this.Form.PromoPattern.Value = this.formDate.GetValue<int>("promopattern", 0);
                // The loaded promopattern is also kept in PromoPatternInitValue so it can be told
                // apart from a later change on the form.
                this.PromoPatternInitValue = this.formDate.GetValue<int>("promopattern", 0);
                // Every weekday box and monthly list is cleared first, so values from a bill shown
                // earlier do not carry into schedule modes that set only some of them.
                this.WeekDayClear();
                // promomode picks the schedule: 0 daily, 1 given weekdays, 2 a day of the month, 3
                // a weekday within a week of the month. Modes 2 and 3 share the monthly panel
                // (DayWeek index 2) and differ only in which radio button is set.
                switch (this.PromoMode)
                {
                    case 0:
                        this.Form.DayWeek.SelectedIndex = 0;
                        this.Form.Week.IsVisible = false;
                        this.Form.Month.IsVisible = false;
                        break;
                    case 1:
                        this.Form.DayWeek.SelectedIndex = 1;
                        this.Form.Week.IsVisible = true;
                        this.Form.Month.IsVisible = false;
                        this.Form.DayWeekPanel.Caption = "每周";
                        this.Form.DayWeekPanel.Render();
                        this.WeekDayIsChecked(this.formDate);
                        break;
                    case 2:
                        this.Form.DayWeek.SelectedIndex = 2;
                        this.Form.Week.IsVisible = false;
                        this.Form.Month.IsVisible = true;
                        this.Form.MonthDay.IsChecked = true;
                        this.Form.MonthDayValue.IsEnabled = true;
                        this.Form.MonthWeekValueDay.IsEnabled = false;
                        this.Form.MonthWeekValueWeek.IsEnabled = false;
                        // In mode 2, daypromo is used directly as the list index of the
                        // day-of-month.
                        this.Form.MonthDayValue.SelectedIndex = this.formDate.GetValue<int>("daypromo");
                        this.Form.DayWeekPanel.Caption = "每月";
                        this.Form.DayWeekPanel.Render();
                        break;
                    case 3:
                        this.Form.DayWeek.SelectedIndex = 2;
                        this.Form.Week.IsVisible = false;
                        this.Form.Month.IsVisible = true;
                        this.Form.MonthWeek.IsChecked = true;
                        this.Form.MonthDayValue.IsEnabled = false;
                        this.Form.MonthWeekValueDay.IsEnabled = true;
                        this.Form.MonthWeekValueWeek.IsEnabled = true;
                        // In mode 3, daypromo selects the week of the month. The weekday is found
                        // from the weekspromo flag string, where the first "1" gives the index;
                        // for example "0010000" selects index 2.
                        this.Form.MonthWeekValueWeek.SelectedIndex = this.formDate.GetValue<int>("daypromo");
                        string arraystring = this.formDate.GetValue<string>("weekspromo");
                        int index = arraystring.IndexOf("1");
                        if (index >= 0)
                        {
                            this.Form.MonthWeekValueDay.SelectedIndex = index;
                        }
                        else
                        {
                            this.Form.MonthWeekValueWeek.SelectedIndex = 0;
                        }
                        this.Form.DayWeekPanel.Caption = "每月";
                        this.Form.DayWeekPanel.Render();
                        break;
                }
                // A copied bill keeps its loaded fields but skips status, audit and stop details,
                // so the copy does not take on the source's read-only state.
                if (this.billOpenState != BillOpenState.Copy)
                {
                    this.status = this.formDate.GetValue<int>("status");
                    // Any status above 0 locks the form. Status 1 (audited) offers un-audit and
                    // stop, and status 2 (stopped) offers un-audit and resume.
                    if (this.status > 0)
                    {
                        billCurrentState = BillCurrentState.ReadOnly;
                        SetReadOnly(true);
                        if (this.status == 1)
                        {
                            this.Form.Audit.Text = "反审核";
                            this.Form.Stop.Text = "终止";
                            this.Form.AuditName.Label = "审核人：";
                            this.Form.AuditName.Text = this.formDate.GetValue<string>("auditname");
                            // For an audited bill, the stop label reads "resumed by" only when an
                            // unstopname is stored; otherwise it shows the stopper label with
                            // empty text.
                            this.Form.StopName.Label = (!string.IsNullOrEmpty(this.formDate.GetValue<string>("unstopname")) ? "恢复人:" : "终止人:");
                            this.Form.StopName.Text = (!string.IsNullOrEmpty(this.formDate.GetValue<string>("unstopname")) ? this.formDate.GetValue<string>("unstopname") : "");
                        }
                        else if (this.status == 2)
                        {
                            this.Form.Audit.Text = "反审核";
                            this.Form.Stop.Text = "恢复";
                            this.Form.AuditName.Label = "审核人：";
                            this.Form.AuditName.Text = this.formDate.GetValue<string>("auditname");
                            this.Form.StopName.Label = "终止人:";
                            this.Form.StopName.Text = this.formDate.GetValue<string>("stopname");
                        }
                    }
                    else
                    {
                        // An unaudited bill is editable only if the user has modify right 701 and
                        // the bill was not opened for browsing. Next and previous set Browse, so
                        // bills reached that way always stay read-only.
                        if (CarpaClient.Common.LimitUtils.Limit(701, OperatorLimit.Modify, 0) && this.billOpenState != BillOpenState.Browse)
                        {
                            this.billCurrentState = BillCurrentState.Edit;
                            this.SetReadOnly(false);
                        }
                        else
                        {
                            this.billCurrentState = BillCurrentState.ReadOnly;
                            this.SetReadOnly(true);
                        }
                        this.Form.Audit.Text = "审核";
                        this.Form.Stop.Text = "终止";
                        // The audit and stop name lines show who last reversed the action, if
                        // anyone did; otherwise they keep the plain labels with empty text.
                        if (!string.IsNullOrEmpty(this.formDate.GetValue<string>("unauditname")))
                        {
                            this.Form.AuditName.Label = "反审核人：";
                            this.Form.AuditName.Text = this.formDate.GetValue<string>("unauditname");
                        }
                        else
                        {
                            this.Form.AuditName.Label = "审核人：";
                            this.Form.AuditName.Text = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(this.formDate.GetValue<string>("unstopname")))
                        {
                            this.Form.StopName.Label = "恢复人：";
                            this.Form.StopName.Text = this.formDate.GetValue<string>("unstopname");
                        }
                        else
                        {
                            this.Form.StopName.Label = "终止人：";
                            this.Form.StopName.Text = string.Empty;
                        }
                    }
                    // The grid is cleared and a view entry is written to the log only for non-copy
                    // loads.
                    this.Grid.Clear();
                    BusinessComm.WriteLog(this.Form.Title, "查看", "", 0);
                }
            }
            // The store and price-type tabs are shown only when their selector is on index 1. This
            // runs for new and loaded bills alike.
            this.Form.TabKT.IsVisible = (this.Form.Ktype.SelectedIndex == 1);
            this.Form.TabVT.IsVisible = (this.Form.VType.SelectedIndex == 1);
            this.Form.pageControl.SelectedTabIndex = 0;
            // Filling the controls above can fire change handlers that set saveTag. Resetting it
            // last makes a freshly loaded bill count as unmodified.
            this.saveTag = false;
        }

        /// <summary>
        ///周天_适用日期_加载时候不需要全选中
        /// </summary>
        public void WeekDayIsChecked(IHashObject row)
        {
            // weekspromo holds one character per weekday, starting with Sunday. Only "1" checks a
            // box, so "0100010" checks Monday and Friday.
            string[] arraystring = this.StringToArray(row.GetValue<string>("weekspromo"));
            int index = 0;
            foreach (string s in arraystring)
            {
                bool b = s == "1";
                switch (index++)
                {
                    case 0:
                        this.Form.Sunday.IsChecked = b;
                        break;
                    case 1:
                        this.Form.Monday.IsChecked = b;
                        break;
                    case 2:
                        this.Form.Tuesday.IsChecked = b;
                        break;
                    case 3:
                        this.Form.Wednesday.IsChecked = b;
                        break;
                    case 4:
                        this.Form.Thursday.IsChecked = b;
                        break;
                    case 5:
                        this.Form.Friday.IsChecked = b;
                        break;
                    case 6:
                        this.Form.Saturday.IsChecked = b;
                        break;
                    default:
                        break;
                }
            }
        }

        private string[] StringToArray(string str)
        {
            // The array always has seven slots. Shorter input leaves nulls, which do not equal "1"
            // and so leave those days unchecked. Input longer than seven characters goes past the
            // array and throws.
            string[] strArray = new string[7];
            for (int i = 0; i < str.Length; i++)
            {
                strArray[i] = str.Substring(i, 1);
            }
            return strArray;
        }

       /// <summary>
        /// 清空所以的选中状态
       /// </summary>
        public void WeekDayClear()
        {
            // Resets all seven weekday boxes and puts each of the three monthly lists back on its
            // first entry.
            this.Form.Sunday.IsChecked = false;
            this.Form.Monday.IsChecked = false;
            this.Form.Tuesday.IsChecked = false;
            this.Form.Wednesday.IsChecked = false;
            this.Form.Thursday.IsChecked = false;
            this.Form.Friday.IsChecked = false;
            this.Form.Saturday.IsChecked = false;
            this.Form.MonthDayValue.SelectedIndex = 0;
            this.Form.MonthWeekValueWeek.SelectedIndex = 0;
            this.Form.MonthWeekValueDay.SelectedIndex = 0;
        }

        /// <summary>
        /// 日类型进行选择时候，显示该类型下的详细信息-新
        /// </summary>
        internal void DoDayWeekChange(object sender, EventArgs e)
        {
            // Switching the schedule type shows the weekly or monthly panel and sets the panel
            // caption to match. It then renders the panel, refreshes which monthly lists are
            // enabled, and marks the bill as changed.
            switch (this.Form.DayWeek.SelectedIndex)
            {
                case 0:
                    this.Form.Week.IsVisible = false;
                    this.Form.Month.IsVisible = false;
                    //修改功能面板的状态
                    this.Form.DayWeekPanel.Caption = "每天";
                    break;
                case 1:
                    this.Form.Week.IsVisible = true;
                    this.Form.Month.IsVisible = false;
                    //修改功能面板的状态
                    this.Form.DayWeekPanel.Caption = "每周";
                    break;
                case 2:
                    this.Form.Week.IsVisible = false;
                    this.Form.Month.IsVisible = true;
                    //修改功能面板的状态
                    this.Form.MonthDay.IsChecked = !(this.Form.MonthWeek.IsChecked);
                    this.Form.MonthWeek.IsChecked = !(this.Form.MonthDay.IsChecked);
                    this.Form.DayWeekPanel.Caption = "每月";
                    break;
            }
            this.Form.DayWeekPanel.Render();
            this.SetEndable();
            this.saveTag = true;
        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        internal void SetEndable()
        {
            // Each value list is enabled only while its own radio is checked, so only one of the
            // two monthly inputs can be edited.
            this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked;
            this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
            this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
        }




        /// <summary>
        /// 用于月的天数选择时候的状态----新
        /// </summary>
        internal void DoMonthDayChange(object sender, EventArgs e)
        {
            // Same enabling rule as SetEndable, but this handler also sets saveTag, so switching
            // the monthly option counts as a change.
            this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked;
            this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
            this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
            this.saveTag = true;
        }

        /// <summary>
        /// 用于月的星期数和周选择时候的状态--------新
        /// </summary>
        internal void DoMonthWeekChange(object sender, EventArgs e)
        {
            // Mirrors DoMonthDayChange for the week-of-month radio, with the same enabling rule
            // and the same change flag.
            this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked;
            this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
            this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
            this.saveTag = true;
        }

        /// <summary>
        /// 下一张
        /// </summary>
        internal void DoNextBillClick(object sender, EventArgs e)
        {
            // The work is queued on the dispatcher, and focus moves between the two grids first so
            // pending cell edits are committed before the modified check.
            this.Form.Dispatcher.BeginInvoke(delegate()
            {
                //先保存第二个Grid数据到内存表
                this.Form.SaveData();
                this.Grid.Focus();
                this.GridUp.Focus();
                // hasPressNextOrForward drops repeat clicks while a move is still running.
                // NextAndForwardBill clears it on every path it finishes.
                if (this.hasPressNextOrForward) return;
                this.hasPressNextOrForward = true;
                // Mode 0 asks GetLastNextPromo for the next bill.
                this.NextAndForwardBill(0);
            });
        }

        /// <summary>
        /// 上一张
        /// </summary>
        internal void DoForwardBillClick(object sender, EventArgs e)
        {
            this.Form.Dispatcher.BeginInvoke(delegate()
            {
                //先保存第二个Grid数据到内存表
                this.Form.SaveData();
                this.Grid.Focus();
                this.GridUp.Focus();
                if (this.hasPressNextOrForward) return;
                this.hasPressNextOrForward = true;
                // Mode 1 asks GetLastNextPromo for the previous bill. A 0 result makes
                // NextAndForwardBill show the no-previous-bill message.
                this.NextAndForwardBill(1);
            });
        }

        /// <summary>
        /// 按编码查看单据
        /// </summary>
        internal void DoViewCodeBillClick(object sender, EventArgs e)
        {

            //先保存第二个Grid数据到内存表
            this.Form.SaveData();
            this.Grid.Focus();
            this.GridUp.Focus();
            // Loading another bill is blocked while the current one is editable, changed and has
            // grid rows. The prompt opens with the current promo number.
            UIUtils.CheckError((this.billCurrentState == BillCurrentState.Edit && this.saveTag) && !this.GridIsEmpty(), "当前单据已经被修改，请先处理完当前单据！");
            GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", this.Form.PromoNumber.Text, new MessageBoxPromptClosedHandler<string>(ShowViewCodebill));
        }

        /// <summary>
        /// 当点击查看单据提示 返回编码为空字符时 加载最后一张单据
        /// </summary>
        private void ShowViewCodebill(string Vchcode)
        {
            // An empty reply or the "false" reply ends the request without a lookup.
            if (CustomString.Empty(Vchcode)) return;
            if (Vchcode == "false") return;
            // The "ok_null" reply is turned into an empty number. Per the method's summary, this
            // loads the last bill.
            if (Vchcode == "ok_null") Vchcode = string.Empty;
            // Mode 2 looks the bill up by its number. A 0 result means it was not found, is of
            // another promo type, or the user lacks the right.
            int nvchcode = GetLastNextPromo(2, Vchcode, "", 0);
            UIUtils.CheckError(nvchcode == 0, "本单据编号不存在或不是本促销类型或没有权限！");
            this.vchcode = nvchcode;
            // A bill found by number opens in Open state, not Browse, so LoadBillDataBase can make
            // it editable when the status and rights allow.
            this.billOpenState = BillOpenState.Open;
            this.isCallend = false;
            this.LoadBillData();
            this.InitGridFields();
            this.LoadUpPromoDly();
            this.LoadDownPromoDly();
            // After the header loads, the reload runs in a fixed order: grid fields, then the
            // upper and lower detail rows, then the all-rows filter and disabled condition
            // controls, then focus on the promo name.
            this.rbAllClick(new object(), new System.EventArgs());
            this.SetCondEnabled(false);
            this.Form.PromoName.Focus(true);
        }

        /// <summary>
        /// 进行单据上下选择
        /// </summary>
        private void NextAndForwardBill(int mode)
        {
            // While editing with no change recorded, both grids are saved before the check below.
            // SaveData on the main grid also passes the selection-changing handler.
            if (this.billCurrentState == BillCurrentState.Edit && saveTag == false)
            {
                this.GridUp.SaveData();
                SalesCommon.SaveData(this.Form.Grid, new EventHandler(DoSelectionBeforeChanged));
            }
            
            string vchcode = string.Empty;


            if (this.billCurrentState == BillCurrentState.Edit && this.saveTag && !this.GridIsEmpty())
            {
                // The click guard is cleared before CheckError is called, so the user can try
                // navigating again after dealing with the change.
                this.hasPressNextOrForward=false;
                UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
            }

            // For a new bill (vchcode 0), "99999999" is sent as the starting point for the lookup.
            vchcode = (this.vchcode == 0) ? "99999999" : this.vchcode.ToString();

            int Pvchcode = this.GetLastNextPromo(mode, vchcode, "", 0);
            // A 0 result means there is no neighbouring bill. The click guard is released only
            // when the message box closes, so clicks are ignored while it is showing.
            if (Pvchcode == 0)
            {
                if (mode == 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("没有上一张单据！", delegate()
                    {
                        this.hasPressNextOrForward = false;
                    });
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("没有下一张单据！", delegate()
                    {
                        this.hasPressNextOrForward = false;
                    });
                }
                return;
            }
            this.isCallend = false;
            this.vchcode = Pvchcode;
            this.billCurrentState = BillCurrentState.ReadOnly;
            // A bill reached by next or previous always opens read-only in Browse state, so
            // LoadBillDataBase will not switch it to editing.
            this.billOpenState = BillOpenState.Browse;
            this.LoadBillData();
            this.InitGridFields();
            this.LoadUpPromoDly();
            this.LoadDownPromoDly();
            this.rbAllClick(new object(), new System.EventArgs());
            this.SetCondEnabled(false);
            this.Form.PromoName.Focus(true);
            //解决快速操作单据，上一张下一张按钮的问题
            this.hasPressNextOrForward = false;
        }

        /// <summary>
        /// 检查是否发生修改
        /// </summary>
        private bool checkFormDateChange(IHashObject obj)
        {
            // Without a loaded record there is nothing to compare with, so a new bill is never
            // reported as changed here.
            if (this.formDate == null) return false;
            if (this.formDate.GetValue("billname", string.Empty) != obj.GetValue("billname", string.Empty)) return true;
            // Stored dates are compared as strings with the edited value formatted yyyy-MM-dd. A
            // date missing from obj defaults to today, so it matches only if the stored date is
            // today.
            if (this.formDate.GetValue("billdate", string.Empty) != obj.GetValue("billdate", DateTime.Now).ToString("yyyy-MM-dd")) return true;
            if (this.formDate.GetValue("number", string.Empty) != obj.GetValue("number", string.Empty)) return true;
            if (this.formDate.GetValue("promostartdate", string.Empty) != obj.GetValue("promostartdate", DateTime.Now).ToString("yyyy-MM-dd")) return true;
            if (this.formDate.GetValue("promoenddate", string.Empty) != obj.GetValue("promoenddate", DateTime.Now).ToString("yyyy-MM-dd")) return true;
            if (this.formDate.GetValue("summary", string.Empty) != obj.GetValue("summary", string.Empty)) return true;
            return false;
        } 


        /// <summary>
        /// 窗口显示前
        /// </summary>
        public void BeforeFormShow()
        {
            CarpaClient.Common.ReportCommons.SetReportField(this.Form);
            this.billSaveState = BillSaveState.None;

            // promotype defaults to 2. Empty page parameters mean a new bill; otherwise the
            // vchcode and the open state (bosstate) are read from them.
            this.PromoType = this.PageParams.GetValue<int>("promotype", 2);
            if (this.PageParams.Count == 0)
            {
                this.vchcode = 0;
                this.billOpenState = BillOpenState.New;
            }
            else
            {
                this.vchcode = this.PageParams.GetValue<int>("vchcode", 0);
                this.billOpenState = (BillOpenState)this.PageParams.GetValue<int>("bosstate");
            }
            // Each promo type 2, 3 or 4 gets its own right ids for the bill, audit and stop. Any
            // other type leaves these fields as they were.
            if (this.PromoType == 2)
            {
                this.PPROMO = 702;
                this.PPROMOAUDIO = 710;
                this.PPROMOSTOP = 709;
            }
            else if (this.PromoType == 3)
            {
                this.PPROMO = 703;
                this.PPROMOAUDIO = 712;
                this.PPROMOSTOP = 711;
            }
            else if (this.PromoType == 4)
            {
                this.PPROMO = 810;
                this.PPROMOAUDIO = 811;
                this.PPROMOSTOP = 812;

            }

            // The promo pattern choices are built after the promo type is known.
            this.InitPromoPatterns();
        }
        #endregion


        #region  事件
        /// <summary>
        /// 关闭窗口
        /// </summary>
        internal void DoFormCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default close is always cancelled. The form closes only through Close(true) on
            // one of the paths below.
            e.Cancel = true;
            // Moving focus across both grids commits pending edits before SaveToRecord and the
            // modified check run.
            this.Grid.Focus();
            this.GridUp.Focus();
            this.SaveToRecord();
            // The form closes at once when nothing changed, the bill is read-only or the grid has
            // no rows. Otherwise the user must choose to save or discard.
            if (this.saveTag == false || this.billCurrentState == BillCurrentState.ReadOnly || this.GridIsEmpty())
            {
                this.Form.Close(true);
                return;
            }
            string msg = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] btns = new string[] { "保存单据(S)", "废弃退出(C)" };
            GraspMessageBox.Ask(msg, "单据提示", btns, MsgBoxTypeEnum.Info, 0, true, new MessageBoxAskClosedHandler(delegate(int result)
            {
                // Button 0 saves. If BeforeSaveBill fails, the form stays open, and no log entry
                // is written and no save runs.
                if (result == 0)
                {
                    if (!BeforeSaveBill()) return;
                    BusinessComm.WriteLog(this.Form.Title, "保存单据", "", 0);
                    this.SaveToSettle(true, false);
                }
                else if (result == 1)
                {
                    this.Form.Close(true);
                }
                else
                {
                    this.Form.Ktype.Focus(true);
                }
            }));
        }
        #endregion


        #endregion
    }
}

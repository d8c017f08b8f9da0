/*
 * Runs the month-end close and its reversal from a two-tab dialog. Initialization switches the
 * layout between FINANCE and non-FINANCE modes and fills the period fields from service calls. The
 * close button routes to closing or reversing according to the selected tab. Closing first settles
 * expired member projects and pending fixed-asset depreciation, possibly through a modal dialog.
 * It then checks for unaccepted deliveries, advances the period and calls MonthClose, mapping its
 * negative result codes to messages. Both paths end with SetInitOver and a form close once the
 * user acknowledges success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using CarpaServer.Service.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;
using CarpaClient;
namespace CarpaClient.Base
{
    public class MonthEndAction : PageAction<MonthEndForm, MonthEndServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IniLoad();
        }
        internal void PageChange(object sender, EventArgs e)
        {
            // Tab 0 means closing and any other tab means reversal, the same split OnCloseMonth
            // uses, so the button caption follows the tab.
            Form.MonthEnd.Text =Form.pg.SelectedTabIndex == 0 ? "月结存" : "反月结存";
        }
        private void IniLoad()
        {
            // The two branches show mutually exclusive label sets. FINANCE mode hides the group
            // panel, shows the current accounting period and uses a 500-wide panel. The other mode
            // uses 260 and the NoF labels.
            if (SysData.FINANCE)
            {
                Form.Title = "进销存业务月结";
                Form.GroupPanel.IsVisible = false;
                Form.notice2.IsVisible = true;
                Form.notice2.Text = "当前会计期间:" + SysData.Period + "月";
                Form.Fpanel.Width = 500;
                Form.Flabel1.IsVisible = true;
                Form.Flabel2.IsVisible = true;
                Form.Flabel3.IsVisible = true;
                Form.FSpacer1.IsVisible = true;
                Form.FSpacer2.IsVisible = true;
                Form.NoFlabel1.IsVisible = false;
                Form.NoFlabel2.IsVisible = false;
                Form.NoFlabel3.IsVisible = false;
                Form.NoFlabel4.IsVisible = false;
                Form.NoFlabel5.IsVisible = false;
                Form.NoFSpacer1.IsVisible = false;
                Form.NoFSpacer2.IsVisible = false;
                Form.NoFSpacer3.IsVisible = false;
                Form.NoFSpacer4.IsVisible = false;
            }
            else
            {
                Form.Title = "月结存与反月结存";
                Form.GroupPanel.IsVisible = true;
                Form.notice2.IsVisible = false;
                Form.Fpanel.Width = 260;
                Form.NoFlabel1.IsVisible = true;
                Form.NoFlabel2.IsVisible = true;
                Form.NoFlabel3.IsVisible = true;
                Form.NoFlabel4.IsVisible = true;
                Form.NoFlabel5.IsVisible = true;
                Form.NoFSpacer1.IsVisible = true;
                Form.NoFSpacer2.IsVisible = true;
                Form.NoFSpacer3.IsVisible = true;
                Form.NoFSpacer4.IsVisible = true;
                Form.Flabel1.IsVisible = false;
                Form.Flabel2.IsVisible = false;
                Form.Flabel3.IsVisible = false;
                Form.FSpacer1.IsVisible = false;
                Form.FSpacer2.IsVisible = false;
            }
            Form.FormLabel.Text = Form.Title;
            // The end date defaults to the current local time as text; MonthCloseAllFile later
            // parses it back with DateTime.Parse.
            Form.dateChange.Text = DateTime.Now.ToString();
            // LoginDate must parse as a date or this line throws; only its month number is shown.
            Form.monthName.Text = System.DateTime.Parse(CarpaClient.UserInfo.LoginDate).Month.ToString() + "月";
            Service.GetPeriodMonthInfo(delegate(IHashObject obj)
            {
                // A result of 1 or more means an earlier close exists, so the next period is the
                // returned period plus one (period 3 shows 4) and the field is locked. Otherwise
                // the field starts at 1 and stays editable.
                if (obj.GetValue<int>("result") >= 1)
                {
                    Form.upEndMonth.Text = obj.GetValue<string>("enddate");
                    Form.szPeroid.Text = (obj.GetValue<int>("period") + 1).ToString();
                    Form.szPeroid.IsEnabled = false;
                }
                else
                {
                    Form.upEndMonth.IsVisible = false;
                    Form.szPeroid.Text = "1";
                    Form.szPeroid.IsEnabled = true;
                }
            });
            Service.GetPeriodNum(delegate(int peroidNum)
            {
                // With peroidNum 3 the notice reports 4 accounting months and 3 allowed reversals;
                // the month count is always one more than the reversible count.
                Form.notice.Text = string.Format("     注:当前系统中有{0}个会计月,您可以反{1}次", (peroidNum + 1).ToString(), peroidNum.ToString());
            });
        }
        /// <summary>
        /// The start date comes from the server context rather than user input, and
        /// MonthCloseAllFile parses it, so it must be date text.
        /// </summary>
        internal void FormLoad(object sender, EventArgs e)
        {
            //按开始结存日期，绑定结存日期
            Form.thisStartMonth.Text = ServerContext["startdate"].ToString();
        }
        internal void OnCloseMonth(object sender, EventArgs e)
        {
            // Tab 0 performs the close; every other tab performs the reversal.
            int pgIndex=Form.pg.SelectedTabIndex;
            if(pgIndex==0)
            {
                MonthCloseAllFile();
            }
            else
            {
                UnMonthEnd();
            }        
        }
        private void MonthCloseAllFile()
        {
            String startDateStr = String.Empty, endDateStr = String.Empty;
            CarpaClient.Common.BusinessComm.WriteLog("月结存", "执行", "", 0);
            // Only emptiness is checked here; an end date that cannot be parsed makes the Parse
            // calls below throw.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.dateChange.Text.Trim()), "月结存时结束时间错误或为空，不能进行月结存操作！");
            DateTime startDate = DateTime.Parse(Form.thisStartMonth.Text);
            DateTime endDate = DateTime.Parse(Form.dateChange.Text);
            // Period 12 is the last month of the year and is refused here in favour of year-end.
            UIUtils.CheckError(SysData.Period == 12, "当前已是本年度最后一个会计月，不需要月结，结账请进行年结存操作！");
            if (!SysData.FINANCE)
            {
                UIUtils.CheckError(endDate < startDate, "月结存时结束时间小于开始时间！");
                // When the period field is locked, a value above 11 means the next close would go
                // past the twelfth month.
                UIUtils.CheckError(Form.szPeroid.IsEnabled == false && int.Parse(Form.szPeroid.Text) > 11,"当前会计期间已为12月，请年结存！");
                startDateStr = (startDate).ToShortDateString();
                endDateStr = (endDate).ToShortDateString();
            }
            else
            {
                // In FINANCE mode the date range comes from the server's current period, so the
                // form dates parsed above do not set the range.
                ReportCommonServiceProxy proxy = new ReportCommonServiceProxy();
                IHashObject obj = proxy.GetCurrPeriodDate();
                DateTime startDate2 = obj.GetValue<DateTime>("startdate");
                startDateStr=startDate2.ToShortDateString();
                endDateStr = obj.GetValue<DateTime>("enddate").ToShortDateString();
            }
            //处理会员项目的失效异动
            IHashObject arg = new HashObject();
            // The expiry pass runs up to the period end date, and the two balance parameters are
            // sent empty.
            arg["dealoperid"] = CarpaClient.UserInfo.UserID;
            arg["balancetype"] = "Month";
            arg["balanceparam1"] = string.Empty;
            arg["balanceparam2"] = string.Empty;
            arg["balancedate"] = endDateStr;
            IHashObject retargs = Service.DealVipProjExpir(arg);
            // iret defaults to 0 when absent, so a missing key counts as success; any other value
            // reports the server's retmsg.
            int iret = retargs.GetValue<int>("iret", 0);
            if (iret != 0)
            {
                string retmsg = retargs.GetValue<string>("retmsg", string.Empty);
                UIUtils.CheckError(true, retmsg);
            }
            int retvchcode125 = retargs.GetValue<int>("retvchcode125", 0);
            // A positive value means the expiry pass produced vouchers. The voucher counter is
            // updated for this machine, and in FINANCE mode the close is refused until those
            // vouchers are handled.
            if (retvchcode125 > 0)
            {
                Service.UpdateVchCountNumber(retvchcode125, CarpaClient.AppUtilsClient.MacAddress, true);
                if (SysData.FINANCE)
                {
                    UIUtils.CheckError(true, "会员项目失效处理新产生了凭证，处理完账务后再结存！");
                }
            }
            //在月结存之前处理期初固定资产折旧报表
            IHashObject CheckExistFixedDepreciationParms = new HashObject();
            // cMode 0 only lists pending depreciation. The same parameter object is sent again
            // with cMode 1 after the user confirms.
            CheckExistFixedDepreciationParms["cMode"] = 0;
            CheckExistFixedDepreciationParms["StartDate"] = startDateStr;
            CheckExistFixedDepreciationParms["EndDate"] = endDateStr;
            //执行
            IList Info = Service.CheckExistFixedDepreciation(CheckExistFixedDepreciationParms);            
            if (Info.Count > 0)
            {
                CheckFixedDepreciationAction fpAction = new CheckFixedDepreciationAction();
                fpAction.PageParams["CheckExistFixedDepreciationList"] = Info;
                fpAction.ExecuteModal();
                //处理返回结果
                fpAction.Form.Closed += (sender1, e1) =>
                {
                    // After the dialog, the close continues only from this Closed handler and only
                    // when the dialog set result; otherwise nothing further happens.
                    if (fpAction.result)
                    {
                        CheckExistFixedDepreciationParms["cMode"] = 1;
                        Service.CheckExistFixedDepreciation(CheckExistFixedDepreciationParms);
                        DoMonthCloseAllFile();
                    }
                };
            }else{
                // With no depreciation pending, the close goes ahead directly.
                DoMonthCloseAllFile();
            }
        }
        private void DoMonthCloseAllFile()
        {
            DateTime.Parse(Form.thisStartMonth.Text);
            DateTime endDate = DateTime.Parse(Form.dateChange.Text);
            //插凭证
            if (!CarpaClient.SysData.FINANCE)
            {
                // In non-FINANCE mode the user must confirm that query start dates will move to
                // the new month. Cancelling ends the close before any period change is sent.
                CarpaClient.GraspMessageBox.Confirm("月结存后，为适应您的查询效率和习惯，本系统将所有查询的起始日期自动设置为新的月份的起始日。\r\n当然，如果您将时间段放宽，您依然可以查询到以前所有的账本。请确认！", delegate(bool onOk)
                {
                    if (!onOk)
                    {
                        return;
                    }
                    // Pending delivery acceptance is checked against the form's end date before
                    // the period is advanced.
                    String checkMsg = this.CheckRationIsaccept(Form.dateChange.Text);
                    UIUtils.CheckError(!string.IsNullOrEmpty(checkMsg), checkMsg);
                    IHashObject hash = new HashObject();
                    hash["nperoid"] = Form.szPeroid.Text;
                    hash["enddate"] = endDate.ToShortDateString();
                    // UpPeriodMonth must succeed before MonthClose. A result of -25 means no
                    // posted documents this month, and any other nonzero value gets the generic
                    // database message.
                    IHashObject objret = Service.UpPeriodMonth(hash);
                    UIUtils.CheckError(objret.GetValue<int>("result") == -25, "月结存时发现错误，不能继续进行。\r\n原因：本月没有产生过账单据，不能做月结存！");
                    UIUtils.CheckError(objret.GetValue<int>("result") != 0, "数据库操作失败，稍后重试！");
                    IHashObject obj2 = new HashObject();
                    obj2["monthName"] = Form.monthName.Text;
                    obj2["enddate"] = endDate.ToShortDateString();
                    // The next period starts the day after the end date, so consecutive periods
                    // leave no gap.
                    obj2["startdate"] = endDate.AddDays(1).ToShortDateString();
                    Service.MonthClose(obj2, delegate(IHashObject robj)
                    {
                        int result = robj.GetValue<int>("result");
                        string msg = string.Empty;
                        // Only the listed codes get a reason. Result 0 is the only success and
                        // leads to the completion prompt.
                        switch (result)
                        {
                            case -20:
                                msg = "数据库操作失败，请稍后重试！";
                                break;
                            case -21:
                                msg = "月结期间已为11，不能做月结存！";
                                break;
                            case -23:
                                msg = "结存日期小于已过账单据的日期！";
                                break;
                            case -24:
                                msg = "结束日期错误！";
                                break;
                            case -25:
                                msg = "本月没有产生过账单据，不能做月结存！";
                                break;
                            case -27:
                                msg = "当前月已作结存，不能做月结存！";
                                break;
                        }
                        Galbenia.Windows.Common.UIUtils.CheckError(msg != string.Empty, "月结存时发现错误，不能继续进行。\r\n原因：" + msg);
                        if (result == 0)
                        {
                            CarpaClient.GraspMessageBox.Show("月结存已正确完成，请确认退出！", "提示", true, delegate
                            {
                                // SetInitOver runs only after the user acknowledges success, just
                                // before the form closes.
                                Service.SetInitOver();
                                Form.Close();
                            });
                        }
                    });
                });
            }else{
                // FINANCE mode skips the confirmation and replaces the typed end date with the one
                // GetFPeriod returns for the chosen period; the rest mirrors the branch above.
                endDate = Convert.ToDateTime(Service.GetFPeriod(Form.szPeroid.Text));
                var checkMsg = CheckRationIsaccept(endDate.ToShortDateString());
                UIUtils.CheckError(!string.IsNullOrEmpty(checkMsg), checkMsg);
                IHashObject hash = new HashObject();
                hash["nperoid"] = Form.szPeroid.Text;
                hash["enddate"] = endDate.ToShortDateString();
                IHashObject objret=Service.UpPeriodMonth(hash);
                UIUtils.CheckError(objret.GetValue<int>("result") == -25, "月结存时发现错误，不能继续进行。\r\n原因：本月没有产生过账单据，不能做月结存！");
                UIUtils.CheckError(objret.GetValue<int>("result") != 0, "数据库操作失败，稍后重试！");
                IHashObject obj2 = new HashObject();
                obj2["monthName"] = Form.monthName.Text;
                obj2["enddate"] = endDate.ToShortDateString();
                obj2["startdate"] = endDate.AddDays(1).ToShortDateString();
                Service.MonthClose(obj2, robj =>
                {
                    int result = robj.GetValue<int>("result");
                    string msg = string.Empty;
                    switch (result)
                    {
                        case -20:
                            msg = "数据库操作失败，请稍后重试！";
                            break;
                        case -21:
                            msg = "月结期间已为11，不能做月结存！";
                            break;
                        case -23:
                            msg = "结存日期小于已过账单据的日期！";
                            break;
                        case -24:
                            msg = "结束日期错误！";
                            break;
                        case -25:
                            msg = "本月没有产生过账单据，不能做月结存！";
                            break;
                        case -27:
                            msg = "当前月已作结存，不能做月结存！";
                            break;
                    }
                    Galbenia.Windows.Common.UIUtils.CheckError(msg != string.Empty, "月结存时发现错误，不能继续进行。\r\n原因：" + msg);
                    if (result == 0)
                    {
                        CarpaClient.GraspMessageBox.Show("月结存已正确完成，请确认退出！", "提示", true, delegate
                        {
                            Service.SetInitOver();
                            Form.Close();
                        });
                    }
                });
            }
        }
        /// <summary>
        /// Returns an empty string when CheckRation reports nothing pending for the date, otherwise
        /// the delivery-acceptance message; callers treat any non-empty result as an error.
        /// </summary>
        public string CheckRationIsaccept(string sdate)
        {
            string msg = string.Empty;
            if (Service.CheckRation(sdate))
            {
                msg="还有未做到货验收的配送单或者配送退货单，请做到货验收后再进行月结存操作！";
            }
            return msg;
        }
        private void UnMonthEnd()
        {
            // 记录反月结存操作
            CarpaClient.Common.BusinessComm.WriteLog("反月结存", "执行", "", 0);

            IHashObject hash = new HashObject();
            // ClosePeriodMonth is called with an empty hash and answers synchronously. Any
            // negative result is reported: -28 when the month is already closed, -29 when nothing
            // has been opened or closed yet.
            int result = Service.ClosePeriodMonth(hash).GetValue<int>("result");
            string msg = string.Empty;
            if (result < 0)
            {
                switch (result)
                {
                    case -28:
                        msg = "当前会计月已结账，不能做反月结存！";
                        break;
                    case -29:
                        msg = "尚未开账或者没有月结过！";
                        break;
                }
                Galbenia.Windows.Common.UIUtils.CheckError(true, "反月结存时发现错误，不能继续进行。\r\n原因：" + msg);
                return;
            }
            // Success ends the same way as a close: SetInitOver, then the form closes.
            CarpaClient.GraspMessageBox.Show("反月结存操作顺利完成!", "提示", true, () =>
                {
                    Service.SetInitOver();
                    Form.Close();
                });
        }
        internal void DoClose(object sender, EventArgs e)
        {
            Form.Close();
        }
        public MonthEndAction(MonthEndForm form)
            : base(form)
        {
        }

        public MonthEndAction()
        {
        }
        #region Override PageAction
        protected override MonthEndForm CreateForm()
        {
            // Builds the form from the MonthEnd gaml layout.
            return GamlReader.LoadForm<MonthEndForm>("Base/MonthEnd.gaml");
        }
        #endregion
    }
}

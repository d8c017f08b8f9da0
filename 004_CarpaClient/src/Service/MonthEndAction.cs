/*
 * Runs the month-end closing screen: it loads the form layout, sets defaults for branch, month
 * name and end date, and lets the user create or delete a closing through the service proxy.
 * doConfirm checks the entered name and dates, asks for confirmation, then sends name, dates and
 * branch id to DoMonthEnd, turns the returned status code into a message and refreshes the
 * last-end and start-date fields. OnSTypeChanged reloads the grid, month name and date fields for
 * the chosen branch, and the hStartDate/hEndDate values it fills are what doDelete shows and
 * checks before calling DeleteMonthEnd. Export and print rights come from the Limit flags.
 */
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CarpaClient.Service
{
    /// <summary>
    /// Report page for month-end closing, built on the paging report base with the month-end
    /// service proxy.
    /// </summary>
    public class MonthEndAction : ReportBasePager<MonthEndForm, MonthEndServiceProxy>
    {
        public MonthEndAction(MonthEndForm form)
            : base(form)
        {
        }

        public MonthEndAction()
        {
        }

        protected override MonthEndForm CreateForm()
        {
            // The form is built from the gaml layout at this relative path, not constructed in
            // code.
            return GamlReader.LoadForm<MonthEndForm>("Service/MonthEnd.gaml");
        }

        public override void Initialize()
        {
            // The base setup runs first; the lines after it overwrite the form defaults.
            base.Initialize();
            // The month name and delete button text are preset only when branches are not opened
            // independently, e.g. in March the name becomes "3月".
            if (!SysData.StypeIndependentOpen)
            {
                base.Form.monthName.Value = DateTime.Now.Month + "月";
                base.Form.BackDele.Text = "删除月结";
            }
            // For the V3 product the branch full-name column is hidden from the grid.
            if (AppUtilsClient.produceName == "V3")
            {
                base.Form.grid.Columns["sfullname"].IsVisible = false;
            }
            // "00000" is the branch id meaning all branches; the display text is set separately
            // through the DataController so the selector shows a label, and doDelete resets the
            // same pair.
            base.Form.SType.Value = "00000";
            base.Form.DataController.SetValue(base.Form.SType.DisplayField, "全部分支机构");

            // The end date defaults to today.
            base.Form.endDate.Value = DateTime.Today;
        }

        /// <summary>
        /// 是否允许导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export is allowed only when the month-close report right is set.
            return Limit.LIMIT_MONTH_CLOSE_REPORT;
        }

        /// <summary>
        /// 是否允许打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Printing is allowed only when the month-close print right is set.
            return Limit.LIMIT_MONTH_CLOSE_PRINT;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Name and start date are read before the confirmation so the callback uses these
            // values; the start date comes from the displayed text.
            string monthName = (string)base.Form.monthName.Value;
            DateTime startDate = Convert.ToDateTime(base.Form.startDate.Text);

            // The name and end-date checks run only when branches are not opened independently;
            // each CheckError gets a condition and the message shown when it holds.
            if (!SysData.StypeIndependentOpen)
            {
                UIUtils.CheckError(monthName == "", "请输入月结存名称！");
                UIUtils.CheckError(base.Form.endDate.Value == null || base.Form.endDate.Value.ToString() == "", "请输入本月截止日期！");
                UIUtils.CheckError((DateTime)base.Form.endDate.Value < startDate, "本月截止日期不能小于本月开始日期！");
            }
            // The end date is cast here in both modes.
            DateTime endDate = (DateTime)base.Form.endDate.Value;

            MessageBoxConfirm.ConfirmOk("您确定开始月结存吗？", delegate()
            {
                // When the server context marks the data invalid ("0"), the confirmation ends
                // without calling the service.
                if (((object)base.ServerContext["isValidData"]).ToString() == "0")
                    return;
                IHashObject ho = new HashObject();
                ho["monthName"] = monthName;
                ho["startDate"] = startDate;
                ho["endDate"] = endDate;
                ho["stypeid"] = base.Form.SType.Value;
                // The waiting notice is shown before the asynchronous DoMonthEnd call, whose
                // callback receives the status.
                this.Service.ShowWaiting(this.Form, "正在月结存");
                this.Service.DoMonthEnd(ho, delegate(IHashObject result)
                {
                    int status = (int)result["result"];
                    string msg = string.Empty;
                    // The local named Limit holds the branch full name returned as stypefullname
                    // and is only used in the messages.
                    string Limit = result.GetValue<string>("stypefullname", string.Empty);
                    switch (status)
                    {
                        case 2: //开账前不允许月结则为2
                            // Codes 2, -2 and -4 name the branch only when branches are opened
                            // independently and the product is A8, otherwise a generic text is
                            // used.
                            if (SysData.StypeIndependentOpen && AppUtilsClient.produceName.ToLower() == "a8")
                            {
                                msg = string.Format("分支机构[{0}]未开账，不允许月结存！", Limit);
                            }
                            else
                            {
                                msg = "开账前不允许月结存";
                            }
                            break;
                        case -2:
                            if (SysData.StypeIndependentOpen && AppUtilsClient.produceName.ToLower() == "a8")
                            {
                                msg = string.Format("分支机构[{0}]本月已经结存！\n\n如果你需要在本月做多次结存，请在本月名称栏输入不同的名称", Limit);
                            }
                            else
                            {
                                msg = "本月已经结存！\n\n如果你需要在本月做多次结存，请在本月名称栏输入不同的名称";
                            }
                            break;
                        case -4:
                            if (SysData.StypeIndependentOpen && AppUtilsClient.produceName.ToLower() == "a8")
                            {
                                msg = string.Format("分支机构[{0}]本月已经结存，请确认后重试", Limit);
                            }
                            else
                            {
                                msg = "本月已经结存，请确认后重试";
                            }
                            break;
                        // 0 is a normal finish; 1 also finishes but warns that receipt or payment
                        // bills remain unsettled in the period.
                        case 0:
                            msg = "月结存完成";
                            break;
                        case 1:
                            msg = "月结存完成\n\n温馨提示:当期存在未完成结算的收付款单";
                            break;
                        default:
                            msg = string.Format("月结存时发生未知错误，请确认后重试", status);
                            break;
                    }
                    // Whatever the status, last end and start date are replaced from lastEnd and
                    // thisStart in the result.
                    base.Form.lastEnd.Text = (string)result["lastEnd"];
                    base.Form.startDate.Text = (string)result["thisStart"];

                    ShowAlertMessage saCatalog = new ShowAlertMessage(0, "0", msg);
                    saCatalog.doShowMessageDelegateOkCancel(0, base.Form, true, false);
                }
                );
            }
             );
        }

        public void doDelete(object sender, EventArgs e)
        {
            // These values come from OnSTypeChanged; empty text means the branch has no closing
            // record to delete.
            string hStartDate = DateUtils.DateToStr(base.Form.hStartDate.Value);
            string hEndDate = DateUtils.DateToStr(base.Form.hEndDate.Value);

            UIUtils.CheckError(hStartDate == string.Empty || hEndDate == string.Empty, "系统还没有月结过，无法删除上次月结记录！");
            MessageBoxConfirm.ConfirmOk("上次月结\n\n              起始日期为：" + hStartDate +
                "\n\n              截止日期为：" + hEndDate + "\n\n您确定要删除上次月结的记录吗？", delegate()
                {
                    // The delete request sends only the branch id and shows a waiting notice with
                    // no text.
                    this.Service.ShowWaiting(this.Form, null);
                    IHashObject ho = new HashObject();
                    ho["stypeid"] = base.Form.SType.Value;//选中的分支机构
                    this.Service.DeleteMonthEnd(ho, delegate(IHashObject result)
                        {
                            int status = (int)result["result"];
                            string Limit = result.GetValue<string>("stypefullname", string.Empty);
                            string msg = string.Empty;
                            // -2 means no closing exists yet, -1 the system is not opened, 0 the
                            // latest closing was removed.
                            switch (status)
                            {
                                case -2:
                                    if (SysData.StypeIndependentOpen)
                                        msg = string.Format("分支机构[{0}]还未做过月结！\n", Limit);
                                    else
                                        msg = "系统还未做过月结！\n";
                                    break;
                                case -1:
                                    msg = "系统未开账，没有月结记录！\n";
                                    break;
                                case 0:
                                    msg = "已经成功删除最近一次月结记录！\n";
                                    break;
                                default:
                                    msg = "发生未知错误，请确认后重试！\n";
                                    break;
                            }

                            // The form is refreshed and the branch reset to all branches only
                            // after the user closes the message.
                            MessageBox.Show(msg, delegate()
                            {
                                base.Form.lastEnd.Text = (string)result["lastEnd"];
                                base.Form.startDate.Text = (string)result["thisStart"];

                                //考核--刷新页面
                                base.Form.Refresh();
                                base.Form.SType.Value = "00000";
                                base.Form.DataController.SetValue(base.Form.SType.DisplayField, "全部分支机构");
                            }
                            );
                        }
                        );
                }
             );
        }

        /// <summary>
        /// 分支机构变化后会去查询最近一次月结开始时间，结束时间，和明细记录
        /// </summary>
        internal void OnSTypeChanged(object sender, EventArgs e)
        {
            // Asks the service for the chosen branch's closing data; the fields are filled in the
            // callback.
            this.Service.GetMonthProc(base.Form.SType.Value.ToString(), delegate(IHashObject queryResult)
            {
                // endinfo feeds the current period fields, info feeds the latest closing dates
                // used by doDelete.
                IHashObject endInfo = queryResult.GetValue<IHashObject>("endinfo");
                IHashObject hinfo = queryResult.GetValue<IHashObject>("info");


                // The details become the grid source only if they are an IList, otherwise the
                // source is null.
                base.Form.grid.DataSource = queryResult["details"] as IList;
                base.Form.monthName.Text = queryResult.GetValue<string>("monthname");
                // A missing endinfo blanks the field; otherwise the date string is parsed and
                // shown as a short date in the current culture.
                base.Form.lastEnd.Text = endInfo == null ? string.Empty :
                    Convert.ToDateTime(endInfo.GetValue<string>("penddate")).ToShortDateString();
                base.Form.startDate.Text = endInfo == null ? string.Empty :
                    Convert.ToDateTime(endInfo.GetValue<string>("startdate")).ToShortDateString();
                // A missing info leaves hStartDate/hEndDate empty, which makes doDelete refuse to
                // delete.
                base.Form.hStartDate.Value = hinfo == null ? string.Empty :
                    Convert.ToDateTime(hinfo.GetValue<string>("startdate")).ToShortDateString();
                base.Form.hEndDate.Value = hinfo == null ? string.Empty :
                    Convert.ToDateTime(hinfo.GetValue<string>("enddate")).ToShortDateString();

            }
              );
        }
    }
}

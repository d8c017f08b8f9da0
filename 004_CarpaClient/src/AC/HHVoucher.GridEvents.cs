/*
 * Event handlers for a voucher entry form. Saving goes through a single service call. Function
 * keys open help, period settings, a calculator or printing, and the print interceptor decides
 * whether the report runs directly or only after a confirmed save. Ctrl+Del and Ins remove or
 * insert detail rows, and changing the voucher type or date can fetch a new flow number. Choosing
 * a summary or account in a row fills that row and may open an assist dialog, while switching rows
 * refreshes the footer assist labels and the debit/credit difference. Most methods share the
 * form's selectindex, which they treat as 1-based (indexing with selectindex - 1), plus
 * oldselectindex and the 0-based GridDataList, GridControls and rowEditList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Carpa;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaClient.Finance;
using CarpaClient.Other;
using CarpaServer.Proxy;
using CarpaServer.AC.Proxy;
using CarpaClient.AC;
using CarpaServer.AC;
using CarpaClient.Base;
using GraspControls;
namespace CarpaClient.AC
{
    public partial class HHVoucher : Form
    {
        #region["凭证构造事件"]
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public int DealData(string operateType, int vchcode, ref string message)
        {
            // The initial -1 is always replaced by the service result; a reply without a "result"
            // key reads as 0, which is not below zero and so is not reported as a failure.
            int val = -1;
            IHashObject param = new Carpa.Collections.HashObject();
            param["operatetype"] = operateType;
            param["vchcode"] = vchcode;
            param["operatorid"] = UserInfo.UserID;
            // LoginDate is parsed and reformatted as yyyy-MM-dd, so it must hold a parseable date
            // or DateTime.Parse throws.
            param["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
            // An empty retmsg is sent, but the failure text is read back from the "@retmsg" key of
            // the returned object, not from this one.
            param["retmsg"] = "";
            IHashObject ret = Service.OperateDocument(param);
            val = ret.GetValue<int>("result", 0);
            // Only a negative result fills message: with the server text if any, else the default
            // failure text. The raw result is returned either way.
            if (val < 0)
            {
                message = ret.GetValue<string>("@retmsg", "");
                message = message == "" ? "数据保存失败" : message;
            }
            return val;
        }
        #endregion

        #region["增删行操作"]
        public void DoKeyF1(object sender, EventArgs e)
        {
            this.doHelp(sender, e);
        }
        public void DoKeyF8(object sender, EventArgs e)
        {
            // The operation is refused when the rights check for item 1402 with Browse fails; only
            // then does it return before opening the period configuration.
            if (!LimitUtils.Limit(1402, OperatorLimit.Browse, 1))
            {
                return;
            }
            // The period configuration page opens as a modal action.
            PageAction action = new FPeriodConfigAction();
            action.ExecuteModal();
        }
        public void DoKeyF9(object sender, EventArgs e)
        {
            // The static IsCalcOpen flag allows only one calculator at a time; it is set after
            // Show and nothing here clears it.
            if (Calculator.IsCalcOpen == false)
            {
                Calculator cla = new Calculator();
                // The calculator is placed near the centre: half the host size minus fixed
                // offsets, e.g. a 1000 by 800 host gives 331.25 and 250.
                cla.HorizontalOffset = System.Windows.Application.Current.Host.Content.ActualWidth / 2 - 168.75;
                cla.VerticalOffset = System.Windows.Application.Current.Host.Content.ActualHeight / 2 - 150;
                cla.Show();
                Calculator.IsCalcOpen = true;
            }
        }
        public void DoKeyF11(object sender, EventArgs e)
        {
            // F11 raises the Print button's click, which leads into the report interceptor below.
            this.Print.DoClick();
        }
        /// <summary>
        /// When system option 46 is off, every report runs at once. When it is on, export and
        /// preview always run, and other actions on an editable voucher with unsaved changes
        /// require a confirmed save first.
        /// </summary>
        public void AskPrint(BusinessReportInterceptorCheckReportEventArgs e)
        {
            if (SysCon.GetSysCon(46))
            {
                if (e.ExecuteAction == ReportExecuteAction.ExportReport || e.ExecuteAction == ReportExecuteAction.PrintPreview)
                {
                    // AllowPrint is cleared before DoReport, so audited or reverse-audited
                    // vouchers can still be previewed or exported but not printed from there.
                    if (billOpenState == BillOpenState.Audit || billOpenState == BillOpenState.IAudit)    //当状态为已审或反审时，置不可打印
                    {
                        e.Sender.AllowPrint = false;
                    }
                    e.DoReport();
                }
                else
                {
                    // Audited, reverse-audited, query and history vouchers skip the save prompt
                    // and go straight to the report.
                    if (!(billOpenState == BillOpenState.Audit      //凭证状态：已审
                        || billOpenState == BillOpenState.IAudit  //凭证状态：反审
                        || billOpenState == BillOpenState.Query   //凭证状态：查询
                        || billOpenState == BillOpenState.History))//凭证状态：历史
                    {
                        if (billCurrState == BillCurrentState.Changed
                            || billCurrState == BillCurrentState.New)
                        {
                            string msg = "您确定要保存并打印吗？";
                            // The confirm is asynchronous; the method returns right after it, so
                            // the report is not run here a second time. The save receives e and
                            // the Print save mode to carry on the report.
                            GraspMessageBox.Confirm(msg, (ok) =>
                            {
                                if (!ok) return;
                                saveMenu = SaveEnmu.Print;
                                SaveBillData(BillSaveState.save, true, 0, e);
                            });
                            return;
                        }
                        else
                        {
                            e.DoReport();
                            // A vchcode of 0 with system option 21 on resets the form after the
                            // report, ready for a new voucher.
                            if (vchcode == 0 && SysCon.GetSysCon(21))
                            {
                                this.InitForm(false);//初始化表单
                            }

                        }
                    }
                    else
                    {
                        e.DoReport();
                        if (vchcode == 0 && SysCon.GetSysCon(21))
                        {
                            this.InitForm(false);//初始化表单
                        }
                    }
                }
            }
            else
            {
                e.DoReport();
            }
        }
        public void DoCtrlShiftN(object sender, EventArgs e)
        {
            this.doRight(sender, e);
        }
        public void DoCtrlShiftL(object sender, EventArgs e)
        {
            this.doLeft(sender, e);
        }
        /// <summary>
        /// Deletes the current detail row, then repairs editable flags and focus.
        /// </summary>
        public void DoKeyCtrlDel(object sender, EventArgs e)
        {
            // Converts to a 0-based row: selectindex 3 gives 2, while 0 or 1 both give 0.
            int selectRow = selectindex < 1 ? 0 : selectindex - 1;
            // Each early exit clears focusdName so a later deferred focus does not reuse a stale
            // control name.
            if (billOpenState == BillOpenState.Browse || gridisreadonly)//表示不可增删改行
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                return;
            }
            // The count comparison is evaluated first, so rowEditList is never indexed past its
            // end; a row flagged false cannot be deleted.
            if (selectRow > rowEditList.Count - 1 || rowEditList[selectRow] == false) //表示该行不可增删改行
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                return;
            }
            // The rights check is first made with 0 and, only when it fails, repeated with 1
            // before returning.
            if (!LimitUtils.Limit(1409, OperatorLimit.Modify, 0))
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                LimitUtils.Limit(1409, OperatorLimit.Modify, 1);
                return;
            }
            #region 还原数据
            ClearGridRows(selectRow);//清除后会取掉焦点
            // When DetailRowCount falls below 5 after the clear, one more blank UI row is created.
            if (DetailRowCount < 5)
            {
                this.CreateUIRow(-1);
            }
            // If no row is left editable, row 0 is made editable (or a flag is added to an empty
            // list), so the user always has a row to type into.
            bool isendrow = true;
            for (int i = 0; i < rowEditList.Count; i++)
            {
                if (rowEditList[i])
                {
                    isendrow = false;
                    break;
                }
            }

            if (isendrow)
            {
                if (rowEditList.Count > 0)
                {
                    rowEditList[0] = true;
                }
                else
                {
                    rowEditList.Add(true);
                }
            }
            // Enabled states are reapplied only after the flags are fixed.
            this.SetBLEnabled();
            #endregion
            // Focus and grid refresh are deferred through the dispatcher, so they run after the
            // current UI work; selectindex is read when the action runs.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.SetFocus(selectindex > 1 ? selectindex - 1 : 0, focusdName);//设置单元行焦点
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                this.DisGridRow();
            }));
        }
        /// <summary>
        /// Inserts a blank editable row at the current position, under the same mode, flag and
        /// rights checks as Ctrl+Del.
        /// </summary>
        public void DoKeyIns(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.Browse || gridisreadonly)//表示不可增删改行
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                return;
            }
            // Only the upper bound is tested before indexing rowEditList with selectindex - 1, and
            // the target row must be editable.
            if (selectindex > rowEditList.Count || rowEditList[selectindex - 1] == false) //表示该行不可增删改行
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                return;
            }
            #region 靠前判断权限
            if (!LimitUtils.Limit(1409, OperatorLimit.Modify, 0))
            {
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                LimitUtils.Limit(1409, OperatorLimit.Modify, 1);
                return;
            }
            #endregion
            // The tag updates, the new UI row and the flag insert all use the same 0-based
            // position, which keeps rowEditList parallel to the UI rows.
            changeTag(0, selectindex > 0 ? selectindex - 1 : 0); changeTag(1, selectindex > 0 ? selectindex - 1 : 0);
            CreateUIRow(selectindex > 0 ? selectindex - 1 : 0);
            // The inserted row is always editable.
            rowEditList.Insert(selectindex < 1 ? 0 : selectindex - 1, true);
            this.SetBLEnabled();
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                //设置单元行焦点
                this.SetFocus(selectindex - 1, focusdName);
                focusdName = ""; //删除后将焦点指向哪一个控件，设默认为 ""
                this.DisGridRow();
            }));
        }
        #endregion

        #region["菜单栏的点击事件"]
        /// <summary>
        /// Changing the voucher character updates the title and record type; only an unsaved
        /// voucher (vchcode 0) gets a new flow number for the new type and the bill date.
        /// </summary>
        private void cbxVoucherChrChange(object sender, EventArgs e)
        {
            thTitle.Text = this.GetVoucherTypeFullName(cbxVoucherChr.Text);
            ndxRec.voucherType = this.GetVoucherType(cbxVoucherChr.Text);
            if (vchcode == 0)
            {
                IHashObject param = new Carpa.Collections.HashObject();
                param["vouchertype"] = ndxRec.voucherType;
                // BillDate.Text must parse as a date here or DateTime.Parse throws.
                param["date"] = DateTime.Parse(BillDate.Text).ToString("yyyy-MM-dd");
                param["vchcode"] = vchcode;
                FlowNo.Text = Service.GetVoucherFlowNo(param);
            }
        }

        /// <summary>
        /// A new flow number is requested only when the bill date moves into another accounting
        /// year or period.
        /// </summary>
        private void BillDate_Change(object sender, EventArgs e)
        {
            if (BillDate.Text == "")
            {
                return;
            }
            // oldDate still at DateTime's default (0001-01-01) means no earlier date, so the first
            // change only records the date.
            if (oldDate != BillDate.Date.Value.Date
                && oldDate.ToString("yyyy-MM-dd") != "0001-01-01")
            {
                IHashObject param;
                IHashObject ret1, ret2;

                // GetYearPeriod is given a date under the key "data", and year and period are read
                // back from the same object after the call.
                ret1 = new Carpa.Collections.HashObject();
                ret1["data"] = oldDate.ToString("yyyy-MM-dd");
                ret1["year"] = "";
                ret1["period"] = 0;
                Service.GetYearPeriod(ret1);

                ret2 = new Carpa.Collections.HashObject();
                ret2["data"] = BillDate.Date.Value.Date.ToString("yyyy-MM-dd");
                ret2["year"] = "";
                ret2["period"] = 0;
                Service.GetYearPeriod(ret2);

                // Renumbering happens when year or period differ, or when the new date resolves to
                // an empty year or period 0.
                if (ret1.GetValue<string>("year", "") != ret2.GetValue<string>("year", "")
                    || ret1.GetValue<int>("period", 0) != ret2.GetValue<int>("period", 0)
                    || ret2.GetValue<string>("year", "") == "" || ret2.GetValue<int>("period", 0) == 0)
                {
                    param = new Carpa.Collections.HashObject();
                    param["vouchertype"] = ndxRec.voucherType;
                    param["date"] = DateTime.Parse(this.BillDate.Text).ToString("yyyy-MM-dd");
                    param["vchcode"] = vchcode;
                    FlowNo.Text = Service.GetVoucherFlowNo(param);
                }
            }
            // oldDate is updated on every non-empty change, so the next comparison uses this date.
            oldDate = BillDate.Date.Value.Date;
        }
        #endregion

        #region 科目选择器
        /// <summary>
        /// Handles a pick from a row selector: "fmtype" fills the summary cell, and "ftype" sets
        /// the account and may open the assist dialog. Nothing happens on an empty list, and only
        /// the first item is used.
        /// </summary>
        internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count > 0)
            {
                IHashObject row = GridDataList[selectindex - 1] as IHashObject;
                //获取科目 当前构成集合
                IHashObject wt = list[0];
                // Each GridControls entry maps a column name to a Border whose HPanel holds the
                // selector at Items[0] and a display label at Items[1]; the handlers toggle
                // between the two.
                IHashObject compobj = GridControls[selectindex - 1];
                //获取摘要控件
                Galbenia.Windows.Controls.Label lbl = ((((System.Windows.Controls.Border)compobj["comment"]).Child as HPanel).Items[1]) as Galbenia.Windows.Controls.Label;
                GraspXWSelectorEdit selector = ((((System.Windows.Controls.Border)compobj["comment"]).Child as HPanel).Items[0]) as GraspXWSelectorEdit;

                //获取经手人控件
                Galbenia.Windows.Controls.Label lbl2 = ((((System.Windows.Controls.Border)compobj["usercode_name"]).Child as HPanel).Items[1]) as Galbenia.Windows.Controls.Label;
                GraspXWSelectorEdit selector2 = ((((System.Windows.Controls.Border)compobj["usercode_name"]).Child as HPanel).Items[0]) as GraspXWSelectorEdit;
                //判断选择类型 
                if (edit.TypeName == "fmtype") //选择高级摘要
                {
                    // The summary selector is hidden and its text shown in the label, which gets a
                    // run of spaces when the text is empty.
                    selector.Text = wt.GetValue<string>("fmfullname");
                    selector.Visibility = System.Windows.Visibility.Collapsed;
                    lbl.Visibility = System.Windows.Visibility.Visible;
                    if (!string.IsNullOrEmpty(selector.Text))
                    {
                        lbl.Text = selector.Text;
                    }
                    else
                    {
                        lbl.Text = "                      ";
                    }
                    // The summary is stored in the row data, and the row's account selector is
                    // switched back to edit mode and focused.
                    if (selectindex >= 1)
                    {
                        (GridDataList[selectindex - 1] as IHashObject)["fmfullname"] = selector.Text;
                    }
                    lbl2.Visibility = System.Windows.Visibility.Collapsed;
                    selector2.Visibility = System.Windows.Visibility.Visible;
                    selector2.Focus(true);//设置控件焦点
                    return;
                }

                // Account pick: this path checks stock accounts, records the account and fills the
                // footer.
                if (edit.TypeName == "ftype")
                {
                    string ftypeid = wt.GetValue<string>("ftypeid");
                    string ffullname = wt.GetValue<string>("ffullname");
                    //判断科目是否是存货科目,如果是不让选择
                    object value = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", ftypeid, "isstock");
                    // With system option 72 on, a stock account is refused; the message callback
                    // returns focus to the row's account cell, and the row data is left unchanged.
                    if (value.ToString() == "1" && SysCon.GetSysCon(72))
                    {
                        string info = "系统设置不能使用存货类科目！";
                        GraspMessageBox.Show(info, () => { this.SetFocus(selectindex - 1, "usercode"); });
                        return;
                    }

                    ReportCommon.SetSelectorEdit(edit, ftypeid, ffullname);

                    // The previous account id is kept to decide below whether the footer must be
                    // cleared.
                    string ftypeID = row.GetValue<string>("ftypeid", "");//记录选择之前的科目ID
                    //将选择信息填入数据行中（科目集合）
                    (row)["ftypeid"] = ftypeid;
                    (row)["ffullname"] = ffullname;
                    (row)["fadc"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", ftypeid, "fdc");


                    // The first record of the account details, together with the id, decides
                    // through IsAssist whether the assist dialog opens.
                    IList val1 = Service.GetVoucherTypeData("FTYPE_INFO_ONE", ftypeid, "", "");

                    if (IsAssist(ftypeid, val1[0] as IHashObject))
                    {
                        // Reselecting the same account keeps the footer values; another account
                        // clears them.
                        if (ftypeID != ftypeid)//判断是否是同一科目，如果是，不清除表尾的值
                        {
                            ClearFooter();      //清除表尾数据
                        }

                        string id = wt.GetValue<string>("ftypeid", "");
                        IHashObject param = new Carpa.Collections.HashObject();
                        //加入打开的类型
                        param["specobj"] = "";
                        param["rowedit"] = 0;
                        param["rowedit"] = 1;
                        if (param.GetValue<int>("rowedit", 0) == 0 && FSaveButton == true)
                        {
                            param["rowedit"] = 1;
                        }
                        //由于框架会把科目往后附加 条件，所有要根据ftypeid来判断是否刷新数据
                        param["ftypeid"] = id;

                        if (id == ftypeid)
                        {
                            // The assist values carried by the selected item are passed to the
                            // dialog as its initial values; otherwise they are sent blank.
                            param["btypeid"] = wt.GetValue<string>("btypeid", "");
                            param["dtypeid"] = wt.GetValue<string>("dtypeid", "");
                            param["etypeid"] = wt.GetValue<string>("etypeid", "");
                            param["stypeid"] = wt.GetValue<string>("stypeid", "");
                            param["ticket"] = wt.GetValue<string>("ticket", "");
                            param["ticketdate"] = wt.GetValue<string>("ticketdate", "");
                        }
                        else
                        {
                            param["btypeid"] = "";
                            param["dtypeid"] = "";
                            param["etypeid"] = "";
                            param["stypeid"] = "";
                            param["ticket"] = "";
                            param["ticketdate"] = "";
                        }

                        // The dialog opens modally, and its Closed handler copies the dialog's
                        // PageParams back into the current row and the footer.
                        VoucherAssistAction action = new VoucherAssistAction();
                        action.PageParams = param;
                        action.ExecuteModal();
                        (action).Form.Closed += new EventHandler((object csender, EventArgs ce) =>
                        {
                            // The handler reads selectindex at close time, and reassigns row and
                            // param, rather than using the values from when the dialog opened.
                            int index = selectindex - 1;
                            if (index < 0)
                            {
                                return;
                            }
                            row = (GridDataList[index] as IHashObject);
                            param = action.PageParams;
                            string btypeid = param.GetValue<string>("btypeid", "");
                            (row)["btypeid"] = btypeid;
                            // Each assist id is shown as its full name from the base-info cache,
                            // and an empty id shows empty text.
                            btype.Text = string.IsNullOrEmpty(btypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();

                            //业务员
                            string etypeid = param.GetValue<string>("etypeid", "");
                            (row)["etypeid"] = etypeid;
                            etype.Text = string.IsNullOrEmpty(etypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();

                            //项目
                            string dtypeid = param.GetValue<string>("dtypeid", "");
                            (row)["dtypeid"] = dtypeid;
                            dtype.Text = string.IsNullOrEmpty(dtypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString();

                            //单据类型
                            string stypeid = param.GetValue<string>("stypeid", "");
                            (row)["stypeid"] = stypeid;
                            string stype = string.IsNullOrEmpty(stypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("stype", stypeid, "sfullname").ToString();
                            string ticket = param.GetValue<string>("ticket", "");
                            (row)["ticket"] = ticket;
                            // Long tickets are cut to 15 characters plus "...", e.g. a
                            // 20-character ticket shows its first 15. A known document type is
                            // prefixed with a colon.
                            string shortTicket = ticket.Length > 15 ? ticket.Substring(0, 15) + "..." : ticket;
                            this.ticket.Text = stype == "" ? shortTicket : stype + ":" + shortTicket;
                            this.ticket.TextColor = "blue";

                            string ticketdate = param.GetValue<string>("ticketdate", "");
                            (row)["ticketdate"] = ticketdate;
                            // The ticket date is stored as returned but shown reformatted as
                            // yyyy-MM-dd.
                            this.ticketdate.Text = ticketdate == "" ? "" : DateTime.Parse(ticketdate).ToString("yyyy-MM-dd");



                            //鼠标直接定位到借方金额 start
                            (FindLendOrLoanContrl("bt1", -1)).isFirstFocus = true;
                            (FindLendOrLoanContrl("bt1", -1)).Focus();
                            // When the current row is the last tracked one, a new editable flag is
                            // added, and from row 5 on a new UI row as well. For example,
                            // selectindex 5 with 5 flags adds a flag and a sixth row.
                            if (selectindex >= rowEditList.Count)
                            {
                                rowEditList.Add(true);
                                if (selectindex >= 5)
                                {
                                    CreateUIRow(-1);
                                }
                                this.SetBLEnabled();
                                this.DisGridRow();
                            }
                            //鼠标直接定位到借方金额 end
                            #region div切换tab键
                            CashMoneyData.Value = null;
                            #endregion
                            // The account cell returns to display mode, showing the account's user
                            // code and its full path name, with the hint holding the same text.
                            selector2.Visibility = System.Windows.Visibility.Collapsed;
                            lbl2.Visibility = System.Windows.Visibility.Visible;
                            if (!string.IsNullOrEmpty(selector2.Text))
                            {
                                string usercode = selector2.Value.ToString();
                                lbl2.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", usercode, "fusercode").ToString()
                                + " " + VoucherHelp.GetFFullNameArrow(usercode);
                                lbl2.Hint = lbl2.Text;
                            }
                            else
                            {
                                lbl2.Text = "                    ";
                            }
                        });
                    }
                    else
                    {
                        // An account without assist always clears the footer, then does the same
                        // focus and row growth as the dialog path, but at once.
                        ClearFooter();      //清除表尾数据
                        //鼠标直接定位到借方金额 start
                        (FindLendOrLoanContrl("bt1", -1)).isFirstFocus = true;
                        (FindLendOrLoanContrl("bt1", -1)).Focus();
                        if (selectindex >= rowEditList.Count)
                        {
                            rowEditList.Add(true);
                            if (selectindex >= 5)
                            {
                                CreateUIRow(-1);
                            }
                            this.SetBLEnabled();
                            this.DisGridRow();
                        }
                        //鼠标直接定位到借方金额 end
                        #region div切换tab键
                        CashMoneyData.Value = null;
                        #endregion
                        #region 控制经手人

                        selector2.Visibility = System.Windows.Visibility.Collapsed;
                        lbl2.Visibility = System.Windows.Visibility.Visible;
                        if (!string.IsNullOrEmpty(selector2.Text))
                        {
                            string usercode = selector2.Value.ToString();
                            lbl2.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", usercode, "fusercode").ToString()
                                + " " + VoucherHelp.GetFFullNameArrow(usercode);
                            lbl2.Hint = lbl2.Text;
                        }
                        else
                        {
                            lbl2.Text = "                    ";
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion

        #region  单元行 切换行处理 前、后
        /// <summary>
        /// Runs only when the selection really moved away from oldselectindex.
        /// </summary>
        public void GridRowSelected(IHashObject row)
        {
            if (oldselectindex != selectindex)
            {
                // The difference is computed with the newly selected row's amount controls, since
                // the -1 index means the current row.
                GetLendOrLoanPriceTotal(FindLendOrLoanContrl("bt1", -1), FindLendOrLoanContrl("bt2", -1)); //计算表头差额
                // Coming from a real earlier row that is still inside GridDataList, the row
                // argument is replaced by the current row's data before the refresh.
                if (oldselectindex != 0 && GridDataList.Count > oldselectindex)
                {
                    row = GridDataList[oldselectindex - 1] as HashObject; //记录旧行
                    BLTotalControl debitAmountControl = FindLendOrLoanContrl("bt1", oldselectindex);
                    BLTotalControl creditAmountControl = FindLendOrLoanContrl("bt2", oldselectindex);
                    string debitAmount = debitAmountControl.Value != null ? debitAmountControl.Value.ToString() : "";
                    string creditAmount = creditAmountControl.Value != null ? creditAmountControl.Value.ToString() : "";

                    isSelectOldColumn = false;
                    row = GridDataList[selectindex - 1] as HashObject;  //记录现行
                    SelectedRowDataChanges(row);
                    return;
                }
                isSelectOldColumn = false;
                //刷新界面
                SelectedRowDataChanges(row);
            }
        }
        /// <summary>
        /// 选择行改变
        /// </summary>
        /// <param name="row"></param>
        private void SelectedRowDataChanges(IHashObject row)
        {
            //当行切换后刷新科目辅助信息
            this.RefreshShowAssist(row);
            // oldselectindex is updated after the assist refresh, so the next call compares
            // against this row.
            oldselectindex = selectindex;
            this.DisGridRow();
        }

        /// <summary>
        /// 根据行，刷新显示科目状态信息
        /// </summary>
        /// <param name="row"></param>
        public void RefreshShowAssist(IHashObject row)
        {
            //单位
            string btypeid = row.GetValue<string>("btypeid", "");
            // Fills the footer labels with the same cache lookups as the dialog close handler, but
            // only reads the row and never writes it.
            btype.Text = string.IsNullOrEmpty(btypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();

            //业务员
            string etypeid = row.GetValue<string>("etypeid", "");
            etype.Text = string.IsNullOrEmpty(etypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();

            //项目
            string dtypeid = row.GetValue<string>("dtypeid", "");
            dtype.Text = string.IsNullOrEmpty(dtypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString();

            //单据类型
            string stypeid = row.GetValue<string>("stypeid", "");
            string stype = string.IsNullOrEmpty(stypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("stype", stypeid, "sfullname").ToString();
            string ticket = row.GetValue<string>("ticket", "");
            string shortTicket = ticket.Length > 15 ? ticket.Substring(0, 15) + "..." : ticket;
            this.ticket.Text = stype == "" ? shortTicket : stype + ":" + shortTicket;
            this.ticket.TextColor = "blue";

            string ticketdate = row.GetValue<string>("ticketdate", "");
            // Trim makes a whitespace-only date show blank instead of reaching DateTime.Parse.
            this.ticketdate.Text = ticketdate.Trim() == "" ? "" : DateTime.Parse(ticketdate).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Each footer label click opens the assist view under its own name.
        /// </summary>
        private void ticket_Click(object sender, EventArgs e)
        {
            this.OpenAssist("Ticket");
        }

        private void etype_Click(object sender, EventArgs e)
        {
            this.OpenAssist("Etype");
        }

        private void dtype_Click(object sender, EventArgs e)
        {
            this.OpenAssist("Dtype");
        }

        private void btype_Click(object sender, EventArgs e)
        {
            this.OpenAssist("Btype");
        }

        private void ticketdate_Click(object sender, EventArgs e)
        {
            this.OpenAssist("TicketDate");
        }
        #endregion

        /// <summary>
        /// Takes the debit and credit totals minus this row's amounts, marks the larger side as
        /// Lend, otherwise Loan (ties give Loan), and stores the absolute difference. Example:
        /// totals 500 and 300 with a row debit of 100 give 400 against 300, so Lend with 100. Null
        /// values count as 0.
        /// </summary>
        private void GetLendOrLoanPriceTotal(BLTotalControl bt1, BLTotalControl bt2)
        {
            decimal summoney1 = Convert.ToDecimal(SumTotalA.Value == null ? 0 : SumTotalA.Value);//借
            decimal summoney2 = Convert.ToDecimal(SumTotalR.Value == null ? 0 : SumTotalR.Value);//贷
            decimal price1 = Convert.ToDecimal(bt1.Value == null ? 0 : bt1.Value);//借
            decimal price2 = Convert.ToDecimal(bt2.Value == null ? 0 : bt2.Value);//贷
            decimal? amt = 0;
            summoney1 -= price1;
            summoney2 -= price2;
            //大者标识
            if (summoney1 > summoney2)
            {
                property.ELendOrLoanType = ELendOrLoan.Lend;
            }
            else
            {
                property.ELendOrLoanType = ELendOrLoan.Loan;
            }
            amt = Math.Abs(summoney1 - summoney2);
            property.LendOrLoanPriceTotal = Convert.ToDecimal(amt == null ? 0 : amt);
            // Both controls receive the same property object, so they share one difference value.
            bt1.property = property;
            bt2.property = property;
        }


        /// <summary>
        /// An fdac of -1 focuses the credit amount, and any other value focuses the debit amount.
        /// </summary>
        private void AfterSelectFocused(int fdac)
        {
            string name = "bt1"; //借方
            if (fdac == -1)
                name = "bt2";//贷方
            //当焦点状态为借时将焦点放在借方金额上停止完毕
            BLTotalControl ctrl = FindLendOrLoanContrl(name, -1);
            ctrl.isFirstFocus = true;
            ctrl.Focus();
        }

        #region——辅助信息查找文本框——
        /// <summary>
        /// Returns the named amount control of a row. An explicit index is 1-based like
        /// selectindex, and -1 means the current row. Below 1 it returns a new unattached control
        /// instead of null.
        /// </summary>
        private BLTotalControl FindLendOrLoanContrl(string ctrlName, int _selecteindex = -1)
        {
            if (_selecteindex == -1)
            {
                _selecteindex = selectindex;
            }
            BLTotalControl val = new BLTotalControl();
            if (_selecteindex >= 1)
            {
                IHashObject obj2 = GridControls[_selecteindex - 1] as HashObject;
                val = (((obj2[ctrlName]) as System.Windows.Controls.Border).Child as HPanel).Items[0] as BLTotalControl;
            }
            return val;
        }

        private GraspXWSelectorEdit FindSelectorContrl(string ctrlName, int _selecteindex = -1)
        {
            if (_selecteindex == -1)
            {
                _selecteindex = selectindex;
            }
            GraspXWSelectorEdit selector = new GraspXWSelectorEdit();
            if (_selecteindex >= 1)
            {
                // The "usercode" column lives under the "usercode_name" key; the same index rules
                // as the amount lookup apply.
                ctrlName = ctrlName == "usercode" ? "usercode_name" : ctrlName;
                IHashObject obj2 = GridControls[_selecteindex - 1] as HashObject;
                selector = (((obj2[ctrlName]) as System.Windows.Controls.Border).Child as HPanel).Items[0] as GraspXWSelectorEdit;
            }
            return selector;
        }
        #endregion
    }
}

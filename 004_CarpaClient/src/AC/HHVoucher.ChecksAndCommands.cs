/*
 * Validates, saves and pages through accounting vouchers in the HHVoucher entry form, and feeds
 * its print reports. Before a save, CheckData calls SetFormToObj, which uses GetDetails to copy
 * the totals, the voucher type and the filtered grid rows into ndxRec and FormData["details"].
 * SaveToDraft then sends all of that to the service in one call. When a check needs the user's
 * answer, CheckData returns false at once and lets the dialog callback adjust state and call
 * SaveBillData again. The audit, sign and post handlers run DealData on a saved voucher, reload it
 * and write a log entry. The closing and paging handlers set saveMenu and route through
 * SaveBillData whenever the grid holds data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient.Utils;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient;
using CarpaClient.BillRunner;
using CarpaClient.Controls;
using CarpaClient.Report;
using SelneFen.Report;

namespace CarpaClient.AC
{
    /// <summary>
    /// 凭证录入用表
    /// </summary>
    public partial class HHVoucher : Form
    {
        #region saveCheck

        /// <summary>
        /// Sends the header (from ndxRec and the form controls) and the detail rows (from
        /// FormData["details"]) to Service.SaveDraftData in one call, then reads the header result
        /// "ndxresult" and the detail result "dlyresult" from the reply. FormData["details"] must
        /// already be filled, which SetFormToObj does. dealmode is "A" when vchcode is 0 and "M"
        /// otherwise, so a voucher with vchcode 0 is sent as "A" with vchcode 0.
        /// </summary>
        public bool SaveToDraft()
        {
            int result = -1;
            string retmsg = "";
            int retvchcode = vchcode;
            IHashObject pm = new HashObject();
            pm["operatorid"] = UserInfo.UserID;
            pm["dealmode"] = (vchcode == 0) ? "A" : "M";
            pm["retmsg"] = "";
            pm["retvchcode"] = 0;
            pm["vchcode"] = vchcode;
            pm["date"] = ((DateEdit)this.BillDate).Date.Value.ToString("yyyy-MM-dd");
            pm["vouchertype"] = ndxRec.voucherType;
            pm["voucherchr"] = this.cbxVoucherChr.Text;
            // int.Parse throws FormatException when the flow number or attachment count text is
            // empty or not an integer, before anything is sent.
            pm["flowno"] = int.Parse(this.FlowNo.Text);
            pm["attachcount"] = int.Parse(this.AttachfileCount.Text);
            pm["comment"] = this.FComment.Text;
            pm["redword"] = ndxRec.redWord;
            pm["redold"] = ndxRec.redOld;
            pm["iserror"] = ndxRec.isError;
            pm["chargeid"] = ndxRec.chargeID;
            pm["auditid"] = ndxRec.auditID;
            pm["cashid"] = ndxRec.cashID;
            pm["etypeid"] = ndxRec.etypeID;
            pm["errmanid"] = ndxRec.errManID;
            // The totals are held as double in ndxRec and are cast to decimal here for
            // FormatData.FormatTotal. SetFormToObj fills them from SumTotalA and SumTotalR.
            pm["debittotal"] = FormatData.FormatTotal((decimal)ndxRec.dEBITTOTAL);
            pm["credittotal"] = FormatData.FormatTotal((decimal)ndxRec.cREDITTOTAL);
            pm["uniqueid"] = ndxRec.uniqueID;
            pm["menid"] = ndxRec.menID;
            pm["fyear"] = ndxRec.fYear;
            pm["fperiod"] = ndxRec.fPeriod;
            pm["redoldvchcode"] = ndxRec.redOldVchcode;
            pm["fromvchcode"] = ndxRec.fromVchcode;
            pm["fromvchtype"] = ndxRec.fromVchtype;
            pm["ischarged"] = ndxRec.isCharged;
            pm["isprofitloss"] = ndxRec.isProfitloss;
            pm["details"] = FormData["details"];

            IHashObject retdata = Service.SaveDraftData(pm);

            //保存表头数据
            int retcode = retdata.GetValue<int>("ndxresult", 0);
            // Any negative header result is an error. -999 means the server returned its own text
            // in "@retmsg"; every other negative code shows a fixed message.
            if (retcode < 0)
            {
                if (retcode == -999)
                {
                    retmsg = retdata.GetValue<string>("@retmsg", "");
                    UIUtils.CheckError(true, retmsg);
                }
                else
                {
                    retmsg = "保存失败，可能已经被过账或删除！";
                    UIUtils.CheckError(true, retmsg);
                }
                result = retcode;
            }

            //保存明细账
            retvchcode = retdata.GetValue<int>("@retvchcode", 0);
            // The returned "@retvchcode" is read before this detail result. That lets the cleanup
            // below find a header the server created even though its details failed.
            int dtlresult = retdata.GetValue<int>("dlyresult", 0);
            if (dtlresult < 0)
            {
                //清除脏凭证
                if (pm.GetValue<string>("dealmode", "A") == "A" && pm.GetValue<int>("vchcode", 0) == 0 && retvchcode > 0)
                {
                    Service.DeleteSaveBill(retvchcode);
                    retvchcode = 0;
                }
                if (dtlresult == -999)
                {
                    retmsg = retdata.GetValue<string>("@retmsg", "");
                    UIUtils.CheckError(true, retmsg);
                }
                else
                {
                    retmsg = "明细数据保存失败";
                    UIUtils.CheckError(true, retmsg);
                }
                result = dtlresult;
            }
            // The return value is taken from retvchcode alone: true when it is 0 or more. vchcode
            // takes the same value, so the next save goes out as "M" whenever it is non-zero.
            result = retvchcode;
            vchcode = retvchcode;
            return result >= 0;
        }
        /// <summary>
        /// 保存前校验数据
        /// </summary>
        /// <param name="isPrint">是否进行打印</param>
        public bool CheckData(bool isPrint, int temp = 0)
        {
            //校验
            string str = "";
            // Focus goes to VaildataSave, when it is enabled, before SetFormToObj reads the grid
            // and totals.
            if (this.VaildataSave.IsEnabled)
            {
                this.VaildataSave.Focus();
            }
            SetFormToObj();

            // ndxRec.ctlCashrun records whether the server holds cash-flow allocation data for
            // this voucher. The form field this.ctlCashrun becomes true only after the user
            // accepts losing that data, so the confirmation is shown once per form.
            this.ndxRec.ctlCashrun = this.Service.IsExistCashrunFNdx(this.vchcode);
            // This is a text test, so only "" and "0" are caught here. For example, "00" passes
            // this test.
            if (this.FlowNo.Text == "" || this.FlowNo.Text == "0")
            {
                str = "字号不能为空或零！";
                this.FlowNo.Focus();
                UIUtils.CheckError(true, str);
            }
            if (ndxRec.ctlCashrun && !this.ctlCashrun)
            {
                GraspMessageBox.Confirm("保存将删除凭证流量分配数据，是否继续？", delegate(bool OK)
                {
                    if (OK) 
                    { 
                        this.ctlCashrun = true;
                        this.SaveBillData(billSaveState, isPrint, temp);
                    }
                });
                return false;
            }

            HashObject pm = new HashObject();
            pm["vouchertype"] = ndxRec.voucherType;
            pm["date"] = DateTime.Parse(this.BillDate.Text).ToString("yyyy-MM-dd");
            pm["flowno"] = this.FlowNo.Value;
            pm["vchcode"] = vchcode;
            // Service.CheckVoucherFlowNo returns true when this type, date and number are already
            // in use. On OK, GetVoucherFlowNo supplies a new number for the same type, date and
            // vchcode, and the save starts over.
            if (Service.CheckVoucherFlowNo(pm)) 
            {
                GraspMessageBox.Confirm("此凭证字号已被使用，需要生成新字号才能保存，是否继续？", delegate(bool OK)
                {
                    if (OK)
                    {
                        IHashObject pm1 = new HashObject();
                        pm1["vouchertype"] = ndxRec.voucherType;
                        pm1["date"] = DateTime.Parse(this.BillDate.Text).ToString("yyyy-MM-dd");
                        pm1["vchcode"] = vchcode;
                        this.FlowNo.Text = Service.GetVoucherFlowNo(pm1);
                        this.SaveBillData(billSaveState, isPrint, temp);
                    }
                });
                return false;
            }

            bool checkResult = false;
            bool isProfit = false;
            bool isProfitLoss = false;
            // Rows come from GetDetails. A row is checked only when it has a subject, a summary or
            // a non-zero amount. Checks run in this order: missing subject, both amounts zero,
            // debit outside SysMin..SysMax, credit outside that range. The first failure shows its
            // message, focuses the cell and returns false.
            foreach (IHashObject row in (IList)((IDictionary<string, object>)FormData)["details"])
            {
                if (!string.IsNullOrEmpty(row.GetValue<string>("ftypeid", "")) || !string.IsNullOrEmpty(row.GetValue<string>("fmfullname", "")) || row.GetValue<double>("lendprice", 0) != 0 || row.GetValue<double>("loanprice", 0) != 0)
                {
                    if (string.IsNullOrEmpty(row.GetValue<string>("ftypeid", "")))
                    {
                        {
                            // __rowIndex is the 1-based grid position set by GetDetails. For
                            // __rowIndex 3, the message names row 3 and SetFocus gets index 2.
                            int rowIndex = row.GetValue<int>("__rowIndex", 0) - 1;
                            str = string.Format("第{0}行没有录入科目，不能保存", rowIndex + 1);
                            GraspMessageBox.Show(str,
                                delegate ()
                            {
                                this.SetFocus(rowIndex, "usercode");
                            });
                            return false;
                        }
                    }
                    if (row.GetValue<double>("lendprice", 0) == 0 && row.GetValue<double>("loanprice", 0) == 0)
                    {
                        {
                            int rowIndex2 = row.GetValue<int>("__rowIndex", 0) - 1;
                            str = string.Format("第{0}行借贷方无数据，不能保存", rowIndex2 + 1);
                            GraspMessageBox.Show(str,
                                delegate ()
                                {
                                    this.SetFocus(rowIndex2, "bt1");
                                });
                        }
                        return false;
                    }
                    // Both bounds are inclusive. An amount equal to SysMax or SysMin passes.
                    if ((row.GetValue<double>("lendprice", 0) > this.SysMax) || (row.GetValue<double>("lendprice", 0) < this.SysMin))
                    {
                        {
                            int rowIndex3 = row.GetValue<int>("__rowIndex", 0) - 1;
                            str = string.Format("第{0}行借方金额超过允许的值，不能保存", rowIndex3 + 1);
                            GraspMessageBox.Show(str,
                                delegate()
                                {
                                    this.SetFocus(rowIndex3, "bt1");
                                });
                        }
                        return false;
                    }
                    if ((row.GetValue<double>("loanprice", 0) > this.SysMax) || (row.GetValue<double>("loanprice", 0) < this.SysMin))
                    {
                        {
                            int rowIndex4 = row.GetValue<int>("__rowIndex", 0) - 1;
                            str = string.Format("第{0}行贷方金额超过允许的值，不能保存", rowIndex4 + 1);
                            GraspMessageBox.Show(str,
                                delegate()
                                {
                                    this.SetFocus(rowIndex4, "bt2");
                                });
                        }
                        return false;
                    }
                    // Classification runs only for vouchers not yet flagged as profit-loss. Once a
                    // flag is true its checker is no longer called, so each flag means that at
                    // least one row matched.
                    if (this.ndxRec.isProfitloss == 0)
                    {
                        if (!isProfit)
                        {
                            isProfit = this.IsProfit(row.GetValue<string>("ftypeid", ""), this.AcPeriodSystem);
                        }
                        if (!isProfitLoss)
                        {
                            isProfitLoss = this.IsProfitLoss(row.GetValue<string>("ftypeid", ""), this.AcPeriodSystem);
                        }
                    }
                    checkResult = true;
                }
            }
            // This is reached when every row lacked a subject, a summary and an amount, or when
            // GetDetails returned no rows.
            if (!checkResult)
            {
                str = string.Format("表格无有效数据", new object[0]);
                UIUtils.CheckError(true, str);
            }
            // The displayed totals are compared as decimals, so amounts formatted differently but
            // equal in value still match. Convert.ToDecimal turns a null into 0.
            if (Convert.ToDecimal(SumTotalA.Value) != Convert.ToDecimal(SumTotalR.Value))
            {
                str = string.Format("借贷方不等，不能保存");
                UIUtils.CheckError(true, str);
            }

            if (this.ndxRec.isProfitloss == 0)
            {
                // The question is asked only when the rows hold both kinds of subject. On OK the
                // voucher is flagged with isProfitloss = 1 and saved again. If the user declines,
                // the flag stays 0, CheckData returns false and no save follows.
                if (isProfit && isProfitLoss)
                {
                    GraspMessageBox.Confirm("该凭证包含“本年利润/未分配利润”及损益类科目，是否作为结转损益凭证？", delegate(bool OK)
                    {
                        if (OK)
                        {
                            ndxRec.isProfitloss = 1;
                            this.SaveBillData(billSaveState, isPrint, temp);
                        }
                    });
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 是否科目是“本年利润/未分配利润”科目
        /// </summary>
        /// <param name="ftypeid">科目流水</param>
        /// <param name="AcPeriodSystem">账套周期体系</param>
        /// <returns>是ture，不是false</returns>
        public bool IsProfit(string ftypeid, int AcPeriodSystem)
        {
            if (AcPeriodSystem == 1)
            {
                string a = ftypeid.Length >= 10 ? ftypeid.Substring(0, 10) : "";
                if (a == "0000300004" || a == "0000300005")
                {
                    return true;
                }
            }
            else if (AcPeriodSystem == 3)
            {
                if ((ftypeid.Length >= 10 && ftypeid.Substring(0, 10) == "0000300005") || (ftypeid.Length >= 15 && ftypeid.Substring(0, 15) == "000030000600010"))
                {
                    return true;
                }
            }
            else if (AcPeriodSystem == 2)
            {
                if ((ftypeid.Length >= 10 && ftypeid.Substring(0, 10) == "0000300004") || (ftypeid.Length >= 10 && ftypeid.Substring(0, 10) == "0000300005"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 是否科目是损益类科目
        /// </summary>
        /// <param name="ftypeid">科目流水</param>
        /// <param name="AcPeriodSystem">账套周期体系</param>
        /// <returns>是ture，不是false</returns>
        public bool IsProfitLoss(string ftypeid, int AcPeriodSystem)
        {
            if (ftypeid.Substring(0, 5) == "00005")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region SetFormValue
        /// <summary>
        /// 设置Form数据到对象
        /// </summary>
        public void SetFormToObj()
        {
            ndxRec.voucherType = GetVoucherType(this.cbxVoucherChr.Text);
            ndxRec.dEBITTOTAL = (this.SumTotalA.Value == null || this.SumTotalA.Value.ToString() == "") ? 0 : double.Parse(this.SumTotalA.Value.ToString());
            ndxRec.cREDITTOTAL = (this.SumTotalR.Value == null || this.SumTotalR.Value.ToString() == "") ? 0 : double.Parse(this.SumTotalR.Value.ToString());
            ((IDictionary<string, object>)FormData)["details"] = GetDetails();
        }
        /// <summary>
        /// 获取保存时的明细数据
        /// </summary>
        public IHashObjectList GetDetails()
        {
            IHashObjectList list1;
            int c1 = 0;
            list1 = new HashObjectList();
            foreach (IHashObject row in this.GridDataList)
            {
                c1 ++;
                if (row.Count > 0)
                {
                    // A row whose only key is a non-empty fmfullname is dropped, so a row holding
                    // just a summary is not saved.
                    if (row.Count == 1 && !string.IsNullOrEmpty(row.GetValue<string>("fmfullname")))
                    {
                        continue;
                    }
                    // The amount test joins the two amounts as text and checks that the result is
                    // non-empty. It tests the text, not the numeric value; CheckData later rejects
                    // rows whose amounts are both zero.
                    if (!string.IsNullOrEmpty(row.GetValue<string>("ftypeid", "")) || !string.IsNullOrEmpty(row.GetValue<string>("fmfullname", "")) || !string.IsNullOrEmpty(row.GetValue<string>("lendprice", "") + row.GetValue<string>("loanprice", "")))
                    {
                        row["__rowIndex"] = c1;
                        list1.Add(row);
                    }
                }
            }
            return list1;
        }
        #endregion ProcessRow

        #region ActionInterface
        /// <summary>
        /// 审核
        /// </summary>
        public void doAudited(object sender, System.EventArgs e)
        {
            // Runs as a toggle. A non-empty auditID switches the mode from audit "A" to "NA", and
            // the log text follows the mode. Permission 1411 is checked first. An unsaved voucher
            // (vchcode 0) is reported before DealData is called.
            string retmsg = "";
            string dealMode = "A";
            LimitUtils.Limit(1411, OperatorLimit.Post, 1);
            if (this.ndxRec.auditID != "")
            {
                dealMode = "NA";
            }
            Galbenia.Windows.Common.UIUtils.CheckError(this.vchcode == 0, "数据还没保存！");
            // Only a negative result that comes with a message is reported. LoadBillData runs
            // afterwards in either case, so the form shows the server's current state.
            if (DealData(dealMode, vchcode, ref retmsg) < 0 && retmsg != "")
            {
                UIUtils.CheckError(true, retmsg);
            }
            LoadBillData();
            BusinessComm.WriteLog(this.Title, dealMode == "A" ? "审核" : "反审核", GetLogComment(), this.vchcode);
        }
        /// <summary>
        /// 签字
        /// </summary>
        public void doSignature(object sender, System.EventArgs e)
        {
            // The same toggle as auditing, driven by cashID: "S" signs and "NS" removes the
            // signature, under permission 1410.
            string retmsg = "";
            string dealMode = "S";
            LimitUtils.Limit(1410, OperatorLimit.Post, 1);
            if (this.ndxRec.cashID != "")
            {
                dealMode = "NS";
            }
            UIUtils.CheckError(this.vchcode == 0, "数据还没保存！");
            if (DealData(dealMode, this.vchcode, ref retmsg) < 0 && retmsg != "")
            {
                UIUtils.CheckError(true, retmsg);
            }
            LoadBillData();
            BusinessComm.WriteLog(this.Title, dealMode == "S" ? "签字" : "取消签字", GetLogComment(), this.vchcode);
        }
        /// <summary>
        /// 记账
        /// </summary>
        public void doPostAccount(object sender, System.EventArgs e)
        {
            string retmsg = "";
            // dealMode is set to "C" here, so the permission check takes the 1412 branch and the
            // log always records posting.
            string dealMode = "C";
            if (dealMode == "C")
            {
                LimitUtils.Limit(1412, OperatorLimit.Post, 1);
            }
            else
            {
                LimitUtils.Limit(1442, OperatorLimit.Post, 1);
            }
            UIUtils.CheckError(this.vchcode == 0, "数据还没保存！");
            if (DealData(dealMode, vchcode, ref retmsg) < 0 && retmsg != "")
            {
                UIUtils.CheckError(true, retmsg);
            }
            LoadBillData();
            BusinessComm.WriteLog(this.Title, dealMode == "C" ? "记账" : "反记账", GetLogComment(), this.vchcode);
        }
        /// <summary>
        /// 打开来源单据
        /// </summary>
        public void doSource(object sender, System.EventArgs e)
        {
            // The voucher must still exist on the server. Source bills are then looked up by the
            // voucher's uniqueID.
            Galbenia.Windows.Common.UIUtils.CheckError(!this.Service.IsHasBill(this.vchcode), "该凭证不存在或已被删除！");
            IList fromVData1 = this.Service.IsHasSourceBill(ndxRec.uniqueID);
            if (fromVData1.Count > 0)
            {
                // With more than one source, a BarbarismBill page opens with the uid and operator,
                // so the user can choose. With exactly one, that bill opens read-only.
                if (fromVData1.Count > 1)    //多张
                {
                    BarbarismBill pf1 = new BarbarismBill();
                    pf1.PageParams["uid"] = this.ndxRec.uniqueID;
                    pf1.PageParams["operatorid"] = UserInfo.UserID;
                    pf1.ExecuteMDI();
                }
                else                        //单张
                {
                    IHashObject fromOneV = new HashObject();
                    fromOneV["vchcode"] = ((IHashObject)fromVData1[0]).GetValue<int>("fromvchcode");
                    fromOneV["vchtype"] = ((IHashObject)fromVData1[0]).GetValue<int>("fromvchtype");
                    ShowBillHelper.ShowBill(fromOneV, BillOpenState.ReadOnly, null); 
                }
            }
            else
            {
                // With no source rows, the voucher's own fromVchcode is used unless it is -1.
                // Math.Floor rounds any fraction down before the value goes into the bill
                // parameters.
                if (ndxRec.fromVchcode != -1)
                {
                    IHashObject fromOneV = new HashObject();
                    fromOneV["vchcode"] = System.Math.Floor(ndxRec.fromVchcode);
                    fromOneV["vchtype"] = ndxRec.fromVchtype;
                    ShowBillHelper.ShowBill(fromOneV, BillOpenState.ReadOnly, null); 
                }
            }
        }

        /// <summary>
        /// Adds the error-marker and operator master fields, creating e.Data if it is null.
        /// errmanid is replaced by the efullname from the "etype" base-info cache, and operatorname
        /// is the current user's name.
        /// </summary>
        private void DoPrintReportGetMasterData(object sender, Galbenia.Windows.Controls.ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("标错人", "errmanid", true);
            e.AddMasterField("操作员", "operatorname", true);
            e.Data = e.Data ?? new Carpa.Collections.HashObject();
            ((IDictionary<string, object>)e.Data)["errmanid"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.errManID, "efullname");
            ((IDictionary<string, object>)e.Data)["operatorname"] = UserInfo.UserName;
        }
        /// <summary>
        /// Replaces the detail columns and builds one print row for every grid row, blank rows
        /// included, unlike GetDetails. Each field key passed to AddDetailField must match a key
        /// written into jsRow, including the spelling "bfullanme".
        /// </summary>
        protected void doInitDetailList(object sender, Galbenia.Windows.Controls.ReportInitDetailListEventArgs e)
        {
            //定义表头
            e.ClearDetailFields();
            e.AddDetailField("摘要", "fmfullname", true);
            e.AddDetailField("科目编号", "fusercode", true);
            e.AddDetailField("科目名称", "ffullname", true);
            e.AddDetailField("借方金额", "lendprice", true);
            e.AddDetailField("贷方金额", "loanprice", true);
            e.AddDetailField("票号", "ticket", true);
            e.AddDetailField("日期", "ticketdate", true);
            e.AddDetailField("往来单位", "bfullanme", true);
            e.AddDetailField("部门", "dfullname", true);
            e.AddDetailField("职员", "efullname", true);
            string lender = "";
            string loander = "";
            IHashObjectList list1 = new HashObjectList();
            string bTypeId,dTypeId,eTypeId;
            foreach (IHashObject row in this.GridDataList)
            {
                IHashObject jsRow = new HashObject();
                jsRow["fmfullname"] = row.GetValue<string>("fmfullname", "");
                string ffullid = row.GetValue<string>("ftypeid", "");
                if (ffullid != "")
                {
                    // The fusercode column is filled with the cached "ffullname" of the subject.
                    // ffullname is VoucherHelp.GetFFullNameArrow plus the suffix from
                    // GetAssistStr.
                    jsRow["fusercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", row.GetValue<string>("ftypeid"), "ffullname");
                    jsRow["ffullname"] = VoucherHelp.GetFFullNameArrow(ffullid) + GetAssistStr(jsRow,row);
                }
                else
                {
                    jsRow["fusercode"] = "";
                    jsRow["ffullname"] = "";
                }
                

                lender = row.GetValue<string>("lendprice", "");
                loander = row.GetValue<string>("loanprice", "");
                // An amount whose text is exactly "0" prints as blank. Any other text, such as
                // "0.00", prints as it is.
                jsRow["lendprice"] = lender == "0" ? "" : lender;
                jsRow["loanprice"] = loander == "0" ? "" : loander;
                jsRow["ticket"] = row.GetValue<string>("ticket", "");
                jsRow["ticketdate"] = row.GetValue<string>("ticketdate", "");
                bTypeId = row.GetValue<string>("btypeid", "");
                if (bTypeId != "")
                {
                    jsRow["bfullanme"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", bTypeId, "bfullname");
                }
                else
                {
                    jsRow["bfullanme"] = "";
                }
                dTypeId = row.GetValue<string>("dtypeid", "");
                if (dTypeId != "")
                {
                    jsRow["dfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dTypeId, "dfullname");
                }
                else
                {
                    jsRow["dfullname"] = "";
                }
                eTypeId = row.GetValue<string>("etypeid", "");
                if (eTypeId != "")
                {
                    jsRow["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", eTypeId, "efullname");
                }
                else
                {
                    jsRow["efullname"] = "";
                }
                list1.Add(jsRow);
            }
            e.List = list1;
        }

        /// <summary>
        /// Builds a suffix from the cached names of the row's btypeid, dtypeid and etypeid, in that
        /// order, joined with "-" and prefixed with "-". For example, names B1, D1 and E1 give
        /// "-B1-D1-E1". With no ids or no names it returns "".
        /// </summary>
        public string GetAssistStr(IHashObject list, IHashObject row)
        {
            string assistStr = "";
            string bTypeId = row.GetValue<string>("btypeid", "");
            string bStr = "";
            if (bTypeId != "")
            {
                bStr = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", bTypeId, "bfullname").ToString();
                if (!string.IsNullOrEmpty(bStr))
                {
                    if (assistStr == "")
                    {
                        assistStr = bStr;
                    }
                    else
                    {
                        assistStr = "-" + bStr;
                    }
                }
            }
            string dTypeId = row.GetValue<string>("dtypeid", "");
            string dStr = "";
            if (dTypeId != "")
            {
                dStr = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dTypeId, "dfullname").ToString();
                if (!string.IsNullOrEmpty(dStr))
                {
                    if (assistStr == "")
                    {
                        assistStr = dStr;
                    }
                    else
                    {
                        assistStr += "-" + dStr;
                    }
                }
            }
            string eTypeId = row.GetValue<string>("etypeid", "");
            if (eTypeId != "")
            {
                string eStr = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", eTypeId, "efullname").ToString();
                if (!string.IsNullOrEmpty(eStr))
                {
                    if (assistStr == "")
                    {
                        assistStr = eStr;
                    }
                    else
                    {
                        assistStr += "-" + eStr;
                    }
                }
            }
            if (assistStr != "")
            {
                return "-" + assistStr;
            }
            return "";
        }
        #endregion

        #region Toolbar

        /// <summary>
        /// 帮助功能
        /// </summary>
        public void doHelp(object sender, System.EventArgs e)
        {
            // Opens the help topic for voucher entry in the compiled help file.
            HelpOcx ocx = new HelpOcx();
            ocx.UseHelpChm("凭证录入");
        }

        #endregion Form Event

        #region ApplicationMenu

        /// <summary>
        /// 关闭事件，这里处理保存逻辑
        /// </summary>
        private void HHVoucher_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            saveMenu = SaveEnmu.close;
            if (!GridIsEmpty() && !gridisreadonly)
            {
                SaveBillData(BillSaveState.New, false);
            }
            else
            {
                this.Close(true);
            }
        }

        #endregion

        #region LeftRight
        /// <summary>
        /// 单击上张翻阅按钮事件,将执行单据保存，并打开上一单据
        /// </summary>
        public void doLeft(object sender, System.EventArgs e)
        {
            saveMenu = SaveEnmu.leftOrRight;
            int vchcode_ = 0; //  上张凭证流水号，不可修改
            int voucherType = 0;//凭证类型
            if (this.vchcode == 0)
            {
                vchcode_ = 99999999;
            }
            else
            {
                vchcode_ = this.vchcode;
            }
            voucherType = this.GetVoucherType(this.cbxVoucherChr.Text);
            IHashObject pm = new HashObject();
            pm["vouchertype"] = voucherType;
            pm["vchcode"] = vchcode_;
            pm["mode"] = 1;
            pm["operid"] = UserInfo.UserID;
            pm["number"] = "";
            int result = Service.GetLastNextVch(pm);
            UIUtils.CheckError(result == 0, "当前类型凭证已到最前，不能进行上张翻阅。");
            // A grid with data is saved first, with the target code passed as temp. FExecPreNext =
            // 1 marks the save as part of paging. If SaveBillData throws, the exception is caught
            // here, FExecPreNext is reset to 0 and the error is not rethrown.
            if (!GridIsEmpty())
            {
                try
                {
                    this.FExecPreNext = 1;
                    SaveBillData(BillSaveState.New, false, result);
                }
                catch
                {
                    this.FExecPreNext = 0;
                }
            }
            else
            {
                // With an empty grid nothing is saved. The target opens read-only through
                // PageParams and InitForm(false), and the button is disabled while it loads so a
                // second click cannot start another load.
                Left.IsEnabled = false;
                if (billOpenState != BillOpenState.ReadOnly)
                {
                    PageParams["bosstate"] = BillOpenState.ReadOnly;
                }
                PageParams["vchcode"] = result;
                InitForm(false);
                Left.IsEnabled = true;
            }
        }
        /// <summary>
        /// 单击下张翻阅按钮事件,将执行单据保存，并打开下一单据以上操作
        /// </summary>
        public void doRight(object sender, System.EventArgs e)
        {
            saveMenu = SaveEnmu.leftOrRight;
            int vchcode_ = 0; //  下张凭证流水号，不可修改
            int voucherType = 0;//凭证类型
            UIUtils.CheckError(this.vchcode == 0, "当前类型凭证已到最后，不能进行下张翻阅。");
            vchcode_ = this.vchcode;
            voucherType = this.GetVoucherType(this.cbxVoucherChr.Text);
            IHashObject pm = new HashObject();
            pm["vouchertype"] = voucherType;
            pm["vchcode"] = vchcode_;
            pm["mode"] = 0;
            pm["operid"] = UserInfo.UserID;
            pm["number"] = "";
            int result = this.Service.GetLastNextVch(pm);
            UIUtils.CheckError(result == 0, "当前类型凭证已到最后，不能进行下张翻阅。");
            if (!GridIsEmpty())
            {
                try
                {
                    this.FExecPreNext = 1;
                    SaveBillData(BillSaveState.New, false, result);
                }
                catch
                {
                    this.FExecPreNext = 0;
                }
            }
            else
            {
                Right.IsEnabled = false;
                if (billOpenState != BillOpenState.ReadOnly)
                {
                    PageParams["bosstate"] = BillOpenState.ReadOnly;
                }
                PageParams["vchcode"] = result;
                InitForm(false);
                Right.IsEnabled = true;
            }
        }

        /// <summary>
        /// Uses the same content test as the row check in CheckData. A single row with a subject, a
        /// summary or a non-zero amount makes the grid non-empty; an empty list returns true.
        /// </summary>
        public bool GridIsEmpty()
        {
            foreach (IHashObject row in this.GridDataList)
            {
                if (row.GetValue<string>("ftypeid", "") != "" || row.GetValue<string>("fmfullname", "") != "" || row.GetValue<double>("lendprice", 0) != 0 || row.GetValue<double>("loanprice", 0) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion LeftRight
    }
}

/*
 * Runs the save flow for a bill form that has no detail grid. It asks the user to confirm, sends
 * the form's hash data through the INoGridBillUitls implementation, and then acts on each returned
 * SaveResult according to its type string. An "ok" result shows a success message, may offer to
 * print, and then reloads the form from the server. Other result types show an error, ask about
 * auditing, regenerate the bill code, or ask for a voucher template, and most of these send the
 * data again through ServiseSaveDate. hintTitle and ifDraft are set when a save starts and are
 * read later by Finalize and IsPrintTipRequired, while savecount limits repeated automatic
 * recoding.
 */
namespace CarpaClient.Vch {
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using CarpaClient;
    using CarpaClient.AC;
    using CarpaClient.Plug;
    using Galbenia.Windows.Controls.Primitives;
    using System;
    using System.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using System.Collections.Generic;

    public class NoGridBillUitls {
        private Form form;
        private INoGridBillUitls INoGridBIll;
        private CarpaServer.Common.Proxy.BillType billType;
        /// <summary>
        /// Default action wording; SaveData(data, hintTitle) replaces it, and it is used in both
        /// the confirm text and the non-draft success message.
        /// </summary>
        private String hintTitle = "审核过账";
        private bool _modified = false;
        /// <summary>
        /// Counts consecutive automatic bill-code regenerations; Recode aborts once it exceeds 2,
        /// and AfterSaveRunner resets it after a successful save.
        /// </summary>
        private int savecount = 0;
        /// <summary>
        /// True when the last save started through SaveData(data, hintTitle) had flag "0"; it
        /// decides whether the print prompt uses the draft rules.
        /// </summary>
        private bool ifDraft = false;
        //是否有打印权限
        private bool _isHasPrintLimit = true;

        /// <summary>
        /// Reads the bill type code from the hidden field "billtype"; any exception from that
        /// lookup falls back to "BillType". GetBillType maps unknown codes to Repair_Allot.
        /// </summary>
        public NoGridBillUitls(INoGridBillUitls INoGridBIll, Form form) {
            this.form = form;
            this.INoGridBIll = INoGridBIll;
            this._modified = false;
            string billtypeStr = string.Empty;
            try {
                billtypeStr = form.FindControl<HiddenField>("billtype").Value.ToString();
            } catch {
                billtypeStr = form.FindControl<HiddenField>("BillType").Value.ToString();
            }
            billType = GetBillType(billtypeStr);

            // Must run after billType is assigned, because the permission lookups depend on it.
            SetPrintExportLimit();
        }

        /// <summary>
        /// 设置打印导出权限
        /// </summary>
        private void SetPrintExportLimit() {
            XWPrintButton btn = form.FindControl<XWPrintButton>("btnPrint");
            BillPrintLimitUtils.SetBillPrintLimit(billType, btn);
            // Printing counts as allowed if either the print or the report permission is held;
            // when false, IsPrintTipRequired never offers to print.
            _isHasPrintLimit = BillPrintLimitUtils.GetPrintLimit(billType) || BillPrintLimitUtils.GetReportLimit(billType);
        }

        public Boolean _Modified {
            get {
                return this._modified;
            }
            set {
                this._modified = value;
            }
        }

        /// <summary>
        /// 保存单据数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="hintTitle"></param>
        public void SaveData(IHashObject data, String hintTitle) {
            this.hintTitle = hintTitle;
            // flag "0" marks a draft save and is compared as a string; calling SaveData(data)
            // directly leaves ifDraft at its previous value.
            this.ifDraft = (data.GetValue<String>("flag") == "0");
            SaveData(data);
        }

        public void SaveData(IHashObject data) {
            var confirmdata = data;
            // The {0} placeholder receives either the draft-save wording or "进行" followed by
            // hintTitle.
            String info = "请您确定是否{0}？\n\n请注意：在您确定之后，系统还会将这张单据进行一遍常规检查。  \n";

            //进行保存提示框的数据，执行确定取消
            MessageBox.Confirm(string.Format(info, confirmdata["flag"].ToString() == "0" ? "要将本张单据保存" : "进行" + hintTitle), (result) => {
                if (result) {
                    // The form is re-enabled whether the user confirms or cancels; only confirming
                    // submits.
                    form.IsEnabled = true;
                    this.ServiseSaveDate(confirmdata);

                } else {
                    form.IsEnabled = true;

                }

            });
        }

        /// <summary>
        /// 正常保存单据
        /// </summary>
        /// <param name="data"></param>
        private void ServiseSaveDate(IHashObject data) {
            // The implementation calls back with a list of result hashes, which Saved handles with
            // the same submitted data.
            this.INoGridBIll.SaveData(data, r => { this.Saved(r, data); });
        }

        private void Saved(IList resultList, IHashObject data_) {
            // Each result is handled independently, so one save can raise several dialogs. A fresh
            // Bill is rebuilt from data_ for each result, so changes made for one result (such as
            // AuditConfirm setting flag) do not carry over to the next.
            for (int i = 0; i < resultList.Count; i++) {
                Bill data = new Bill();
                data.FromHash(data_);
                SaveResult result = new SaveResult();
                result.FromHash(resultList[i] as IHashObject);

                if (result.type == "ok") {
                    this.Finalize(data, data_, result);
                } else if (result.type == "error" || result.type == "hint") {
                    UIUtils.CheckAlert(true, result.message);
                } else if (result.type == "auditingconfirm") {
                    //保存并审核询问
                    this.AuditConfirm(data, result, data_);
                } else if (result.type == "recode") {
                    // Handled by regenerating the bill code and resubmitting.
                    this.Recode(result); //单据重编
                } else if (result.type == "licenceconfirm") {
                    //过账前提示凭证模板
                    this.CreateLicenceConfirm(data_, result);
                } else if (result.type == "templatemessage") {
                    // No matching voucher template; the user may choose to save anyway.
                    this.CreateAuditingTempLateMessage(data_, result);
                }
            }
        }

        private void AuditConfirm(Bill data, SaveResult result, IHashObject data_) {
            // The synchronous answer is passed to BillAuditing whether it is yes or no. The
            // callback then forces flag to 0 and adds a submitted-for-audit prefix only when the
            // answer was yes.
            bool confirmResult = UIUtils.Confirm(result.message);  //提示保存后，确定按钮的返回值
            this.INoGridBIll.BillAuditing(confirmResult, result.billindextype, Convert.ToInt32(result.billnumberid), () => {
                String preMsg = "";
                if (confirmResult)
                    preMsg = "单据已经提交审核！    \n";
                data.flag = 0;
                result.relategivebill = false;
                result.message = preMsg;
                this.Finalize(data, data_, result);
            });
        }

        /// <summary>
        /// 创建过账前提示凭证模板的窗口
        /// </summary>
        /// <param name="data_"></param>
        /// <param name="result"></param>
        private void CreateLicenceConfirm(IHashObject data_, SaveResult result) {
            // Opens a modal template selector with a copy of the save data as its page parameters.
            var selectTemplate = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectAction));
            selectTemplate.Form.ShowCloseButton = false;
            data_.CopyTo(selectTemplate.PageParams);
            selectTemplate.ExecuteModal();

            // When the user clicks OK, the chosen "atid" is written into the save data and the
            // save is resubmitted; closing without OK drops the save.
            selectTemplate.Form.Ok += (sender_, e_) => {
                data_["atid"] = ((AuditingTemplateSelectAction)((Form)sender_).Action).saveTheData["atid"];
                this.ServiseSaveDate(data_);
            };

            selectTemplate.Form.Closed += (sender_, e_) => {
            };
        }

        private void CreateAuditingTempLateMessage(IHashObject data_, SaveResult result) {
            MessageBox.Confirm("没有相应的凭证模板！", p => {
                if (p) {
                    // Marks the template warning as accepted so the resubmitted save goes ahead;
                    // cancelling drops the save.
                    data_["templatemessage"] = "1";
                    this.ServiseSaveDate(data_);
                }
            });
        }

        /// <summary>
        /// 单据重编
        /// </summary>
        /// <param name="result"></param>
        private void Recode(SaveResult result) {
            // Takes fresh data from the form rather than the originally submitted hash. The new
            // code is written to the data source, the BillCode box and this data before
            // resubmitting.
            var data_ = form.SaveData(false, true);

            // Silent mode: savecount goes up before each request and is checked in the callback.
            // The first and second recodes (counts 1 and 2) resubmit; the third (count 3) resets
            // the counter and aborts.
            if (!UserConfig.AlertBillCodeRepeat) {
                savecount++;
                this.INoGridBIll.GetNewBillCode(data_, r => {
                    if (this.savecount > 2) {
                        this.savecount = 0;
                        throw new AbortException("系统自动生成单据失败，请用户自行修改本单据的流水号或修改单据编号生成规则！");
                    } else if (r["billcode"] != null && r["billcode"].ToString() != "") {
                        if (r["billcode"].ToString() == "") {
                            throw new AbortException("单据编号为空！请检查数据再提交！");
                        }
                        string billcode = r["billcode"].ToString();
                        ((IHashObject)form.DataSource)["billcode"] = billcode;
                        if (form.FindControl("BillCode") != null) {
                            form.FindControl<TextEdit>("BillCode").Value = billcode;
                        }
                        data_["billcode"] = billcode;
                        this.ServiseSaveDate(data_);
                    } else {
                        throw new AbortException("自动更新单据编号失败！请检查数据再提交！");
                    }
                });
            } else {
                // Appends an explanation of the OK and Cancel choices; Cancel leaves the code for
                // the user to change.
                result.message += "[ 确定] 则将由系统自动修改本单据编号\n\n[ 取消] 则需由您自行修改本单据编号！";
                MessageBox.Confirm(result.message, ifConfirm => {
                    if (ifConfirm) {
                        this.INoGridBIll.GetNewBillCode(data_, r => {
                            if (r["billcode"] != null && r["billcode"].ToString() != "") {
                                if (r["billcode"].ToString() == "") {
                                    throw new AbortException("单据编号为空！请检查数据再提交！");
                                }
                                string billcode = r["billcode"].ToString();
                                ((IHashObject)form.DataSource)["billcode"] = billcode;
                                if (form.FindControl("BillCode") != null) {
                                    form.FindControl<TextEdit>("BillCode").Value = billcode;
                                }
                                data_["billcode"] = billcode;
                                this.ServiseSaveDate(data_);
                            } else {
                                throw new AbortException("自动修改单据编号失败！请检查数据再提交！");
                            }
                        });
                    }
                });
            }
        }

        /// <summary>
        /// 保存成功后弹窗，询问是否需要打印
        /// </summary>
        /// <param name="data"></param>
        /// <param name="data_"></param>
        /// <param name="result_">保存函数返回结果</param>
        private void Finalize(Bill data, IHashObject data_, SaveResult result_) {
            // The Comment box is filled from the server's comment only when it is empty, cut to at
            // most 256 bytes.
            XWSelectorEdit comment = form.FindControl<XWSelectorEdit>("Comment");
            if (comment != null && string.IsNullOrEmpty(comment.Text))
                comment.Text = StringUtils.SubstringByByte(result_.comment, 0, 256);

            // Adds a "编号为：X的" prefix only when the submitted data has a bill code.
            string billcode = string.IsNullOrEmpty(data_.GetValue<String>("billcode")) ? "" : "编号为：" + data_.GetValue<String>("billcode") + "的";
            string msg;
            // For drafts the result is always the success line followed by the server message. For
            // message "X", msg is first "X"; IndexOf finds it at 0, so msg becomes prefix +
            // success line + "X". An empty message gives the success line alone.
            if (data.flag == 0) {
                msg = string.IsNullOrEmpty(result_.message) ? billcode + "单据保存成功!   \n" : result_.message;
                if (msg.IndexOf(result_.message) == 0)
                    msg = billcode + "单据保存成功!   \n" + result_.message;
            } else {
                // Non-draft saves report hintTitle as the action, with the server message on the
                // next line.
                msg = string.Format(billcode + "单据{1}成功！\t\n{0}", result_.message, hintTitle);
            }
            // With this setting the success dialog is skipped and the follow-up steps run at once.
            if (UserConfig.AfterSaveNoAlert) {
                AfterSaveRunner(data, data_, result_);
                return;
            }
            MessageBox.Show(msg, () => this.AfterSaveRunner(data, data_, result_));
        }

        /// <summary>
        /// 保存后的操作
        /// </summary>
        /// <param name="data"></param>
        /// <param name="data_"></param>
        private void AfterSaveRunner(Bill data, IHashObject data_, SaveResult result_) {
            // Only "ok" (case-sensitive) or "auditingconfirm" (case-insensitive) clear the
            // modified state and store the new BillNumberId; any other type just reloads.
            if (result_.type == "ok" || result_.type.ToLower().Equals("auditingconfirm")) {
                _Modified = false;
                savecount = 0;
                if (form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId") != null) {
                    form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId").Value = result_.billnumberid;
                }
                // For Repair_Allot, ifDraft is recomputed from this save: an audit confirmation or
                // flag 0 counts as a draft, and "ok" with flag 1 does not. This feeds the bill
                // type 181 branch of IsPrintTipRequired.
                if (billType == CarpaServer.Common.Proxy.BillType.Repair_Allot && (result_.type.ToLower().Equals("auditingconfirm") || data.flag == 0))
                    ifDraft = true;
                if (billType == CarpaServer.Common.Proxy.BillType.Repair_Allot && result_.type.ToLower().Equals("ok") && data.flag == 1)
                    ifDraft = false;
                if (this.IsPrintTipRequired()) {
                    MessageBox.Confirm("是否打印该张单据？", ifConfirm => {
                        if (ifConfirm) {
                            if (form.FindControl<XWPrintButton>("btnPrint") != null) {
                                // The print button receives the Bill as its Tag. The hidden
                                // "hidRelategivebill" field (holding the SaveResult) and the
                                // collapsed "btnReload" button (holding the data, wired to
                                // doReload) are removed and recreated, so one of each holds this
                                // save's values.
                                var btn = new XWPrintButton();
                                btn = form.FindControl<XWPrintButton>("btnPrint");
                                btn.Tag = data;
                                HiddenField hidden = null;
                                if (form.FindControl<HiddenField>("hidRelategivebill") != null)
                                    form.RemoveControl(form.FindControl<HiddenField>("hidRelategivebill"));
                                hidden = form.CreateControl<HiddenField>();
                                hidden.Name = "hidRelategivebill";
                                hidden.Tag = result_;
                                Button reloadbtn = null;
                                if (form.FindControl<Button>("btnReload") != null)
                                    form.RemoveControl(form.FindControl<Button>("btnReload"));
                                reloadbtn = form.CreateControl<Button>();
                                reloadbtn.Name = "btnReload";
                                reloadbtn.Click += doReload;
                                reloadbtn.Tag = data_;
                                reloadbtn.Text = "1";
                                reloadbtn.Visibility = System.Windows.Visibility.Collapsed;

                                // The report action is allowed to print and export before the
                                // click. This branch does not reload the form; doReload on
                                // btnReload calls DoRefresh with the same data.
                                var a = ((ButtonBase)btn).Action as ReportAction;
                                a.AllowExport = true;
                                a.AllowPrint = true;

                                btn.IsEnabled = false;
                                btn.DoClick();
                                btn.IsEnabled = true;
                            }
                        } else
                            this.DoRefresh(data_);
                    });
                } else {
                    this.DoRefresh(data_);
                }
            } else
                this.DoRefresh(data_);
        }

        /// <summary>
        /// The sender's Tag is the data stored when btnReload was created; it is cast to
        /// HashObject.
        /// </summary>
        public void doReload(object sender, EventArgs e) {
            var btn = sender as Button;
            this.DoRefresh((btn.Tag as HashObject));
        }

        /// <summary>
        /// Asks the implementation for the refreshed bill. Type 181 without add permission, type
        /// 181 opened as a source bill without the own-draft read-only limit, and modal forms are
        /// closed; otherwise the result is loaded into the form.
        /// </summary>
        private void DoRefresh(IHashObject data_) {
            this.INoGridBIll.Refresh(data_, result => {
                if (result.GetValue<string>("billtype") == "181" && !Limit.LIMIT_QP_VIPCZ_BILL_ADD) {
                    form.Close();
                } else if (result.GetValue<string>("billtype") == "181" && !Limit.LIMIT_MYSELF_DRAFTREADONLY && form.PageParams.GetValue<string>("showsourcebill", "0") == "1") {
                    form.Close();
                } else if (form.IsModal) {
                    form.Close();
                } else {
                    this._Modified = false;
                    form.DataSource = result;
                    // Subsite is cleared only when the form is not set to remember stock and
                    // employee.
                    if (!UserConfig.BillRemStockAndEmployee) {
                        this.doInit();
                    }
                    // Member-card bill types 179, 181 and 182 focus a card field; the card field
                    // used depends on blur search. Other bill types focus Employee.
                    if (result.GetValue<string>("billtype") == "179" || result.GetValue<string>("billtype") == "181" || result.GetValue<string>("billtype") == "182") {
                        if (UserConfig.VipCardBlurSearch)
                            form.FindControl<SelectorEdit>("VipCardSeletor").Focus();
                        else
                            form.FindControl<TextEdit>("vipcard").Focus();
                    } else {
                        form.FindControl<XWSelectorEdit>("Employee").Focus();
                    }

                    ClientBillUtils.ClearPrintCountControl(form);
                    //弹出浮动提示
                    FloatingControlImplement.ClearAllPopup(form);

                    // The draft button is enabled if either the add or the edit permission is
                    // held.
                    var button = (Button)form.FindControl("VaildataDraft");
                    if (button != null) {
                        button.IsEnabled = Limit.LIMIT_QP_VIPCZ_BILL_EDIT || Limit.LIMIT_QP_VIPCZ_BILL_ADD;
                    }
                }
            });
        }
        /// <summary>
        /// Does nothing when there is no Employee field. Subsite is cleared only when Employee is
        /// editable and empty.
        /// </summary>
        private void doInit() {
            if (form.FindControl<XWSelectorEdit>("Employee") == null)
                return;
            if (!form.FindControl<XWSelectorEdit>("Employee").IsReadOnly &&
                string.IsNullOrEmpty(Convert.ToString(form.FindControl<XWSelectorEdit>
                ("Employee").Value))) {
                if (form.FindControl<XWSelectorEdit>("Subsite") != null) {
                    form.FindControl<XWSelectorEdit>("Subsite").Value = "";
                    form.FindControl<XWSelectorEdit>("Subsite").Text = "";
                }
            }
        }
        /// <summary>
        /// Returns false when there is no PrintOrder field or no print permission. A missing
        /// PrintDraft counts as "0", and a missing type field counts as an empty type.
        /// </summary>
        private bool IsPrintTipRequired() {
            if (form.FindControl<HiddenField>("PrintOrder") == null)
                return false;

            string strPrintOrder = form.FindControl<HiddenField>("PrintOrder").Value.ToString();
            string billfrom = form.FindControl<HiddenField>("PrintDraft") == null ? "0" : form.FindControl<HiddenField>("PrintDraft").Value.ToString();
            string billtype = form.FindControl<HiddenField>("billtype") != null ? form.FindControl<HiddenField>("billtype").Value.ToString() : form.FindControl<HiddenField>("BillType") == null ? "" : form.FindControl<HiddenField>("BillType").Value.ToString();
            if (!_isHasPrintLimit) { return false; }
            // Type 181 prompts for a saved bill only if PrintOrder is true or 1, and for a draft
            // only if PrintDraft is true or 1. For example, a draft with PrintOrder "1" and
            // PrintDraft "0" gives false.
            if (billtype == "181") {
                return (!this.ifDraft && (strPrintOrder.ToLower() == "true" || strPrintOrder == "1"))
                    ? true : (this.ifDraft && (billfrom.ToLower() == "true" || billfrom == "1")) ? true : false;
            } else {
                // PrintOrder false, 0 or empty gives no prompt, and any value other than true or 1
                // also gives false.
                if (strPrintOrder.ToLower() == "false" || strPrintOrder == "0" || strPrintOrder == "")
                    return false;
                else if (strPrintOrder.ToLower() == "true" || strPrintOrder == "1") {
                    // Types 192 and 198 always prompt. Other drafts prompt only when
                    // BillPrintDraftSkip returns true for the numeric type.
                    if (billtype == "192" || billtype == "198")
                        return true;
                    else {
                        if (this.ifDraft) {
                            if (UserConfig.BillPrintDraftSkip(Convert.ToInt32(billtype)))
                                return true;
                            else
                                return false;
                        } else
                            return true;
                    }
                } else
                    return false;
            }
        }

        /// <summary>
        /// Matches the code exactly against five known types. Any other value, including empty,
        /// falls back to Repair_Allot.
        /// </summary>
        public CarpaServer.Common.Proxy.BillType GetBillType(string billtype) {
            Dictionary<string, CarpaServer.Common.Proxy.BillType> billType = new Dictionary<string, CarpaServer.Common.Proxy.BillType>();
            billType.Add("181", CarpaServer.Common.Proxy.BillType.Repair_Allot);
            billType.Add("182", CarpaServer.Common.Proxy.BillType.Repair_Consume);
            billType.Add("192", CarpaServer.Common.Proxy.BillType.Repair_Give);
            billType.Add("179", CarpaServer.Common.Proxy.BillType.Repair_Makeup);
            billType.Add("198", CarpaServer.Common.Proxy.BillType.Repair_Order);
            foreach (var item in billType) {
                if (billtype == item.Key) {
                    return item.Value;
                }
            }
            return CarpaServer.Common.Proxy.BillType.Repair_Allot;
        }
    }
}

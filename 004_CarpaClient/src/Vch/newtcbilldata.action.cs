/*
 * Runs the form for a commission bill: it loads a saved bill, sets which fields and buttons can be
 * used from permission flags and the bill's state, and saves the bill as a draft or for posting.
 * Each save takes the form's data from Form.SaveData and renames the detail fields the server
 * expects. It sends the data to Service.SaveBill and branches on the "type" of the first reply
 * entry: ok, auditingconfirm, recode or error. A successful save goes through SavePrint, which may
 * print first, and then DoReload, which loads a fresh bill and calls ReturnInitState. The fields
 * savecount, resetBillNumberIdOnReload, AuditValue and isMonthEnd carry state between these
 * asynchronous callbacks.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.AC;
using CarpaClient.Auditing;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Action behind the commission bill form. The form controls come from Form, and the server
    /// calls go through Service, which is the typed service proxy from the base class.
    /// </summary>
    public class NewTcBillDataAction : NewTcBillActionBase<NewTcBillDataForm, NewTcBillDataServiceProxy>
    {
        /// <summary>
        /// 选择专门打印服务
        /// </summary>
        private PrintService printService = new PrintService();

        /// <summary>
        /// 是否是月尾
        /// </summary>
        private bool isMonthEnd;

        /// <summary>
        /// 自动重新生成单据编号的次数
        /// </summary>
        private int savecount = 0;

        /// <summary>
        /// Audit value of the bill last chosen in doLoadBill, read from its "ifaudit" field.
        /// DoChechBill and DoChechBillProcess pass it on. It stays 0 until doLoadBill has loaded a
        /// bill.
        /// </summary>
        private int AuditValue;

        /// <summary>
        /// Starts at the time the action is created. doFormLoaded overwrites it with the "billdate"
        /// of a copy of the data source taken before any control state is changed.
        /// </summary>
        private DateTime temptime = DateTime.Now;

        /// <summary>
        /// One-shot flag. A successful draft save sets it, so that the next DoReload sets
        /// BillNumberId back to -1 and the next save makes a new bill. DoReload always clears it
        /// again.
        /// </summary>
        private bool resetBillNumberIdOnReload;

        /// <summary>
        /// Wraps a form that already exists. The parameterless constructor below is used when no
        /// form is passed in.
        /// </summary>
        public NewTcBillDataAction(NewTcBillDataForm form) : base(form) { }

        public NewTcBillDataAction() { }

        protected override NewTcBillDataForm CreateForm()
        {
            // Builds the form from its gaml definition at a fixed relative path.
            return GamlReader.LoadForm<NewTcBillDataForm>("Vch/NewTcBillData.gaml");
        }

        /// <summary>
        /// base.Initialize runs first so that Form and Service exist before any control or service
        /// is used here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.auditBill.IsVisible = false;
            this.Form.auditBillProcess.IsVisible = false;
            this.Form.Grid.AllowResetConfig = false;
            // The cast assumes the print button's action is a ReportAction. Print and export
            // rights then follow the user's new-bill print setting, combined with the print and
            // export permission flags.
            ReportAction action = (ReportAction)((ButtonBase)Form.btnPrint).Action;
            if (UserConfig.BillPrintNew(BillType.TcBillData))
            {
                action.AllowPrint = Limit.LIMIT_INCENTIVEBILL_PRINT;
                action.AllowExport = Limit.LIMIT_INCENTIVEBILL_EXPORT;
            }
            else
            {
                action.AllowPrint = false;
                action.AllowExport = false;
            }
           
            IHashObject Data = Form.SaveData(false, true);
            // isMonthEnd has to be read before ButtonCheck, because ButtonCheck uses it to decide
            // whether reverse posting is offered.
            isMonthEnd = Service.GetIsMonthEnd(Data);
            //界面上新增和编辑按钮是否显示
            ButtonCheck();
            // Gives the print proxy the same RequestId as the bill service, so that print-count
            // calls run under the same request.
            printService.Service.RequestId = Service.RequestId;
           
        }

        /// <summary>
        /// 按钮状态设置
        /// </summary>
        private void ButtonCheck()
        {
            // The draft button needs add or edit permission, delete needs the pass permission, and
            // reverse-post needs the unpass permission.
            Form.VaildataDraft.IsEnabled = Limit.LIMIT_INCENTIVEBILL_ADD || Limit.LIMIT_INCENTIVEBILL_EDIT;
            Form.DeleteBill.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
            Form.RevPass.IsEnabled = Limit.LIMIT_INCENTIVEBILL_UNPASS;
            Form.RevPass.IsVisible = false;
            // RevPass starts hidden. It is shown only when all three hold: the data's
            // "biinumberid" is not -1, "ifcheck" is "t", and the period is not month-end. For
            // example, a new bill with biinumberid -1 keeps RevPass hidden.
            IHashObject Data = Form.SaveData(false, true);
            //保存的单据已审核
            if (Data != null && Data.GetValue<int>("biinumberid") != -1 && Data.GetValue<string>("ifcheck") == "t" && !isMonthEnd)
            {
                Form.RevPass.IsVisible = true;
            }
        }


     
        #region 经手人回车判断
        /// <summary>
        /// 经手人回车判断
        /// </summary>
        /// <param name="sender"></param>
        internal void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            // Handles Enter in the handler selector. The sender must be a SelectorEdit, or the
            // cast throws.
            SelectorEdit edit1 = (SelectorEdit)sender;
            string text = edit1.Text;
            // This condition reduces to "text is empty or was not edited". In both cases the Enter
            // is cancelled and no search runs.
            if (((text != "") && !edit1.IsTextChanged) || (text == ""))
            {
                e.Cancel = true;
            }
            else
            {
                // Searches with the typed text and the "exp" kind. The first list entry is a match
                // indicator: 0 cancels the Enter, and 1 fills in the single match. Any other value
                // leaves e.Cancel false, so the default Enter handling goes on.
                IList list = Service.SearchExpOrCom(text,"exp");
                if (Convert.ToInt32(list[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(list[0]) == 1)
                {
                    // For one match, list[1] becomes the selector's value and list[2] its text.
                    // list[2] is also written into the bound data field.
                    edit1.Value = list[1].ToString();
                    edit1.Text = list[2].ToString();
                    Form.DataController.SetValue(edit1.DataField, list[2]);
                    e.Cancel = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// 查询提成单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doLoadBill(object sender, EventArgs e)
        {
            // Opens the search dialog modally and subscribes to its Ok event. The chosen row comes
            // back through action.returndata.
            var action = ObjectFactory.Create<SearchNewTcBillDataAction>(typeof(SearchNewTcBillDataAction));
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) =>
                {
                    IHashObject data = action.returndata;
                    // Clears the floating state popups left from the previous bill before the new
                    // one is loaded.
                    FloatingControlImplement.ClearAllPopup(this.Form);
                    // The bill is loaded by the chosen row's "billnumberid". All steps below run
                    // in the load callback.
                    Service.LoadBill(data.GetValue<int>("billnumberid"), result =>
                                     {
                                         // "ifaudit" is taken from the chosen row and trimmed
                                         // before the integer conversion. A missing or non-numeric
                                         // value makes this line throw, and the form is not
                                         // updated.
                                         AuditValue = Convert.ToInt32(data["ifaudit"].ToString().Trim());
                                         // Merges the loaded bill into the chosen row, then binds
                                         // the merged object as the form's data source.
                                         result.CopyTo(data);
                                         Form.DataSource = data;
                                         CheckIsCheckBill(data.GetValue<int>("billstate"));
                                         GetUIControl(data.GetValue<int>("isauto"), data.GetValue<int>("billstate"));
                                         // Asks for the bill's print count by bill number id and
                                         // bill type, and builds the print-count control from the
                                         // answer.
                                         this.printService.Service.GetBillPrintCount(Convert.ToString(Form.BillNumberId.Value), (Form.BillType.Value).ToString(), printCount => ClientBillUtils.CreatePrintCountControl(this.Form, printCount));
                                         ReportAction action1 = (ReportAction)Form.btnPrint.Action;
                                         // After a load, print and export rights follow the draft
                                         // print setting, combined with the print and export
                                         // permissions.
                                         if (UserConfig.BillPrintDraft(BillType.TcBillData))
                                         {
                                             action1.AllowPrint = Limit.LIMIT_INCENTIVEBILL_PRINT;
                                             action1.AllowExport = Limit.LIMIT_INCENTIVEBILL_EXPORT;
                                         }
                                         else
                                         {
                                             action1.AllowPrint = false;
                                             action1.AllowExport = false;
                                         }
                                     });

                };
        }

        #region 界面控件状态设置
        /// <summary>
        /// 界面上控件的状态设置
        /// </summary>
        /// <param name="isauto">是否自动生成标志</param>
        /// <param name="billstate">单据状态</param>
        private void GetUIControl(int isauto, int billstate)
        {
            // A bill with isauto 1 is fully locked: header fields, grid and the "deleted" column
            // are all disabled or hidden.
            if (isauto == 1)
            {
                Form.Subsite.IsEnabled = false;
                Form.Grid.IsReadOnly = true;
                Form.TcFunction.IsEnabled = false;
                Form.BillCode.IsEnabled = false;
                Form.BillDate.IsEnabled = false;
                Form.StartDate.IsEnabled = false;
                Form.EndDate.IsEnabled = false;
                Form.Explain.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Grid.FindColumn("deleted").IsVisible = false;
            }
            else
            {
                // Manual bills that are neither audited (3) nor posted (2) are editable. Audited
                // and posted manual bills are not changed here and keep the state CheckIsCheckBill
                // gave them.
                if (billstate != 3 && billstate != 2)//已审核 已过账
                {
                    Form.Subsite.IsEnabled = true;
                    // The grid is editable only with both edit and add permission. Otherwise every
                    // header field is disabled and the grid is read-only. The "deleted" column
                    // below is still shown in that case. For example, with isauto 0, billstate 1,
                    // edit allowed and add denied, the fields are locked while the delete column
                    // stays visible.
                    if (Limit.LIMIT_INCENTIVEBILL_EDIT && Limit.LIMIT_INCENTIVEBILL_ADD)
                        Form.Grid.IsReadOnly = false;
                    else
                    {
                        Form.Grid.IsReadOnly = true;
                        Form.TcFunction.IsEnabled = false;
                        Form.BillCode.IsEnabled = false;
                        Form.BillDate.IsEnabled = false;
                        Form.StartDate.IsEnabled = false;
                        Form.EndDate.IsEnabled = false;
                        Form.Explain.IsEnabled = false;
                        Form.Comment.IsEnabled = false;
                        Form.Subsite.IsEnabled = false;

                    }


                    Form.Grid.FindColumn("deleted").IsVisible = true;
                }
            }
            // Without edit permission this overrides both branches above: the draft and delete
            // buttons are hidden and every field is disabled.
            if (!Limit.LIMIT_INCENTIVEBILL_EDIT)
            {
                Form.VaildataDraft.IsVisible = false;
                Form.DeleteBill.IsVisible = false;
                Form.TcFunction.IsEnabled = false;
                Form.BillCode.IsEnabled = false;
                Form.BillDate.IsEnabled = false;
                Form.StartDate.IsEnabled = false;
                Form.EndDate.IsEnabled = false;
                Form.Explain.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Subsite.IsEnabled = false;
                Form.Grid.FindColumn("deleted").IsVisible = false;
            }
            // This runs last, so DeleteBill's visibility always ends up equal to the pass
            // permission, whichever branch ran above.
            Form.DeleteBill.IsVisible = Limit.LIMIT_INCENTIVEBILL_PASS;
        }
        #endregion

        #region 检测单据是否已经审核
        /// <summary>
        /// 检测单据是否已经审核
        /// </summary>
        /// <param name="billstate">单据状态</param>
        private void CheckIsCheckBill(int billstate)
        {
            // Audited bill: every field and action button is disabled. The audit button is shown
            // to every user whose id is not "00001".
            if (billstate == 3)                                               // 已审核
            {
                Form.BillDate.IsEnabled = false;
                Form.BillCode.IsEnabled = false;
                Form.Explain.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Subsite.IsEnabled = false;
                Form.Grid.IsReadOnly = true;
                Form.Grid.FindColumn("deleted").IsVisible = false;
                Form.VaildataDraft.IsEnabled = false;
                Form.DeleteBill.IsEnabled = false;
                Form.RevPass.IsEnabled = false;
                Form.auditBill.IsVisible = UserInfo.UserID != "00001";
                Form.auditBillProcess.IsVisible = false;
            }
            else if (billstate == 2)                                          //已过账
            {
                // Posted bill: shows the "done" popup and keeps delete tied to the pass
                // permission. All editing is locked.
                FloatingControlImplement.CreatePopup(Form, BillState.TcBillDataDone);
                Form.auditBill.IsVisible = UserInfo.UserID != "00001";
                Form.DeleteBill.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
                Form.auditBillProcess.IsVisible = false;
                Form.BillDate.IsEnabled = false;
                Form.BillCode.IsEnabled = false;
                Form.Explain.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Subsite.IsEnabled = false;
                Form.Grid.IsReadOnly = true;
                Form.Grid.FindColumn("deleted").IsVisible = false;
                Form.VaildataDraft.IsEnabled = false;
                Form.RevPass.IsEnabled = false;
            }
            else if (billstate == 4)                                            //审核中
            {
                // Bill in audit: only the process-tracking button is turned on. Every other
                // control keeps its current state.
                Form.auditBillProcess.IsVisible = true;
               
            }
            else
            {
                // Any other state counts as editable. Fields are re-enabled, the buttons follow
                // the permission flags, and the audit button is hidden.
                Form.BillDate.IsEnabled = true;
                Form.BillCode.IsEnabled = true;
                Form.Explain.IsEnabled = true;
                Form.Comment.IsEnabled = true;
                Form.Subsite.IsEnabled = true;
                Form.Grid.IsReadOnly = false;
                Form.Grid.FindColumn("deleted").IsVisible = true;
                Form.VaildataDraft.IsEnabled = Limit.LIMIT_INCENTIVEBILL_ADD || Limit.LIMIT_INCENTIVEBILL_EDIT;
                Form.DeleteBill.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
                Form.RevPass.IsEnabled = Limit.LIMIT_INCENTIVEBILL_UNPASS;
                Form.auditBill.IsVisible = false;
            }
        }
        #endregion

        /// <summary>
        /// 空白处理
        /// </summary>
        private void ReturnInitState()
        {
            // Resets the form to a blank, editable bill, but only with add permission. Without it,
            // the controls keep their current state.
            if (Limit.LIMIT_INCENTIVEBILL_ADD)
            {
                Form.IsEnabled = true;
                Form.Subsite.IsEnabled = true;
                Form.Grid.IsReadOnly = false;
                Form.Grid.FindColumn("deleted").IsVisible = true;
                Form.BillHeader.IsEnabled = true;
                Form.BillUp.IsEnabled = true;
                // Clears the automatic re-code counter, so each new bill gets its own three
                // attempts in Recode.
                savecount = 0;
                // Removes the state popups and the print-count control left over from the bill
                // that was just saved or viewed.
                FloatingControlImplement.ClearAllPopup(Form);
                ClientBillUtils.ClearPrintCountControl(Form);
                Form.BillDate.IsEnabled = true;
                Form.BillCode.IsEnabled = true;
                Form.Explain.IsEnabled = true;
                Form.Comment.IsEnabled = true;
                Form.Subsite.IsEnabled = true;
                Form.Grid.IsReadOnly = false;
                Form.Grid.FindColumn("deleted").IsVisible = true;
                Form.VaildataDraft.IsEnabled = Limit.LIMIT_INCENTIVEBILL_ADD || Limit.LIMIT_INCENTIVEBILL_EDIT;
                Form.DeleteBill.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
                Form.RevPass.IsEnabled = Limit.LIMIT_INCENTIVEBILL_UNPASS;
                Form.auditBill.IsVisible = false;
                Form.auditBillProcess.IsVisible = false;
                Form.NewBill.IsEnabled = true;
                ReportAction action = (ReportAction)Form.btnPrint.Action;
                // Print rights for a blank bill follow the new-bill print setting, the same rule
                // Initialize uses.
                if (UserConfig.BillPrintNew(BillType.TcBillData))
                {
                    action.AllowPrint = Limit.LIMIT_INCENTIVEBILL_PRINT;
                    action.AllowExport = Limit.LIMIT_INCENTIVEBILL_EXPORT;
                }
                else
                {
                    action.AllowPrint = false;
                    action.AllowExport = false;
                }
            }

        }

        /// <summary>
        /// 查看过账或审核中单据时，界面状态
        /// </summary>
        private void doLookBill()
        {
            // View-only state for a posted bill or a bill in audit. Header, new, draft and delete
            // are disabled, while print and voucher stay available.
            Form.BillHeader.IsEnabled = false;
            Form.btnPrint.IsEnabled = true;
            Form.NewBill.IsEnabled = false;
            Form.VaildataDraft.IsEnabled = false;
            Form.DeleteBill.IsEnabled = false;
            Form.CheckVocher.IsEnabled = true;
            Form.RevPass.IsEnabled = false;
            // The data source is assumed to be an IHashObject. Reverse posting is re-enabled only
            // for a checked bill, and then only with the unpass permission.
            if (((IHashObject)Form.DataSource).GetValue<string>("ifcheck") == "t")
            {
                Form.RevPass.IsEnabled = Limit.LIMIT_INCENTIVEBILL_UNPASS;
                Form.auditBill.IsEnabled = false;
            }
            Form.Grid.IsReadOnly = true;
            Form.Grid.FindColumn("deleted").IsVisible = false;
        }
        #region 判断是否显示打印提示框
        /// <summary>
        /// 判断是否显示打印提示框
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool IsPrintTipRequired(SAVEBILLFLAG flag)
        {
            // Reads the user's two skip settings for this bill type. If the user has neither print
            // nor report permission, no prompt is shown at all.
            bool ifPrintOrder = UserConfig.BillPrintOrderSkip(BillType.TcBillData);
            bool ifPrintDraft = UserConfig.BillPrintDraftSkip(BillType.TcBillData);
            // The checks run in order, and the first match decides. Example: permission present,
            // order flag true, draft flag false, and the bill type requires a prompt. A PASS save
            // returns true at the third check. A DRAFT save fails the third check and returns
            // false at the fourth, because the draft flag is false.
            if (!(BillPrintLimitUtils.GetPrintLimit(BillType.TcBillData) || BillPrintLimitUtils.GetReportLimit(BillType.TcBillData)))
                return false;
            else if (ifPrintDraft && ifPrintOrder)
                return true;
            else if (BillTypeExt.IsPrintTipRequired(BillType.TcBillData) && ifPrintOrder != false && flag == SAVEBILLFLAG.PASS)
                return true;
            else if ((!BillTypeExt.IsPrintTipRequired(BillType.TcBillData) || flag == SAVEBILLFLAG.DRAFT) && ifPrintDraft)
                return true;
            else
                return false;
        }
        #endregion

        #region 保存并打印
        /// <summary>
        /// 保存并打印
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="data_"></param>
        private void SavePrint(SAVEBILLFLAG flag, IHashObject data_)
        {
            // Asks whether to print only when IsPrintTipRequired says so and the page parameter
            // "isini" is not "1". In every other case it goes straight to DoReload.
            string str;
            if (this.IsPrintTipRequired(flag) && PageParams.GetValue<string>("isini", "0") != "1")
            {
                str = "是否打印该张单据？";
                MessageBox.Confirm(str, ifConf =>
                                        {
                                            if (ifConf)
                                            {
                                                // On yes, print context goes onto the print button's
                                                // form: a new Bill in the print button's Tag, plus a
                                                // hidden field that carries a SaveResult.
                                                this.Form.btnPrint.Tag = new Bill();
                                                HiddenField hidControl = null;
                                                // Any earlier control with the same name is removed
                                                // before a new one is created. This way repeated
                                                // saves leave only one "hidRelategivebill" field and
                                                // one "btnReload" button.
                                                if (this.Form.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill") != null)
                                                    this.Form.btnPrint.Form.RemoveControl(
                                                        this.Form.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill"));
                                                hidControl = this.Form.btnPrint.Form.CreateControl<HiddenField>();
                                                hidControl.Name = "hidRelategivebill";
                                                hidControl.Tag = new SaveResult();

                                                Button btnReload = null;
                                                if (this.Form.btnPrint.Form.FindControl<Button>("btnReload") != null)
                                                    this.Form.btnPrint.Form.RemoveControl(
                                                        this.Form.btnPrint.Form.FindControl<Button>("btnReload"));
                                                // The hidden reload button is wired to DoReload and
                                                // carries the saved data in its Tag. On this path
                                                // SavePrint does not call DoReload itself; the form
                                                // is reset only when something clicks that button.
                                                btnReload = this.Form.btnPrint.Form.CreateControl<Button>();
                                                btnReload.Name = "btnReload";
                                                btnReload.Click += DoReload;
                                                btnReload.Tag = data_;
                                                btnReload.Text = "1";
                                                btnReload.Visibility = Visibility.Collapsed;

                                                ReportAction action = (ReportAction)this.Form.btnPrint.Action;
                                                // For this print, export and print rights come from
                                                // BillPrintLimitUtils for the bill type.
                                                action.AllowExport = BillPrintLimitUtils.GetReportLimit(BillType.TcBillData);
                                                action.AllowPrint = BillPrintLimitUtils.GetPrintLimit(BillType.TcBillData);
                                                // The print button is disabled before its click is
                                                // triggered. DoReload turns it back on.
                                                this.Form.btnPrint.IsEnabled = false;
                                                this.Form.btnPrint.DoClick();
                                            }
                                            else
                                            {
                                                this.DoReload(null, null);
                                            }
                                        });
            }
            else
            {
                this.DoReload(null, null);
            }
        }
        #endregion

        #region 保存后的事件响应
        /// <summary>
        /// 保存后空白处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoReload(object sender, EventArgs e)
        {
            // Re-enables printing after any save-and-print path.
            this.Form.btnPrint.IsEnabled = true;
            // Clears BillNumberId only after a draft save (see resetBillNumberIdOnReload). The
            // flag is consumed even when there is no BillNumberId control.
            if (resetBillNumberIdOnReload && Form.BillNumberId != null) Form.BillNumberId.Value = -1;
            resetBillNumberIdOnReload = false;
            if (Limit.LIMIT_INCENTIVEBILL_ADD)
            {
                // With add permission the form is bound to a fresh bill from the service.
                // ReturnInitState then applies the blank-bill control state.
                Form.DataSource = Service.NewBill();
            }
            ReturnInitState();

        }
        #endregion

        #region 保存草稿
        /// <summary>
        /// 保存草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doVaildata(object sender, EventArgs e)
        {
            // Saves as draft, and only when CheckBillData returns 1.
            if (CheckBillData() == 1)
            {
                IHashObject obj = Form.SaveData(false, true);
                // Copies each detail row's form fields into the names the save expects: typeid to
                // etypeid, tctotal to commissiontotal (0 when missing) and base to comment.
                IList Details = (IList)obj["details"];
                for (int i = 0; i < Details.Count; i++)
                {
                    IHashObject hashObject = (IHashObject)Details[i];
                    hashObject["etypeid"] = hashObject.GetValue<string>("typeid", "");
                    hashObject["commissiontotal"] = hashObject.GetValue<decimal>("tctotal", 0);
                    hashObject["comment"] = hashObject.GetValue<string>("base", "");
                    // A missing qty or total is sent as 0.
                    if (hashObject.GetValue<string>("qty") == null)
                        hashObject["qty"] = 0;
                    if (hashObject.GetValue<string>("total") == null)
                        hashObject["total"] = 0;
                }
                // When IfSType is off, the branch id is forced to the fixed value "00001". The
                // bill type is always the fixed "311".
                if (!SysData.IfSType)
                    obj["stypeid"] = "00001";
                obj["billtype"] = "311";
                obj["flag"] = (int)SAVEBILLFLAG.DRAFT;

                // The reply is cast to an ArrayList, and only its first entry is read. Its "type"
                // is compared in lower case. A type other than ok, auditingconfirm, recode or
                // error does nothing.
                Service.SaveBill(obj, result =>
                                            {
                                                
                                                var li = (ArrayList)result;
                                                if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "ok")
                                                {
                                                    // The success text is empty when the bill has no
                                                    // bill code.
                                                    var str = string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据保存成功!";
                                                    MessageBox.Show(str,
                                                                  () =>
                                                                  {
                                                                      // The new billnumberid is stored only after the user
                                                                      // closes the message. Setting
                                                                      // resetBillNumberIdOnReload makes the DoReload that
                                                                      // follows SavePrint clear that id again.
                                                                      if (Form.BillNumberId != null) Form.BillNumberId.Value = ((IHashObject)li[0]).GetValue<int>("billnumberid");
                                                                      resetBillNumberIdOnReload = true;
                                                                      SavePrint(SAVEBILLFLAG.DRAFT, obj);
                                                                  });
                                                }
                                                else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "auditingconfirm")
                                                {
                                                    // UIUtils.Confirm returns the user's answer
                                                    // directly. The answer goes to BillAuditing together
                                                    // with the fixed value 4 and the server's
                                                    // billnumberid.
                                                    var confirmResult = UIUtils.Confirm(((IHashObject)li[0]).GetValue<string>("message"));
                                                    Service.BillAuditing(confirmResult,
                                                     4, ((IHashObject)li[0]).GetValue<int>("billnumberid"),
                                                     () =>
                                                     {
                                                         string str = string.Empty;
                                                         // The message depends on the answer: "submitted for
                                                         // audit" for yes, "saved" for no. Either way the
                                                         // save then continues through SavePrint as a draft.
                                                         if (confirmResult)
                                                             str = string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据已提交审核!";
                                                         else
                                                             str =
                                                                 string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据保存成功!";
                                                         MessageBox.Show(str, () =>
                                                                              {
                                                                                  SavePrint(SAVEBILLFLAG.DRAFT, obj);
                                                                              });

                                                     });
                                                }
                                                else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "recode")
                                                {
                                                    // The server rejected the bill code. Recode with 0
                                                    // retries through doVaildata once a new code is set.
                                                    Recode(li, 0);
                                                }
                                                else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "error")
                                                {
                                                    MessageBox.Show(((IHashObject)li[0]).GetValue<string>("message"));
                                                }

                                            });

            }
        }

        //重新生成单据编号
        private void Recode(ArrayList ob, int ischeck)
        {
            // Snapshot of the current form data, used to request a new bill code.
            IHashObject data_ = Form.SaveData(false, true);
            // Automatic mode when the user has not asked to be told about duplicate codes.
            // savecount is incremented before each request and checked in the callback. Example:
            // the third automatic attempt in a row sees 3 > 2, resets the count to 0 and aborts
            // with a message.
            if (!UserConfig.AlertBillCodeRepeat)
            {
                savecount++;
                Service.GetNewBillCode(data_, r =>
                                        {
                                            if (savecount > 2)
                                            {
                                                savecount = 0;
                                                throw new AbortException("系统自动生成单据失败，请用户自行修改本单据的流水号或修改单据编号生成规则！");
                                            }
                                            // An empty or missing code aborts. Otherwise the code
                                            // is written into the data source, the BillCode
                                            // control and the snapshot.
                                            if (r["billcode"] != null && r["billcode"].ToString() != "")
                                            {
                                                if (r["billcode"].ToString() == "") throw new AbortException("单据编号为空！请检查数据再提交！");
                                                var billcode = r["billcode"].ToString();
                                                ((IHashObject)Form.DataSource)["billcode"] = billcode;
                                                //当没有修改任何数据对象的时候 DataSource不能同步
                                                if (Form.FindControl("BillCode") != null) Form.FindControl<TextEdit>("BillCode").Value = billcode;
                                                data_["billcode"] = billcode;
                                                // The retry rebuilds its payload from the form
                                                // through validation and SaveData. That is why the
                                                // new code is pushed into the form first. ischeck 0
                                                // retries the draft save, and any other value
                                                // retries the posting save.
                                                if (ischeck == 0) doVaildata(null, null);
                                                else doCheck(null, null);
                                            }
                                            else
                                            {
                                                throw new AbortException("自动更新单据编号失败！请检查数据再提交！");
                                            }
                                        });
            }
            else
            {
                // Prompt mode: the server's message is shown with a choice. Yes fetches a new code
                // in the same way but does not count attempts. No does nothing, so the user can
                // edit the code by hand.
                string str = ((IHashObject)ob[0]).GetValue<string>("message") + "\n[ 确定] 则将由系统自动修改本单据编号\n\n[ 取消] 则需由您自行修改本单据编号！";
                MessageBox.Confirm(str, ifConfirm =>
                                        {
                                            if (ifConfirm)
                                            {
                                                Service.GetNewBillCode(data_, r =>
                                                {
                                                    if (r["billcode"] != null && r["billcode"].ToString() != "")
                                                    {
                                                        if (r["billcode"].ToString() == "") throw new AbortException("单据编号为空！请检查数据再提交！");
                                                        var billcode = r["billcode"].ToString();
                                                        ((IHashObject)Form.DataSource)["billcode"] = billcode;
                                                        if (Form.FindControl("BillCode") != null) Form.FindControl<TextEdit>("BillCode").Value = billcode;
                                                        data_["billcode"] = billcode;
                                                        if (ischeck == 0) doVaildata(null, null);
                                                        else doCheck(null, null);
                                                    }
                                                    else
                                                    {
                                                        throw new AbortException("自动修改单据编号失败！请检查数据再提交！");
                                                    }
                                                });
                                            }
                                        });
            }
        }

        /// <summary>
        /// 判断数据是否已输入正确
        /// </summary>
        /// <returns></returns>
        private int CheckBillData()
        {
            /*判断是否输入数据并符合单据要求*/
            IList Details = Form.Grid.SaveData();
            // Header checks: the bill code and date are required, and the branch is required only
            // when isuseacsystem is on. The grid must have at least one detail row.
            UIUtils.CheckError(Form.BillCode.Value == "" || Form.BillCode.Value == null, "单据编号不能为空！");
            UIUtils.CheckError(Form.BillDate.Value == "" || Form.BillDate.Value == null, "业务日期不能为空！");
            UIUtils.CheckError((Form.Subsite.Value == "" || Form.Subsite.Value == null) && SysData.isuseacsystem, "分支机构不能为空！");
            UIUtils.CheckError(Details.Count == 0, "表体明细不能为空！");
            for (int i = 0; i < Details.Count; i++)
            {
                // Rows that come back null are skipped. A row fails when its typeid is empty, or
                // its tctotal is missing, empty or zero.
                IHashObject obj = (HashObject)Details[i];
                if (obj == null) continue;
                //第i行信息已完善？
                if (UIUtils.CheckAlert(obj.GetValue<string>("typeid", "") == "" || obj.GetValue<string>("typeid", "") == null || obj.GetValue<string>("tctotal", "") == null || obj.GetValue<string>("tctotal", "") == "" || obj.GetValue<decimal>("tctotal") == 0,
                    string.Format("第{0}行数据信息不完善且提成金额不能等于0！", i + 1)))
                    return 0;
            }
            // Callers go on only when the result is 1. A failed row returns 0 at the first failure
            // and names the row counting from 1. For example, a zero amount on the third row
            // reports row 3.
            return 1;
        }
        #endregion

        #region 审核
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheck(object sender, EventArgs e)
        {
            // Saves for posting. It uses the same validation and row mapping as the draft save,
            // but sends the PASS flag.
            if (CheckBillData() == 1)
            {
                IHashObject obj = Form.SaveData(false, true);
                IList Details = (IList)obj["details"];
                for (int i = 0; i < Details.Count; i++)
                {
                    IHashObject hashObject = (IHashObject)Details[i];
                    hashObject["etypeid"] = hashObject.GetValue<string>("typeid", "");
                    hashObject["commissiontotal"] = hashObject.GetValue<decimal>("tctotal", 0);
                    hashObject["comment"] = hashObject.GetValue<string>("base", "");
                }
                // Here the flag is set before stypeid and billtype, and missing qty and total are
                // not filled in. The payload otherwise matches the draft save.
                obj["flag"] = (int)SAVEBILLFLAG.PASS;
                if (!SysData.IfSType)
                    obj["stypeid"] = "00001";
                obj["billtype"] = "311";
                Service.SaveBill(obj, result =>
                {
                    var li = (ArrayList)result;
                    if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "ok")
                    {
                        // The success text adds the server's own message after the bill code line.
                        var str = string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") +
                            "的单据审核过账成功!\n" + ((IHashObject)li[0]).GetValue<string>("message");
                        MessageBox.Show(str,
                                      () =>
                                      {
                                          // resetBillNumberIdOnReload is not set here. The
                                          // following DoReload therefore clears BillNumberId only
                                          // if an earlier draft save left the flag set.
                                          if (Form.BillNumberId != null) Form.BillNumberId.Value = ((IHashObject)li[0]).GetValue<int>("billnumberid");
                                          SavePrint(SAVEBILLFLAG.PASS, obj);
                                          // Closes the form when the "ifClose" form parameter is
                                          // true. SavePrint has already started by then.
                                          if (FormParams.GetValue<bool>("ifClose")) Form.Close();
                                      });
                    }
                    else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "auditingconfirm")
                    {
                        var confirmResult = UIUtils.Confirm(((IHashObject)li[0]).GetValue<string>("message"));
                        Service.BillAuditing(confirmResult,
                         4, ((IHashObject)li[0]).GetValue<int>("billnumberid"),
                         () =>
                         {
                             string str = string.Empty;
                             if (confirmResult)
                                 str = string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据已提交审核!";
                             else
                                 str =
                                     string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据保存成功!";
                             MessageBox.Show(str, () =>
                             {
                                 // When the server asks for audit confirmation, printing goes
                                 // through the draft rules, even on this posting path.
                                 SavePrint(SAVEBILLFLAG.DRAFT, obj);
                             });

                         });
                    }
                    else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "recode")
                    {
                        // ischeck 1 makes Recode retry through doCheck after a new code is set.
                        Recode(li, 1);
                    }
                    else if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "error")
                    {
                        MessageBox.Show(((IHashObject)li[0]).GetValue<string>("message"));
                    }
                });

            }
        }

        #endregion


        #region 载入验证登陆用户是否有权限
        /// <summary>
        /// 载入验证登陆用户是否有权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // The data source is cast to IHashObject and cloned before any control changes. The
            // clone supplies temptime below.
            var billdata = Form.DataSource as IHashObject;
            IHashObject copy = billdata.Clone();
            FloatingControlImplement.ClearAllPopup(Form);
            // When both "billnumberid" and "ischeck" are page parameters, view-only mode is
            // applied first. The state checks that follow can then re-enable parts of it.
            if (PageParams.GetValue<int>("billnumberid", -1) != -1 && PageParams.GetValue<int>("ischeck", -1) != -1)
            {
                doLookBill();
            }
            if (PageParams.GetValue<int>("billnumberid", -1) != -1)
            {
                // An existing bill gets its state rules and a print count. The print count uses a
                // separate PrintService that shares the bill service's RequestId.
                CheckIsCheckBill(billdata.GetValue<int>("billstate"));
                GetUIControl(billdata.GetValue<int>("isauto"), billdata.GetValue<int>("billstate"));
                PrintService loadPrintService = new PrintService();
                loadPrintService.Service.RequestId = Service.RequestId;
                loadPrintService.Service.GetBillPrintCount(Convert.ToString(Form.BillNumberId.Value), (Form.BillType.Value).ToString(), printCount => ClientBillUtils.CreatePrintCountControl(this.Form, printCount));
                if (!Limit.LIMIT_INCENTIVEBILL_EDIT)
                {
                    Form.VaildataDraft.IsVisible = false;
                    Form.DeleteBill.IsVisible = false;
                }
            }
            // The voucher button is shown only for a checked bill, and only with the cost-price
            // check permission.
            if (Limit.LIMIT_CHECKCOSTPRICE && billdata.GetValue<string>("ifcheck") == "t")
            {
                Form.CheckVocher.IsVisible = true;
            }
            else
            {
                Form.CheckVocher.IsVisible = false;
            }
            if (SysData.IfSType)
                Form.Subsite.IsVisible = true;
            else
                Form.Subsite.IsVisible = false;
            temptime = copy.GetValue<DateTime>("billdate");
            // Opened as a source bill from elsewhere: every action button is disabled.
            if (PageParams.GetValue<int>("showsourcebill", -1) == 1)
            {
                Form.NewBill.IsEnabled = false;
                Form.VaildataDraft.IsEnabled = false;
                Form.DeleteBill.IsEnabled = false;
                Form.CheckVocher.IsEnabled = false;
                Form.RevPass.IsEnabled = false;
            }
            ReportAction actionTemp = (ReportAction)Form.btnPrint.Action;
            // Checked bill: shows the pass popup, applies print rights from the order print
            // setting, and locks the grid and the draft and delete buttons.
            if (billdata.GetValue<string>("ifcheck") == "t")
            {
                FloatingControlImplement.CreatePopup(Form, BillState.Pass);
                if (UserConfig.BillPrintOrder(BillType.TcBillData))
                {
                    actionTemp.AllowPrint = Limit.LIMIT_INCENTIVEBILL_PRINT;
                    actionTemp.AllowExport = Limit.LIMIT_INCENTIVEBILL_EXPORT;
                }
                else
                {
                    actionTemp.AllowPrint = false;
                    actionTemp.AllowExport = false;
                }
                // billstate is read as a string here. "2" and "4" show the process-tracking
                // button, and any other value hides it.
                if (billdata.GetValue<string>("billstate") == "2" || billdata.GetValue<string>("billstate") == "4")
                {
                    Form.auditBillProcess.IsVisible = true;
                }
                else
                {
                    Form.auditBillProcess.IsVisible = false;
                }
                if (billdata.GetValue<string>("ifcheck") == "t")
                {
                    Form.Grid.IsReadOnly = true;
                    Form.Grid.Columns["deleted"].IsVisible = false;
                    Form.VaildataDraft.IsEnabled = false;
                    Form.DeleteBill.IsEnabled = false;
                }
            }
            else if (billdata.GetValue<string>("ifcheck") == "f")
            {
                if (billdata.GetValue<string>("billstate") == "2")
                {
                    Form.DeleteBill.IsEnabled = true;
                }
                if (UserConfig.BillPrintDraft(BillType.TcBillData))
                {
                    actionTemp.AllowPrint = Limit.LIMIT_INCENTIVEBILL_PRINT;
                    actionTemp.AllowExport = Limit.LIMIT_INCENTIVEBILL_EXPORT;
                }
                else
                {
                    actionTemp.AllowPrint = false;
                    actionTemp.AllowExport = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// 反过账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRevPass(object sender, EventArgs e)
        {
            // Reverse posting needs a saved bill. A null BillNumberId or -1 is rejected.
            UIUtils.CheckError(Form.BillNumberId.Value == null, "不存在反过账单据!");
            UIUtils.CheckError(Form.BillNumberId.Value.ToString() == "-1", "不存在反过账单据!");
            IHashObject obj = Form.SaveData(false, true);
            IList Details = (IList)obj["details"];
            // The payload is built as in doCheck: same row mapping, PASS flag and stypeid rule.
            for (int i = 0; i < Details.Count; i++)
            {
                IHashObject hashObject = (IHashObject)Details[i];
                hashObject["etypeid"] = hashObject.GetValue<string>("typeid", "");
                hashObject["commissiontotal"] = hashObject.GetValue<decimal>("tctotal", 0);
                hashObject["comment"] = hashObject.GetValue<string>("base", "");
            }
            obj["flag"] = (int)SAVEBILLFLAG.PASS;
            if (!SysData.IfSType)
                obj["stypeid"] = "00001";
            // Month-end is checked against a second snapshot of the form data. If that snapshot is
            // null, the method returns without calling the server.
            IHashObject selectedRowData = Form.SaveData(false, true);
            // 月尾未结不能操作单据
            if (selectedRowData == null) return;
            Boolean ifMonthEnd = Service.GetIsMonthEnd(selectedRowData);
            if (ifMonthEnd)
            {
                UIUtils.CheckError(ifMonthEnd, "已月结存,提成单不能反过账!");
            }
            // Only an "ok" reply gets a response. Any other reply type is ignored silently.
            Service.RevPass(obj, result =>
            {
                var li = (ArrayList)result;
                if (((IHashObject)li[0]).GetValue<string>("type").ToLower() == "ok")
                {
                    var str = string.IsNullOrEmpty(obj.GetValue<string>("billcode")) ? "" : "编号为：" + obj.GetValue<string>("billcode") + "的单据反过账成功!";
                    MessageBox.Show(str,
                                  () =>
                                  {
                                      // Close comes first, but the state calls after it still run.
                                      // ReturnInitState re-enables editing, and doLookBill then
                                      // puts the bill back into view-only mode.
                                      if (FormParams.GetValue<bool>("ifClose")) Form.Close();
                                      ReturnInitState();
                                      doLookBill();
                                      // Refreshes the print count, then disables the voucher and
                                      // reverse-post buttons that doLookBill may have enabled.
                                      printService.Service.GetBillPrintCount(Convert.ToString(Form.BillNumberId.Value), (Form.BillType.Value).ToString(), printCount => ClientBillUtils.CreatePrintCountControl(this.Form, printCount));
                                      Form.CheckVocher.IsEnabled = false;
                                      Form.RevPass.IsEnabled = false;
                                  });

                }
            });
        }
        /// <summary>
        /// 查看凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckVocher(object sender, EventArgs e)
        {
            HashObject hash;
            // Without isuseacsystem, the built-in voucher window opens with the bill number id and
            // the fixed bill type 311.
            if (!SysData.isuseacsystem)
            {
                hash = new HashObject();
                hash.Add("billnumberid", Form.BillNumberId.Value.ToString());
                hash.Add("billType", 311);
                AccountCredence AcWindows = new AccountCredence
                {
                   PageParams = hash
                };
                AcWindows.ShowModal();
            }
            else
            {
                IHashObject data = Form.SaveData();
                // With isuseacsystem, the service looks up the voucher bill id for the form data.
                // A missing or empty id means no voucher was created, and "-1" means none was
                // generated.
                IHashObject vourchBillId = Service.GetVourchBillId(data);
                if (vourchBillId != null && vourchBillId.ContainsKey("vourchbillid") &&
                    !string.IsNullOrEmpty(vourchBillId.GetValue<string>("vourchbillid")))
                {
                    string billId = vourchBillId.GetValue<string>("vourchbillid");
                    if (billId != "-1")
                    {
                        // NewVoucherShow picks the viewer. Off opens a page from the address
                        // returned for 210, with the width forced to 970 and the height taken from
                        // the reply. On opens a 1024 by 600 voucher window. Both get the same four
                        // parameters.
                        if (!SysData.NewVoucherShow)
                        {
                            IHashObject returnVchUrl = CommonUtils.doReturnVchUrl(210);
                            UIUtils.CheckError(returnVchUrl["url"] == null, "没有找到单据链接地址！");
                            hash = new HashObject();
                            hash.Add("showsourcebill", "1");
                            hash.Add("isquerymodify", "-1");
                            hash.Add("queryauditatype", "1");
                            hash.Add("BillnumberId", billId);
                            returnVchUrl["width"] = 970;
                            PageManager.ShowModal(returnVchUrl["url"].ToString(), hash, Convert.ToDouble(returnVchUrl["width"]),
                                                  Convert.ToDouble(returnVchUrl["height"]));
                        }
                        else
                        {
                            SpecialtyUIVoucherBill AcWindows = new SpecialtyUIVoucherBill();
                            AcWindows.PageParams.Add("showsourcebill", "1");
                            AcWindows.PageParams.Add("isquerymodify", "-1");
                            AcWindows.PageParams.Add("queryauditatype", "1");
                            AcWindows.PageParams.Add("BillnumberId", billId);
                            AcWindows.Width = 1024;
                            AcWindows.Height = 600;
                            AcWindows.ShowModal();
                        }
                    }
                    else UIUtils.CheckError(true, "此单据未生成凭证，没有凭证可显示,如果单据金额字段不全为0，请检查模板后重新生成凭证！");
                }
                else
                {
                    UIUtils.CheckError(true, "该单据没有创建目标凭证！");
                }
            }
        }
        /// <summary>
        /// 审核按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChechBill(object sender, EventArgs e)
        {
            // The audit request carries AuditValue as "ifaudit" and the bill code as shown in the
            // control. The data source fields are then copied into the same hash.
            IHashObject hash = new HashObject();
            hash["ifaudit"] = AuditValue;
            hash["billcode"] = Form.BillCode.Text;
            (Form.DataSource as IHashObject).CopyTo(hash);

            // Opens the audit dialog. The callback's action is cast to AuditingBillProcessAction
            // so that its ReturnData can be read.
            new AuditBill().doAuditBillOk(hash, returnAction =>
            {
                IHashObject auditResult = ((AuditingBillProcessAction)returnAction).ReturnData;
                // The form's bill number id is written into the result, so LoadDraftSelectedData
                // can reload the same bill.
                auditResult["billnumberid"] =Form.BillNumberId.Value;
                // The reload's callback applies CheckIsCheckBill and GetUIControl whenever it
                // runs, which can overwrite the control settings made below.
                LoadDraftSelectedData(auditResult);
                Form.Focus();
                //若审核不成功，需要将单据基本状态设置为未审核；审核成功则改变成相应的状态
                if (auditResult.GetValue<bool>("isAuditOk"))
                {
                    //审核后弹出过账窗口
                    FloatingControlImplement.CreatePopup(Form, BillState.TcBillDataDone);
                    // Audit passed: shows the done popup, ties delete to the pass permission and
                    // locks the grid.
                    Form.DeleteBill.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
                    Form.Grid.IsReadOnly = true;
                    if (Limit.LIMIT_INCENTIVEBILL_PASS)
                    {
                        // With pass permission the user is asked whether to post. Yes runs doCheck
                        // with the delete button as sender.
                        string str = string.Format("是否过账提成单？", this.Form.Title);
                        MessageBox.Confirm(str, close =>
                                                {
                                                    if (close)
                                                        doCheck(Form.DeleteBill, e);
                                                });
                    }
                }
                else
                {
                    // Audit failed: the form returns to the editable state, but new-bill is
                    // disabled and the popups are cleared. The grid is read-only again without
                    // edit permission.
                    ReturnInitState();
                    Form.NewBill.IsEnabled = false;
                    FloatingControlImplement.ClearAllPopup(Form);
                    if (!Limit.LIMIT_INCENTIVEBILL_EDIT)
                    {
                        Form.Grid.IsReadOnly = true;
                    }
                }
            });
        }

        /// <summary>
        /// 反审核按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoReChechBill(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reloads a bill by "billnumberid" and merges the result into the given data before
        /// binding it. The state rules are applied in the same order as in doLoadBill.
        /// </summary>
        private void LoadDraftSelectedData(IHashObject data)
        {
            Service.LoadBill(data.GetValue<int>("billnumberid"), result =>
            {
                result.CopyTo(data);
                Form.DataSource = data;
                CheckIsCheckBill(data.GetValue<int>("billstate"));
                GetUIControl(data.GetValue<int>("isauto"), data.GetValue<int>("billstate"));
            });
        }
        /// <summary>
        /// 流程跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChechBillProcess(object sender, EventArgs e)
        {
            // Opens the process-tracking view read-only for this bill. It gets fixed bill type
            // 311, index type 2, the form's branch and code, and AuditValue from the last bill
            // loaded.
            var action = ObjFty.New<AuditingBillProcessAction>();
            action.PageParams["billnumberid"] = Form.BillNumberId.Value;
            action.PageParams["billindextype"] = 2;
            action.PageParams["process"] = true;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["billtype"] = 311;
            action.PageParams["ifaudit"] = AuditValue;
            action.PageParams["readonly"] = 1;
            action.PageParams["billcode"] = Form.BillCode.Value;
            action.ExecuteModal();
        }

    }
}

/*
 * Client action behind the backing-out bill form, whose events call these handlers. The handlers
 * read and write the form's IHashObject data source and send bill-code, search, save and
 * print-info calls to the service proxy. A NoGridBillUitls helper, built in Initialize, holds the
 * _Modified flag: the change handlers set it, doFormClose checks it, and the helper also does the
 * actual save. A draft save and doInText take the same path: collect form data, validate it in
 * VailData, then hand it to the helper. They differ only in the flag and backingoutstate values.
 * EnableUi switches editability and the state popup from either hdnGridReadOnly or the loaded
 * bill's backingoutstate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.QP.QP_Bill_Selector;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Service;
using Carpa.Net;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using System.ComponentModel;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;


namespace CarpaClient.QP.Vch
{
    public class BackingOutBillAction : PageAction<BackingOutBillForm, CarpaServer.QP.Vch.Proxy.BackingOutBillServiceProxy>, INoGridBillUitls
    {
        /// <summary>
        /// Built in Initialize from this action and its form. It is null before that, so every
        /// handler that uses _Modified or SaveData depends on Initialize having run first.
        /// </summary>
        private NoGridBillUitls billUitls;

        public override void Initialize()
        {
            base.Initialize();

            this.billUitls = new NoGridBillUitls(this, base.Form);

            // A hdnGridReadOnly value of "1" opens the bill read-only, and only then is the close
            // button shown. doLoaded enables the same button under the same condition.
            if (Form.hdnGridReadOnly.Value.ToString() == "1")
                Form.btnClose.IsVisible = true;


            // Runs after the form loads so the print-count control matches the current bill. A
            // missing bill id becomes "-1" and is written back to the form, and doLoaded and
            // dobtnPrintRecord both treat "-1" as a new bill.
            Form.Loaded += new EventHandler(
                             delegate(object sender, EventArgs e)
                             {
                                 PrintService service = new PrintService();
                                 string billNumberId = System.Convert.ToString(Form.BillNumberId.Value);

                                 if (string.IsNullOrEmpty(billNumberId))
                                 {
                                     billNumberId = "-1";
                                     Form.BillNumberId.Value = billNumberId;
                                 }

                                 ClientBillUtils.CreatePrintCountControl(Form, service.GetBillPrintCount(billNumberId, Form.BillType.Value.ToString()));
                             }
                            );           
        }

        #region 事件处理函数
        /// <summary>
        /// 数据修改的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDataChange(object sender, EventArgs e)
        {
            billUitls._Modified = true;
        }

        public void doEtypeChange(object sender, EventArgs e)
        {
            // The service's callback decides whether a handler change needs a new bill code. Only
            // a true result calls GetBillCode.
            Service.IfReGetBillCode(192, "经手人编号", delegate(bool result)
            {
                if (result)
                {
                    GetBillCode();
                }
            });
        }

        private void GetBillCode()
        {
            // Sends all current form data to the service. If the reply's billcode is empty, the
            // code already on the form stays as it is.
            IHashObject obj = Form.SaveData();
            GetNewBillCode(obj, delegate(IHashObject re)
            {
                if (!string.IsNullOrEmpty(re.GetValue<string>("billcode")))
                {
                    this.Form.BillCode.Value = re["billcode"];
                }
            });
        }

        /// <summary>
        /// 读取草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadDraft(object sender, EventArgs e)
        {

            // The draft picker gets the current bill type and subsite as page parameters, so the
            // list matches what this form is editing.
            SelectDraftBillAction action = ObjectFactory.Create<SelectDraftBillAction>(typeof(SelectDraftBillAction));
            HashObject param = new HashObject();
            param.Add("billType", Form.BillType.Value);
            object stypeid = Form.Subsite.Value;
            param.Add("stypeid", stypeid);
            param.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, CancelEventArgs e_)
                   {
                       // The chosen row gives the id used to fetch the bill and the type used for
                       // its print count. The fetched bill replaces the whole data source.
                       object billnumberid = action.ReturnRowData["billnumberid"];
                       object billtype = action.ReturnRowData["billtype"];
                       Service.GetOldBill(billnumberid.ToString(), delegate(IHashObject result)
                       {
                           UIUtils.CheckError(result == null, "没有找到单据");
                           Form.DataSource = result;
                           // A null backingoutstate counts as empty, so only an explicit "1" (the
                           // value doInText writes) locks the loaded bill.
                           string isInDocument = (Form.backingoutstate.Value ?? "").ToString();
                           EnableUi(isInDocument != "1");
                           PrintService service = new PrintService();
                           ClientBillUtils.CreatePrintCountControl(Form, service.GetBillPrintCount(Convert.ToString(billnumberid), Convert.ToString(billtype)));
                       });
                   };
        }


        public void doVaildata(object sender, EventArgs e)
        {
            // Draft save: flag 0, and backingoutstate is left as the form holds it. bfullname
            // comes from the Btype selector's display text, not from the data.
            IHashObject data = Form.SaveData(false, true);
            data["bfullname"] = this.Form.Btype.Text;
            data["flag"] = 0;
            VailData(data);
            Form.DataSource = data;
            billUitls.SaveData(data, "保存");
        }

        private void VailData(IHashObject data)
        {
            // Fields are read with an empty-string default, so an absent key fails the same check
            // as a blank value. The reception date is checked twice: once in the data and once
            // through the ReceptionDate control's text.
            UIUtils.CheckError(data.GetValue<string>("billdate", "") == "" || data.GetValue<string>("billdate", "") == null, "录单日期不能为空！");
            UIUtils.CheckError(data.GetValue<string>("etypeid", "") == "", "经手人不能为空！");

            UIUtils.CheckError(data.GetValue<string>("stypeid", "") == "", "分支机构不能为空！");

            UIUtils.CheckError(data.GetValue<string>("dtypeid", "") == "", "部门不能为空！");
            UIUtils.CheckError(data.GetValue<string>("billcode", "") == "", "单据编号不能为空！");
            UIUtils.CheckError(data.GetValue<string>("ratypeid", "") == "", "车牌号不能为空！");
            UIUtils.CheckError(data.GetValue<string>("receptiondate", "") == "", "接待时间不能为空！");
            UIUtils.CheckError(Form.ReceptionDate.Text == "", "接待日期不能为空！");
        }

        /// <summary>
        /// 预发送按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSendMessage(object sender, EventArgs e)
        {
            try
            {
                if (Form.backingoutcheck.Text == null && Form.backingoutresult.Text == null)
                {
                    if (Form.backingoutreason.Text.Length > 0)
                    {
                    }
                }
                if (Form.backingoutcheck.Text != null && Form.backingoutresult.Text == null)
                {
                    if (Form.backingoutcheck.Text.Length > 0)
                    {
                    }
                }
                if (Form.backingoutcheck.Text == null && Form.backingoutresult.Text != null)
                {
                    if (Form.backingoutcheck.Text.Length > 0)
                    {
                    }
                }
            }
            catch
            {
                return;
            }

            if (!MainAction.IsLogin)
            {
                MessageBox.Show("该操作员已在其他机器登录，你不能使用在线传讯相关的功能！");
            }


        }
        #endregion



        public void doFormClose(object sender, CancelEventArgs e)
        {
            // With unsaved changes, the first close is cancelled and the user is asked to confirm.
            // Yes calls Form.Close(true). No leaves the form open, because the close was already
            // cancelled. With no changes, the close goes ahead untouched.
            if (billUitls._Modified)
            {
                e.Cancel = true;
                string title = string.Format("是否关闭【{0}】？", Form.Title);
                MessageBox.Confirm(title, delegate(bool close)
                {
                    if (close)
                    {
                        Form.Close(true);
                    }
                });
            }
        }

        public void doFormChange(object sender, EventArgs e)
        {
            billUitls._Modified = true;
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            // Same flow as doEtypeChange, only with the subsite label. The service decides whether
            // the code is regenerated.
            Service.IfReGetBillCode(192, "分支机构编号", delegate(bool result)
            {
                if (result)
                {
                    GetBillCode();
                }
            });
        }

        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit QPSelector = (SelectorEdit)sender;

            #region 慢速回车不走这儿
            // A non-empty selector whose text hasn't changed is already resolved. Enter is then
            // consumed without a search, so pressing Enter again after a pick does nothing.
            if (QPSelector.Text != "" && !QPSelector.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            #endregion
            string strQP = QPSelector.Text;

            if (strQP != "")
            {
                // ReturnDBType turns the selector's name into the search type, for example
                // "Employee" gives "1". Any unmapped name is sent as "".
                IHashObject QP = this.Service.Search(strQP, this.ReturnDBType((sender as XWSelectorEdit).Name));
                if ((QP != null) && (QP["typeid"].ToString() != ""))
                {

                    // The typeid goes to the bound field, the selector's Value and Text, and the
                    // display field in the data source. This keeps the control and the saved data
                    // the same.
                    Form.DataController.SetValue(QPSelector.DataField, QP["typeid"]);
                    QPSelector.Value = QP["typeid"].ToString();   //这的赋值不能少，与上面 的 setvalue不是一回事
                    QPSelector.Text = QP["fullname"].ToString();
                    IHashObject hsData = (IHashObject)this.Form.DataSource;
                    hsData[QPSelector.DisplayField] = QPSelector.Text;
                    // An employee hit also fills department and subsite, but only where they are
                    // still empty.
                    if ((sender as XWSelectorEdit).Name == "Employee")
                        this.EtypeExtInfo(QP["typeid"].ToString());
                    // Only a hit with a non-empty typeid marks Enter handled. No match leaves
                    // e.Cancel false.
                    e.Cancel = true;
                }

            }
        }

        public void DoSelectorNotify(object sender, EventArgs e)
        {
            // The control's own DataField and DisplayField name which keys of the chosen row
            // become Btype's id and text. The bill is then marked modified.
            QPSelectorNotifyEventArgs pe = (QPSelectorNotifyEventArgs)e;
            Form.Btype.Value = pe.Data.GetValue<string>(Form.Btype.DataField);
            Form.Btype.Text = pe.Data.GetValue<string>(Form.Btype.DisplayField);
            this.doDataChange(sender, e);
        }
        /// <summary>
        /// Maps a selector control name to the search type code given to Service.Search. Names not
        /// in the map return an empty string.
        /// </summary>
        private string ReturnDBType(string currName)
        {
            Dictionary<string, string> hash = new Dictionary<string, string>();
            hash.Add("Department", "11");
            hash.Add("edRAType", "9");
            hash.Add("Employee", "1");
            hash.Add("Subsite", "0");
            foreach (KeyValuePair<string, string> de in hash)
            {
                if (currName == de.Key) return de.Value;
            }
            return "";
        }

        public void doEtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Mouse picks write the employee id and name straight into the data source. They then
            // fill department and subsite the same way a typed lookup in doEnterPress does.
            string etypeid = ((EditControl)e.Edit).Value.ToString();

            IHashObject data = (IHashObject)this.Form.DataSource;
            data["etypeid"] = ((EditControl)e.Edit).Value;
            data["efullname"] = (e.Edit).Text;


            EtypeExtInfo(etypeid);
        }

        private void EtypeExtInfo(string etypeid)
        {
            // Only an empty department or subsite is filled, so a value the user already chose is
            // kept. Each filled value is written to both the control and the data source. Keys
            // missing from the service reply become "".
            IHashObject result = Service.GetDepartmentAndStype(etypeid);
            IHashObject data = (IHashObject)this.Form.DataSource;
            if (string.IsNullOrEmpty(Form.Department.Text))
            {
                Form.Department.Value = result.GetValue<string>("dtypeid", "");
                Form.Department.Text = result.GetValue<string>("dfullname", "");
                data["dtypeid"] = Form.Department.Value;
                data["dfullname"] = Form.Department.Text;
            }

            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {
                Form.Subsite.Value = result.GetValue<string>("stypeid", "");
                Form.Subsite.Text = result.GetValue<string>("sfullname", "");
                data["stypeid"] = Form.Subsite.Value;
                data["sfullname"] = Form.Subsite.Text;
            }
        }

        public void doInText(object sender, EventArgs e)
        {
            // Same path as doVaildata, but with flag 1 and backingoutstate 1. That state is what
            // makes EnableUi and doLoadDraft lock the bill and show the BillState.已入档 popup.
            IHashObject data = Form.SaveData(false, true);
            data["bfullname"] = this.Form.Btype.Text;
            data["flag"] = 1;
            data["backingoutstate"] = 1;
            VailData(data);
            Form.DataSource = data;

            billUitls.SaveData(data, "入档");
        }

        /// <summary>
        /// 事件的触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAuditBill(object sender, EventArgs e)
        {
            // Only clicks Intext when it is both enabled and visible. A bill locked by EnableUi
            // therefore can't be pushed through this handler.
            if (Form.Intext.IsEnabled && Form.Intext.IsVisible)
            {
                Form.Intext.DoClick();
            }
        }

        /// <summary>
        /// 保存草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSaveDraft(object sender, EventArgs e)
        {
            // Forwards to the VaildataDraft button only while EnableUi has left it enabled.
            if (Form.VaildataDraft.IsEnabled)
            {
                Form.VaildataDraft.DoClick();
            }
        }     
        public void doLoaded(object sender, EventArgs e)
        {
            // A hdnGridReadOnly value of "1" disables editing. It also enables the close button
            // and disables draft loading; any other value does the reverse.
            string state = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool enabled = (state != "1");
            EnableUi(enabled);
            Form.btnClose.IsEnabled = !enabled;
            Form.LoadDraft.IsEnabled = enabled;

            string billNumberId = ((Form.BillNumberId.Value ?? "") + "");

            // Applies to a new bill (id empty or "-1") on a subsite-enabled system where Employee
            // is editable. The subsite the form preloaded is cleared, so EtypeExtInfo can fill it
            // from the chosen employee.
            if (SysData.IfSType && !Form.Employee.IsReadOnly && (string.IsNullOrEmpty(billNumberId) || billNumberId == "-1"))
            {
                Form.Subsite.Value = "";
                Form.Subsite.Text = "";
            }

        }
        private void EnableUi(bool enabled)
        {
            // Every text editor follows the enabled flag, with two exceptions that keep their
            // current read-only state. Employee is skipped when UserConfig.BillEditEmployee is on
            // and the user isn't "00001". BillCode is skipped when UserConfig.NoBillCode is on.
            foreach (IControl ca in Form.Controls)
            {
                if (ca is ITextEditControl)
                {
                    if (ca is NumberEdit)
                    {
                        (ca as NumberEdit).IsReadOnly = !enabled;
                    }
                    else
                    {
                        if (ca.Name == "Employee" && UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
                        {
                            continue;
                        }
                        if (ca.Name == "BillCode" && UserConfig.NoBillCode)
                        {
                            continue;
                        }
                        (ca as ITextEditControl).IsReadOnly = !enabled;
                    }

                }

            }
            // Btype stays read-only in every mode. It is changed only by code, as DoSelectorNotify
            // does.
            Form.Btype.IsReadOnly = true;
            Form.ReceptionTime.IsEnabled = enabled;

            // Locking a bill opened with a BillnumberId page parameter hides the action buttons
            // completely. Every other case only enables or disables save and doInText's Intext
            // button.
            if (!enabled && !string.IsNullOrEmpty(this.PageParams.GetValue<string>("BillnumberId")))
            {
                Form.VaildataDraft.IsVisible = enabled;
                Form.Intext.IsVisible = enabled;
                Form.LoadDraft.IsVisible = enabled;
                Form.btnSendMessage.IsVisible = enabled;
                Form.ShowHeadDetail.IsVisible = enabled;
            }
            else
            {
                Form.VaildataDraft.IsEnabled = enabled;
                Form.Intext.IsEnabled = enabled;
            }

            // Popups are cleared on each call, so the form shows the BillState popup only while
            // backingoutstate is "1".
            string currentBackingoutState = (Form.backingoutstate.Value ?? "").ToString();
            
            FloatingControlImplement.ClearAllPopup(Form);
            if (currentBackingoutState == "1")
            {
                FloatingControlImplement.CreatePopup(Form, BillState.已入档);
            }
        }

        public void doShowHeadDetail(object sender, EventArgs e)
        {
            // Btype, Employee and Department are passed as display text. Vehicle, subsite and bill
            // type are passed as ids.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GridHeadBaseDetailAction));
            action.PageParams["btype"] = Form.Btype.Text;
            action.PageParams["etype"] = Form.Employee.Text;
            action.PageParams["dtype"] = Form.Department.Text;
            action.PageParams["ratype"] = Form.edRAType.Value;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["billtype"] = Form.BillType.Value;
            action.ExecuteModal();
        }

        public void DoLoadRepairLog(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            UIUtils.CheckError(data["ratypeid"].ToString() == "", "请输入车牌号！");

            HashObject param = new HashObject();
            param["btype"] = Form.Btype.Text;
            param["ratype"] = Form.edRAType.Text;
            param["ratypeid"] = data["ratypeid"];
            param["btypeid"] = data["btypeid"];
        }



        /// <summary>
        /// These three forward straight to the service proxy with the caller's callback.
        /// GetBillCode reaches the service through GetNewBillCode.
        /// </summary>
        public void GetNewBillCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Service.GetNewBillCode(obj, onSuccess);
        }

        public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Service.SaveData(obj, onSuccess);
        }

        public void Refresh(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Service.Refresh(obj, onSuccess);
        }


        public void doExpEnterPress(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            Galbenia.Windows.Controls.SelectorEdit QPSelector = (Galbenia.Windows.Controls.SelectorEdit)sender;

            #region 慢速回车不走这儿
            // Enter is consumed with no search when the text is empty or unchanged.
            string strexp = QPSelector.Text;
            if ((QPSelector.Text != ""
                && !QPSelector.IsTextChanged) || strexp == "")
            {
                e.Cancel = true;
                return;
            }
            #endregion
            IList result = Service.SearchExpOrCom(strexp, "exp");
            // The reply's first item is the match count. A count of 0 consumes Enter and changes
            // nothing. A count of 1 gives the id at item 1 and the name at item 2, and the bound
            // data field receives the name, not the id. For example, [1, "x", "y"] sets Value "x"
            // and Text "y". Any other count leaves e.Cancel false.
            if (Convert.ToInt32(result[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            if (Convert.ToInt32(result[0]) == 1)
            {
                QPSelector.Value = result[1].ToString();
                QPSelector.Text = result[2].ToString();
                Form.DataController.SetValue(QPSelector.DataField, result[2]);
                e.Cancel = true;
            }
        }

        public void doComEnterPress(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            Galbenia.Windows.Controls.SelectorEdit QPSelector = (Galbenia.Windows.Controls.SelectorEdit)sender;

            #region 慢速回车不走这儿
            string strexp = QPSelector.Text;
            if ((QPSelector.Text != ""
                && !QPSelector.IsTextChanged) || strexp == "")
            {
                e.Cancel = true;
                return;
            }
            #endregion
            // Same flow as doExpEnterPress, with the "com" search kind.
            IList result = Service.SearchExpOrCom(strexp, "com");
            if (Convert.ToInt32(result[0]) == 0)
            {
                e.Cancel = true;
                return;
            }

            if (Convert.ToInt32(result[0]) == 1)
            {
                QPSelector.Value = result[1].ToString();
                QPSelector.Text = result[2].ToString();
                Form.DataController.SetValue(QPSelector.DataField, result[2]);
                e.Cancel = true;
            }
        }

        public void doRatypeChange(object sender, EventArgs e)
        {

            ClientBillUtils.ChangeCarClearBtype(this.Form, "Btype", "edRAType");

        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // The vehicle's auto print info is looked up by the edRAType id at the time the report
            // asks for master data.
            IHashObject autoInfo = Service.GetAutoPrintInfo(Convert.ToString(Form.edRAType.Value));

            AddAutoPrintInfo(e, autoInfo);
        }


        public void AddAutoPrintInfo(ReportGetMasterDataEventArgs e, IHashObject autoInfo)
        {
            IHashObject datavali = Form.SaveData();
            // Printing stops early unless the form data holds a non-empty btypeid.
            UIUtils.CheckError(!datavali.ContainsKey("btypeid") || (datavali.ContainsKey("btypeid") && string.IsNullOrEmpty(datavali["btypeid"].ToString())), "往来单位为空或往来单位不在您权限范围内！");

            PrintRunner.AddCarInfoFields(e);
            IHashObject data = e.Data;
            // e.Data may be null, so a fresh HashObject collects receptiondate and any auto info
            // and is assigned back at the end.
            if (data == null) data = new HashObject();
            e.AddMasterField("接待时间", "receptiondate", true);
            data["receptiondate"] = datavali["receptiondate"];
            if (autoInfo != null)
                autoInfo.CopyTo(data);
            e.Data = data;
        }

        public void doDateChange(object sender, EventArgs e)
        {
            // An empty date leaves the bill code alone. Any other date change requests a new code
            // directly, with no service check like the handler and subsite changes have.
            if (Form.BillDate.Text == "")
                return;
            GetBillCode();
        }


        public void DoLostFocus(object sender, EventArgs e)
        {
           Form.milecount.Focus();
        }

        public void dobtnPrintRecord(object sender, EventArgs e)
        {
            string billnumberid = Form.BillNumberId.Value.ToString();
            // A new bill (id "-1" or empty) has no saved print history, so the lookup is refused.
            UIUtils.CheckError(billnumberid == "-1" || string.IsNullOrEmpty(billnumberid), "新开单状态下，无法查询打印记录！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PrintRecordAction));
            action.PageParams.Add("billnumberid", billnumberid);
            action.PageParams.Add("billtype", Form.BillType.Value.ToString());
            action.ExecuteModal();
        }

        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
        }

        public BackingOutBillAction(BackingOutBillForm form) : base(form) { }
        public BackingOutBillAction() { }
        protected override BackingOutBillForm CreateForm()
        {

            return GamlReader.LoadForm<BackingOutBillForm>("QP/Vch/BackingOutBill.gaml");
        }
        }
}

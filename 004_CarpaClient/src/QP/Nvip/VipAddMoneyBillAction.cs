/*
 * Runs the entry page for a stored-value top-up bill on a member card. It loads the layout and
 * decides which controls are editable or visible from permissions, user settings, page parameters
 * and server context. It fills the form when a card is typed, picked from a selector or read from
 * a card reader, and posts the bill after a chain of checks. Card selection goes through
 * DoSetValue, which fills the holder, balance, handler, branch and department, then asks for a
 * bill code, alert days and the settlement subject. Posting runs doVaildata, then doSave, which
 * passes the data to the billUitls helper built in Initialize. AuditValue and hdnGridReadOnly
 * carry audit and read-only state between draft loading, the UI refresh methods and DoChechBill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClient.Auditing;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Plug;
using CarpaClient.Test;
using CarpaClient.Vch;
using CarpaServer.Auditing.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Common;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using CarpaServer.Vch.Proxy;
using CarpaClient.AC;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using MulAtypeUtils = SelneFen.Vch.MulAtypeUtils;
namespace CarpaClient.QP.Nvip
{
    public class VipAddMoneyBillAction : PageAction<VipAddMoneyBillForm, VipAddMoneyBillServiceProxy>, INoGridBillUitls
    {
        #region 声明变量、属性
        /// <summary>
        /// 储值充值录单操作类
        /// </summary>
        NoGridBillUitls billUitls;

        /// <summary>
        /// Audit state taken from the "ifaudit" value of loaded draft data by SetAuditingFlag.
        /// LoadDraftSelectedData uses it to decide whether the audit button and the audited popup
        /// appear, and DoChechBill sends it back as "ifaudit". It stays 0 until a draft is loaded.
        /// </summary>
        private int AuditValue;

        /// <summary>
        /// Counts automatic bill-code regenerations after a duplicate-code result (-120) in
        /// doSaveError when AlertBillCodeRepeat is off. Trace from 0: the first duplicate makes it
        /// 1 and the bill is saved again, the second makes it 2 and saves again, and the third
        /// makes it 3, which is over 2, so it is reset to 0 and the save aborts. Within this class,
        /// that abort branch is the only place that resets it.
        /// </summary>
        public int savecount { get; set; }

        /// <summary>
        /// 过账前存储数据
        /// </summary>

        private IHashObject oldData = null;
        #endregion
        public VipAddMoneyBillAction()
        { }
        public VipAddMoneyBillAction(VipAddMoneyBillForm form)
            : base(form)
        { }
        protected override VipAddMoneyBillForm CreateForm()
        {
            // Builds the page from the gaml layout at this relative path. Every control this class
            // touches (BillDate, vipcard, Atype, MultAtype and so on) must exist in that layout.
            return GamlReader.LoadForm<VipAddMoneyBillForm>("QP/Nvip/VipAddMoneyBill.gaml");
        }


        #region actionDelegate
        /// <summary>
        /// 初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //如果没有权限则 录单日期可读
            billUitls = new NoGridBillUitls(this, this.Form);
            // The same permission flag is applied again at the end of _refreshUI and, for opened
            // bills, to IsEnabled further down.
            Form.BillDate.IsReadOnly = !Limit.LIMIT_UPDATE_BILLDATE;  //ntag = 5537
            // _refreshUI reads hdnGridReadOnly and ServerContext to lock fields, and
            // _refreshVisible then sets the button visibility that depends on the draft state.
            this._refreshUI();
            this._refreshVisible();
            Form.Subsite.IsVisible = SysData.IfSType;
            // VipCardBlurSearch picks the card input. With it on, the searchable selector is shown
            // and required. With it off, the plain text box is shown and required together with
            // its tip label. Only one of the two inputs is visible and required at a time.
            Form.VipCardSeletor.IsVisible = UserConfig.VipCardBlurSearch;
            Form.vipcard.IsVisible = !UserConfig.VipCardBlurSearch;
            Form.VipCardSeletor.Required = UserConfig.VipCardBlurSearch;
            Form.vipcard.Required = !UserConfig.VipCardBlurSearch;
            Form.LabelTip.IsVisible = !UserConfig.VipCardBlurSearch;
            // The card code page parameter decides where the cursor starts. With a card code and a
            // handler already set it goes to TotalMoney. With a card code but no handler it goes
            // to Employee. Without a card code it goes to whichever card input is visible.
            string vipcardcode = PageParams.GetValue<string>("vipcardcode", "");
            //赚送单据的处理
            if (!string.IsNullOrEmpty(vipcardcode) && !string.IsNullOrEmpty(Convert.ToString(Form.Employee.Value)))
            {
                Form.ActiveControl = "TotalMoney";
            }
            else if (!string.IsNullOrEmpty(vipcardcode) && string.IsNullOrEmpty(Convert.ToString(Form.Employee.Value)))
            {
                Form.ActiveControl = "Employee";
            }
            else
            {
                if (UserConfig.VipCardBlurSearch)
                    Form.ActiveControl = "VipCardSeletor";
                else
                    Form.ActiveControl = "vipcard";
            }
            // A new bill follows the BillPrintNew setting. When a BillnumberId other than "-1" is
            // passed, the opened bill follows the draft setting or the order setting, depending on
            // ServerContext["ifDraft"]. For example, an opened draft whose BillPrintDraft setting
            // is off gets isBillPrint false, so printing and export are both disabled whatever the
            // data permissions say.
            bool isBillPringNew = UserConfig.BillPrintNew(BillType.VipAddMoneyBill);
            bool isBillPrintDraft = UserConfig.BillPrintDraft(BillType.VipAddMoneyBill);
            bool isBillPrintOrder = UserConfig.BillPrintOrder(BillType.VipAddMoneyBill);
            bool isBillPrint = isBillPringNew;
            if (PageParams.GetValue<string>("BillnumberId") != "-1" && !string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId")))
            {
                bool isDraft = Convert.ToBoolean(ServerContext["ifDraft"]);
                isBillPrint = (isDraft && isBillPrintDraft) || (!isDraft && isBillPrintOrder);
            }
            //数据权限
            bool billDataPrintLimit = BillPrintLimitUtils.GetPrintLimit((BillType)Form.BillType.Value) && Convert.ToBoolean(ServerContext["PrintLimit"]);
            // Print and export each need three things: the bill-type permission from
            // BillPrintLimitUtils, a true ServerContext["PrintLimit"], and the isBillPrint result
            // above.
            bool billDataExportLimit = BillPrintLimitUtils.GetReportLimit((BillType)Form.BillType.Value) && Convert.ToBoolean(ServerContext["PrintLimit"]);
            var billPrint = Form.btnPrint.Action as ReportAction;
            billPrint.AllowPrint = (billDataPrintLimit) && (isBillPrint);
            billPrint.AllowExport = (billDataExportLimit) && (isBillPrint);
            // The settlement subject name exists only on some layouts, hence the null check. It is
            // shown only when the accounting system is in use.
            if (this.Form.Atypeid1Name != null)
            {
                this.Form.Atypeid1Name.IsVisible = SysData.isuseacsystem;
            }
            // A new bill with no BillnumberId parameter stops here. The popups, print count, post
            // button, input widths, date lock, draft button and multi-account load below only
            // apply to a bill that was opened.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId")))
                return;
            // Old state popups are cleared before new ones are created from the bill state and
            // completion total held in ServerContext. The two numbers are passed to the placement
            // call as given.
            FloatingControlImplement.ClearAllPopup(this.Form);
            FloatingControlImplement.CreatePopup(this.Form, (BillState)ServerContext["billstate"]);
            FloatingControlImplement.CreatePopupCompleteTotal(this.Form, (BillState)ServerContext["billcompletetotal"], 370, -5);

            // The print count is only requested for a stored bill. The request is asynchronous,
            // and the count control is added when the reply arrives.
            if (Form.BillNumberId.Value.ToString() != "-1")
            {
                PrintService p = new PrintService();
                p.Service.RequestId = Service.RequestId;
                p.Service.GetBillPrintCount(Form.BillNumberId.Value.ToString(), Form.BillType.Value.ToString(), printCount =>
                {
                    ClientBillUtils.CreatePrintCountControl(Form, printCount);
                });//打印次数								

            }
            bool isDraft1 = Convert.ToBoolean(ServerContext["ifDraft"]);
            // The post button is shown and enabled only when four conditions all hold: the user
            // has the pass permission for this bill type, LIMIT_PASS is set, the page was opened
            // with showsourcebill "1", and the bill is still a draft.
            if (ClientBillUtils.GetVchPassLimit((int)BillType.VipAddMoneyBill) && Limit.LIMIT_PASS && PageParams.GetValue<string>("showsourcebill", "0") == "1" && isDraft1)
            {
                this.Form.VaildataSave.IsVisible = true;
                this.Form.VaildataSave.IsEnabled = true;
            }
            // Without card reader equipment, both card inputs are set to a width of 200.
            if (!UserConfig.UseCardReaderEquipment)
            {
                this.Form.VipCardSeletor.Width = 200;
                this.Form.vipcard.Width = 200;
            }
            Form.BillDate.IsEnabled = Limit.LIMIT_UPDATE_BILLDATE;
            // The draft button is hidden when hdnGridReadOnly is 1, which is the view-only mode
            // used throughout _refreshUI.
            this.Form.VaildataDraft.IsVisible = Convert.ToInt32(this.Form.hdnGridReadOnly.Value) != 1;
            // Loads any multi-account split stored for this bill; "0" is used when no id was
            // passed.
            GetMultAtype(PageParams.GetValue<string>("BillnumberId", "0"));

        }
        /// <summary>
        /// Works out editability from hdnGridReadOnly: "1" means view-only, and any other value
        /// means editable. It runs from Initialize, after a draft is loaded and after Refresh, so
        /// each of those places must set hdnGridReadOnly before calling it. It also locks the bill
        /// code when ServerContext["NoBillCode"] is set and the handler when "IfChangeEmployee" is
        /// set.
        /// </summary>
        public void _refreshUI()
        {
            // When the page was opened as a similar-bill copy (similarmodel 1), the close button
            // is hidden.
            if (PageParams.GetValue<int>("similarmodel", 0).Equals(1))//如果是相似调用过来，不显示关闭按钮
            {
                Form.btnClose.IsVisible = false;
            }

            string opentype = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool isModify = opentype != "1";
            // Only the controls in this array that implement ITextEditControl are toggled. Any
            // other control in the list is skipped without error.
            IControl[] iscontrols = new IControl[] { Form.BillDate, Form.VipCardSeletor, Form.vipcard, Form.Subsite, Form.Department, Form.TotalMoney, Form.PreferenceMoney, Form.TotalInMoney,
                Form.endate, Form.Atype,Form.Explain,Form.Comment,Form.AlertDay};
            foreach (IControl control in iscontrols)
            {
                if (control is ITextEditControl)
                {
                    (control as ITextEditControl).IsReadOnly = !isModify;
                }
            }
            // auditBill.IsVisible is read here before it is recalculated a few lines below, so
            // this uses its value from the layout or from the previous run of this method.
            Form.VaildataDraft.IsEnabled = ((Limit.LIMIT_QP_VIPCZ_BILL_EDIT || Limit.LIMIT_QP_VIPCZ_BILL_ADD) && !Form.auditBill.IsVisible ? isModify : false);
            if (opentype != "1")
            {
                // Only in editable mode, the card inputs become read-only when
                // ServerContext["VipCardIsInput"] is true. The value is cast directly, so it must
                // be stored as a bool.
                Form.vipcard.IsReadOnly = (bool)ServerContext["VipCardIsInput"];
                Form.VipCardSeletor.IsReadOnly = (bool)ServerContext["VipCardIsInput"];
            }
            Form.BillCode.IsReadOnly = Convert.ToBoolean(ServerContext["NoBillCode"]) || !isModify;
            Form.Employee.IsReadOnly = Convert.ToBoolean(ServerContext["IfChangeEmployee"]) || !isModify;
            Form.btnSendMessage.IsEnabled = isModify;
            Form.VaildataSave.IsEnabled = isModify && Limit.LIMIT_QP_VIPCZ_BILL;
            // The audit button appears only in view-only mode, for a user id other than "00001",
            // and when the page was not opened with ischeck "1".
            Form.auditBill.IsVisible = !isModify && UserInfo.UserID != "00001" && PageParams.GetValue<string>("ischeck", "0") != "1";
            Form.TotalInMoney.IsEnabled = isModify;
            Form.ReadCard.IsEnabled = isModify;
            // With ShowAudit and ifaudit both 1, the post button follows the permission alone,
            // which overrides the editable-mode condition set just above.
            if (this.PageParams.GetValue<int>("ShowAudit", 0) == 1 && PageParams.GetValue<int>("ifaudit", 0) == 1)
            {
                this.Form.VaildataSave.IsEnabled = Limit.LIMIT_QP_VIPCZ_BILL;
            }
            // For a stored bill opened with ischeck "1", the card reader and the draft button are
            // turned off. For a new bill, the reader is enabled only while the audit button is
            // hidden.
            if (!string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) && Form.BillNumberId.Value.ToString() != "-1")
            {
                if (PageParams.GetValue<string>("ischeck", "0").Equals("1"))
                {
                    this.Form.ReadCard.IsEnabled = false;
                    this.Form.VaildataDraft.IsVisible = false;
                }
            }
            else
            {
                this.Form.ReadCard.IsEnabled = !Form.auditBill.IsVisible;
            }
            if (!Limit.LIMIT_UPDATE_BILLDATE)
            {
                Form.BillDate.IsReadOnly = true; //没有日期权限
            }
            // The currency is always locked on this bill.
            Form.Currency.IsEnabled = false;
            Form.Currency.IsReadOnly = true;
        }

        /// <summary>
        /// Sets the buttons that depend on whether the bill is a draft. The load-draft button is
        /// hidden as well when the page is a modal form (ismodalform "1"). The send-message button
        /// is assigned twice, and its final visibility comes only from SysData.ProInfo not being
        /// "4".
        /// </summary>
        public void _refreshVisible()
        {
            bool ifDraft = Convert.ToBoolean(ServerContext["ifDraft"]);
            bool isModal = Form.PageParams.GetValue<string>("ismodalform", "") == "1";
            Form.btnSendMessage.IsVisible = ifDraft;
            Form.VaildataSave.IsVisible = ifDraft && Limit.LIMIT_QP_VIPCZ_BILL;
            Form.btnPrint.IsEnabled = true;
            Form.LoadDraft.IsVisible = ifDraft && !isModal;
            Form.btnSendMessage.IsVisible = (SysData.ProInfo == "4" ? false : true);
        }

        /// <summary>
        /// Both parameters are ignored. It runs BillatypeProcess in init mode, which fills the
        /// subject without any alert messages.
        /// </summary>
        public void Atypeinnit(string stypeid, int billtypeid)
        {
            //自动维护往来科目--联动
            // ntag=153536
            BillatypeProcess(true);
        }

        /// <summary>
        /// Fills the settlement subject (Atypeid1 and its name) from the server, but only when the
        /// accounting system is in use. The branch sent is the Subsite value when produceName is
        /// "A8", and the fixed "00001" otherwise. With isinit true, nothing is ever reported and a
        /// found subject is written only for a new bill. With isinit false, a found subject is
        /// always written and a missing one triggers an alert.
        /// </summary>
        public void BillatypeProcess(bool isinit)
        {

            if (SysData.isuseacsystem)
            {
                IHashObject param = new HashObject();
                if (AppUtilsClient.produceName == "A8")
                    param["stypeid"] = this.Form.Subsite.Value;
                else
                    param["stypeid"] = "00001";
                //存储分支机构为空，查询出来的结算科目为空
                if (string.IsNullOrEmpty(param.GetValue<string>("stypeid")))
                {

                    // An empty branch clears the subject and stops before any server call.
                    this.Form.Atypeid1Name.Value = "";
                    this.Form.Atypeid1.Value = "";
                    return;
                }
                // A positive BillNumberId means a stored bill, and its subject is left as saved.
                // An empty id is read as "-1", so a new bill continues; an id of "125" returns
                // here.
                if (Convert.ToInt32(string.IsNullOrEmpty(this.Form.BillNumberId.Value.ToString()) ? "-1" : this.Form.BillNumberId.Value.ToString()) > 0)
                {
                    //老单据
                    return;
                }
                param["billtypeid"] = Form.BillType.Value;
                // Synchronous server lookup keyed by branch and bill type.
                IHashObject resultObj = Service.GetAtypeId1(param);
                // A missing result or an empty atypeid1 clears both fields. When aloneusebsys is
                // set, nothing further happens. Otherwise, outside init mode, one alert is shown:
                // the generic one when ServerContext["isv3atype"] is "V3", otherwise one chosen by
                // the server's returnvalue (0, 1, or anything else).
                if (resultObj == null || resultObj["atypeid1"].ToString() == "")
                {
                    Form.Atypeid1.Value = null;
                    Form.Atypeid1Name.Value = null;
                    if (SysData.aloneusebsys)
                    {
                        return;
                    }

                    if (param["stypeid"].ToString() == "")
                    {
                        this.Form.Atypeid1Name.Value = "";
                        this.Form.Atypeid1.Value = "";
                    }
                    else if ((ServerContext["isv3atype"].ToString() == "V3") && !isinit)
                    {
                        MessageBox.Show("该单据没有选择往来科目！");
                    }
                    else if (resultObj != null && (int)resultObj["returnvalue"] == 0 && !isinit)
                        MessageBox.Show("该职员所在分支机构没有选择往来科目！");
                    else if (resultObj != null && (int)resultObj["returnvalue"] == 1 && !isinit)
                        MessageBox.Show("该职员所在分支机构的记账单位没有选择往来科目！");
                    else if (!isinit)
                        MessageBox.Show("该职员所在分支机构没有选择记账单位！");
                }
                else
                {
                    // Outside init mode the server's subject replaces the fields every time. In
                    // init mode it is written only when IsNewBill is true, so a stored bill keeps
                    // its own subject.
                    if (!isinit || IsNewBill())
                    {
                        this.Form.Atypeid1Name.Value = resultObj["atypeid1name"];
                        this.Form.Atypeid1.Value = resultObj["atypeid1"];
                    }

                }
            }

        }
        /// <summary>
        /// 判断是否新增单据
        /// </summary>
        /// <returns></returns>
        private bool IsNewBill()
        {
            if (this.Form.BillNumberId.Value == null)
                return true;
            if (string.IsNullOrEmpty(this.Form.BillNumberId.Value.ToString()))
                return true;
            if (Convert.ToInt32(this.Form.BillNumberId.Value ?? 0) > 0)
                return false;
            return true;
        }
        /// <summary>
        /// 获取多账户
        /// </summary>
        /// <param name="billnumberid"></param>
        private void GetMultAtype(string billnumberid)
        {
            // Synchronous fetch of the account lines stored for the bill. The whole list is kept
            // in MultAtype so the multi-account selector and the checks in doVaildata can use it.
            IList result = Service.GetMultAtype(billnumberid);

            if (Form.MultAtype != null)
                Form.MultAtype.Value = result;
            // More than one line switches Atype to the multi-account marker: value -99999 with the
            // text 【多账户】. Atype becomes read-only and TotalInMoney is disabled, because the
            // received total now comes from the split. ClearVipInfo and Refresh undo this.
            if (result.Count > 1 && Form.Atype != null)
            {
                Form.DataController.SetValue(Form.Atype.DisplayField, "【多账户】");
                Form.Atype.Value = -99999;
                Form.Atype.IsReadOnly = true;
                if (Form.TotalInMoney != null)
                    Form.TotalInMoney.IsEnabled = false;    //nTag=327096【现金流量表统计】序时薄多账户充值统计错误
            }
        }


        /// <summary>
        /// Recomputes the balance after the top-up as top-up amount plus current stored balance,
        /// with empty fields counted as 0, formatted to 2 decimals. When TotalInMoney is editable,
        /// it also sets the received amount to top-up minus preference. Example: TotalMoney 100,
        /// vipCZMoney 50.5 and PreferenceMoney 10 give vipczhmoney 150.50 and TotalInMoney 90.
        /// Nothing happens while the plain card box is empty.
        /// </summary>
        public void doDataChange(object sender, EventArgs e)
        {
            if (Form.vipcard.Text == "")
                return;
            decimal totalmoney = Convert.ToDecimal(Form.TotalMoney.Text == "" ? "0" : Form.TotalMoney.Value);
            decimal vipczhmoney = totalmoney + decimal.Parse(Form.vipCZMoney.Text == "" ? "0" : Form.vipCZMoney.Text);
            Form.vipczhmoney.Text = AppUtils.FormatNumberZero(Convert.ToString(vipczhmoney), 2);
            if (Form.TotalInMoney.IsEnabled)
            {
                Form.TotalInMoney.Text = (totalmoney - Convert.ToDecimal(Form.PreferenceMoney.Text == "" ? 0 : Form.PreferenceMoney.Value)).ToString();
            }
        }
        #region 割草来的
        /// <summary>
        /// Enter on the account selector. Unchanged non-empty text is kept and Enter is cancelled.
        /// Changed text is searched with dbtype "9", limited to the current branch and bill type. A
        /// hit writes the id, the full name and the bound data field and cancels further Enter
        /// handling. A miss leaves e.Cancel unset, so the selector's own handling continues.
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string newValue = edit.Text;
            if (newValue != "")
            {
                IHashObject para = new HashObject();
                para["dbtype"] = "9";
                para["filter"] = newValue;
                para["stypeid"] = Form.Subsite.Value;
                para["billtype"] = Form.BillType.Value;
                IHashObject data = Service.SearchAtype(para);
                if (data != null && data["typeid"].ToString() != "")
                {
                    edit.Value = data["typeid"].ToString();
                    edit.Text = data["fullname"].ToString();
                    Form.DataController.SetValue(edit.DataField, data["typeid"]);
                    e.Cancel = true;

                }
            }
        }
        private string ReturnDBType(string currName)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("Department", "11");
            dict.Add("atypeFullName", "9");
            foreach (KeyValuePair<string, string> kvDict in dict)
            {
                if (currName == kvDict.Key)
                    return kvDict.Value;
            }
            return "";
        }
        /// <summary>
        /// The server decides whether the handler code feeds the bill-code rule; only then is a new
        /// code requested. BillatypeProcess runs straight away and does not wait for that callback.
        /// </summary>
        public void doEtypeChange(object sender, EventArgs e)
        {
            Service.IfReGetBillCode((int)BillType.VipAddMoneyBill, "经手人编号", (result) =>
            {
                if (result)
                    GetBillInfo();
            });
            BillatypeProcess(false);
        }

        /// <summary>
        /// Opens the send dialog modally with the full current form data and the page title.
        /// </summary>
        public void doSendMessage(object sender, EventArgs e)
        {
            var newAction = ObjectFactory.Create<PageAction>(typeof(SendBillAction), Form.SaveData(true, true), Form.Title);
            newAction.ExecuteModal();
        }
        /// <summary>
        /// Posts the bill after validation. The form data is captured once at the start. The checks
        /// run in order, and each failure shows an alert and usually focuses the offending control.
        /// The later checks run inside the asynchronous GetVipDetail callback, so they can use the
        /// card's server-side record. Only when every check passes are the derived keys filled in
        /// and doSave called. The sender's name sets flag: 1 for VaildataSave and 0 for any other
        /// button.
        /// </summary>
        public void doVaildata(object sender, EventArgs e)
        {
            var data = Form.SaveData(true, true);
            // This check applies only when AlertDay has text. For example, 9999 and -1 are
            // rejected and 30 passes.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.GetValue<int>("alertday") >= 9999 || data.GetValue<int>("alertday") < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                return;
            }
            int vipcard;
            // With reader equipment, the card is read again at posting time and its number must
            // equal vipcardid in the data. A missing vipcardid defaults to -999 and so never
            // matches.
            if (UserConfig.UseCardReaderEquipment)
            {
                vipcard = -1;
                if (!ReadCardInfo(out vipcard))
                {
                    return;
                }
                if (data.GetValue<int>("vipcardid", -999) != vipcard)
                {
                    UIUtils.CheckAlert(true, "会员卡与当前充值卡号不一致，请重试！");
                    return;
                }
            }
            // The sender is cast to Button, so this handler must only be raised by buttons;
            // DoChechBill passes VaildataSave itself.
            Galbenia.Windows.Controls.Button but = (Galbenia.Windows.Controls.Button)sender;
            if (UIUtils.CheckAlert(data.GetValue<string>("vipcardcode") == null || string.IsNullOrEmpty(data.GetValue<string>("vipcardcode")), "会员卡号不能为空！"))
            {
                VipCardFocus();
            }
            else if (UIUtils.CheckAlert(decimal.Parse(Form.vipczhmoney.Text) < 0, "充值后金额为负，不能进行充值"))
            {
                CursorControl.CheckControl(Form.vipczhmoney);
            }

            else
            {
                if (!string.IsNullOrEmpty(data.GetValue<string>("btypeid")))
                {
                    // Validation stops here when the settlement customer is disabled.
                    if (UIUtils.CheckAlert(!Service.Ifdelete(data.GetValue<string>("btypeid")), "该客户已经停用，不能充值"))
                        return;
                }
                // When the system uses branches (IfSType), the bill must have a branch.
                if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(data.GetValue<string>("stypeid", "")), "分支机构不能为空！"))
                {
                    CursorControl.CheckControl(Form.Subsite);
                }
                else
                {
                    // With the accounting system on and aloneusebsys off, a settlement subject is
                    // required. The cursor is sent to the settlement unit field.
                    if (SysData.isuseacsystem)
                    {
                        if (UIUtils.CheckAlert(!SysData.aloneusebsys && (Form.Atypeid1.Value == null || Form.Atypeid1.Value.ToString() == string.Empty), "往来科目为空！"))
                        {
                            CursorControl.CheckControl(Form.btype);
                            return;
                        }
                    }
                    // Everything below runs in the callback. data is the snapshot taken at the
                    // top, and returnvalue is the card record, whose "msg" key signals a card that
                    // cannot be posted.
                    Service.AutoDisableOwningForm = true;
                    Service.GetVipDetail(Form.vipcard.Text.Trim(), returnvalue =>
                    {
                        if (returnvalue.ContainsKey("msg"))
                        {
                            if (UIUtils.CheckAlert(returnvalue.ContainsKey("msg"), returnvalue["msg"].ToString() + "不能过账！"))
                            {
                                VipCardFocus();
                                return;
                            }
                        }
                        // The end date must not be earlier than the card's createdate, and it must
                        // not be earlier than the bill date, which is reported as an expired card.
                        // The bill date itself must be present.
                        DateTime endate = Convert.ToDateTime(data["enddate"]).Date;
                        IList itemlist;
                        if (UIUtils.CheckAlert(endate < Convert.ToDateTime(returnvalue["createdate"]).Date, "会员卡有效期不能小于发卡日期！"))
                        {
                            CursorControl.CheckControl(Form.endate);
                        }
                        else if (UIUtils.CheckAlert(data.GetValue<string>("billdate", "") == "" || data.GetValue<string>("billdate", "") == null, "录单日期不能为空！"))
                        {
                            CursorControl.CheckControl(Form.BillDate);
                        }
                        else if (UIUtils.CheckAlert(endate < Form.BillDate.Date, "该会员卡已过有效期！"))
                        {
                            VipCardFocus();
                        }
                        else if (UIUtils.CheckAlert(data.GetValue<string>("etypeid", "") == "", "经手人不能为空！"))
                        {
                            CursorControl.CheckControl(Form.Employee);
                        }
                        else
                        {
                            // For produceName "A8" the branch must be filled. Otherwise the data's
                            // branch is overwritten with "00001" before saving.
                            if (AppUtilsClient.produceName == "A8")
                            {
                                if (UIUtils.CheckAlert(data.GetValue<string>("stypeid", "") == "", "分支机构不能为空！"))
                                {
                                    CursorControl.CheckControl(Form.Subsite);
                                    return;
                                }
                            }
                            else
                                data["stypeid"] = "00001";

                            if (UIUtils.CheckAlert(data.GetValue<string>("dtypeid", "") == "", "部门不能为空！"))
                            {
                                CursorControl.CheckControl(Form.Department);
                            }
                            else if (UIUtils.CheckAlert(data.GetValue<string>("billcode", "") == "", "单据编号不能为空！"))
                            {
                                CursorControl.CheckControl(Form.BillCode);
                            }
                            else
                            {
                                // A non-zero received amount needs an account. When the card has
                                // no settlement unit (btypeid), an account whose nid is "39" is
                                // refused.
                                if (!string.IsNullOrEmpty(Form.TotalInMoney.Text) && Convert.ToDecimal(Form.TotalInMoney.Text) != 0)
                                {
                                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(Form.Atype.Text), "收款账户不能为空！"))
                                    {
                                        CursorControl.CheckControl(Form.Atype);
                                        return;
                                    }
                                    // SetAtypeCursor returns true on every path, so a failed check
                                    // here always ends the method.
                                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("btypeid")) && data.GetValue<string>("nid", "") == "39", "该会员卡没有结算单位，故不能选择预收账款"))
                                    {
                                        if (SetAtypeCursor())
                                            return;
                                    }
                                }
                                // In multi-account mode (nid "-99999") with no settlement unit,
                                // each split line is checked for nid "39". data["multatype"] must
                                // hold an IList of IHashObject.
                                if (string.IsNullOrEmpty(data.GetValue<string>("btypeid")) && data.GetValue<string>("nid", "") == "-99999")
                                {
                                    itemlist = (IList)data["multatype"];
                                    foreach (IHashObject item in itemlist)
                                    {
                                        //多账户 里面存在预收账款
                                        if (UIUtils.CheckAlert(item.GetValue<string>("nid", "") == "39", "该会员卡没有结算单位，故不能选择预收账款"))
                                        {
                                            if (SetAtypeCursor())
                                                return;

                                        }
                                    }
                                }

                                // The top-up amount must be present in the data and non-zero on
                                // the form.
                                if (UIUtils.CheckAlert(data.GetValue<string>("ntotalmoney", "") == "", "充值金额不能为空！"))
                                {
                                    CursorControl.CheckControl(Form.TotalMoney);
                                }
                                else if (UIUtils.CheckAlert(Form.TotalMoney.Text.Trim() == "" || Convert.ToDecimal(Form.TotalMoney.Text) == 0, "充值金额不能为0！"))
                                {
                                    CursorControl.CheckControl(Form.TotalMoney);
                                }
                                else
                                {
                                    // A missing, null or empty preferencemoney is set to 0 before
                                    // saving.
                                    if (!data.ContainsKey("preferencemoney")
                                                    || data["preferencemoney"] == null
                                                    || data["preferencemoney"].ToString() == "")
                                    {
                                        data["preferencemoney"] = 0;
                                    }
                                    // Without a settlement unit, top-up minus preference minus
                                    // received must come to exactly 0. For example, 100 − 10 − 90
                                    // passes, but 100 − 10 − 80 leaves 10 and is refused. With a
                                    // settlement unit, a difference is allowed.
                                    if (Convert.ToDecimal(data.GetValue<string>("ntotalmoney", "0")) - Convert.ToDecimal(data.GetValue<string>("npreference", "0")) - Convert.ToDecimal(data.GetValue<string>("ntotalinmoney", "0")) != 0)
                                        if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("btypeid")), "该会员卡没有结算单位，故收款时只能收等额全款"))
                                        {
                                            if (SetAtypeCursor())
                                                return;
                                        }
                                    // szperiod is fixed at 1, npreferencemoney is copied from
                                    // npreference, and dealbtypeid falls back to btypeid when it
                                    // is empty.
                                    data["szperiod"] = 1;
                                    data["npreferencemoney"] = data["npreference"];
                                    if (data.GetValue<string>("btypeid", string.Empty) != string.Empty && data.GetValue<string>("dealbtypeid", string.Empty) == string.Empty)
                                        data["dealbtypeid"] = data["btypeid"];
                                    if ((but).Name == "VaildataSave")
                                        data["flag"] = 1;
                                    else
                                        data["flag"] = 0;
                                    doSave(data);
                                }
                            }
                        }
                    });

                }
            }
        }
        /// <summary>
        /// Reads the card number from reader device 0. An empty result, "wrong" in any case, or any
        /// text containing "x" counts as a failed read. The text must parse as an int. The out
        /// value receives the parsed number even when it is negative, but the method returns true
        /// only for a number of 0 or more.
        /// </summary>
        private bool ReadCardInfo(out int vipcard)
        {
            vipcard = -1;
            //读取会员卡号  类型1.卡译通卡 2.身份证 3.FL-SC303电磁波卡 4.髙科通 M-168 
            VipCardReaderRunner vipCardReaderRunner = new VipCardReaderRunner(UserConfig.VipCardType);
            //默认打开设备0，不需要有提示的信息 
            vipCardReaderRunner.VipCardReaderInit(0);
            if (!vipCardReaderRunner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "设备初始化失败，请重试！");
                return false;
            }

            string readStr = vipCardReaderRunner.VipCardReaderRead();

            if (string.IsNullOrEmpty(readStr) || readStr.ToLower().Equals("wrong") || readStr.ToLower().Contains("x"))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请检测会员卡是否正确放置！");
                return false;
            }
            int parseName = -1;
            if (!int.TryParse(readStr, out parseName))
            {
                UIUtils.CheckAlert(true, "会员卡无效，请重试！");
                return false;
            }
            vipcard = parseName;
            return parseName >= 0;
        }

        /// <summary>
        /// Sends the cursor to whichever card input is visible.
        /// </summary>
        private void VipCardFocus()
        {
            if (Form.VipCardSeletor.IsVisible)
            {
                CursorControl.CheckControl(Form.VipCardSeletor);
            }
            else
            {
                CursorControl.CheckControl(Form.vipcard);
            }
        }

        /// <summary>
        /// With Atype locked, which is multi-account mode, the cursor goes to the multi-account
        /// selector; otherwise it goes to Atype. It returns true on every path.
        /// </summary>
        private bool SetAtypeCursor()
        {
            if (Form.Atype.IsReadOnly)
            {
                CursorControl.CheckControl(Form.MultAtypeSelector);
            }
            else
            {
                CursorControl.CheckControl(Form.Atype);
            }
            return true;
        }
        /// <summary>
        /// 如果总账户未选择多账户，checkMoreAtype
        /// </summary>
        private void checkMoreAtype()
        {
            IList itemlist = Form.MultAtype.Value as IList;
            //总金额未填写
            if (string.IsNullOrEmpty(Form.TotalInMoney.Text))
                return;
            if (itemlist == null || itemlist.Count == 0)
                return;
            decimal TotalInMoney = Convert.ToDecimal(Form.TotalInMoney.Text);
            decimal TotalM = 0;
            foreach (IHashObject item in itemlist)
            {
                TotalM += item.GetValue<decimal>("ntotalmoney");
            }
            if (UIUtils.CheckAlert(TotalInMoney != TotalM, "实收金额和多账户的值不匹配，需重新选择多账户！"))
            {
                if (SetAtypeCursor())
                    return;
            }
        }

        /// <summary>
        /// Keeps a clone of the submitted data in oldData. The synchronous CheckLimit call must
        /// return true before the data goes to billUitls.SaveData; otherwise nothing is saved.
        /// </summary>
        private void doSave(IHashObject data)
        {
            string enddate = data["enddate"].ToString();   //底层bug处理
            oldData = data.Clone();
            if (Service.CheckLimit(data))
                billUitls.SaveData(data);
        }

        /// <summary>
        /// r[0] holds the save result code. -120 is the duplicate bill-code case, which is handled
        /// here by getting a new code and saving again. Every other code goes to ShowAlertMessage
        /// with a comma-separated code list and a comma-separated message list. The account name
        /// from the data is spliced into one of those messages.
        /// </summary>
        private void doSaveError(IHashObject data, IList r)
        {
            string afullname = "";
            afullname = data.GetValue<string>("afullname", "");
            var errorlist = "-1,-2,-3,-30,1688,-111,-16,-150,-120,-35,-11,-33,-100,-101,-102,-15,-17,-13,-110";
            var errorInfolist = "所选部门不是一个有效的部门，或者该部门不在您的管辖范围内,"
                + "所选经手人不是一个有效的内部职员，或者该职员不在您的管辖范围内,"
                + "所选分支机构不是一个有效的分支机构，或者该分支机构不在您的管辖范围内,"
                + "所选账户不是一个有效的账户，或者该账户不在您的管辖范围内,"
                + "系统中的操作员数，超过了软件狗授权用户数，不允许过账！请确认后重试,"
                + "过账后将会造成会员卡充值余额为负,"
                + "您现在正在使用的是试用版，只被允许做200张演示单据，请向任我行公司或其当地代理商申请升级更换正版,"
                + "如果过账将会造成单据中的账户【" + afullname + "】余额为负，请确认后重试,"
                + "单据编号重复,录单日期小于本期开始日期,录单日期必须与系统日期一致，请确认后重试,"
                + "系统还没有开账，不能过账,充值金额<>实收金额＋抹零金额,会员卡未处于启用状态,"
                + "会员卡无会员储值功能,录单日期小于开账日期,会员卡不存在,会员储值单过账失败,会员卡已过有效期";
            if (Convert.ToInt32(r[0]) == -120)
            {

                // With AlertBillCodeRepeat on, the user is asked first. Confirming fetches a new
                // code, writes it to the form, the DataSource and the data, then saves again.
                // Cancelling leaves the code for the user to change.
                if (UserConfig.AlertBillCodeRepeat)
                {
                    MessageBox.Confirm(@"系统数据库中已经存在相同编号["
                    + Form.BillCode.Value.ToString() + @"]的单据，不能保存！[确定]则将由系统自动修改本单据编号，[取消]则需要由您自行修改本单据编号！", ifConfirm =>
                    {
                        if (ifConfirm)
                        {
                            Service.GetNewBillCode(data, billcode =>
                            {

                                Form.BillCode.Value = billcode["billcode"];
                                (Form.DataSource as IHashObject)["billcode"] = billcode["billcode"];
                                data["billcode"] = billcode["billcode"];
                                doSave(data);
                            });
                        }
                    });
                }
                else
                {
                    // Without asking, the code is regenerated and the save retried, limited by
                    // savecount. A null code from the server aborts with an error.
                    savecount += 1;
                    Service.GetNewBillCode(data, billcode =>
                    {

                        if (savecount > 2)
                        {
                            savecount = 0;
                            throw new Galbenia.Windows.Controls.AbortException("系统自动生成单据失败，请用户自行修改本单据的流水号或修改单据编号生成规则！");
                        }
                        if (billcode["billcode"] != null)
                        {
                            string temp = billcode["billcode"].ToString();
                            (Form.DataSource as IHashObject)["billcode"] = temp;
                            Form.BillCode.Value = temp;
                            data["billcode"] = temp;
                            doSave(data);
                        }
                        else
                        {
                            throw new Galbenia.Windows.Controls.AbortException("自动更新单据编号失败！请检查数据再提交！");

                        }
                    });
                }
            }
            else
            {
                new ShowAlertMessage(Convert.ToInt32(r[0]), errorlist, errorInfolist).doShowMessage();
            }
        }
        /// <summary>
        /// After a successful post, when r[1] is 1 and the comment is empty, a comment is composed
        /// from the holder name, card, amount and handler. When the PrintOrder setting is "1", the
        /// user is asked whether to print before refresh runs; otherwise refresh follows the
        /// success message directly.
        /// </summary>
        private void doSaveOk(IHashObject data, IList r)
        {

            string pre = "";
            if (Form.bname.Value.ToString() != "") pre = "【" + Form.bname.Value + "】";
            if (IsPrintTipRequired())
            {
                MessageBox.Show("单据过账成功！", () =>
                {
                    Form.TotalInMoney.IsEnabled = true;
                    MessageBox.Confirm("是否打印该张单据?", re =>
                    {
                        if (Form.Comment.Value.ToString() == "" && Convert.ToInt32(r[1]) == 1)
                        {
                            Form.Comment.Value = pre + "为【" +
                                Form.vipcard.Value + "】的会员卡充值 充值金额" + Form.TotalMoney.Value + " 元：" + Form.Employee.Text;
                        }
                        if (re)
                        {
                            // Printing temporarily grants print and export from the data
                            // permissions, disables the button while it is clicked, then sets both
                            // permissions back to false. They stay false until Initialize or
                            // SetBillPrintLimit sets them again.
                            var action = Form.btnPrint.Action as ReportAction;
                            action.AllowExport = (BillPrintLimitUtils.GetReportLimit((BillType)Form.BillType.Value) && Convert.ToBoolean(ServerContext["PrintLimit"]));
                            action.AllowPrint = (BillPrintLimitUtils.GetPrintLimit((BillType)Form.BillType.Value) && Convert.ToBoolean(ServerContext["PrintLimit"]));
                            Form.btnPrint.IsEnabled = false;
                            Form.btnPrint.DoClick();
                            action.AllowExport = false;
                            action.AllowPrint = false;
                            Form.btnPrint.IsEnabled = true;
                            refresh(data);
                        }
                        else
                        {
                            refresh(data);
                        }
                    });
                });
            }
            else
            {
                MessageBox.Show("单据过账成功！", () =>
                {
                    if (Form.Comment.Value.ToString() == "" && Convert.ToInt32(r[1]) == 1)
                    {
                        Form.Comment.Value = pre + "【" + Form.bname.Value + "】" + "为【" +
                            Form.vipcard.Value + "】的会员卡充值 充值金额" + Form.TotalMoney.Value + " 元：" + Form.Employee.Text;
                    }
                    refresh(data);
                });
            }
        }

        /// <summary>
        /// Synchronous refresh. The server's result replaces the DataSource and the currency list.
        /// Unless BillRemStockAndEmployee is set, doInit reloads the subject and may clear the
        /// branch. The bill date then gets its permission-based read-only state again.
        /// </summary>
        private void refresh(IHashObject data)
        {
            IHashObject result = Service.Refresh(data);
            Form.DataSource = result;
            Form.Currency.DataSource = result.GetValue<IHashObjectList>("currencyds");
            if (!UserConfig.BillRemStockAndEmployee)
                doInit(null, null);
            Form.BillDate.Focus();
            if (Form.BillDate.IsReadOnly == false || Form.BillDate.IsEnabled)
            {
                Form.BillDate.IsReadOnly = !Limit.LIMIT_UPDATE_BILLDATE;
            }
            Form.btnSendMessage.IsVisible = (SysData.ProInfo == "4" ? false : true);
        }
        /// <summary>
        /// Change handler for the plain card box. Empty text clears the card fields. Otherwise a
        /// synchronous GetVipDetail runs: a result without "msg" fills the form and recomputes the
        /// amounts, while a "msg" is shown and the card is cleared.
        /// </summary>
        public void doVipchanged(object sender, EventArgs e)
        {
            if ((sender as TextEdit).Text == "")
            {
                ClearVipInfo();
                Form.vipcard.Focus();
            }
            else
            {
                IHashObject data = Service.GetVipDetail(Form.vipcard.Text.Trim());
                if (!data.ContainsKey("msg"))
                {
                    DoSetValue(data);
                    doDataChange(sender, e);
                }
                else
                {
                    UIUtils.CheckAlert(data.ContainsKey("msg"), data["msg"].ToString());
                    ClearVipInfo();
                    Form.vipcard.Focus();
                }
            }
        }
        /// <summary>
        /// Resets the card, the amounts, the holder and the account fields, unlocks Atype and
        /// TotalInMoney and drops the multi-account list. The handler, department, branch and bill
        /// code are kept.
        /// </summary>
        private void ClearVipInfo()
        {
            Form.vipcard.Text = "";
            Form.VipCardSeletor.Text = "";
            Form.VipCardSeletor.Value = "";
            Form.vipCZMoney.Text = "0";
            Form.vipczhmoney.Text = "0";
            Form.PreferenceMoney.Text = "";
            Form.TotalInMoney.Text = "";
            Form.TotalMoney.Text = "";
            Form.PlateNumber.Text = "";
            Form.btype.Text = "";
            Form.state.Text = "";
            Form.bname.Text = "";
            Form.endate.Text = "";
            Form.Atype.IsReadOnly = false;
            Form.Atype.Value = "";
            Form.Atype.Text = "";
            Form.TotalInMoney.IsEnabled = true;
            Form.MultAtype.Value = null;
        }

        /// <summary>
        /// Alert days are worked out by ClientBillUtils from the card's settlement unit and the
        /// bill date, and may be null.
        /// </summary>
        private void GetAlertDayAfterSelectBtype(string vipcardid)
        {
            IHashObject myObj = Service.GetBtypeForVipCardId(vipcardid);
            int? alertDays = ClientBillUtils.CalcAlertDay(myObj, Form.BillDate.Value, (int)BillType.VipAddMoneyBill);
            Form.AlertDay.Value = alertDays;
        }
        /// <summary>
        /// Stores the chosen handler's id and name in the DataSource, then fills the department,
        /// and the branch if it is empty, from that handler.
        /// </summary>
        public void doEtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            //经手人改变了
            string currEtypeid = e.Edit.Value.ToString();
            HashObject rq = Form.DataSource as HashObject;
            rq["etypeid"] = e.Edit.Value;
            rq["efullname"] = e.Edit.Text;
            etypedepartment(currEtypeid);
        }
        /// <summary>
        /// Recomputes only the balance after the top-up, rounded to 2 places, as stored balance
        /// plus top-up. Unlike doDataChange, it does not touch TotalInMoney.
        /// </summary>
        public void dototalDataChange(object sender, EventArgs e)
        {

            decimal totalmoney = Convert.ToDecimal(Form.TotalMoney.Text == "" ? "0" : Form.TotalMoney.Text);
            decimal vipczhmoney = Math.roundTo(Convert.ToDecimal(Form.vipCZMoney.Text.Trim()) + totalmoney, 2);
            Form.vipczhmoney.Text = AppUtils.FormatNumberZero(Convert.ToString(vipczhmoney), 2);
        }

        /// <summary>
        /// Only a PrintOrder of "1" asks about printing; "0" and any other value do not.
        /// </summary>
        private bool IsPrintTipRequired()
        {
            string printOrder = Form.PrintOrder.Value.ToString();
            if (printOrder == "0") return false;
            else if (printOrder == "1") return true;
            return false;
        }
        /// <summary>
        /// 根据选择的经手人取得部门 分支机构
        /// </summary>
        /// <param name="etypeid"></param>
        private void etypedepartment(string etypeid)
        {
            IHashObject dept = Service.GetDepartment(etypeid);
            IHashObject vipData = (IHashObject)Form.DataSource;
            Form.DataController.SetValue(Form.Department.DisplayField, dept.GetValue<string>("dfullname", ""));
            Form.Department.Value = dept.GetValue<string>("dtypeid", "");
            vipData["dtypeid"] = Form.Department.Value;
            vipData["dfullname"] = Form.Department.Text;

            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {

                if (AppUtilsClient.produceName == "A8")
                {
                    Form.DataController.SetValue(Form.Subsite.DisplayField, dept.GetValue<string>("sfullname", ""));
                    Form.Subsite.Value = dept.GetValue<string>("stypeid", "");
                    vipData["stypeid"] = Form.Subsite.Value;
                    vipData["sfullname"] = Form.Subsite.Text;
                }
                else
                {
                    Form.DataController.SetValue(Form.Subsite.DataField, "00001");
                    vipData["stypeid"] = "00001";
                }
            }
        }
        /// <summary>
        /// 查看会计凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowAtype(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            if (!string.IsNullOrEmpty(data.GetValue<string>("billnumberid")) && !string.IsNullOrEmpty(data.GetValue<string>("billtype")))
            {
                if (!SysData.isuseacsystem)
                {
                    UIUtils.CheckError(data.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");
                    HashObject paramitem = new HashObject();
                    paramitem.Add("billnumberid", data["billnumberid"]);
                    paramitem.Add("billType", data["billtype"]);
                    AccountCredence accountInitBill = new AccountCredence();
                    accountInitBill.PageParams = paramitem;
                    accountInitBill.ShowModal();
                }
                else
                {
                    IHashObject result = Service.GetVourchBillId(data);
                    if (result != null && result.ContainsKey("vourchbillid") && !string.IsNullOrEmpty(result.GetValue<string>("vourchbillid")))
                    {
                        if (result["vourchbillid"].ToString() != "-1")
                        {
                            if (SysData.NewVoucherShow)
                            {
                                var action = new SpecialtyUIVoucherBill();
                                action.PageParams.Add("showsourcebill", "1");
                                action.PageParams.Add("isquerymodify", "-1");
                                action.PageParams.Add("queryauditatype", "1");
                                action.PageParams.Add("BillnumberId", result["vourchbillid"].ToString());
                                action.Width = 1024;
                                action.Height = 600;
                                action.ShowModal();
                            }
                            else
                            {
                                //凭证开关：列表开关
                                IHashObject GamlInfo = CommonUtils.doReturnVchUrl((int)BillType.AccountCreditplan);
                                UIUtils.CheckError(GamlInfo["url"] == null, "没有找到单据链接地址！");
                                HashObject paramitem = new HashObject();
                                paramitem.Add("showsourcebill", "1");
                                paramitem.Add("isquerymodify", "-1");
                                paramitem.Add("BillnumberId", result["vourchbillid"].ToString());
                                PageManager.ShowModal(GamlInfo["url"].ToString(), paramitem, Convert.ToDouble(GamlInfo["width"]), Convert.ToDouble(GamlInfo["height"]));
                            }
                        }
                        else
                            UIUtils.CheckError(true, "此单据未生成凭证，没有凭证可显示,如果单据金额字段不全为0，请检查模板后重新生成凭证！");
                    }
                    else
                    {
                        UIUtils.CheckError(true, "该单据没有创建目标凭证！");
                    }
                }
            }
        }
        /// <summary>
        /// Enter on the handler selector searches with type "1". A hit writes the id, the name and
        /// the DataSource efullname, fills the department and branch, then raises the branch
        /// control's change event so whatever is bound to it runs after the branch may have been
        /// filled.
        /// </summary>
        public void doETypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            if (edit.Text != "" && !edit.IsTextChanged)//回车并且没有变化的情况-使用未改变的数据
            {
                e.Cancel = true;
                return;
            }
            string newValue = edit.Text;
            if (newValue != "")
            {
                IHashObject data = Service.Search(newValue, "1");
                if (data != null && data["typeid"].ToString() != "")
                {
                    edit.Value = data["typeid"].ToString();
                    edit.Text = data["fullname"].ToString();
                    HashObject rq = Form.DataSource as HashObject;
                    rq["efullname"] = edit.Text;
                    Form.DataController.SetValue(edit.DataField, data["typeid"]);
                    etypedepartment(edit.Value.ToString());
                    Form.Subsite.RaiseChange();
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Enter on the department selector searches with type "9". When the result's id equals the
        /// current value, the method returns without cancelling Enter. Otherwise the id, the name
        /// and the DataSource dfullname are written.
        /// </summary>
        public void doDtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            if (edit.Text != "" && !edit.IsTextChanged)//回车并且没有变化的情况-使用未改变的数据
            {
                e.Cancel = true;
                return;
            }
            string newValue = edit.Text;
            if (newValue != "")
            {
                IHashObject data = Service.Search(newValue, "9");
                if (data != null && data["typeid"].ToString() != "")
                {
                    if (Convert.ToString(edit.Value) == data["typeid"].ToString())
                    {
                        return;
                    }

                    edit.Value = data["typeid"].ToString();
                    edit.Text = data["fullname"].ToString();
                    HashObject rq = Form.DataSource as HashObject;
                    rq["dfullname"] = edit.Text;
                    Form.DataController.SetValue(edit.DataField, data["typeid"]);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// An emptied date is reset to SysData.CruDate with a message. The bill code is then
        /// requested again for the date.
        /// </summary>
        public void doDateChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.BillDate.Text))
            {
                Form.BillDate.Text = SysData.CruDate;
                MessageBox.Show("单据日期不能为空！");
            }
            GetBillInfo();

        }

        /// <summary>
        /// Only a new bill gets a code. With alertbillcodechange off, a code is always requested
        /// and replaces the current one. With it on, a code is requested only when BillCode has no
        /// value. The branch sent follows the same "A8" rule as elsewhere. The request is
        /// asynchronous, and only Form.BillCode keeps the returned code.
        /// </summary>
        private void GetBillInfo()
        {
            IHashObject bill = new HashObject();
            bill["billtype"] = Form.BillType.Value;
            bill["efullname"] = Form.Employee.Text;
            bill["dfullname"] = Form.Department.Text;
            bill["billdate"] = Form.BillDate.Text;
            if (AppUtilsClient.produceName == "A8")
                bill["stypeid"] = Form.Subsite.Value;
            else
                bill["stypeid"] = "00001";
            if (IsNewBill())
            {
                if (!UserConfig.alertbillcodechange)
                {
                    Service.GetNewBillCode(bill, (result) =>
                    {
                        if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                        {
                            bill["billcode"] = result["billcode"];
                            Form.BillCode.Value = result["billcode"];
                        }
                    });
                }
                else if (UserConfig.alertbillcodechange && (Form.BillCode.Value == null || Form.BillCode.Value == (object)""))
                {
                    Service.GetNewBillCode(bill, (result) =>
                    {
                        if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                        {
                            bill["billcode"] = result["billcode"];
                            Form.BillCode.Value = result["billcode"];
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Same sequence as doEtypeChange, using the branch part of the bill-code rule.
        /// </summary>
        public void doStypeChange(object sender, EventArgs e)
        {
            Service.IfReGetBillCode((int)BillType.VipAddMoneyBill, "分支机构编号", (result) =>
            {
                if (result)
                    GetBillInfo();
            });
            BillatypeProcess(false);
        }
        /// <summary>
        /// Enter on the branch selector searches with type "0". A result equal to the current id
        /// returns at once. Otherwise, after writing the branch, it calls etypedepartment with the
        /// selected id, then doEtypeChange, which may request a new code and reloads the subject.
        /// </summary>
        public void doSTypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            if (edit.Text != "" && !edit.IsTextChanged)//回车并且没有变化的情况-使用未改变的数据
            {
                e.Cancel = true;
                return;
            }
            string newValue = edit.Text;
            if (newValue != "")
            {
                IHashObject data = Service.Search(newValue, "0");
                if (data != null && data["typeid"].ToString() != "")
                {
                    if (Convert.ToString(edit.Value) == data["typeid"].ToString())
                    {
                        return;
                    }
                    edit.Value = data["typeid"].ToString();
                    edit.Text = data["fullname"].ToString();
                    HashObject rq = Form.DataSource as HashObject;
                    rq["sfullname"] = edit.Text;
                    Form.DataController.SetValue(edit.DataField, data["typeid"]);
                    etypedepartment(edit.Value.ToString());
                    doEtypeChange(sender, e);
                    e.Cancel = true;
                }
            }
        }



        /// <summary>
        /// Loads the subject silently. For a new bill in a system that uses branches, with an
        /// editable but empty handler, the branch and subject are cleared so they come from the
        /// handler chosen later. The draft and card reader buttons are then reset from permissions
        /// and view-only mode; ischeck "1" always disables the reader.
        /// </summary>
        public void doInit(object sender, EventArgs e)
        {
            this.Atypeinnit(Form.Subsite.Value.ToString(), (int)Form.BillType.Value);
            if (SysData.IfSType && string.IsNullOrEmpty(Convert.ToString(Form.BillNumberId.Value)) && !Form.Employee.IsReadOnly && string.IsNullOrEmpty(Convert.ToString(Form.Employee.Value)))
            {
                Form.Subsite.Value = "";
                Form.Subsite.Text = "";
                this.Form.Atypeid1Name.Value = "";
                this.Form.Atypeid1.Value = "";
            }

            this.Form.VaildataDraft.IsEnabled = ((Limit.LIMIT_QP_VIPCZ_BILL_EDIT || Limit.LIMIT_QP_VIPCZ_BILL_ADD) && !Form.auditBill.IsVisible);
            this.Form.ReadCard.IsEnabled = !Form.auditBill.IsVisible && Form.hdnGridReadOnly.Value.ToString() != "1";
            if (PageParams.GetValue<string>("ischeck", "0").Equals("1"))
            {
                this.Form.ReadCard.IsEnabled = false;
            }
        }

        /// <summary>
        /// 付款账户 【 Form.MultAtypeSelector 】多账户每次回来之后，强行修改该 账户欄位---atype
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMultAtypeSelector(object sender, EventArgs e)
        {
            // Opens the multi-account selector. The read-only flag comes from hdnGridReadOnly,
            // defaulting to "0", and the branch is "00001" whenever Subsite is hidden.
            // ExchangeRate and Currency values must parse as a decimal and an int. The selector is
            // given MultAtype, Atype and TotalInMoney to update with the chosen split.
            string flag = "0";
            if (Form.hdnGridReadOnly.Value == null || Form.hdnGridReadOnly.Value.ToString() == "") { flag = "0"; }
            else { flag = Form.hdnGridReadOnly.Value.ToString(); }

            MulAtypeUtils.SelectMulAtype(new MulAtypeResult(new GoodsBillUI(Form), 0, this.Form.MultAtype, this.Form.Atype, this.Form.TotalInMoney, "", Form.BillDate.Value.ToString(), ((int)BillType.VipAddMoneyBill).ToString(), Convert.ToInt32(flag), Form.Subsite.IsVisible ? Form.Subsite.Value.ToString() : "00001", Decimal.Parse(Form.ExchangeRate.Value.ToString()), Int32.Parse(this.Form.Currency.Value.ToString()))
            {
                ModifyAuditBill = PageParams.GetValue<int>("ModifyAuditBill", 0),
            }
                , new GoodsBillUI(Form));
        }
        private void HandReturnMulAtype(IList atypeInfo, decimal total)
        {
            if (atypeInfo.Count > 1)
            {
                this.Form.Atype.Value = -99999;
                this.Form.Atype.Text = "【多账户】";
                this.Form.TotalInMoney.Value = total;
                this.Form.Atype.IsReadOnly = true;
                Form.TotalInMoney.IsEnabled = false;
            }
            if (atypeInfo.Count == 1)
            {
                var result = atypeInfo[0] as IHashObject;
                this.Form.Atype.Value = result.GetValue<string>("nid");
                this.Form.Atype.Text = result.GetValue<string>("afullname");
                this.Form.TotalInMoney.Value = total;
                this.Form.Atype.IsReadOnly = false;
                Form.TotalInMoney.IsEnabled = true;
            }
            if (atypeInfo.Count == 0)
            {
                this.Form.Atype.Value = "";
                this.Form.Atype.Text = "";
                this.Form.TotalInMoney.Value = "";
                this.Form.Atype.IsReadOnly = false;
                Form.TotalInMoney.IsEnabled = false;
            }
        }
        /// <summary>
        /// 处理多账户 返回的通用方法
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private decimal HandMultAtypeReturnValue(IList items)
        {
            decimal total = 0.0M;
            foreach (IHashObject item in items)
            {
                total += item.GetValue<decimal>("total", 0.0M);
            }
            return total;
        }
        /// <summary>
        /// Enter on the card selector. Unchanged text cancels Enter. If a handler is already
        /// filled, focus moves to TotalMoney, but the lookup below still runs. The card code comes
        /// from the selector text in blur-search mode, otherwise from vipcardid. A deleted status
        /// of 2 or 3 raises an error. The "msg" value "模糊查找" opens the selector instead, any other
        /// msg is shown, and a clean result fills the form and clears Comment.
        /// </summary>
        public void doSeletorQueryVipcard(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                //老Psos写的判断 NTag = 36291
                if (Form.Employee.Text == "")
                {
                    return;
                }

                e.FocusNext = false;
                Form.TotalMoney.FocusNext();

            }
            if (edit.Text == "")
            {
                return;
            }

            string currcardcode;
            if (UserConfig.VipCardBlurSearch)
            {
                currcardcode = Form.VipCardSeletor.Text;
            }
            else
            {
                currcardcode = Form.vipcardid.Value.ToString();
            }

            object date = Form.BillDate.Value;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(currcardcode), "请输入会员卡号！"))
            {
                return;
            }

            IHashObject returnValue = Service.QueryVipCard(currcardcode, date.ToString());
            UIUtils.CheckError(returnValue.GetValue<int>("deleted") == 2, "该会员卡已停用");
            UIUtils.CheckError(returnValue.GetValue<int>("deleted") == 3, "该会员卡已挂失");
            if (returnValue.ContainsKey("msg"))
            {
                if (returnValue.GetValue<string>("msg") == "模糊查找")
                {
                    doOpenVipCardSelector(Form.VipCardSeletor, e);
                    return;
                }
                if (e != null) e.Cancel = true;
                MessageBox.Show(returnValue["msg"].ToString(), () => { Form.vipcardid.Focus(); });
            }
            else
            {
                DoSetValue(returnValue);
                Form.Comment.Value = "";
                if (e != null) e.Cancel = true;
            }
        }
        /// <summary>
        /// 会员卡查询辅助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOpenVipCardSelector(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            IHashObject data = new HashObject();
            string filter = "";
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
                filter = "";
            else
                filter = edit.Text;
            data["vipcardcode"] = filter;
            data["bname"] = "";
            data["btel"] = "";
            data["bidcard"] = "";
            data["enddate"] = "1753-01-01";
            data["iscz"] = "1";
            edit.SelectorPageParams = data;
            edit.SelectorPage = "~/Common/VipCardSelector.gaml";
        }
        public void doVipCardSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Reads the chosen row straight from the selector page's grid, so that page must use
            // VipCardSelectorAction with a DataGrid named grid. Cards without iscz are refused.
            IHashObject data = (((e.Form.Action as VipCardSelectorAction).Form).grid as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
            UIUtils.CheckError(!data.GetValue<bool>("iscz"), "只能选择储值充值卡！");
            DoSetValue(data);
            doDataChange(sender, e);

            if (Form.Employee.Text != "")
            {
                e.FocusNext = false;
                Form.TotalMoney.Focus();
            }
        }
        /// <summary>
        /// Fills the form from a card record, whichever way it was found. The stored balance is
        /// shown to 2 decimals. When TotalMoney has text, the sum is computed in double without
        /// formatting: 50.50 plus "100" displays 150.5. An alertday of 9999 becomes empty. Handler,
        /// branch and department are filled only when empty, and the handler only when the record
        /// has both id and name and Employee is editable. It finishes by requesting a bill code,
        /// the alert days and the subject.
        /// </summary>
        private void DoSetValue(IHashObject data)
        {
            Form.vipcardid.Value = data["vipcardid"];
            Form.vipcard.Value = data["vipcardcode"];
            Form.VipCardSeletor.Value = data["vipcardcode"];
            Form.VipCardSeletor.Text = data["vipcardcode"].ToString();
            Form.bname.Text = data["bname"].ToString();
            Form.bname.Value = data["bname"];
            Form.state.Text = data["state"].ToString();
            Form.state.Value = data["state"];
            Form.AlertDay.Value = data.GetValue<int?>("alertday") != 9999 ? data.GetValue<int?>("alertday") : null;
            Form.vipCZMoney.Text = AppUtils.FormatNumberZero(data["vipczmoney"], 2);
            if (Form.TotalMoney.Text != string.Empty)
            {
                double a = System.Convert.ToDouble(AppUtils.FormatNumberZero(data["vipczmoney"], 2));
                double b = System.Convert.ToDouble(Form.TotalMoney.Text);
                Form.vipczhmoney.Text = (a + b).ToString();
            }
            else
                Form.vipczhmoney.Text = AppUtils.FormatNumberZero(data["vipczmoney"], 2);

            Form.btype.Value = data.GetValue<string>("btypeid");
            Form.btype.Text = data.GetValue<string>("bfullname", "");
            Form.DataController.SetValue(Form.btype.DataField, data.GetValue<string>("btypeid"));
            Form.DataController.SetValue(Form.btype.DisplayField, data.GetValue<string>("bfullname", ""));
            //处理经手人
            if (!string.IsNullOrEmpty(data.GetValue<string>("etypeid", "")) && !string.IsNullOrEmpty(data.GetValue<string>("efullname", "")) && !Form.Employee.IsReadOnly)
            {
                if (string.IsNullOrEmpty(Form.Employee.Text))
                {
                    Form.Employee.Value = data.GetValue<string>("etypeid", "");
                    Form.Employee.Text = data.GetValue<string>("efullname", "");
                    Form.DataController.SetValue(Form.Employee.DataField, data.GetValue<string>("etypeid", ""));
                    Form.DataController.SetValue(Form.Employee.DisplayField, data.GetValue<string>("efullname", ""));

                }
            }
            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {
                if (AppUtilsClient.produceName == "A8")
                {
                    Form.Subsite.Value = data.GetValue<string>("stypeid", "");
                    Form.Subsite.Text = data.GetValue<string>("sfullname", "");
                    Form.DataController.SetValue(Form.Subsite.DataField, data.GetValue<string>("stypeid", ""));
                    Form.DataController.SetValue(Form.Subsite.DisplayField, data.GetValue<string>("sfullname", ""));
                    Form.Atypeid1Name.Text = data.GetValue<string>("atypeid1name", "");
                    Form.Atypeid1.Value = data.GetValue<string>("atypeid1", "");
                }
                else
                {
                    // 任务ID【539169】   由doPrintInfo中的默认值"00001"---改为主要逻辑，防止连续充值，反复修改数据编码
                    Form.DataController.SetValue(Form.Subsite.DataField, "00001");
                    // Outside "A8" the branch is fixed to "00001" with this display name.
                    Form.DataController.SetValue(Form.Subsite.DisplayField, "默认分支机构");

                    Form.Subsite.Value = "00001";
                    Form.Subsite.Text = "默认分支机构";
                }
            }
            if (string.IsNullOrEmpty(Form.Department.Text))
            {
                Form.Department.Value = data.GetValue<string>("dtypeid", "");
                Form.Department.Text = data.GetValue<string>("dfullname", "");
                Form.DataController.SetValue(Form.Department.DataField, data.GetValue<string>("dtypeid", ""));
                Form.DataController.SetValue(Form.Department.DisplayField, data.GetValue<string>("dfullname", ""));
            }
            Form.PlateNumber.Value = data.GetValue<string>("ratypeid");
            Form.PlateNumber.Text = data.GetValue<string>("platenumber", "");
            Form.endate.Text = data["enddate"] == null ? "" : data["enddate"].ToString();
            Form.endate.Value = data["enddate"];
            GetBillInfo();
            this.GetAlertDayAfterSelectBtype(data.GetValue<string>("vipcardid"));
            BillatypeProcess(false);
        }
        /// <summary>
        /// Emptying the card selector clears the card fields. Any other change reloads the subject
        /// with alerts on.
        /// </summary>
        public void doVipSelectorChanged(object sender, EventArgs e)
        {
            if ((sender as SelectorEdit).Text == "")
            {
                ClearVipInfo();
                Form.VipCardSeletor.Focus();
            }
            else
            {
                BillatypeProcess(false);
            }

        }
        /// <summary>
        /// In multi-account mode, the received amount comes from the split, so only the balance
        /// after the top-up is recomputed. Otherwise, when TotalInMoney is editable, it is set to
        /// top-up minus preference, and doDataChange recomputes the balance. Example: 200 minus 20
        /// gives 180.
        /// </summary>
        public void doSetTotalinMoney(object sender, EventArgs e)
        {
            if (Form.Atype.Text == "【多账户】")
            {
                decimal totalmoney = Convert.ToDecimal(Form.TotalMoney.Text == "" ? "0" : Form.TotalMoney.Value);
                decimal vipczhmoney = totalmoney + decimal.Parse(Form.vipCZMoney.Text == "" ? "0" : Form.vipCZMoney.Text);
                Form.vipczhmoney.Text = AppUtils.FormatNumberZero(Convert.ToString(vipczhmoney), 2);
            }
            else if (Form.TotalInMoney.IsEnabled)
            {
                //【NTag=245694】【储值充值单】赠送方式为充值时打印出错
                decimal di = Convert.ToDecimal(Form.PreferenceMoney.Text == "" ? 0 : Form.PreferenceMoney.Value);
                Form.TotalInMoney.Text = (Convert.ToDecimal(Form.TotalMoney.Text == "" ? "0" : Form.TotalMoney.Text) - di).ToString();
                this.doDataChange(sender, e);
            }
        }
        /// <summary>
        /// Preference changes go through the same path as top-up changes.
        /// </summary>
        public void doPreferenceMoneyChange(object sender, EventArgs e)
        {
            this.doSetTotalinMoney(sender, e);
        }
        #endregion
        /// <summary>
        /// Thin asynchronous pass-through to the service's bill-code request.
        /// </summary>
        public void GetNewBillCode(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Service.GetNewBillCode(obj, onSuccess);
        }

        /// <summary>
        /// Shows a waiting overlay on the form before the asynchronous save starts.
        /// </summary>
        public void SaveData(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {

            this.Service.ShowWaiting(this.Form, "请稍候...");

            this.Service.SaveData(obj, onSuccess);
        }

        /// <summary>
        /// Sends the asynchronous refresh request, then resets the page to an editable new bill
        /// without waiting for the reply. hdnGridReadOnly and BillNumberId must be reset before
        /// _refreshUI and _refreshVisible, because both read them.
        /// </summary>
        public void Refresh(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Service.Refresh(obj, onSuccess);
            Form.hdnGridReadOnly.Value = "0";
            Form.BillNumberId.Value = "";
            this._refreshUI();
            this._refreshVisible();
            Form.IsEnabled = true;
            Form.Atype.IsReadOnly = false;
            Form.TotalInMoney.IsEnabled = true;
        }
        /// <summary>
        /// 查看出纳平衡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBalance(object sender, EventArgs e)
        {
            // Works on a clone, so the cleared details and the balancetype of 1 do not touch the
            // form data. Year-end bills are refused. The window is refused too when a
            // BalanceProcess popup with the same balancetype is already open.
            IHashObject data = this.Form.SaveData().Clone();
            UIUtils.CheckError(data.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看结算过程！");
            data["details"] = null;
            int balanceType = 1;
            data["balancetype"] = 1;
            Form[] formArr = PageManager.FindPopupForms(@"Vch/BalanceProcess.gaml");
            string billnumberid = data["billnumberid"].ToString();
            foreach (var item in formArr)
            {
                if (item.PageParams["balancetype"].ToString() == balanceType.ToString())
                {
                    throw new Galbenia.Windows.Controls.AbortException("窗口已经打开");
                }
            }

            var action = ObjectFactory.Create<PageAction>((typeof(BalanceProcessAction)));
            action.PageParams = data;
            action.ExecuteModal();
        }
        /// <summary>
        /// Enter on the explanation field searches with "exp". The first element of the result
        /// picks the case: 0 cancels Enter; 1 sets the value from element 1 and the text and bound
        /// data field from element 2. Any other value changes nothing and leaves e.Cancel as it
        /// was.
        /// </summary>
        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {

            SelectorEdit edit = (SelectorEdit)sender;

            string newValue = edit.Text;
            if ((edit.Text != "" && !edit.IsTextChanged) || newValue == "")
            {
                e.Cancel = true;
            }
            else
            {
                IList ilist = Service.SearchExpOrCom(newValue, "exp");
                if (Convert.ToInt32(ilist[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(ilist[0]) == 1)
                {
                    edit.Value = ilist[1].ToString();
                    edit.Text = ilist[2].ToString();
                    Form.DataController.SetValue(edit.DataField, ilist[2]);
                    e.Cancel = true;
                }
            }

        }
        /// <summary>
        /// Same as doExpEnterPress, but searches with "com" for the comment field.
        /// </summary>
        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {

            SelectorEdit edit = (SelectorEdit)sender;
            string newValue = edit.Text;
            if ((edit.Text != "" && !edit.IsTextChanged) || newValue == "")
            {
                e.Cancel = true;
            }
            else
            {
                IList ilist = Service.SearchExpOrCom(newValue, "com");
                if (Convert.ToInt32(ilist[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(ilist[0]) == 1)
                {
                    edit.Value = ilist[1].ToString();
                    edit.Text = ilist[2].ToString();
                    Form.DataController.SetValue(edit.DataField, ilist[2]);

                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Builds the master data for printing. For produceName "QP", vehicle fields are registered
        /// and auto print info for ratypeid is merged in. The account shown on the print depends on
        /// the mode. In multi-account mode each line becomes "name: amount" to 2 decimals, joined
        /// by newlines, for example "Cash: 60.00\nBank: 40.00". For a single account, ntotalinmoney
        /// is replaced by "name: 90.00" in the print data.
        /// </summary>
        public void DoGetMaster(object sender, ReportGetMasterDataEventArgs e)
        {

            IHashObject data = Form.SaveData(true, true);
            if (AppUtilsClient.produceName == "QP")
            {
                e.AddMasterField("发动机号", "enginenumber", false);
                e.AddMasterField("维修车型", "autotypename", false);
                e.AddMasterField("车架号", "framenumber", false);
                e.AddMasterField("变速箱号", "transmissionnumber", false);
                e.AddMasterField("底盘VIN", "vin", false);
                e.AddMasterField("外形颜色", "color", false);
                e.AddMasterField("登记日期", "recorddate", false);
                e.AddMasterField("强保日期", "forcemaintaindate", false);
                e.AddMasterField("强保里程", "forcemaintainmileage", false);
                e.AddMasterField("首保日期", "firstmaintaindate", false);
                e.AddMasterField("首保里程", "firstmaintainmileage", false);
                e.AddMasterField("备注", "comment", false);
                e.AddMasterField("出厂编号", "leavefactorynum", false);
                e.AddMasterField("出厂日期", "leavefactorydate", false);
                e.AddMasterField("司机", "driver", false);
                e.AddMasterField("司机手机", "drivermobilephone", false);
                e.AddMasterField("证件号码", "cardnumber", false);
                var PrintInfo = Service.GetAutoPrintInfo(data.GetValue<string>("ratypeid"));
                if (PrintInfo != null)
                    PrintInfo.CopyTo(data);
            }
            if (!string.IsNullOrEmpty(data.GetValue<string>("afullname")))
            {
                if (data.GetValue<string>("afullname").Equals("【多账户】"))
                {
                    var multatypeitems = data.GetValue<System.Collections.ArrayList>("multatype");
                    string multatypename = string.Empty;
                    for (int i = 0; i < multatypeitems.Count; i++)
                    {
                        if (i < multatypeitems.Count - 1)
                        {
                            multatypename += (multatypeitems[i] as IHashObject).GetValue<string>("afullname") + ": " + decimal.Parse((multatypeitems[i] as IHashObject).GetValue<string>("ntotalmoney")).ToString("0.00") + "\n";
                        }
                        else
                        {
                            multatypename += (multatypeitems[i] as IHashObject).GetValue<string>("afullname") + ": " + decimal.Parse((multatypeitems[i] as IHashObject).GetValue<string>("ntotalmoney")).ToString("0.00");
                        }
                    }
                    data["multatype"] = multatypename;
                    e.AddMasterField(Form.Atype.Label, "multatype", true, true, "retail");
                }
                else
                {
                    var tempntotalmoney = new decimal(0);
                    decimal.TryParse(data.GetValue<string>("ntotalinmoney"), out tempntotalmoney);
                    string ntotalinmoney = data.GetValue<string>("afullname") + ": " + tempntotalmoney.ToString("0.00");
                    data["ntotalinmoney"] = ntotalinmoney;
                    e.AddMasterField(Form.Atype.Label, "ntotalinmoney", true, true, "retail");
                }
            }
            DealtypeFullData(e, data);
            e.Data = data;
        }

        /// <summary>
        /// Registers settlement-unit fields for the print. Most are gated by their own query
        /// permission, but the code, both linkman addresses, the credit limit and the two terms are
        /// always added. The unit's print info is fetched with the btypeid passed twice and the
        /// bill id, which becomes "0" when the hidden field is missing or empty. An arlimittime of
        /// 9999 is blanked before merging into the data.
        /// </summary>
        private void DealtypeFullData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            e.AddMasterField("结算单位-编号", "s_usercode", false);
            if (Limit.LIMIT_BTYPE_TEL1_QUERY)
                e.AddMasterField("结算单位-电话1", "s_tel1", false);
            if (Limit.LIMIT_BTYPE_TEL2_QUERY)
                e.AddMasterField("结算单位-电话2", "s_tel2", false);
            if (Limit.LIMIT_BTYPE_TEL3_QUERY)
                e.AddMasterField("结算单位-电话3", "s_tel3", false);
            if (Limit.LIMIT_BTYPE_FAX_QUERY)
                e.AddMasterField("结算单位-传真", "s_fax", false);
            if (Limit.LIMIT_BTYPE_EMAIL_QUERY)
                e.AddMasterField("结算单位-电子邮件", "s_email", false);
            if (Limit.LIMIT_BTYPE_WWW_QUERY)
                e.AddMasterField("结算单位-网络地址", "s_www", false);
            if (Limit.LIMIT_BTYPE_POSTCODE_QUERY)
                e.AddMasterField("结算单位-邮编", "s_postcode", false);
            if (Limit.LIMIT_BTYPE_TELANDADDRESS_QUERY)
                e.AddMasterField("结算单位-地址", "s_telandaddress", false);
            if (Limit.LIMIT_BTYPE_BANKANDACOUNT_QUERY)
                e.AddMasterField("结算单位-银行账号", "s_bankandacount", false);
            if (Limit.LIMIT_BTYPE_BANK_QUERY)
                e.AddMasterField("结算单位-银行户名", "s_bank", false);
            if (Limit.LIMIT_BTYPE_BANKNAME_QUERY)
                e.AddMasterField("结算单位-开户银行", "s_bankname", false);
            if (Limit.LIMIT_BTYPE_TAXNUMBER_QUERY)
                e.AddMasterField("结算单位-税号", "s_taxnumber", false);
            if (Limit.LIMIT_BTYPE_COMMENT_QUERY)
                e.AddMasterField("结算单位-备注", "s_btypecomment", false);
            if (Limit.LIMIT_BTYPE_LINKMAN1_QUERY)
                e.AddMasterField("结算单位-联系人1", "s_linkman1", false);
            if (Limit.LIMIT_BTYPE_LINKTEL1_QUERY)
                e.AddMasterField("结算单位-联1电话", "s_linktel1", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE1_QUERY)
                e.AddMasterField("结算单位-联1手机", "s_linkmobile1", false);
            e.AddMasterField("结算单位-联1地址", "s_linkaddress1", false);
            if (Limit.LIMIT_BTYPE_LINKMAN2_QUERY)
                e.AddMasterField("结算单位-联系人2", "s_linkman2", false);
            if (Limit.LIMIT_BTYPE_LINKTEL2_QUERY)
                e.AddMasterField("结算单位-联2电话", "s_linktel2", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE2_QUERY)
                e.AddMasterField("结算单位-联2手机", "s_linkmobile2", false);
            e.AddMasterField("结算单位-联2地址", "s_linkaddress2", false);
            e.AddMasterField("结算单位-信用额度", "s_btypecredit", false);
            e.AddMasterField("结算单位-收款期限", "s_arlimittime", false);
            e.AddMasterField("结算单位-付款期限", "s_btypepaymentltime", false);


            HiddenField BillNumberIdDF = (HiddenField)Form.FindControl("BillNumberId");
            BillPublicServiceProxy user2 = new BillPublicServiceProxy();
            IHashObject DealtypeResult = user2.GetDealtypePrintInfo(data.GetValue<string>("btypeid", ""), data.GetValue<string>("stypeid", ""), data.GetValue<int>("cid", 0), ((BillNumberIdDF != null && !string.IsNullOrEmpty(BillNumberIdDF.Value.ToString())) ? BillNumberIdDF.Value + "" : "0"), data.GetValue<string>("btypeid", ""));

            if (DealtypeResult == null)
                return;
            if (DealtypeResult.GetValue<int>("arlimittime") == 9999)
                DealtypeResult["arlimittime"] = "";
            DealtypeResult.CopyTo(data);
            e.Data = data;

        }
        public void doAtypeSelect(object sender, EventArgs e)
        {
            // When the system uses branches, a branch must be chosen first, because the account
            // list is limited to that branch.
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Form.Subsite.Text), "请先选择分支机构！");
            SelectorEdit edit = Form.Atype;

            string filter;
            // Text is passed as a filter only when Enter was pressed on changed text. Otherwise
            // the selector opens unfiltered on accounts of type "bank" for this bill type.
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
                filter = "";
            else
                filter = edit.Text;
            edit.SelectorPageParams["billtype"] = ((int)BillType.VipAddMoneyBill).ToString();
            edit.SelectorPageParams["type"] = "bank";
            edit.SelectorPageParams["parid"] = "";
            edit.SelectorPageParams["filter"] = filter;
            edit.SelectorPageParams["stypeid"] = Form.Subsite.Value;
            edit.SelectorPage = "~/Common/AtypeSelector.gaml";
        }
        /// <summary>
        /// 账户查询辅助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAtypeDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // A null return row becomes an empty object, so the edit is left untouched. A
            // non-empty row sets the display text from fullname and the value from nid.
            IHashObject ah = ((e.Form.Action as AtypeSelectorAction).ReturnRowData);
            if (ah == null)
            { ah = new HashObject(); }
            var result = ah;
            SelectorEdit edit = (SelectorEdit)sender;

            if (result != null && result.Count != 0)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, result["fullname"].ToString());//给文本赋值
                edit.Value = result["nid"].ToString();//给类型ID赋值
            }
        }

        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] styleName = new string[] { };
            //报表样式加载
            foreach (string name in styleName)
            {
                if (e.GetStyleIndex(name) > 0)
                    continue;
                if (e.AppendStyle(name) == -1)
                    continue;
                e.SetStyleIndex(name);
            }
        }

        public void onGotFocus(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
        }

        /// <summary>
        /// 储值充值检查审核的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChechBill(object sender, EventArgs e)
        {
            // Starts from the current audit state and bill code, then copies the DataSource into
            // the same object. The audit dialog's callback reloads the bill through
            // LoadDraftSelectedData, using the form's bill id. A successful audit shows the
            // audited popup and, with the post permission, posts at once through doVaildata with
            // VaildataSave as sender, so flag is 1. A failed audit clears the popups.
            IHashObject data = new HashObject();
            data["ifaudit"] = AuditValue;
            data["billcode"] = Form.BillCode.Text;
            //旧的代码从form回去的数据
            (Form.DataSource as IHashObject).CopyTo(data);
            AuditBill m_AuditBill = new AuditBill();
            m_AuditBill.doAuditBillOk(data, new AuditBill.CallBackFunction((returnAction) =>
            {
                IHashObject returnData = (returnAction as AuditingBillProcessAction).ReturnData;
                returnData["billnumberid"] = Form.BillNumberId.Value;
                LoadDraftSelectedData(returnData);
                Form.Focus();
                if (returnData.GetValue<bool>("isAuditOk"))
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Audited);
                    Form.VaildataSave.IsEnabled = Limit.LIMIT_QP_VIPCZ_BILL;

                    //检查审核通过后==》是否批量处理（过账）
                    if (Limit.LIMIT_QP_VIPCZ_BILL) doVaildata(Form.VaildataSave, e);
                }
                else
                {
                    FloatingControlImplement.ClearAllPopup(this.Form);
                }
            }));
        }

        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // Thin asynchronous pass-through to the service's audit call.
            this.Service.BillAuditing(ifConfirm, billIndexType, billNumberId, onSuccess);
        }


        #region 调入草稿

        /// <summary>
        /// Opens the draft picker with the current branch and currency. cidisreadonly is "1" unless
        /// the currency is editable or the page is view-only, and foreign currency is on. For
        /// example, an editable currency with foreign currency on sends "0". A read-only currency
        /// on an editable page sends "1". Without a Currency control, only cidnotexist is sent.
        /// Choosing OK loads the picked draft.
        /// </summary>
        public void doLoadDraft(object sender, EventArgs e)
        {
            IHashObject data = (HashObject)Form.DataSource;
            var action = ObjectFactory.Create<SelectVipAddMoneyBillDraftAction>(typeof(SelectVipAddMoneyBillDraftAction));
            var data2 = new HashObject();

            object stypeid;
            stypeid = Form.Subsite.Value;
            data2.Add("stypeid", stypeid);

            if (Form.Currency != null)
            {
                var isreadOnly = (Form.hdnGridReadOnly != null && Form.hdnGridReadOnly.Value != null) ? Form.hdnGridReadOnly.Value.ToString() != "1" : true;
                data2.Add("cid", Form.Currency.Value);
                data2.Add("fullname", Form.Currency.Text);
                data2.Add("cidisreadonly", (!((!Form.Currency.IsReadOnly || !isreadOnly) && SysData.IsForeignCurrency)) ? "1" : "0");
            }
            else
                data2.Add("cidnotexist", "1");
            data2.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender_, CancelEventArgs e_) =>
            {
                LoadDraftSelectedData(action.ReturnRowData);
            });
        }

        private void LoadDraftSelectedData(IHashObject returndata)
        {
            // SetAuditingFlag runs before the asynchronous load so that _refreshUI in the callback
            // sees the new hdnGridReadOnly. In the callback, the print count is fetched
            // synchronously and the multi-account split is reloaded. The audit button's visibility
            // is then set again from AuditValue 0 or 1 and a user id other than "00001". An
            // ifaudit of 1 enables posting from the permissions.
            string billnumberid = returndata.GetValue<string>("billnumberid");
            SetAuditingFlag(returndata);
            Service.LoadDrafAuditBill(billnumberid, (result) =>
            {
                UIUtils.CheckError(result == null, "没有找到单据");
                Form.DataSource = result;
                //查询打印次数
                PrintService p = new PrintService();
                p.Service.RequestId = Service.RequestId;
                ClientBillUtils.CreatePrintCountControl(Form, p.Service.GetBillPrintCount(Form.BillNumberId.Value.ToString(), Form.BillType.Value.ToString()));
                this._refreshUI();
                this._refreshVisible();
                this.GetMultAtype(billnumberid);
                Form.auditBill.IsVisible = ((AuditValue != 0 && AuditValue != 1) || UserInfo.UserID == "00001") ? false : true;

                if (result.GetValue<int>("ifaudit") == 1)
                    this.Form.VaildataSave.IsEnabled = Limit.LIMIT_QP_VIPCZ_BILL;

                //数据权限
                bool isBillPringNew = UserConfig.BillPrintNew(BillType.VipAddMoneyBill);
                bool isBillPrintDraft = UserConfig.BillPrintDraft(BillType.VipAddMoneyBill);
                bool isBillPrintOrder = UserConfig.BillPrintOrder(BillType.VipAddMoneyBill);
                bool isBillPrint = isBillPringNew;
                if (billnumberid != "-1")
                {
                    bool isDraft = Convert.ToBoolean(ServerContext["ifDraft"]);
                    isBillPrint = (isDraft && isBillPrintDraft) || (!isDraft && isBillPrintOrder);
                }
                this.SetBillPrintLimit(isBillPrint);
                FloatingControlImplement.ClearAllPopup(this.Form);
                if (AuditValue == 1)
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Audited);

                //凭证查看权限
                if (ClientBillUtils.GetVchPassLimit((int)BillType.VipAddMoneyBill) && Limit.LIMIT_PASS)
                {
                    this.Form.VaildataSave.IsVisible = true;
                    //单据检查通过才支持批量过账
                    if (result.GetValue<int>("ifaudit") == 1)
                        this.Form.VaildataSave.IsEnabled = true;
                }


                return;
            });
        }
        /// <summary>
        /// 设置报表权限
        /// </summary>
        /// <param name="printlimit"></param>
        public void SetBillPrintLimit(bool printlimit)
        {
            //根据录入界面打印权限进行打印设置
            bool printPermission = BillPrintLimitUtils.GetPrintLimit((BillType)Form.BillType.Value) && printlimit;
            // Print and export each combine the bill-type permission with the flag passed in. The
            // button's action is only touched when the print button exists.
            bool exportPermission = BillPrintLimitUtils.GetReportLimit((BillType)Form.BillType.Value) && printlimit;
            if (Form.btnPrint != null)
            {
                var billPrint = Form.btnPrint.Action as ReportAction;
                billPrint.AllowPrint = printPermission;
                billPrint.AllowExport = exportPermission;
            }
        }
        protected void SetAuditingFlag(IHashObject returndata)
        {
            //返回从新调入的数据
            //草稿调单
            int ismoadl = 0;
            // Reads ismodal and the trimmed ifaudit value from the loaded data. The page stays
            // editable (hdnGridReadOnly 0) only when ifaudit is neither 0 nor 1 and ismodal is not
            // 1. For example, ifaudit 0 makes it read-only, while ifaudit 2 on a non-modal load
            // leaves it editable. A modal form without the draft-edit permission is always
            // read-only.
            if (returndata.ContainsKey("ismodal"))
                ismoadl = Convert.ToInt16(returndata["ismodal"]);
            AuditValue = Convert.ToInt32(returndata["ifaudit"].ToString().Trim());
            Form.hdnGridReadOnly.Value = (AuditValue != 1 && AuditValue != 0 && ismoadl != 1) ? 0 : 1;
            if (Form.PageParams.GetValue<string>("ismodalform") == "1" && !ClientBillUtils.GetDraftEditLimit((int)BillType.VipAddMoneyBill))
                Form.hdnGridReadOnly.Value = 1;
        }
        #endregion
        #region 卡读卡器处理

        /// <summary>
        /// Reader button. An unparsable read or "wrong" clears the card. A numeric read is looked
        /// up, and a card that is stopped (deleted 2), reported lost (deleted 3) or not a
        /// stored-value card raises an error. A parsed number with no matching card code does
        /// nothing. The card code is then queried again for the bill date; a bad status or a "msg"
        /// clears the card, and a clean result fills the form, focuses Employee and clears Comment.
        /// </summary>
        public void doReadVipCard(object sender, EventArgs e)
        {
            //读取会员卡号  类型1.卡译通卡 2.身份证 3.FL-SC303电磁波卡 4.髙科通 M-168 
            VipCardReaderRunner vipCardReaderRunner = new VipCardReaderRunner(UserConfig.VipCardType);
            //默认打开设备0，不需要有提示的信息 
            vipCardReaderRunner.VipCardReaderInit(0);

            if (!vipCardReaderRunner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
                return;
            }

            string readStr = vipCardReaderRunner.VipCardReaderRead();

            if (readStr.ToLower().Equals("wrong"))
            {
                ClearVipCardInfo();
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return;
            }
            int parseName = -1;
            if (int.TryParse(readStr, out parseName))
            {
                IHashObject VipCardInfo = Service.ReadVipCardInfo(parseName.ToString());
                if (VipCardInfo != null && !string.IsNullOrEmpty(VipCardInfo.GetValue<string>("vipcardcode", "")))
                {
                    if (VipCardInfo.GetValue<int>("deleted", 0).Equals(2))
                    {
                        UIUtils.CheckError(true, "该会员卡已停用！");
                        return;
                    }
                    else if (VipCardInfo.GetValue<int>("deleted", 0).Equals(3))
                    {
                        UIUtils.CheckError(true, "该会员卡已挂失！");
                        return;
                    }
                    else if (VipCardInfo.GetValue<int>("iscz", 1).Equals(0))
                    {
                        UIUtils.CheckError(true, "该会员卡非储值会员卡！");
                        return;
                    }

                    IHashObject returnValue = Service.QueryVipCard(VipCardInfo.GetValue<string>("vipcardcode", ""), Form.BillDate.Value.ToString());
                    //卡挂失，状态过滤
                    if (UIUtils.CheckAlert(returnValue.GetValue<int>("deleted") == 2, "该会员卡已停用") || UIUtils.CheckAlert(returnValue.GetValue<int>("deleted") == 3, "该会员卡已挂失"))
                    {
                        ClearVipCardInfo();
                    }
                    else if (returnValue.ContainsKey("msg"))
                    {
                        UIUtils.CheckAlert(true, returnValue.GetValue<string>("msg", "会员卡读取失败，请重试！"));
                        ClearVipCardInfo();
                    }
                    else
                    {
                        DoSetValue(returnValue);
                        Form.Employee.Focus();
                        Form.Comment.Value = "";
                    }
                }
            }
            else
            {
                ClearVipCardInfo();
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return;
            }
        }
        /// <summary>
        /// Clears only the card identity, holder, state and stored balance. Amounts, accounts and
        /// the settlement unit are kept, unlike ClearVipInfo.
        /// </summary>
        private void ClearVipCardInfo()
        {
            Form.vipcardid.Value = "";
            Form.vipcard.Value = "";
            Form.VipCardSeletor.Value = "";
            Form.VipCardSeletor.Text = "";
            Form.bname.Text = "";
            Form.bname.Value = "";
            Form.state.Text = "";
            Form.state.Value = "";
            Form.vipCZMoney.Text = "";
        }

        internal void doVaildataDraft(object sender, EventArgs e)
        {

        }

        #endregion
        #endregion
    }
}

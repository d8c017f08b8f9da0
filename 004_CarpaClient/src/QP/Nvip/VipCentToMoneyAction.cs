/*
 * Runs a page that turns a member card's points balance into stored-value money. It loads the form
 * from a GAML layout and fills card details from a typed card number or a card reader. It
 * recalculates the points and money balances as the exchanged points change, then saves the bill
 * through the service proxy. Initialize sets print and export rights, and doFormLoaded locks the
 * controls for a posted bill or a source-bill view. Header changes may ask the server for a new
 * bill code. Saving validates the fields, offers printing, and then either closes the form or
 * refreshes it into a new bill. Form.DataSource, Form.PageParams and ServerContext are the state
 * these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CarpaServer.QP.Nvip.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.QP.Nvip;
using CarpaClient.Vip;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Nvip;
using CarpaClient.Controls;
using CarpaClient.AC;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// Binds VipCentToMoneyForm to VipCentToMoneyServiceProxy; the internal do* methods take the
    /// usual (sender, e) event signatures and act on the form's controls.
    /// </summary>
    public class VipCentToMoneyAction : PageAction<VipCentToMoneyForm, VipCentToMoneyServiceProxy>
    {
        /// <summary>
        /// Hands an already built form to the base action.
        /// </summary>
        public VipCentToMoneyAction(VipCentToMoneyForm form)
            : base(form)
        {
        }

        public VipCentToMoneyAction()
        {
        }

        protected override VipCentToMoneyForm CreateForm()
        {
            // Builds the form from the VipCentToMoney GAML layout.
            return GamlReader.LoadForm<VipCentToMoneyForm>("QP/Nvip/VipCentToMoney.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs before the subsite control, page parameters and server
            // context are read below.
            base.Initialize();
            // The subsite selector is shown only when SysData.IfSType is set.
            this.Form.Subsite.IsVisible = SysData.IfSType;
            bool PrintNew = UserConfig.BillPrintNew(BillType.VipCentToMoneyBill); 
            bool PrintDraft = UserConfig.BillPrintDraft(BillType.VipCentToMoneyBill);
            bool PrintOrder = UserConfig.BillPrintOrder(BillType.VipCentToMoneyBill);
            // A new bill uses only the "print new" setting. When BillnumberId is neither empty nor
            // "-1", ServerContext ifDraft decides between the draft and order settings instead.
            // For example, an existing draft with PrintDraft false gets AllowPrint false even when
            // PrintNew is true.
            bool AllowPrint = PrintNew;
                if (PageParams.GetValue<string>("BillnumberId") != "-1" && !string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId")))
            {
                bool ifdraft = Convert.ToBoolean(Form.ServerContext["ifDraft"]);
                AllowPrint = (ifdraft && PrintDraft) || (!ifdraft && PrintOrder);
            }
            // Each right needs both the user's limit for this bill type and the ServerContext
            // PrintLimit flag; export reads the same PrintLimit key.
            bool PrintLimit = BillPrintLimitUtils.GetPrintLimit(BillType.VipCentToMoneyBill) && Convert.ToBoolean(ServerContext["PrintLimit"]);
            bool ReportLimit = BillPrintLimitUtils.GetReportLimit(BillType.VipCentToMoneyBill) && Convert.ToBoolean(ServerContext["PrintLimit"]);
            // The final rights are each limit ANDed with AllowPrint. If both limits hold but
            // AllowPrint is false, neither print nor export is allowed.
            ReportAction ra = Form.btnPrint.Action as ReportAction ;
            ra.AllowPrint = PrintLimit && AllowPrint;
            ra.AllowExport = ReportLimit && AllowPrint;
            // Popups and the print-count badge are rebuilt after the rights are settled.
            dealyFloatingControlImplement();
            
        }
        /// <summary>
        /// The bill becomes read-only when it is an existing non-draft bill, or when it was opened
        /// as a source bill with "from" other than 2. A new bill opened with showsourcebill true
        /// and from = 2 stays editable.
        /// </summary>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            bool ifDraft = Convert.ToBoolean(Form.ServerContext["ifDraft"]);
            var from = PageParams.GetValue<bool>("showsourcebill", false);
            var temp = PageParams.GetValue<int>("from", 0);
            if ((!IsNewBill() && !ifDraft) || (from && temp != 2 ))
            {
                foreach (IControl c in new IControl[] {
                                                        Form.BillDate, Form.BillCode, Form.vipcard, Form.Subsite, Form.Department,
                Form.ChangeCent, Form.Employee, Form.btype, Form.Comment, Form.ReadCard , Form.VaildataDraft, Form.LoadDraft})
                {
                    // Text editors become read-only and buttons are disabled; any other control
                    // type in the list is left as it is.
                    if (c is ITextEditControl)
                        (c as ITextEditControl).IsReadOnly = true;
                    else if (c is Button)
                        c.IsEnabled = false;
                }
                // These visibility changes happen only in the locked case, so a draft opened from
                // a source bill still keeps its save button.
                Form.ReadCard.IsVisible = false;
                Form.VaildataDraft.IsVisible = false;
                Form.VaildataSave.IsVisible = ifDraft;
                Form.LoadDraft.IsVisible = false;
            }
        }

        private void dealyFloatingControlImplement()
        {
            // Earlier popups and the "waterPrintCount" canvas are removed first, so calling this
            // again leaves no duplicates.
            FloatingControlImplement.ClearAllPopup(Form);
            if (Form.FindControl<Canvas>("waterPrintCount") != null) Form.RemoveControl(Form.FindControl<Canvas>("waterPrintCount"));
            // Without a BillnumberId page parameter, no state popup and no print count are
            // created.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId")))
                return;
            FloatingControlImplement.CreatePopup(Form, (BillState)ServerContext["billstate"]);
            // The "-1" id of a new bill gets the state popup but no print count.
            if (Form.BillNumberId.Value.ToString() != "-1")
            {
                // A separate PrintService shares this action's RequestId. The count comes back in
                // a callback, so the badge may appear after Initialize has returned.
                PrintService printService = new PrintService();
                printService.Service.RequestId = Service.RequestId;
                printService.Service.GetBillPrintCount(Form.BillNumberId.Value.ToString(), ((int)BillType.VipCentToMoneyBill).ToString(), (printCount) =>
                {
                    ClientBillUtils.CreatePrintCountControl(Form, printCount);
                });
            }
        }
        /// <summary>
        /// Null, empty or non-positive ids count as new. For example, "-1" gives -1 &gt; 0 false,
        /// so the bill is new; "25" is not new. Non-numeric text throws from Convert.ToInt32.
        /// </summary>
        private Boolean IsNewBill()
        {
            if (Form.BillNumberId.Value == null)
                return true;
            if (string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()))
                return true;
            return Convert.ToInt32(Form.BillNumberId.Value??"0") > 0 ? false : true;
        }
        internal void doDateChange(object sender, EventArgs e)
        {
            // A date change always forces a new bill code.
            GetNewBillCode("单据日期");
        }
        /// <summary>
        /// The date and subsite labels force a refresh. For any other label the server is asked,
        /// through IfReGetBillCode with the bill type, whether that field affects numbering.
        /// </summary>
        private void GetNewBillCode(string changefield)
        {
            bool needRefresh = false;
            if (changefield == "单据日期" || changefield == "分支机构编号")
                needRefresh = true;
            else
                needRefresh = this.Service.IfReGetBillCode(Convert.ToInt32(Form.BillType.Value), changefield);
            if (needRefresh)
            {
                // The request carries the current header texts, as the server builds the code from
                // them.
                var bill = new HashObject();
                bill["billtype"] = Form.BillType.Value ;
                bill["efullname"] = Form.Employee.Text;
                bill["dfullname"] = Form.Department.Text;
                bill["billdate"] = Form.BillDate.Text;
                // Only the branch keyed on AppUtilsClient.produceName sends the chosen subsite;
                // the other sends the fixed id "00001".
                if (AppUtilsClient.produceName == "A8")
                    bill["stypeid"] = Form.Subsite.Value;
                else bill["stypeid"] = "00001";
                // The reply is applied asynchronously and only when billcode is non-empty, so an
                // empty reply keeps the current code.
                this.Service.GetNewBillCode(bill, result =>
                {
                    if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                    {
                        bill["billcode"] = result["billcode"];
                        Form.BillCode.Value = result["billcode"];
                    }
                });
            }
        }
        /// <summary>
        /// The employee id and name are written straight into DataSource, then the employee's
        /// department and subsite are filled.
        /// </summary>
        internal void doEtypeSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            string etypeid = e.Edit.Value.ToString();
            IHashObject data = (IHashObject)Form.DataSource;
            data["etypeid"] = e.Edit.Value;
            data["efullname"] = e.Edit.Text ;
            etypedepartment(etypeid);
        }
        internal void doEtypeChange(object sender, EventArgs e)
        {
            GetNewBillCode("经手人编号");            
        }
        /// <summary>
        /// GetDepartment is a blocking call. The department is always overwritten with the
        /// employee's, becoming empty when none comes back. The subsite is filled only when it is
        /// still empty, so a subsite the user already chose is kept.
        /// </summary>
        private void etypedepartment(string etypeid)
        {
            IHashObject departmentsubsite=this.Service.GetDepartment(etypeid);
            IHashObject data = (IHashObject)Form.DataSource;
            // The display text goes through DataController and the id onto the control; both are
            // then copied into the DataSource keys dtypeid and dfullname.
            Form.DataController.SetValue(Form.Department.DisplayField, departmentsubsite.GetValue<string>("dfullname", ""));
            Form.Department.Value = departmentsubsite.GetValue<string>("dtypeid", "");
            data["dtypeid"] = Form.Department.Value;
            data["dfullname"] = Form.Department.Text;
            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {
                if (AppUtilsClient.produceName == "A8")
                {
                    Form.DataController.SetValue(Form.Subsite.DisplayField, departmentsubsite.GetValue<string>("sfullname", ""));
                    Form.Subsite.Value = departmentsubsite.GetValue<string>("stypeid", "");
                    data["stypeid"] = Form.Subsite.Value;
                    data["sfullname"] = Form.Subsite.Text;
                    // Raises the subsite's change event for the value that was set in code.
                    Form.Subsite.RaiseChange();
                }
                else
                {
                    // This branch sets only the fixed id in the data field and DataSource, with no
                    // display name.
                    Form.DataController.SetValue(Form.Subsite.DataField, "00001");
                    data["stypeid"] = "00001";
                }
            }
        }
        internal void doStypeChange(object sender, EventArgs e)
        {
            GetNewBillCode("分支机构编号");
            // When stored value is kept per subsite and a card is entered, the money balance is
            // fetched again for the new subsite; the points balance is not refetched.
            if (UserConfig.vipBillStoredByStypeId && !string.IsNullOrEmpty(Form.vipcard.Text))
            {
                IHashObject result=this.Service.GetVipDetail(Form.vipcard.Text, (string)Form.Subsite.Value, (string)Form.BillDate.Value, "",true);
                Form.beforeczmoney.Text = result.GetValue<string>("beforeczmoney", "0");
                // The money after the exchange is ChangeMoney plus the fresh balance. For example,
                // 20 + 100 shows 120 in total format; with ChangeMoney empty, the before value is
                // copied.
                Form.afterczmoney.Text = string.IsNullOrEmpty(Form.ChangeMoney.Text) ? Form.beforeczmoney.Text : (Convert.ToDecimal(Form.ChangeMoney.Text) + result.GetValue<decimal>("beforeczmoney", 0)).ToTotalDisplay();
            }
        }
        internal void doDtypeChange(object sender, EventArgs e)
        {
            GetNewBillCode("部门编号");
        }
        internal void doComDataChange(object sender, EventArgs e)
        {
            Form.DataController.SetValue(Form.Comment.DisplayField, Form.Comment.Text);//备注此控件不是绑定集合，不自动录入集合中，需要手动录入
        }
        /// <summary>
        /// Enter on the comment selector searches "com" entries. It skips the search when the text
        /// equals the last selection or is empty.
        /// </summary>
        internal void doComEnterPress(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            SelectorEdit selector = (SelectorEdit)sender;
            string keyword = selector.Text;
            if ((selector.Text != string.Empty && !selector.IsTextChanged) || keyword == string.Empty)
            {
                e.Cancel = true;
                return;
            }

            // list[0] is the match count. At 0 the key press is cancelled. At exactly 1, list[1]
            // becomes the value and list[2] the text. With more matches, e.Cancel is left unset.
            var list = this.Service.SearchExpOrCom(keyword, "com");
            if (Convert.ToInt32(list[0]) == 0)
            {
                e.Cancel = true;
            }
            else
            {
                if (Convert.ToInt32(list[0]) == 1)
                {
                    selector.Value = list[1].ToString();
                    selector.Text = list[2].ToString();
                    // The text, not the id, is written into the data field.
                    Form.DataController.SetValue(selector.DataField, list[2]);
                    e.Cancel = true;
                }
            }
        }
        internal void doVipchanged(object sender, EventArgs e)
        {
            // An empty card text clears all card data. Otherwise the trimmed number is looked up
            // for the current subsite and bill date.
            if ((sender as TextEdit).Text == "")
            {
                ClearVipInfo();
                Form.vipcard.Focus();
            }
            else
            {
                IHashObject result = this.Service.GetVipDetail(Form.vipcard.Text.Trim(), (string)Form.Subsite.Value, (string)Form.BillDate.Value,"",true);
                if (!result.ContainsKey("msg"))//没有msg 说明卡存在  
                {
                    // The form is cleared before filling, so balances from an earlier card never
                    // mix with the new one.
                    ClearVipInfo();
                    DoSetValue(result);
                }
                else//不存在
                {
                    // On a failed lookup the card is cleared and focused before the error is
                    // raised.
                    ClearVipInfo();
                    Form.vipcard.Focus();
                    UIUtils.CheckError(true, result["msg"].ToString()); 
                }
            }
        }
        /// <summary>
        /// Resets the card, balances and customer. ChangeMoney becomes "0" rather than empty, and
        /// ChangeCent is not touched, so the points the user typed remain.
        /// </summary>
        private void ClearVipInfo()
        {
            Form.vipcard.Text = "";
            Form.BeforeYeCent.Text = "";
            Form.beforeczmoney.Text = "";
            Form.afterczmoney.Text = "";
            Form.afteryecent.Text = "";
            Form.btype.Text = "";
            Form.btype.Value = "";
            Form.bname.Text = "";
            Form.ChangeMoney.Text = "0";
        }
        /// <summary>
        /// A card with a non-empty "pword" opens a modal password dialog. The fields are filled in
        /// its Closed handler only when checkOk is set; otherwise the card info is cleared. Cards
        /// without a password are filled at once by the same steps.
        /// </summary>
        private void DoSetValue(IHashObject data)
        {
            if (!string.IsNullOrEmpty(data.GetValue<string>("pword", "")))
            {
                var action = ObjectFactory.Create<VipCardPassWordInputAction>(typeof(VipCardPassWordInputAction));
                action.PageParams["pword"] = data.GetValue<string>("pword", "");
                action.ExecuteModal(Form);
                // The fill runs when the dialog closes, not when ExecuteModal returns.
                action.Form.Closed += (sender, e) =>
                {
                    if (action.checkOk)
                    {
                        Form.vipcardid.Value = data["vipcardid"];
                        Form.vipcard.Value = data["vipcardcode"];
                        Form.bname.Text = data["bname"].ToString();
                        Form.bname.Value = data["bname"];
                        Form.BeforeYeCent.Text = data["beforeyecent"].ToString();
                        Form.beforeczmoney.Text = data["beforeczmoney"].ToString();
                        // doSetChangeCent first recomputes the money for points typed before the
                        // card was chosen. For example, 500 points before minus 200 exchanged
                        // gives afteryecent 300, and 50 money plus 20 gives 70.
                        doSetChangeCent(null, null);
                        Form.afterczmoney.Text = (Convert.ToDecimal(data["beforeczmoney"]) + (string.IsNullOrEmpty(Form.ChangeMoney.Text) ? 0 : Convert.ToDecimal(Form.ChangeMoney.Text))).ToTotalDisplay();
                        Form.afteryecent.Text = (Convert.ToInt32(data["beforeyecent"]) - (string.IsNullOrEmpty(Form.ChangeCent.Text) ? 0 : Convert.ToInt32(Form.ChangeCent.Text))).ToString();
                        // The customer is taken from the card only when none is chosen yet.
                        if (string.IsNullOrEmpty(Form.btype.Text))
                        {
                            Form.btype.Value = data.GetValue<string>("btypeid");
                            Form.btype.Text = data.GetValue<string>("bfullname", "");
                            Form.DataController.SetValue(Form.btype.DataField, data.GetValue<string>("btypeid"));
                            Form.DataController.SetValue(Form.btype.DisplayField, data.GetValue<string>("bfullname", ""));
                        }
                    }
                    else
                    {
                        ClearVipInfo(); 
                    }
                };
            }
            else
            {
                Form.vipcardid.Value = data["vipcardid"];
                Form.vipcard.Value = data["vipcardcode"];
                Form.bname.Text = data["bname"].ToString();
                Form.bname.Value = data["bname"];
                Form.BeforeYeCent.Text = data["beforeyecent"].ToString();
                Form.beforeczmoney.Text = data["beforeczmoney"].ToString();
                doSetChangeCent(null, null);
                Form.afterczmoney.Text = (Convert.ToDecimal(data["beforeczmoney"]) + (string.IsNullOrEmpty(Form.ChangeMoney.Text) ? 0 : Convert.ToDecimal(Form.ChangeMoney.Text))).ToTotalDisplay();
                Form.afteryecent.Text = (Convert.ToInt32(data["beforeyecent"]) - (string.IsNullOrEmpty(Form.ChangeCent.Text) ? 0 : Convert.ToInt32(Form.ChangeCent.Text))).ToString();
                // As in the password branch, an already chosen customer wins over the card's
                // customer.
                if (string.IsNullOrEmpty(Form.btype.Text))
                {
                    Form.btype.Value = data.GetValue<string>("btypeid");
                    Form.btype.Text = data.GetValue<string>("bfullname", "");
                    Form.DataController.SetValue(Form.btype.DataField, data.GetValue<string>("btypeid"));
                    Form.DataController.SetValue(Form.btype.DisplayField, data.GetValue<string>("bfullname", ""));
                }
            }
        }

        /// <summary>
        /// 读会员卡
        /// </summary>
        internal void doReadVipCard(object sender, EventArgs e)
        {
            // The reader type comes from UserConfig.VipCardType and is initialized with 0. If
            // initialization fails, the user is alerted and nothing is read.
            VipCardReaderRunner vipCardReaderCtrl = new VipCardReaderRunner(UserConfig.VipCardType);
            vipCardReaderCtrl.VipCardReaderInit(0);
            if (!vipCardReaderCtrl.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
                return;
            }

           string readResult = vipCardReaderCtrl.VipCardReaderRead();
            // A reply of "wrong", in any letter case, marks a failed read and clears the card
            // info.
            if (readResult.ToLower().Equals("wrong"))
            {
                ClearVipInfo(); 
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
            }
            else
            {
                 int vipcardCode = -1;
                // Only integer replies are looked up, and they go as the fourth argument instead
                // of the card number. A non-numeric reply does nothing. "00123" is sent as "123".
                if (int.TryParse(readResult, out vipcardCode))
                {
                    IHashObject vipData = this.Service.GetVipDetail("", (string)Form.Subsite.Value, (string)Form.BillDate.Value, vipcardCode.ToString()  ,true);
                    if (!vipData.ContainsKey("msg"))//没有msg 说明卡存在
                    {                        
                        DoSetValue(vipData);                        
                    }
                    else//不存在
                    {
                        // The message is shown before clearing, and focus returns to the card box.
                        UIUtils.CheckAlert(vipData.ContainsKey("msg"), vipData["msg"].ToString()); 
                        ClearVipInfo();
                        Form.vipcard.Focus();
                    }
                }
            }
        }
        internal void doSetChangeCent(object sender, EventArgs e)
        {
            // Without a card number everything is cleared instead of computed.
            if (string.IsNullOrEmpty(Form.vipcard.Text))
            {
                ClearVipInfo();           
            }
            else
            {
                decimal changemoney = 0;
                int realcent = 0;
                // Only positive points go to GetChangeMoney. Empty or zero leaves money 0 and
                // deducts no points. Non-numeric text throws from Convert.ToInt32.
                if (!string.IsNullOrEmpty(Form.ChangeCent.Text) && Convert.ToInt32(Form.ChangeCent.Text) > 0)
                {
                    realcent = Convert.ToInt32(Form.ChangeCent.Text);
                    changemoney = this.Service.GetChangeMoney(Form.vipcard.Text, realcent);
                }
                Form.ChangeMoney.Text = changemoney.ToTotalDisplay();
                Form.afterczmoney.Text = (Convert.ToDecimal(Form.beforeczmoney.Text) + changemoney).ToTotalDisplay();
                // This can go negative. For example, 300 − 500 gives −200, which doVaildata then
                // refuses with the balance error.
                Int32 after = Convert.ToInt32(Form.BeforeYeCent.Text) - realcent;
                Form.afteryecent.Value = after;
                Form.afteryecent.Text = after.ToString();
            }
        }
        internal void DoGetMaster(object sender, ReportGetMasterDataEventArgs e)
        {
            // The report's master data is the form's current data as built by SaveData(true,
            // true).
            IHashObject data = Form.SaveData(true, true);
            e.Data = data;
        }
        internal void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] styles = new string[] { };
            foreach (string style in styles)
            {
                if (e.GetStyleIndex(style) > 0)
                    continue;
                if (e.AppendStyle(style) == -1)
                    continue;
                e.SetStyleIndex(style);
            }
        }

        /// <summary>
        /// 草稿载入
        /// </summary>
        internal void doLoadDraft(object sender, EventArgs e)
        {
            // The draft picker is filtered by the current subsite and today's date, with its other
            // filters blank, and limited to this bill type.
            var data = (HashObject)Form.DataSource;
            var action = ObjectFactory.Create<SelectVipCentToMoneyBillDraftAction>(typeof(SelectVipCentToMoneyBillDraftAction));
            var hash = new HashObject();
            object stypeid = Form.Subsite.Value;
            hash.Add("stypeid", stypeid);
            hash.Add("etypeid", "");
            hash.Add("dtypeid", "");
            hash.Add("btypeid", "");
            hash.Add("vipcardcode", "");
            hash.Add("startdate", DateTime.Now.Date);
            hash.Add("enddate", DateTime.Now.Date);
            hash.Add("billType", (int)BillType.VipCentToMoneyBill);
            hash.CopyTo(action.PageParams);
            action.ExecuteModal();
            // On OK, the page parameters are replaced by the chosen billnumberid alone, so the
            // refreshed form opens that bill.
            action.Form.Ok += (sender_, e_) =>
            {
                Form.PageParams.Clear();
                Form.PageParams["BillnumberId"] = action.ReturnRowData.GetValue<string>("billnumberid");
                Form.Refresh();
            };

        }
        internal void doVaildata(object sender, EventArgs e)
        {
            // The checks run in this order, each with its own message. Points must be above 0, the
            // money above 0, and the points left not below 0.
            var bill = Form.SaveData();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("billdate")), "请录入单据日期！");
            //单据编号
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("billcode")), "单据编号为空，请确认后重试");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("vipcardcode")), "请录入会员卡号！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")), "请选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("etypeid")), "请选择经手人！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("dtypeid")), "请选择部门！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("changecent")) || bill.GetValue<int>("changecent") <= 0, "请录入正确的兑换积分！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("changemoney")) || bill.GetValue<decimal>("changemoney", 0) <= 0, "本次兑换储值金额必须大于0，请确认后再试！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("afteryecent")) || bill.GetValue<int>("afteryecent") < 0, "兑换积分不能大于积分余额！");
            // The clicked button's Tag gives the flag.
            bill["flag"] = Convert.ToInt32(((Button)sender).Tag); // 0保存 1交易
            this.Service.SaveData(bill, result =>
            {
                // Only result[0] is read. A type other than "ok" shows the server message and
                // stops before any printing.
                IHashObject data = result[0] as HashObject;
                if (data.GetValue<string>("type") != "ok")
                {
                    // For "recode", the code is fetched again after the message is acknowledged,
                    // using the date label so the refresh is always forced.
                    if (data.GetValue<string>("type") == "recode")
                    {
                        MessageBox.Show(data.GetValue<string>("message") + "\n确定后将重新获取单据编号！",
                           () =>
                       {
                           GetNewBillCode("单据日期");
                       });
                    }
                    else
                        MessageBox.Show(data.GetValue<string>("message"));
                    return;
                }
                 #region 打印功能

                // Snapshots of the submitted bill and of the reply are built for the print step.
                var savedata = new CarpaClient.Vch.Bill();
                savedata.FromHash(bill);
                var saveresult = new CarpaClient.Vch.SaveResult();
                saveresult.FromHash(data);

                Form.Comment.Text = data.GetValue<string>("comment", "");
                // The saved id comes from the reply, with "-1" when it is missing.
                Form.BillNumberId.Value = data.GetValue<string>("billnumberid", "-1");
                int flag = Convert.ToInt32(((Button)sender).Tag);
                // A flag of 0 reports 保存 and any other flag reports 过账. The rest runs after the
                // message is closed.
                MessageBox.Show(string.Format("单据【{0}】{1}成功！{2}", Form.BillCode.Text, (flag == 0 ? "保存" : "过账"), "\n" + data.GetValue<string>("message")), () =>
                {
                    // Printing is offered only when ServerContext PrintDraft is set for flag 0 or
                    // PrintOrder for flag 1; otherwise the form refreshes directly.
                    if ((Convert.ToBoolean(ServerContext["PrintDraft"]) && flag == 0) ||
                            (Convert.ToBoolean(ServerContext["PrintOrder"]) && flag == 1))
                    {
                        string message = "是否打印该张单据?";
                        MessageBox.Confirm(message, r =>
                        {
                            if (r)
                            {
                            // The form stays disabled while printing. In this code it is enabled
                            // again only through DoRefreshAfterVaildata, which the collapsed
                            // btnReload below reaches through doReload.
                            Form.IsEnabled = false;
                                Form.btnPrint.Tag = savedata;
                                // hidRelategivebill and btnReload are removed and created again
                                // each time, so a second save never leaves two of them.
                                if (Form.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill") != null)
                                    Form.btnPrint.Form.RemoveControl(Form.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill"));
                                HiddenField hid = Form.btnPrint.Form.CreateControl<HiddenField>();
                                hid.Name = "hidRelategivebill";
                                hid.Tag = saveresult;
                                if (Form.btnPrint.Form.FindControl<Button>("btnReload") != null)
                                    Form.btnPrint.Form.RemoveControl(Form.btnPrint.Form.FindControl<Button>("btnReload"));
                                Button btnReload = Form.btnPrint.Form.CreateControl<Button>();
                                btnReload.Name = "btnReload";
                                btnReload.Click += doReload;
                                btnReload.Tag = bill;
                                btnReload.Text = "1";
                                btnReload.Visibility = Visibility.Collapsed;
                            // Both rights are forced on just for the DoClick call, then reset to
                            // the user's print and report limits alone.
                            ReportAction ra = Form.btnPrint.Action as ReportAction;
                            ra.AllowExport = true;
                            ra.AllowPrint = true;
                            Form.btnPrint.IsEnabled = false;
                                Form.btnPrint.DoClick();
                            ra.AllowExport = BillPrintLimitUtils.GetReportLimit(BillType.VipCentToMoneyBill);
                            ra.AllowPrint = BillPrintLimitUtils.GetPrintLimit(BillType.VipCentToMoneyBill);
                            Form.btnPrint.IsEnabled = true;
                            }
                            else
                                DoRefreshAfterVaildata();
                        });
                    }
                    else
                        DoRefreshAfterVaildata();
                });
                #endregion
            });
        }
        private void DoRefreshAfterVaildata()
        {
            // The form closes when IfClose is set or it was opened from a source bill. Otherwise
            // it starts a new bill that keeps the date, employee, department, subsite and
            // customer.
            if (PageParams.GetValue<bool>("IfClose", false) || PageParams.ContainsKey("showsourcebill"))
            {
                Form.Close();
            }
            else
            {
                Form.PageParams.Clear();
                Form.PageParams["billdate"] = Form.BillDate.Value;
                Form.PageParams["etypeid"] = Form.Employee.Value;
                Form.PageParams["efullname"] = Form.Employee.Text;
                Form.PageParams["dtypeid"] = Form.Department.Value;
                Form.PageParams["dfullname"] = Form.Department.Text;
                Form.PageParams["stypeid"] = Form.Subsite.Value;
                Form.PageParams["sfullname"] = Form.Subsite.Text;
                Form.PageParams["btypeid"] = Form.btype.Value;
                Form.PageParams["bfullname"] = Form.btype.Text;
                Form.PageParams["RefreshNewBill"] = 1;
                // Setting BillnumberId to -1 together with RefreshNewBill makes the refreshed form
                // a new bill.
                Form.PageParams["BillnumberId"] = -1;

                Form.Refresh();
                Form.IsEnabled = true;
            }
        }
        /// <summary>
        /// Click handler of the generated btnReload.
        /// </summary>
        public void doReload(object sender, EventArgs e)
        {
            DoRefreshAfterVaildata();
        }

        internal void doShowAtype(object sender, EventArgs e)
        {
            //加载会计凭证
            IHashObject saveData = Form.SaveData();
            // Nothing happens unless the saved data has both billnumberid and billtype.
            if (!string.IsNullOrEmpty(saveData.GetValue<string>("billnumberid")) && !string.IsNullOrEmpty(saveData.GetValue<string>("billtype")))
            {
                // Without the accounting subject system, bills from before year-end are refused,
                // and AccountCredence shows the voucher by bill id and type.
                if (!SysData.isuseacsystem)
                {
                    UIUtils.CheckError(saveData.GetValue<string>("ifyearbill")=="1", "年结前的单据无法查看会计凭证!");
                    HashObject paraHo = new HashObject {
                        {"billnumberid",saveData["billnumberid"]},
                        {"billType",saveData["billtype"]}                            
                    };
                    AccountCredence AccCre = new AccountCredence
                    {
                        PageParams = paraHo
                    };
                    AccCre.ShowModal();
                }
                else
                {
                    //开启科目系统，查看会计凭证
                    IHashObject hoResVourchBill = Service.GetVourchBillId(saveData);
                    // With the system on, the server's vourchbillid decides. A missing or empty id
                    // means no target voucher exists, and "-1" means none was generated.
                    if (hoResVourchBill != null 
                        && hoResVourchBill.ContainsKey("vourchbillid") 
                        && !string.IsNullOrEmpty(hoResVourchBill.GetValue<string>("vourchbillid"))    
                        )
                    {
                        if (hoResVourchBill["vourchbillid"].ToString() != "-1")
                        {
                            // SysData.NewVoucherShow picks the built-in 1024×600 viewer. Otherwise
                            // the page URL and its size come from CommonUtils.doReturnVchUrl, and
                            // a missing url is an error.
                            if (SysData.NewVoucherShow)
                            {
                                SpecialtyUIVoucherBill ev = new SpecialtyUIVoucherBill(false);
                                ev.PageParams.Add("showsourcebill", "1");//查看具体那张凭证
                                ev.PageParams.Add("isquerymodify", "-1");//不控制查询修改权限
                                ev.PageParams.Add("queryauditatype", "1");//不显示编辑权限
                                ev.PageParams.Add("BillnumberId", hoResVourchBill["vourchbillid"].ToString());
                                ev.Width = 1024;
                                ev.Height = 600;
                                ev.ShowModal();                            
                            }
                            else
                            {
                                IHashObject url = CommonUtils.doReturnVchUrl((int)BillType.BankIncomeOrExpenseBill);
                                UIUtils.CheckError(url["url"] == null, "没有找到单据链接地址！");
                                HashObject pageCache = new HashObject();

                                pageCache.Add("showsourcebill", "1");//查看具体那张凭证
                                pageCache.Add("isquerymodify", "-1");//不控制查询修改权限
                                pageCache.Add("queryauditatype", "1");//不显示编辑权限
                                pageCache.Add("BillnumberId", hoResVourchBill["vourchbillid"].ToString());
                                PageManager.ShowModal(url["url"].ToString(), pageCache
                                 , Convert.ToDouble(url["width"])
                                 , Convert.ToDouble(url["height"]));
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

        private void hdf(int printCount)
        {
            ClientBillUtils.CreatePrintCountControl(Form, printCount);
        }
    }
}

/*
 * Drives a page for recharging car-wash counts onto a membership card, wiring form events to a
 * server proxy that looks up cards, staff, accounts and bill codes and saves the bill. Initialize
 * sets visibility, read-only state and first focus from user config and from whether a bill id was
 * passed in page parameters, so it must run before any handler. Card lookups fill the form through
 * DoSetValue, which feeds doTimesChage to keep the post-recharge count in step. doVaildata checks
 * the form, fetches fresh card details and hands the data to the shared NoGridBillUitls helper,
 * which calls back into the INoGridBillUitls members here. Other handlers cover accounts,
 * multi-account payment, bill-code regeneration, popups and print data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using MulAtypeUtils = SelneFen.Vch.MulAtypeUtils;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 洗车充值录单
    /// </summary>
    public class WashCarTimesBillAction : PageAction<WashCarTimesBillForm, WashCarTimesBillServiceProxy>, INoGridBillUitls
    {
        /// <summary>
        /// Shared bill helper built in Initialize with this action and the form; doVaildata relies
        /// on it being set, so saving before Initialize would hit a null reference.
        /// </summary>
        private NoGridBillUitls billUitls;

        public WashCarTimesBillAction(WashCarTimesBillForm form)
            : base(form)
        {
        }

        public WashCarTimesBillAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout file rather than from code.
        /// </summary>
        protected override WashCarTimesBillForm CreateForm()
        {
            return GamlReader.LoadForm<WashCarTimesBillForm>("QP/Nvip/WashCarTimesBill.gaml");
        }

        public override void Initialize()
        {
            // The base call runs first so Form, PageParams and ServerContext are ready before the
            // settings below read them.
            base.Initialize();
            // The branch (subsite) selector is only shown when the system runs with subsites
            // enabled.
            Form.Subsite.IsVisible = SysData.IfSType;
            // Both count fields are shown only for a new bill; when a bill id is passed, the page
            // is showing an existing bill and they stay hidden.
            Form.vipCZMoney.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId"));
            Form.vipczhmoney.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId"));
            // The helper needs both this action, as its INoGridBillUitls callback target, and the
            // form.
            billUitls = new NoGridBillUitls(this, Form);
            // Loads the payment accounts for the bill id, which may switch the account field into
            // multi-account mode before any user input.
            GetMultAtype(PageParams.GetValue<string>("BillnumberId"));
            
            // A filled bill number id means an existing bill is opened: every text edit becomes
            // read-only, sending and validation buttons are hidden and only printing stays
            // available.
            if (Form.billnumberid.Value != null && Form.billnumberid.Value.ToString() != "")
                {
                    foreach (IControl child in Form.Controls)
                    {
                        if (child is ITextEditControl)
                        {
                            (child as ITextEditControl).IsReadOnly = true;
                        }
                    }
                Form.btnSendMessage.IsVisible = false;
                Form.VaildataSave.IsVisible = false;
                Form.btnPrint.IsEnabled = true;
                }
            // Exactly one of the two card inputs is visible: the fuzzy-search selector when blur
            // search is on, otherwise the plain card field with its tip label.
            Form.VipCardSeletor.IsVisible = UserConfig.VipCardBlurSearch;
            Form.vipcard.IsVisible = !UserConfig.VipCardBlurSearch;
            Form.LabelTip.IsVisible = !UserConfig.VipCardBlurSearch;
            // A card code passed in page parameters means the card is already known, so focus
            // skips ahead.
            string VipCardFocusFlg = PageParams.GetValue<string>("vipcardcode", "");

            // With a card and an employee already set, focus goes straight to the recharge count;
            // with a card but no employee, it goes to the employee field first.
            if (!string.IsNullOrEmpty(VipCardFocusFlg) && !string.IsNullOrEmpty(Convert.ToString(Form.Employee.Value)))
            {
                Form.ActiveControl = "wxtotal";
            }
            else if (!string.IsNullOrEmpty(VipCardFocusFlg) && string.IsNullOrEmpty(Convert.ToString(Form.Employee.Value)))
            {
                Form.ActiveControl = "Employee";
            }
            else
            {
                // With no card passed in, focus starts on whichever card input is visible.
                if (UserConfig.VipCardBlurSearch)
                    Form.ActiveControl = "VipCardSeletor";
                else
                    Form.ActiveControl = "vipcard";
            }
            // The state popups below only apply to an existing bill, so a new bill stops here.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId"))) return;
            // Old popups are cleared before new ones are built from the bill state held in the
            // server context.
            FloatingControlImplement.ClearAllPopup(Form);
            FloatingControlImplement.CreatePopup(
                Form,
                (BillState)ServerContext["billstate"]);
            CreatePopupCompleteTotal();
        }
        private void CreatePopupCompleteTotal() {
            Dictionary<string, int[]> popups = FloatingControlImplement.CreateImagePath();
            int[] deleted;
            popups.TryGetValue(
                "CompleteTotal",
				out deleted);
            // Adds the completion-total popup from its own server-context state, placed at the
            // fixed offsets 380 and 5.
            FloatingControlImplement.CreatePopupCompleteTotal(Form, (BillState)ServerContext["billcompletetotal"], 380, 5);      
        }

        private void GetMultAtype(string billnumberid)
        {
            // The service returns one entry per payment account on the bill; for a new bill this
            // is expected to be empty or a single account.
            IList atypeinfo = Service.GetMultAtype(billnumberid);
            if (Form.MultAtype != null) Form.MultAtype.Value = atypeinfo;
            // With more than one account, the single-account field shows the multi-account marker
            // and both it and the total are locked, since amounts are then split across accounts.
            if (atypeinfo.Count > 1 && Form.atypeFullName!=null)
            {
                Form.DataController.SetValue(Form.atypeFullName.DisplayField, "【多账户】");
                Form.atypeFullName.Value = "00000";
                Form.atypeFullName.IsReadOnly = true;
                if (Form.TotalInMoney != null)
                    Form.TotalInMoney.IsEnabled = false;
            }
        }
        /// <summary>
        /// 有卡，充值次数改变时,金额自动改变
        /// </summary>
        public void doTimesChage(object sender, EventArgs e)
        {
            // Nothing is computed until a card is loaded.
            if (Form.vipcard.Text == "")
                return;
            // Adds the card's remaining wash count to the entered recharge count, treating empty
            // text as 0; for example 5 remaining plus 3 entered gives 8. Non-numeric text makes
            // int.Parse throw a FormatException.
            int money =int.Parse( (Form.vipCZMoney.Text == "" ? "0" : Form.vipCZMoney.Text)) + int.Parse( (Form.wxtotal.Text == "" ? "0" : Form.wxtotal.Text));
            Form.vipczhmoney.Text = money.ToString();

        }

        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            // Account selector Enter handling: an unchanged, non-empty entry is kept by cancelling
            // the default handling.
            SelectorEdit tetype = (SelectorEdit)sender;
            if ((tetype.Text != "" && !tetype.IsTextChanged))
            {
                e.Cancel = true;
            }
            else
            {
                string text = tetype.Text;
                if (text == "") return;
                // Searches accounts with dbtype "9", scoped to the current subsite and bill type;
                // no match leaves the text as typed and the selector's default Enter behaviour
                // applies.
                IHashObject input = new HashObject();
                input["dbtype"] = "9";
                input["filter"] = text;
                input["stypeid"] = Form.Subsite.Value;
                input["billtype"] = Form.billtype.Value;
                IHashObject data = Service.SearchAtype(input);
                if (data == null || data["typeid"].ToString() == "") return;
                tetype.Value = data["typeid"].ToString();
                tetype.Text = data["fullname"].ToString();
                // The id is also written through the data controller so the bound data source
                // matches the control.
                Form.DataController.SetValue(tetype.DataField, data["typeid"]);
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// 会员编号改变
        /// </summary>
        public void doVipchanged(object sender, EventArgs e)
        {
            // An emptied card field wipes every card-derived value and returns focus for a new
            // entry.
            if (Form.vipcard.Text == "")
            {
                ClearVipInfo();
                Form.vipcard.Focus();
            }
            else
                Service.GetVipDetail(Form.vipcard.Text.Trim(), delegate(IHashObject data)
                {
                    // A "msg" key marks a card that cannot be used, such as a lost one; the
                    // message is shown and the card data cleared once it is closed.
                    if (data.ContainsKey("msg"))//返还的数据里带有信息，比如：已挂失等等
                    {
                        MessageBox.Show(data["msg"].ToString(), () => { ClearVipInfo(); Form.vipcard.Focus(); });
                    }
                    else
                    {
                        DoSetValue(data);
                        // Recomputes the post-recharge count now that the remaining count is
                        // filled.
                        doTimesChage(sender, e);
                    }
                });

        }
        /// <summary>
        /// 清除会员的相关信息值
        /// </summary>
        private void ClearVipInfo()
        {
            // Counts reset to "0" rather than empty so doTimesChage still parses them.
            Form.vipCZMoney.Text = "0";
            Form.vipczhmoney.Text = "0";
            Form.wxtotal.Text = "";
            Form.TotalInMoney.Text = "";
            Form.PlateNumber.Text = "";
            Form.btype.Text = "";

            Form.state.Text = "";
            Form.bname.Text = "";
            Form.enddate.Text = "";
            // Leaves multi-account mode: the total is editable again and the account returns to
            // its default id and display text, so this must stay in step with the multi-account
            // branches that lock these fields.
            Form.TotalInMoney.IsEnabled = true;
            Form.atypeFullName.IsReadOnly = false;
            Form.DataController.SetValue(Form.atypeFullName.DisplayField, "现    金");
            Form.atypeFullName.Value = "0000100003";
            // Drops any stored multi-account split.
            Form.MultAtype.Value = null;
        }
        #region 在线传讯
        public void doSendMessage(object sender, EventArgs e)
        {
            // The messaging feature is refused when this operator's session is logged in
            // elsewhere.
            if (!MainAction.IsLogin)
            {
                MessageBox.Show("该操作员已在其他机器登录，你不能使用在线传讯相关的功能！");
                return;
            }
        }
        #endregion

        public void doVaildata(object sender, EventArgs e)
        {
            // Captures the form data before the asynchronous lookup, so the callback validates
            // what was on screen at click time.
            IHashObject data = Form.SaveData(true, true);
            string afullname = "";
            // Disables the owning form while service calls run, preventing repeat clicks.
            Service.AutoDisableOwningForm = true;
            // These checks run before any server call: a card code, a non-negative resulting count
            // and an account are required.
            UIUtils.CheckError(Form.VipCardSeletor.Text == string.Empty, "没有填写会员卡号，不能充值");
            UIUtils.CheckError((int.Parse(Form.vipczhmoney.Text) < 0), "对不起，充值后次数将为负，不能充值");
            UIUtils.CheckError(Form.atypeFullName.Text == string.Empty, "没有选择账户，不能进行过账");       
            // Card details are fetched again so a card lost or stopped after it was loaded cannot
            // still be posted.
            Service.GetVipDetail(Form.vipcard.Text.Trim(), delegate(IHashObject returnvalue)
                {
                    if (returnvalue.ContainsKey("msg"))
                    {
                        UIUtils.CheckError(true, returnvalue["msg"].ToString() + "不能过账！");
                    }
                    else
                    {

                        #region 记录校验
                        // Convert.ToDateTime turns a null end date into DateTime.MinValue, so a
                        // missing end date fails as expired.
                        System.DateTime FInvalidDate = Convert.ToDateTime(data["enddate"]).Date;
                        if (FInvalidDate < System.DateTime.Today)
                        {
                            UIUtils.CheckError(true, "该会员卡已过有效期！");
                        }
                        // Compares the card's end date with the creation date returned by the
                        // fresh lookup, not with form data.
                        UIUtils.CheckError(FInvalidDate < Convert.ToDateTime(returnvalue["createdate"]).Date, "会员卡有效期不能小于发卡日期！");
                        UIUtils.CheckError(data.GetValue<string>("totalmoney", "") == "", "充值金额不能为空！");
                        UIUtils.CheckError(data.GetValue<string>("billdate", "") == "" || data.GetValue<string>("billdate", "") == null, "录单日期不能为空！");
                        UIUtils.CheckError(data.GetValue<string>("etypeid", "") == "", "经手人不能为空！");
                        UIUtils.CheckError(data.GetValue<string>("dtypeid", "") == "", "部门不能为空！");
                        UIUtils.CheckError(data.GetValue<string>("billcode", "") == "", "单据编号不能为空！");
                        UIUtils.CheckError(data.GetValue<string>("vipcardcode", "") == "", "会员卡号不能为空！");
                        afullname = data.GetValue<string>("afullname", "");
                        #endregion

                        // The recharge count must be present and non-zero; Convert.ToInt32 throws
                        // on non-numeric text.
                        if (Form.wxtotal.Text == "")
                        {
                            UIUtils.CheckError(true, "充值次数不能为空！");
                        }
                        else
                        {
                            if (Convert.ToInt32(Form.wxtotal.Text) == 0)
                            {
                                UIUtils.CheckError(true, "充值次数不能为0！");
                            }
                            // Defaults a missing or null discount to 0 before saving.
                            if (!data.ContainsKey("preferencemoney") || data["preferencemoney"] == null)
                            {
                                data["preferencemoney"] = 0;//原来hashobject的值为空时，保存父表会报错
                            }
                            // Both flags are fixed to 1 on every save from this page.
                            data["szperiod"] = 1;//账套，如果账户中多账户，那么需要修改这个值
                            data["flag"] = 1;
                            // Saving goes through the helper, which calls back into SaveData
                            // below.
                            billUitls.SaveData(data);
                        }
                    }
                });
        }

        private void refresh(IHashObject data)
        {
            // Adds the department name from the form before asking the server for a refreshed
            // bill, then rebinds the form and focuses the bill date.
            data["dfullname"] = Form.Department.Text;
            Service.Refresh(data, delegate(IHashObject bill)
                {
                    Form.DataSource = bill;
                    Form.BillDate.Focus();
                }
            );
        }

        /// <summary>
        /// 经手人选择后处理
        /// </summary>
        public void doEtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Employee selection writes id and name straight into the bound data source, then
            // fills department and subsite from that employee.
            string etypeid = ((EditControl)e.Edit).Value.ToString();
            IHashObject obj = (IHashObject)Form.DataSource;
            obj["etypeid"] = e.Edit.Value;
            obj["efullname"] = e.Edit.Text;
            etypedepartment(etypeid);
        }
        private void etypedepartment(string etypeid)
        {
            // Department and subsite are taken from the employee only where the form fields are
            // still empty, so values the user chose are never overwritten; each filled value is
            // mirrored into the data source.
            IHashObject data = Service.GetDepartment(etypeid);
            IHashObject obj = (IHashObject)Form.DataSource;
            if (string.IsNullOrEmpty(Form.Department.Text))
            {
                Form.Department.Value = data.GetValue<string>("dtypeid", "");
                Form.Department.Text = data.GetValue<string>("dfullname", "");
                obj["dtypeid"] = Form.Department.Value;
                obj["dfullname"] = Form.Department.Text;
            }
            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {
                Form.Subsite.Value = data.GetValue<string>("stypeid", "");
                Form.Subsite.Text = data.GetValue<string>("sfullname", "");
                obj["stypeid"] = Form.Subsite.Value;
                obj["sfullname"] = Form.Subsite.Text;
            }
        }
        /// <summary>
        /// Fills department unconditionally from the employee, reading "typeid"/"fullname" keys
        /// rather than the "dtypeid"/"dfullname" keys used above.
        /// </summary>
        private void etypeDepartment(string etypeid)
        {
            IHashObject data = Service.GetDepartment(etypeid);
            Form.Department.Value = data.GetValue<string>("typeid", "");
            Form.Department.Text = data.GetValue<string>("fullname", "");
        }

        /// <summary>
        /// 是否打印提示
        /// </summary>
        private bool IsPrintTipRequired()
        {
            // The print-order value "1" asks for a print prompt; "0" and any other value do not.
            string iswarn = Form.PrintOrder.Value.ToString();

            if (iswarn == "0") return false;
            else if (iswarn == "1") return true;
            else return false;
        }
        /// <summary>
        /// 弹出会计凭证
        /// </summary>
        public void doShowAtype(object sender, EventArgs e)
        {
            // Does nothing for a bill not yet saved, since both a bill number id and a bill type
            // are needed to find its voucher.
            IHashObject data = Form.SaveData(true);
            if (string.IsNullOrEmpty(data.GetValue<string>("billnumberid")) || string.IsNullOrEmpty(data.GetValue<string>("billtype"))) return;
            // Bills from before the year-end close have no viewable voucher.
            UIUtils.CheckError(data.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");
            HashObject input = new HashObject();
            input.Add("billnumberid", data["billnumberid"]);
            input.Add("billType", data["billtype"]);
            AccountCredence window = new AccountCredence() { PageParams = input };
            window.ShowModal();    //绑定会计凭证控件
        }

        #region 经手人
        /// <summary>
        /// 经手人改变后触发的事件
        /// </summary>
        public void doEtypeChanged(object sender, EventArgs e)
        {
            // The service decides, for bill type 182, whether an employee change needs a new bill
            // code; only a true result regenerates it.
            Service.IfReGetBillCode(182, "经手人编号", delegate(bool result)
            {
                if (!result) return;
                GetBillInfo();
            });
        }
        #endregion
        #region 得到单据编号方法
        private void GetBillInfo()
        {
            // A bill code depends on date, employee and subsite, so it is not requested until all
            // three are filled.
            if (Form.BillDate.Text == string.Empty || Form.Employee.Text == string.Empty || Form.Subsite.Text == string.Empty)
                return;
            IHashObject input = new HashObject();
            input["billtype"] = Form.billtype.Value;
            input["efullname"] = Form.Employee.Text;
            input["billdate"] = Form.BillDate.Text;
            input["stypeid"] = Form.Subsite.Value;
            Service.GetNewBillCode(input, delegate(IHashObject billcode)
            {
                // An empty code from the server leaves the current bill code unchanged.
                if (string.IsNullOrEmpty(billcode.GetValue<string>("billcode"))) return;
                Form.BillCode.Value = billcode["billcode"];
            });
        }
        #endregion

        #region 经手人回车事件
        public void doETypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit etype = (SelectorEdit)sender;
            // Employee Enter handling: an unchanged, non-empty entry is kept by cancelling the
            // default handling.
            if ((etype.Text != "" && !etype.IsTextChanged))
            {
                e.Cancel = true;
            }
            else
            {
                string text = etype.Text;
                if (text != "")
                {
                    // Searches employees with kind "1"; when the match is the employee already
                    // selected, it returns without cancelling, so the selector's default handling
                    // runs.
                    IHashObject data = Service.Search(text, "1");
                    if (data != null && data["typeid"].ToString() != "")
                    {
                        if (Convert.ToString(etype.Value) == data["typeid"].ToString())
                        {
                            return;
                        }
                        etype.Value = data["typeid"].ToString();
                        etype.Text = data["fullname"].ToString();
                        // The name is mirrored into the data source and the id through the data
                        // controller, then department and subsite are filled from this employee.
                        IHashObject obj = (IHashObject)Form.DataSource;
                        obj["efullname"] = etype.Text;
                        Form.DataController.SetValue(etype.DataField, data["typeid"]);
                        etypedepartment(etype.Value.ToString());
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion

        #region 单据日期改变事件
        public void doDateChange(object sender, EventArgs e)
        {
            // Only a bill with no code yet gets one when the date changes; an existing code is
            // kept.
            if (!string.IsNullOrEmpty(Form.BillCode.Text)) return;
            GetBillInfo();
        }
        #endregion

        #region 多账户选择
        public void doMultAtypeSelector(object sender, EventArgs e)
        {
            // The hidden grid read-only flag defaults to "0" when empty and is otherwise passed
            // as-is to Convert.ToInt32, so it must hold an integer.
            string readonlyflg = "0";
            if (Form.hdnGridReadOnly.Value == null || Form.hdnGridReadOnly.Value.ToString() == "")
                readonlyflg = "0";
            else
                readonlyflg = Form.hdnGridReadOnly.Value.ToString();

            // Bundles the multi-account field, account field, total, card id, bill date, bill type
            // "182", read-only flag and subsite into the selector's request; Subsite.Value must
            // not be null here.
            MulAtypeResult mulAtypeRlt = new MulAtypeResult(new GoodsBillUI(Form), 0,
                Form.MultAtype, Form.atypeFullName, Form.TotalInMoney,
                Form.vipcardid.Value == null ? "" : Form.vipcardid.Value.ToString(),
                Form.BillDate.Value == null ? "" : Form.BillDate.Value.ToString(), "182",
                Convert.ToInt32(readonlyflg), Form.Subsite.Value.ToString(),0,0);

            MulAtypeUtils.SelectMulAtype(mulAtypeRlt, new GoodsBillUI(Form));
        }
        /// <summary>
        /// 多账户选择后处理
        /// </summary>
        /// <param name="atypeInfo"></param>
        /// <param name="total"></param>
        private void HandReturnMulAtype(IList atypeInfo, decimal total)
        {
            // Exactly one of three layouts applies by account count: several accounts show the
            // multi-account marker with an editable total; one account shows that account with the
            // total locked; none clears both.
            if (atypeInfo.Count > 1)
            {
                Form.atypeFullName.Value = "00000";
                Form.atypeFullName.Text = "【多账户】";
                Form.TotalInMoney.Value = total;
                Form.atypeFullName.IsReadOnly = true;
                Form.TotalInMoney.IsEnabled = true;
            }
            if (atypeInfo.Count == 1)
            {
                IHashObject hashOb = atypeInfo[0] as IHashObject;
                Form.atypeFullName.Value = hashOb.GetValue<string>("atypeid");//传返回账户
                Form.atypeFullName.Text = hashOb.GetValue<string>("afullname");
                Form.TotalInMoney.Value = total;
                Form.atypeFullName.IsReadOnly = false;
                Form.TotalInMoney.IsEnabled = false;
            }
            if (atypeInfo.Count == 0)
            {
                Form.atypeFullName.Value = "";
                Form.atypeFullName.Text = "";
                Form.TotalInMoney.Value = "";
                Form.atypeFullName.IsReadOnly = false;
                Form.TotalInMoney.IsEnabled = false;
            }
        }

        private decimal HandMultAtypeReturnValue(IList items)
        {
            // Sums each entry's "total", counting missing values as 0; entries of 30 and 20.5 give
            // 50.5. Every item must be an IHashObject or the foreach cast throws.
            decimal cost = new decimal(0);

            foreach (IHashObject hobj in items)
            {
                cost += hobj.GetValue<decimal>("total", new decimal(0));
            }
            return cost;
        }
        #endregion

        #region 分支机构改变
        public void doStypeChange(object sender, EventArgs e)
        {
            // Same code regeneration as for an employee change, triggered here by a subsite
            // change.
            Service.IfReGetBillCode(182, "分支机构编号", delegate(bool result)
            {
                if (!result) return;
                GetBillInfo();
            });
        }
        #endregion

        #region 会员卡选择
        /// <summary>
        /// 选择会员卡
        /// </summary>       
        public void doSeletorQueryVipcard(object sender, EnterPressEventArgs e)
        {
            // An unchanged, non-empty card entry cancels the default Enter and, if an employee is
            // set, moves focus to the recharge count; execution then continues into the lookup
            // below.
            SelectorEdit editcontrol = sender as SelectorEdit;
            if (editcontrol.Text != "" && !editcontrol.IsTextChanged)
            {
                e.Cancel = true;
                if (Form.Employee.Text == "") return;
                e.FocusNext = false;
                Form.wxtotal.Focus();
            }
            if (editcontrol.Text == "") return;
            string vipcardcode;
            // The card code comes from the selector text in blur-search mode and from the hidden
            // card id value otherwise.
            if (UserConfig.VipCardBlurSearch)
                vipcardcode = Convert.ToString(Form.VipCardSeletor.Text);
            else
                vipcardcode = Convert.ToString(Form.vipcardid.Value);
            object billdate = Form.BillDate.Value;
            // The query needs the bill date, so a missing date is rejected before the card code is
            // checked.
            UIUtils.CheckError(billdate == null, "录单日期不能为空");
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(vipcardcode), "请输入会员卡号！"))
                return;
            IHashObject data = Service.QueryVipCard(vipcardcode, billdate.ToString());
            // A deleted code of 2 marks a stopped account and 3 a lost one.
            UIUtils.CheckError(data.GetValue<int>("deleted") == 2, "该账号已停用");
            UIUtils.CheckError(data.GetValue<int>("deleted") == 3, "该账号已挂失");
            if (data.ContainsKey("msg"))
            {
                // The fuzzy-search message means no exact match was found, so the selector popup
                // is set up instead of showing an error.
                if (data.GetValue<string>("msg") == "模糊查找")
                {
                    doOpenVipCardSelector(Form.VipCardSeletor, e);
                    return;
                }
                if (e != null) e.Cancel = true;
                MessageBox.Show(data["msg"].ToString(), () =>
                {
                    Form.vipcardid.Focus();
                });
            }
            else
            {
                DoSetValue(data);
                // When the post-recharge count is still empty, it starts from the card's remaining
                // count.
                if (Form.vipczhmoney.Text == "")
                {
                    Form.vipczhmoney.Text = Form.vipCZMoney.Text;
                    Form.vipczhmoney.Value = Form.vipCZMoney.Value;
                }
                if (e != null) e.Cancel = true;
            }
        }
        #endregion

        public void doOpenVipCardSelector(object sender, EventArgs e)
        {
            SelectorEdit query = sender as SelectorEdit;
            IHashObject pageParams = new HashObject();            
            string queryText;
            // The typed text is only used as a filter when the user pressed Enter on changed text;
            // otherwise the selector opens unfiltered.
            if (!query.IsEnterPressed || !query.IsTextChanged)
                queryText = "";
            else
                queryText = query.Text;
            pageParams["vipcardcode"] = queryText;
            pageParams["bname"] = "";
            pageParams["btel"] = "";
            pageParams["bidcard"] = "";
            // Fixed filters: empty name, phone and id-card fields, a lower-bound end date and the
            // "iscs" flag set.
            pageParams["enddate"] = "1753-01-01";
            pageParams["iscs"] = "1";
            query.SelectorPageParams = pageParams;
            query.SelectorPage = "~/Common/VipCardSelector.gaml";
        }

        /// <summary>
        /// 会员卡选择
        /// </summary>       
        public void doVipCardSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Reads the chosen row straight from the selector page's grid.
            IHashObject data = ((VipCardSelectorAction)e.Form.Action).Form.grid.SelectedRowData;
            // Only cards flagged for wash-count recharge are accepted.
            UIUtils.CheckError(!data.GetValue<bool>("iswashtimes"), "只能选择洗车充值卡！");            
            DoSetValue(data);
            doTimesChage(sender, e);

            // Focus jumps to the recharge count only when an employee is already set; otherwise
            // the selector's normal focus order continues.
            if (Form.Employee.Text == "") return;
            e.FocusNext = false;
            Form.wxtotal.Focus();
        }

        /// <summary>
        /// 会员卡改变事件
        /// </summary>       
        public void doVipSelectorChanged(object sender, EventArgs e)
        {
            SelectorEdit current = sender as SelectorEdit;
            // Only clearing the selector text resets the card data; other edits wait for Enter or
            // selection.
            if (current.Text != "") return;
            ClearVipInfo();
            Form.VipCardSeletor.Focus();
        }
        private void DoSetValue(IHashObject data)
        {
            Form.vipcardid.Value = data["vipcardid"];
            Form.vipcard.Value = data["vipcardcode"];
            Form.VipCardSeletor.Value = data["vipcardcode"];
            // ToString on these keys requires the card data to contain them with non-null values.
            Form.VipCardSeletor.Text = data["vipcardcode"].ToString();
            Form.bname.Text = data["bname"].ToString();
            Form.bname.Value = data["bname"];
            Form.state.Text = data["state"].ToString();
            Form.state.Value = data["state"];
            // The card's remaining wash count goes into the field doTimesChage adds to.
            Form.vipCZMoney.Value = data["canwashtimes"];
            Form.vipCZMoney.Text = data["canwashtimes"].ToString();
            Form.btype.Value = data["btypeid"];
            Form.btype.Text = data.GetValue<string>("bfullname", "");
            Form.PlateNumber.Value = data["ratypeid"];
            Form.PlateNumber.Text = data.GetValue<string>("platenumber", "");
          
            Form.enddate.Text = data["enddate"] == null ? "" : data["enddate"].ToString();
            Form.enddate.Value = data["enddate"];
            // The card's employee is used only when the card carries both id and name, the
            // employee field is editable and still empty.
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
            // The department is filled from the card only when the form has none, and is written
            // both to the control and through the data controller.
            if (string.IsNullOrEmpty(Form.Department.Text))
            {
                Form.Department.Value = data.GetValue<string>("dtypeid", "");
                Form.Department.Text = data.GetValue<string>("dfullname", "");
                Form.DataController.SetValue(Form.Department.DataField, data.GetValue<string>("dtypeid", ""));
                Form.DataController.SetValue(Form.Department.DisplayField, data.GetValue<string>("dfullname", ""));
            }
        }

        #region INoGridBillUitls 成员

        public void GetNewBillCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // These members are the callbacks NoGridBillUitls uses, each passing straight through
            // to the service.
            Service.GetNewBillCode(obj, onSuccess);
        }

        public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Service.SaveData(obj,onSuccess);
        }

        public void Refresh(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Service.Refresh(obj, onSuccess);
            // After a refresh the single-account field is unlocked again.
            Form.atypeFullName.IsReadOnly = false;
        }

        #endregion
        /// <summary>
        /// 显示结算明细页面
        /// </summary>
        public void doShowBalance(object sender, EventArgs e)
        {
            // Works on a clone so the changes below do not reach the form's data.
            IHashObject hashData = Form.SaveData().Clone();
            UIUtils.CheckError(hashData.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看结算过程！");
            // Clears the details and sets balance type 1, which the duplicate check below compares
            // against.
            hashData["details"] = null;            //明细为空
            int type = 1;
            hashData["balancetype"] = 1;                    //洗车
            IList<Form> forms = PageManager.FindPopupForms("Vch/BalanceProcess.gaml");
            string billnumberid = hashData["billnumberid"].ToString();
            // Opening is refused if a balance window with the same balance type is already open.
            foreach (Form form in forms)
            {
                if (form.PageParams["balancetype"].ToString() == type.ToString())
                {
                    throw new AbortException("窗口已经打开");
                }
            }
            // The balance page action is built through the object factory and shown modally with
            // the prepared data.
            var action = ObjectFactory.Create<PageAction>(typeof(BalanceProcessAction));
            action.PageParams = hashData;
            action.ExecuteModal();
        }

        /// <summary>
        /// 快递公司回车事件
        /// </summary>
        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit texpress = (SelectorEdit)sender;
            string text = texpress.Text;
            // Express-company Enter handling: an unchanged or empty entry cancels the default
            // handling.
            if ((texpress.Text != "" && !texpress.IsTextChanged) || text == "")
            {
                e.Cancel = true;
            }
            else
            {
                // The first element of the result is the match count; with exactly one match,
                // elements 1 and 2 are its id and name.
                IList result = Service.SearchExpOrCom(text, "exp");
                if (Convert.ToInt32(result[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(result[0]) == 1)
                {
                    texpress.Value = result[1].ToString();
                    texpress.Text = result[2].ToString();
                    // The data field receives the name (element 2), not the id given to the
                    // control's Value.
                    Form.DataController.SetValue(texpress.DataField, result[2]);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 司机单位回车事件
        /// </summary>
        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit texcom = (SelectorEdit)sender;
            string text = texcom.Text;
            // Same handling as the express-company field, searching the "com" kind.
            if ((texcom.Text != "" && !texcom.IsTextChanged) || text == "")
            {
                e.Cancel = true;
            }
            else
            {
                // A count of 0 cancels; exactly one match fills id and name; other counts leave
                // the event untouched.
                IList result = Service.SearchExpOrCom(text, "com");
                if (Convert.ToInt32(result[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(result[0]) == 1)
                {
                    texcom.Value = result[1].ToString();
                    texcom.Text = result[2].ToString();
                    Form.DataController.SetValue(texcom.DataField, result[2]);
                    e.Cancel = true;
                }
            }
        }
        public void DoGetMaster(object sender, ReportGetMasterDataEventArgs e)
        {
            // Registers the vehicle fields the print report may show, then merges the vehicle's
            // print info, looked up by the bill's "ratypeid", into the form data used as report
            // data.
            IHashObject data = Form.SaveData(true);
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
            IHashObject returData = Service.GetAutoPrintInfo(data.GetValue<string>("ratypeid"));
            if (returData != null)
                returData.CopyTo(data);

            e.Data = data;
        }

        /// <summary>
        /// 单据合计金额改变处理
        /// </summary>
        public void dototalmoneyChange(object sender, EventArgs e)
        {
            // In multi-account mode the account total is set by the selector, so it is not
            // overwritten by the bill total.
            if(Form.atypeFullName.Text == "【多账户】")
            {
                return;
            }
            Form.TotalInMoney.Text = Form.totalmoney.Text;
        }

        #region INoGridBillUitls 成员


        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
        }
    
        #endregion
    }

}

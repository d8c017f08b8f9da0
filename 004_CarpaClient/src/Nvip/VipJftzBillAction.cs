/*
 * A points adjustment bill for a VIP card. The card is found either through a selector with fuzzy
 * search or through a plain card field, chosen by VipCardBlurSearch, or by a card reader. Upcost
 * minus downcost gives the adjustment in sumcost. doConfirm checks the handler, a nonzero sum, an
 * optional reader match and the bill date. It then saves asynchronously and reacts to the returned
 * rv code, refetching the bill code when the code is a duplicate. Many handlers write all card
 * controls together and use GetVipCursor to focus whichever one is visible.
 */
namespace CarpaClient.Nvip
{
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.Vch;
    using CarpaServer.Nvip.Proxy;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using Math = CarpaClient.Math;

    public class VipJftzBillAction : ReportBasePager<VipJftzBillForm, VipJftzBillServiceProxy>
    {
        public VipJftzBillAction(VipJftzBillForm form) : base(form)
        {
        }

        public VipJftzBillAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Exactly one of the two card controls is visible. The -6 save result and GetVipCursor
            // both depend on this to put the cursor on the right one.
            this.Form.CardnoSeletor.IsVisible = UserConfig.VipCardBlurSearch;
            this.Form.cardno.IsVisible = !UserConfig.VipCardBlurSearch;
        }

        public void doCardnoSeletor(object sender, SelectorSelectedEventArgs e)
        {
            // The selector's action exposes its grid, and the chosen row's data (vipcardcode,
            // bname, endcent) goes to DoSetValue.
            IHashObject data = (e.Form.Action as VipCardSelectorAction).Form.grid.SelectedRowData;
            this.DoSetValue(data);
        }

        public void doCardnoSeletorChanged(object sender, EventArgs e)
        {
            // Emptying the selector text clears every card and point field, so a stale holder name
            // or sum cannot be saved with no card.
            if ((sender as SelectorEdit).Text == "")
            {
                this.ClearInfo();
                this.Form.CardnoSeletor.Focus();
            }
        }

        private void ClearInfo()
        {
            this.Form.CardnoSeletor.Text = "";
            this.Form.cardno.Text = "";
            this.Form.ckr.Text = "";
            this.Form.upcost.Text = "0";
            this.Form.downcost.Text = "0";
            this.Form.sumcost.Text = "0";
        }

        public void doChangeCardNo(object sender, EventArgs e)
        {
            // An empty card number clears the holder name and focuses the visible card control
            // before the error is raised.
            if (this.Form.cardno.Text == "")
            {
                this.Form.ckr.Value = "";
                this.GetVipCursor();
                UIUtils.CheckError(true, "请录入正确的卡号！");
            }
            // GetBname is a synchronous lookup by the typed card number. A null result means no
            // card matched, which clears both the number and the holder.
            IHashObject obj2 = base.Service.GetBname(this.Form.cardno.Text);
            if (obj2 == null)
            {
                this.Form.cardno.Value = "";
                this.Form.ckr.Value = "";
                this.Form.cardno.Focus();
                UIUtils.CheckError(true, "请录入正确的卡号！");
            }
            else
            {
                // The reminder fires only when the option is on and endcent (0 if absent) reaches
                // the threshold. With a threshold of 500, an endcent of 500 triggers it because
                // the test is <=.
                if (UserConfig.VipJfChangeHip && (UserConfig.VipJfChangeNumber <= obj2.GetValue<decimal>("endcent", 0M)))
                {
                    MessageBox.Show("会员卡（" + obj2["vipcardcode"].ToString() + "）目前累计积分是：" + Math.roundTo(obj2.GetValue<decimal>("endcent"), 0) + "，已满足积分兑换条件，请提醒客户！");
                }
                // The field is overwritten with the server's vipcardcode, so later saves use the
                // stored code rather than the text as typed.
                this.Form.cardno.Value = obj2["vipcardcode"];
                this.Form.ckr.Value = obj2["bname"];
                this.Form.cardno.Focus();
            }
        }

        public void doChangeTotal(object sender, EventArgs e)
        {
            // Both amounts are reformatted to two decimals first. Then sumcost is their difference
            // rounded to two places, for example upcost 100 and downcost 30.5 give 69.5.
            this.Form.upcost.Value = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(this.Form.upcost.Value), 2);
            this.Form.downcost.Value = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(this.Form.downcost.Value), 2);
            this.Form.sumcost.Value = AppUtils.FormatNumberZeroQty(Math.roundTo((decimal) (Convert.ToDecimal(this.Form.upcost.Value) - Convert.ToDecimal(this.Form.downcost.Value)), 2), 2);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Checks run in order: handler present, nonzero sumcost, a reader match when the
            // reader is enabled, then bill date not before the system start date.
            if (this.Form.etypeFullName.Text == "")
            {
                CursorControl.CheckControl(this.Form.etypeFullName);
                UIUtils.CheckError(true, "经手人不能为空！");
            }
            if (Convert.ToDecimal(this.Form.sumcost.Value) == 0M)
            {
                CursorControl.CheckControl(this.Form.sumcost);
                UIUtils.CheckError(true, "调整积分不能为0！");
            }
            IHashObject data = this.Form.SaveData();
            // With reader equipment on, the physically read card must match the entered card
            // number. A failed read or a mismatch returns without saving.
            if (UserConfig.UseCardReaderEquipment)
            {
                IHashObject obj3 = new HashObject();
                if (!this.ReadVipCardInfo(out obj3))
                {
                    return;
                }
                if (obj3.GetValue<string>("vipcardcode", "") != data.GetValue<string>("cardno", ""))
                {
                    UIUtils.CheckAlert(true, "会员卡与当前会员卡号不一致，请重试！");
                    return;
                }
            }
            UIUtils.CheckError(Convert.ToDateTime(this.Form.billdate.Text) < Convert.ToDateTime(SysData.SysStartDate), "录单时间不能早于开账时间！");
            // The bill date is sent as a string produced by DateUtils rather than the raw control
            // value.
            data["billdate"] = DateUtils.DateToStr(data["billdate"]);
            base.Service.ShowWaiting(this.Form, "请稍候...");
            // SaveAdjustData is asynchronous, so all outcome handling happens in this callback,
            // keyed on the rv code.
            base.Service.SaveAdjustData(data, re => {
                int num = re.GetValue<int>("rv");
                string str = re.GetValue<string>("msg");
                // A non-empty server message gets a line break so it sits above the result text.
                // An empty message adds nothing.
                str = str + (string.IsNullOrEmpty(str) ? "" : "\n\r");
                if (num == 0)
                {
                    // Only after the user dismisses the success message is the saved data, plus
                    // the handler's full name, set as the data source and the form closed with
                    // DoOk.
                    MessageBox.Show(str + " 信息保存成功！", delegate {
                        IHashObject obj2 = data;
                        obj2["efullname"] = this.Form.etypeFullName.Text;
                        this.Form.DataSource = obj2;
                        this.Form.DoOk();
                    });
                }
                else if (num == -2)
                {
                    // A duplicate bill code (-2) fetches a new "JFC" code for the bill date
                    // through the callback overload. The user must confirm again to save with it,
                    // and an empty reply reports failure instead.
                    new ShowAlertMessage(-2, "-2", "单据编号重复，点击确定后系统将自动更改单据编号").doShowMessageDelegateOkCancel(-2, this.Form, false, false);
                    base.Service.GetBillCode("JFC", this.Form.billdate.Text, delegate(string r)
                    {
                        if (r == "")
                        {
                            UIUtils.CheckError(true, "获取单据编号失败，请确认后重试！");
                        }
                        else
                        {
                            this.Form.billcode.Text = r;
                        }
                    });
                }
                else if (num == -3)
                {
                    CursorControl.CheckControl(this.Form.billdate);
                    MessageBox.Show("录单日期不能小于本期开始日期！");
                }
                else if (num == -4)
                {
                    CursorControl.CheckControl(this.Form.billcode);
                    MessageBox.Show("单据编号不能为空！");
                }
                else if (num == -5)
                {
                    MessageBox.Show("系统没有开账，不能开单！");
                }
                else if (num == -6)
                {
                    // An invalid card (-6) puts the cursor on whichever card control is visible.
                    if (this.Form.CardnoSeletor.IsVisible)
                    {
                        CursorControl.CheckControl(this.Form.CardnoSeletor);
                    }
                    else
                    {
                        CursorControl.CheckControl(this.Form.cardno);
                    }
                    MessageBox.Show("请录入正确的卡号！");
                }
                else if (num == -7)
                {
                    CursorControl.CheckControl(this.Form.downcost);
                    MessageBox.Show("调整后卡的积分为负，本次调整失败，请确认！");
                }
                else
                {
                    // Any rv code not handled above, including positive ones, shows the generic
                    // failure.
                    MessageBox.Show("信息保存失败！");
                }
            });
        }

        protected override VipJftzBillForm CreateForm()
        {
            return GamlReader.LoadForm<VipJftzBillForm>("Nvip/VipJftzBill.gaml");
        }

        /// <summary>
        /// Both card controls and the holder name are filled whatever their visibility, so either
        /// lookup path leaves the form consistent. The same points reminder as in doChangeCardNo
        /// follows.
        /// </summary>
        private void DoSetValue(IHashObject data)
        {
            this.Form.CardnoSeletor.Value = data["vipcardcode"];
            this.Form.CardnoSeletor.Text = data["vipcardcode"].ToString();
            this.Form.cardno.Value = data["vipcardcode"];
            this.Form.cardno.Text = data["vipcardcode"].ToString();
            this.Form.ckr.Value = data["bname"];
            this.Form.ckr.Text = data["bname"].ToString();
            if (UserConfig.VipJfChangeHip && (UserConfig.VipJfChangeNumber <= data.GetValue<decimal>("endcent", 0M)))
            {
                MessageBox.Show("会员卡（" + data["vipcardcode"].ToString() + "）目前累计积分是：" + Math.roundTo(data.GetValue<decimal>("endcent"), 0) + "，已满足积分兑换条件，请提醒客户！");
            }
        }

        public void doSeletorCardnoSeletor(object sender, EnterPressEventArgs e)
        {
            string vipNo;
            SelectorEdit edit = sender as SelectorEdit;
            // Enter on unchanged non-empty text cancels the key event, but the lookup below still
            // runs for any non-empty text.
            if ((edit.Text != "") && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            if (!(edit.Text == ""))
            {
                // The card number comes from the selector text under fuzzy search, otherwise from
                // the plain field's value.
                if (UserConfig.VipCardBlurSearch)
                {
                    vipNo = Convert.ToString(this.Form.CardnoSeletor.Text);
                }
                else
                {
                    vipNo = Convert.ToString(this.Form.cardno.Value);
                }
                if (string.IsNullOrEmpty(vipNo))
                {
                    this.GetVipCursor();
                    UIUtils.CheckAlert(true, "请输入会员卡号！");
                }
                else
                {
                    // GetVipDetail is asked as of the bill date. A deleted value of 2 means
                    // disabled and 3 means lost, and both are reported as errors.
                    IHashObject obj3 = base.Service.GetVipDetail(vipNo, DateTime.Parse(this.Form.billdate.Text));
                    if (obj3.GetValue<int>("deleted") == 2)
                    {
                        this.GetVipCursor();
                        UIUtils.CheckError(true, "该会员卡已停用");
                    }
                    UIUtils.CheckError(obj3.GetValue<int>("deleted") == 3, "该会员卡已挂失");
                    // A returned "msg" means no direct hit. One specific marker value switches to
                    // the selector page. Any other text is shown, and focus then returns to the
                    // selector.
                    if (obj3.ContainsKey("msg"))
                    {
                        if (obj3.GetValue<string>("msg") == "模糊查找")
                        {
                            this.doOpenCardnoSeletor(this.Form.CardnoSeletor, e);
                        }
                        else
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            string message = obj3["msg"].ToString();
                            MessageBox.Show(message, delegate {
                                this.Form.CardnoSeletor.Focus();
                            });
                        }
                    }
                    else
                    {
                        // Without "msg" the card was found, so its data fills the form and Enter
                        // is consumed.
                        this.DoSetValue(obj3);
                        if (e != null)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        public void doShowJf(object sender, EventArgs e)
        {
            // Opens VipCardJfEditRuleAction modally over this form.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(VipCardJfEditRuleAction), new object[0]), this.Form);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT;
        }

        /// <summary>
        /// This prepares the selector page parameters before it opens. The typed text becomes the
        /// vipcardcode filter only when the selector was opened by Enter after a text change;
        /// otherwise the filter is empty.
        /// </summary>
        public void doOpenCardnoSeletor(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            IHashObject obj2 = new HashObject();
            string str = "";
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
            {
                str = "";
            }
            else
            {
                str = edit.Text;
            }
            obj2["vipcardcode"] = str;
            obj2["bname"] = "";
            obj2["btel"] = "";
            obj2["bidcard"] = "";
            // The enddate filter is the bill date, or the literal "1753-01-01" when the bill date
            // is blank.
            obj2["enddate"] = obj2["enddate"] = string.IsNullOrEmpty(this.Form.billdate.Text) ? ((object) "1753-01-01") : this.Form.billdate.Value;
            edit.SelectorPageParams = obj2;
            edit.SelectorPage = "~/Common/VipCardSelector.gaml";
        }

        private void GetVipCursor()
        {
            if (this.Form.CardnoSeletor.IsVisible)
            {
                CursorControl.CheckControl(this.Form.CardnoSeletor);
            }
            else
            {
                CursorControl.CheckControl(this.Form.cardno);
            }
        }

        /// <summary>
        /// A blank bill date is reset to SysData.CruDate and reported. A code is still fetched for
        /// that reset date through the synchronous overload, and an empty code is an error.
        /// </summary>
        public void doGetBillCode(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Form.billdate.Text))
            {
                this.Form.billdate.Text = SysData.CruDate;
                CursorControl.CheckControl(this.Form.billdate);
                MessageBox.Show("单据日期不能为空！");
            }
            string billCode = base.Service.GetBillCode("JFC", this.Form.billdate.Text);
            UIUtils.CheckError(billCode == "", "获取单据编号失败，请确认后重试！");
            this.Form.billcode.Text = billCode;
        }

        public void doEtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit) sender;
            // Unchanged non-empty text just consumes Enter. Otherwise a non-empty text is
            // searched, and a hit with a non-empty typeid sets the display and writes typeid into
            // the data controller under the edit's DataField, so SaveData carries it.
            if ((edit.Text != "") && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else
            {
                string str = edit.Text;
                if (str != "")
                {
                    IHashObject obj2 = base.Service.Search(str);
                    if ((obj2 != null) && (obj2["typeid"].ToString() != ""))
                    {
                        edit.Value = obj2["typeid"].ToString();
                        edit.Text = obj2["fullname"].ToString();
                        this.Form.DataController.SetValue(edit.DataField, obj2["typeid"]);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// A successful reader read fills the card controls and holder name but, unlike DoSetValue,
        /// shows no points reminder.
        /// </summary>
        public void doReadVipCard(object sender, EventArgs e)
        {
            IHashObject obj2 = new HashObject();
            if (this.ReadVipCardInfo(out obj2))
            {
                this.Form.CardnoSeletor.Value = obj2.GetValue<string>("vipcardcode", "");
                this.Form.cardno.Value = obj2.GetValue<string>("vipcardcode", "");
                this.Form.ckr.Value = obj2.GetValue<string>("bname", "");
            }
        }

        /// <summary>
        /// vipData is always assigned before any return. On failure it stays empty, and on success
        /// it holds only vipcardcode and bname.
        /// </summary>
        private bool ReadVipCardInfo(out IHashObject vipData)
        {
            vipData = new HashObject();
            VipCardReaderRunner runner = new VipCardReaderRunner(UserConfig.VipCardType);
            runner.VipCardReaderInit(0);
            if (!runner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
                return false;
            }
            // The reader's text is rejected if it is "wrong" in any letter case or not an int.
            // Parsing drops leading zeros, so "00123" is sent to the service as "123".
            string str = runner.VipCardReaderRead();
            if (str.ToLower().Equals("wrong"))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return false;
            }
            int result = -1;
            if (!(int.TryParse(str, out result)))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return false;
            }
            IHashObject obj3 = base.Service.ReadVipCardInfo(result.ToString());
            // A reply counts as valid only if it is non-null and has a non-empty vipcardcode;
            // anything else alerts that the card is invalid.
            if ((obj3 != null) && !string.IsNullOrEmpty(obj3.GetValue<string>("vipcardcode", "")))
            {
                vipData["vipcardcode"] = obj3.GetValue<string>("vipcardcode", "");
                vipData["bname"] = obj3.GetValue<string>("bname", "");
                return true;
            }
            UIUtils.CheckAlert(true, "该会员卡无效，请重试！");
            return false;
        }
    }
}

/*
 * Drives the batch card-issuing page of the member-card manager: it loads the form, fills defaults
 * from the server's initial data and keeps derived fields in step as the user edits. Lost-focus
 * and change handlers recompute the end card number, the per-card and batch recharge totals and
 * the bonus from the card type's tiers. They also switch inputs on or off by card type,
 * permissions and whether the business is initialised. On confirm, CheckData validates in a fixed
 * order; SaveData then posts the card fields, first asking for a password on stored-value cards,
 * and PLPayFee posts a recharge for the same range when the per-card amount is nonzero. The
 * sponsor card box is filled only through SelectVipCondData, which remembers the accepted number
 * in fsCardno and uses IsEnter to swallow one follow-up lookup.
 */
using CarpaServer.Other.VipCard.Proxy;
using SelneFen.Other.VipCard;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    ///会员卡管理批量发卡功能
    /// </summary>
    public class VipCardPLFKAction : PageAction<VipCardPLFKForm, VipCardPLFKServiceProxy>
    {
        /// <summary>
        /// Set after an Enter-key lookup fills the sponsor card; the next SelectVipCondData call
        /// then returns at once and clears it. DoKeyDownSponorCardNo clears it before its own
        /// lookup, so only other callers are swallowed.
        /// </summary>
        private bool IsEnter = false;
        /// <summary>
        /// Owning manager page, assigned from outside this class; DoCancle and PLPayFee dereference
        /// it to refresh its grid, so it must be set before they run.
        /// </summary>
        public VipCardManageExt manageForm;
        private int buttonFlag;
        private int saveFlag;
        /// <summary>
        /// Default receipt and bonus account IDs and names, read once in Initialize and used to
        /// refill the account boxes whenever they are left blank.
        /// </summary>
        private string sCashID;
        private string sPreferentialID;
        private string sCashName;
        private string sPreferentialName;
        /// <summary>
        /// Last sponsor card number accepted through a lookup; OnLostFocusSponorCardNoo restores it
        /// over any other non-blank text.
        /// </summary>
        private string fsCardno = string.Empty;

        public VipCardPLFKAction(VipCardPLFKForm form) : base(form) { }

        public VipCardPLFKAction() { }

        protected override VipCardPLFKForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardPLFKForm>("Other/VipCard/VipCardPLFK.gaml");
        }


        public override void Initialize()
        {
            base.Initialize();
            ReportCommons.SetReportField(Form);
            // Server-side initial settings supply the default receipt and bonus account IDs, which
            // are copied into PageParams as well as into the fields below.
            Carpa.Collections.IHashObject p = ServerContext["dataini"] as Carpa.Collections.IHashObject;

            PageParams["defaultatype_cash_id"] = p.GetValue<string>("defaultatype_cash_id");//默认收款账户
            PageParams["defaultatype_preferential_id"] = p.GetValue<string>("defaultatype_preferential_id");//默认优惠账户
            sCashID = p.GetValue<string>("defaultatype_cash_id");
            sPreferentialID = p.GetValue<string>("defaultatype_preferential_id");

            // Names come from the base-info cache for 'atype' records only when an ID is set; an
            // empty ID gives an empty name without a cache lookup.
            sCashName = sCashID == String.Empty ? String.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("atype", sCashID, "afullname").ToString();
            sPreferentialName = sPreferentialID == String.Empty ? String.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("atype", sPreferentialID, "afullname").ToString();

            Form.limit.Value = OperatorLimit.OL_High;
            Form.limittype.Value = OperatorLimit.OL_Common;
            // InitForm must run after the account fields are set, because it writes the default
            // accounts into the form.
            InitForm();

            //精度控制
            IniButtonDecimal();
        }
        /// <summary>
        /// 充值/收款/优惠金额控件的精度控制
        /// </summary>
        private void IniButtonDecimal()
        {
            // Precision counts all digits: with DitTotal 2, 9 + 2 = 11 digits with 2 after the
            // point leaves 9 integer digits, matching GetMaxValue's 999999999.99.
            Form.IniTotal.DecimalPrecision = 9 + DitDefInfo.DitTotal;
            Form.IniTotal.DecimalScale = DitDefInfo.DitTotal;
            Form.IniTotal.MaxValue = GetMaxValue(DitDefInfo.DitTotal);

            // The other amount boxes allow ten integer digits and get no explicit maximum.
            Form.IniSave.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.IniSave.DecimalScale = DitDefInfo.DitTotal;

            Form.PaySave.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.PaySave.DecimalScale = DitDefInfo.DitTotal;

            Form.RemainSave.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.RemainSave.DecimalScale = DitDefInfo.DitTotal;

            Form.PayTotal.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.PayTotal.DecimalScale = DitDefInfo.DitTotal;

            Form.YhTotal.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.YhTotal.DecimalScale = DitDefInfo.DitTotal;
        }
        private bool InitForm()
        {
            // Start number 1, one card, issue today and expiry one year later are defaults that
            // pass CheckData's rule that expiry must be after issue.
            Form.CardBegin.Text = "1";
            Form.CardCount.Text = "1";
            Form.HandOutDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Form.ValidDate.Text = (DateTime.Now.AddYears(1)).ToString("yyyy-MM-dd");

            FunAppc.SetControlEditTypeId(Form, Form.PayAccount, sCashID, sCashName);//初始化收款账户
            FunAppc.SetControlEditTypeId(Form, Form.YhAccount, sPreferentialID, sPreferentialName);//初始化优惠账户

            // Selecting the first card type and calling SetOtherInfo applies that type's flags and
            // enablement before the user edits anything.
            Form.VipCardType.SelectedIndex = 0;
            SetOtherInfo();
            return true;
        }

        #region 自定义方法
        /// <summary>
        /// 计算终止卡号
        /// </summary>
        internal void Cardcount()
        {
            // Unparseable count text becomes 0.
            int cardCount = FormatData.StringToInt32(Form.CardCount.Text, 0);
            string userid = Form.CardBegin.Text;
            if (cardCount > 1)
            {
                // The start code is advanced cardCount - 1 times, so start '1' with count 3 calls
                // IncUserCode twice; a count of 0 or 1 leaves the end equal to the start.
                for (int i = 2; i < cardCount + 1; i++)
                {
                    userid = FunAppc.IncUserCode(userid);
                }
            }
            // Card numbers are limited to 18 characters; a longer end number resets the start to
            // '1' and raises an error instead of updating CardEnd.
            if (userid.Length <= 18)
            {
                Form.CardEnd.Text = userid;
            }
            else
            {
                Form.CardBegin.Text = "1";
                Form.CardBegin.Focus();
                UIUtils.CheckError(true, "终止卡号超长，请调整起始卡号或发卡张数!");
            }
        }

        /// <summary>
        /// 自动统计充值总金额、收款和优惠共计的单卡金额
        /// </summary>
        internal void ChargeCount()
        {
            // Unparseable amounts count as 0.
            decimal payTotal = FormatData.StringToTotal(Form.PayTotal.Text, 0);//实收
            decimal yhTotal = FormatData.StringToTotal(Form.YhTotal.Text, 0);//优惠
            decimal totalSocre = FormatData.FormatTotal(payTotal + yhTotal);
            int cardCount = FormatData.StringToInt32(Form.CardCount.Text, 0);

            // Worked example: pay 100, bonus 20 and five cards give Single 120, ChargeTotal 600,
            // AllPay 500 and AllYh 100. Single is the value CheckData later compares with pay plus
            // bonus.
            Form.Single.Text = totalSocre.ToString();
            Form.ChargeTotal.Text = FormatData.FormatTotal(totalSocre * cardCount).ToString();
            Form.AllPay.Text = FormatData.FormatTotal(payTotal * cardCount).ToString();
            Form.AllYh.Text = FormatData.FormatTotal(yhTotal * cardCount).ToString();
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            buttonFlag = 1;
            saveFlag = 0;
            string msg = string.Empty;
            // CheckData has already focused the offending control; the error is raised only when
            // it set a message.
            if (!CheckData(out msg))
            {
                UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);
                return;
            }
            SaveData();
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCancle(object sender, EventArgs e)
        {
            // Cancel just refreshes the manager grid so it shows whatever is stored.
            buttonFlag = 0;
            manageForm.MainForm.Grid.Pager.Refresh();
        }

        /// <summary>
        /// 保存批量发卡信息
        /// </summary>
        private void SaveData()
        {
            // The card writer is created up front so that either save path can write the issued
            // numbers when CheckWrite is ticked.
            CardOcx ocx = CardOcx.CreateInstance();
            int cardINt = FormatData.StringToInt32(Form.CardCount.Text, 0);
            string cardno = Form.CardBegin.Text; //后台从此处开始添加会员
            // Range text such as '1-10', passed to the password dialog as its cardno parameter.
            string savecardno = Form.CardBegin.Text.Trim() + "-" + Form.CardEnd.Text;
            IHashObject objData = new HashObject();
            // Both keys exist even when no password is used; the stored-value path overwrites
            // them.
            objData["cardNo"] = "";
            objData["savePass"] = "";

            // Stored-value cards need a password first: card data is gathered and sent only when
            // the password dialog raises Ok, and this method returns without saving on its own.
            if (Form.ChkLssave.IsChecked)
            {
                VipPwdPLFKAction action = new VipPwdPLFKAction();
                IHashObject param = new HashObject();
                param["cardno"] = savecardno;
                action.PageParams = param;
                action.ExecuteModal();
                action.Form.Ok += delegate
                {
                    GetFormToObj(objData);
                    objData["savePass"] = action.Form.ReNewPwd.Text;
                    objData["cardNo"] = cardno;
                    objData["cardINt"] = cardINt;
                    // 保存数据
                    Service.DaveData(objData, result =>
                    {
                        // A nonzero returnValue means the server refused; its message is shown and
                        // both the recharge and the card writing are skipped.
                        if (result.GetValue<int>("returnValue", 0) != 0)
                        {
                            MessageBox.Show(result.GetValue<string>("return.msg", "操作失败!"), delegate
                            {
                                UIUtils.CheckError(true, "批量发卡已终止。");
                            });
                            return;
                        }
                        // The recharge is sent with the same objData before the card list is
                        // written; its own callback closes the page.
                        PLPayFee(cardINt, objData, cardno);
                        if (Form.CheckWrite.IsChecked)
                        {
                            // cardNoList from the server holds the issued numbers written to the
                            // physical cards.
                            ocx.WriteListToCard(result.GetValue<List<string>>("cardNoList"), 0);
                        }
                        else
                        {
                            MessageBox.Show("全部发卡成功！");
                        }
                    });
                };
                return;
            }
            // Path for cards without stored value: the same request with no password, so savePass
            // stays empty.
            GetFormToObj(objData);
            objData["cardNo"] = cardno;
            objData["cardINt"] = cardINt;
            // 保存数据
            Service.DaveData(objData, result =>
            {
                if (result.GetValue<int>("returnValue", 0) != 0)
                {
                    MessageBox.Show(result.GetValue<string>("return.msg", "操作失败!"), delegate
                    {
                        UIUtils.CheckError(true, "批量发卡已终止。");
                    });
                    return;
                }
                PLPayFee(cardINt, objData, cardno);
                if (Form.CheckWrite.IsChecked)
                {
                    ocx.WriteListToCard(result.GetValue<List<string>>("cardNoList"), 0);
                }
                else
                {
                    MessageBox.Show("全部发卡成功！");
                }
            });
        }

        private void PLPayFee(int cardINt, IHashObject objData, string cardno)
        {
            // The rounded per-card amount decides whether a recharge is posted; when it is zero
            // the page closes and the manager grid refreshes at once.
            if (FormatData.FormatTotal(FormatData.StringToTotal(Form.Single.Text, 0)) != 0)
            {
                // The cardno argument is replaced by the form's start number, so the server again
                // receives the range start with the cardINt already in objData.
                cardno = Form.CardBegin.Text;
                objData["cardNo"] = cardno;
                objData["MacAddress"] = AppUtilsClient.MacAddress;
                // Payment keys are added to the object that carried the card fields, so the server
                // sees both sets; the shared 'comment' key is set to empty again.
                GetFormToObjPayFee(objData);
                Service.SavePLPayFee(objData, (result) =>
                {
                    if (result.GetValue<int>("returnValue", 0) != 0)
                    {
                        MessageBox.Show(result.GetValue<string>("return.msg", "操作失败!"), delegate
                        {
                            UIUtils.CheckError(true, "批量发卡已终止。");
                        });
                        return;
                    }
                    string szText = "全部卡充值成功！";
                    MessageBox.Show(szText, delegate
                    {
                        // The page closes only after the success message is dismissed.
                        Form.DoOk();
                        manageForm.MainForm.Grid.Pager.Refresh();
                    });
                });
            }
            else
            {
                Form.DoOk();
                manageForm.MainForm.Grid.Pager.Refresh();
            }
        }
        /// <summary>
        /// 界面控件数据init到对象中-充值消费信息
        /// </summary>
        /// <param name="objData"></param>
        private void GetFormToObjPayFee(IHashObject objData)
        {
            // vchtype and paytype are fixed values sent as they stand; cardid is 0 while cardNo
            // and cardINt carry the range.
            objData["vchtype"] = 125;
            objData["paytype"] = 0;     //消费的付款类型,0为充值，1为消费
            objData["cardid"] = 0;     //会员卡
            objData["etypeid"] = UserInfo.UserID;  //采购员
            objData["operator"] = UserInfo.UserID;    //操作员
            objData["paydate"] = FunAppc.GetDateYYYYMMDD(DateTime.Now);   //付款日期
            objData["atypeid"] = Form.PayAccount.Value;     //收款账户
            objData["paytotal"] = FormatData.StringToTotal(Form.PayTotal.Text, 0);   //收款金额
            objData["largesstypeid"] = Form.YhAccount.Value; //优惠账户
            objData["largesstotal"] = FormatData.StringToTotal(Form.YhTotal.Text, 0);  //优惠金额
            objData["comment"] = "";
            // summarytotal is the rounded per-card amount, which CheckData has already tied to
            // paytotal plus largesstotal.
            objData["summarytotal"] = FormatData.FormatTotal(FormatData.StringToTotal(Form.Single.Text, 0));   //实际累计
            objData["nvchcode"] = 0;
        }

        /// <summary>
        /// 界面控件数据init到对象中-发卡
        /// </summary>
        /// <param name="objData"></param>
        private void GetFormToObj(IHashObject objData)
        {
            // Each card is added with empty holder details and a fixed birth date; only the type,
            // dates, customer, store, opening values and sponsor come from the form.
            objData["editType"] = "A";
            objData["cardId"] = 0;
            objData["handOutDate"] = FunAppc.GetDateYYYYMMDD(Form.HandOutDate.Date);
            objData["validDate"] = FunAppc.GetDateYYYYMMDD(Form.ValidDate.Date);
            objData["cardTypeId"] = Form.VipCardType.Value;
            objData["cardState"] = 0;
            objData["holderName"] = "";
            objData["holderId"] = "";
            objData["holderTel"] = "";
            objData["holderAdd"] = "";
            objData["holderBirth"] = "1980-01-01";
            objData["comment"] = "";
            objData["BTypeID"] = Form.Btype.Value;
            objData["initTotal"] = FormatData.StringToTotal(Form.IniTotal.Text, 0);
            objData["initSave"] = FormatData.StringToTotal(Form.IniSave.Text, 0);
            objData["initIntegralQty"] = FormatData.StringToTotal(Form.IniintegralQty.Text, 0);
            objData["saveStoreID"] = Form.Men.Value;
            objData["sponorcardno"] = Form.SponorCardNo.Text.Trim();
        }
        /// <summary>
        /// 验证录入的数据是否合法
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool CheckData(out string msg)
        {
            // Checks run in this order and stop at the first failure, focusing the control
            // concerned; amounts are parsed from the text as entered.
            msg = "";
            int cardCount = FormatData.StringToInt32(Form.CardCount.Text, 0);
            //起始卡号不能为空
            if (Form.CardBegin.Text.Trim() == "")
            {
                msg = "卡号不能为空！'";
                Form.CardBegin.Focus();
                return false;
            }
            //卡类型
            if (Form.VipCardType.SelectedIndex < 0)
            {
                msg = "卡类型不能为空！'";
                Form.VipCardType.Focus();
                return false;
            }
            //有效止期
            if (string.IsNullOrEmpty(FunAppc.GetDateYYYYMMDD(Form.ValidDate.Date)))
            {
                msg = "会员卡有效止期不能为空！";
                Form.ValidDate.Focus();
                return false;
            }
            //有效止期必须大于发卡日期
            if (Form.ValidDate.Date.Value.Date <= Form.HandOutDate.Date.Value.Date)
            {
                msg = "有效止期必须大于签发日期！";
                Form.HandOutDate.Focus();
                return false;
            }
            //期初储值账户不能大于10万
            if (Form.IniSave.IsEnabled == true)
            {
                if (FormatData.StringToTotal(Form.IniSave.Text, 0) > 100000 || FormatData.StringToTotal(Form.IniSave.Text, 0) < 0)
                {
                    msg = "期初储值超过允许的范围，请重新录入！";
                    Form.IniSave.Focus();
                    return false;
                }
            }

            //实收，优惠，合计金额须保存一致
            decimal payTotal = FormatData.StringToTotal(Form.PayTotal.Text, 0);
            decimal yhTotal = FormatData.StringToTotal(Form.YhTotal.Text, 0);
            decimal totalScore = FormatData.StringToTotal(Form.Single.Text, 0);
            // Single must equal pay plus bonus exactly; ChargeCount keeps this true unless Single
            // was changed some other way.
            if ((payTotal + yhTotal) != totalScore)
            {
                msg = "充值金额必须等于优惠金额加收款金额！";
                Form.Single.Focus();
                return false;
            }
            if (payTotal > 100000 || payTotal < 0)
            {
                msg = "单卡收款金额范围为0~100000，请重新录入！";
                // Out-of-range pay or bonus is also reset to 0 in its box.
                Form.PayTotal.Text = "0";
                Form.PayTotal.Focus();
                return false;
            }
            if (yhTotal > 100000 || yhTotal < 0)
            {
                msg = "单卡优惠范围为0~100000，请重新录入！";
                Form.YhTotal.Text = "0";
                Form.YhTotal.Focus();
                return false;
            }
            // A sponsor at its reward limit raises an error here, but this branch sets no msg and
            // does not return false itself.
            if (!string.IsNullOrEmpty(Form.SponorCardNo.Text))
            {
                if (Service.CheckRewardPersonLimit(Form.SponorCardNo.Text, FormatData.ToInt32(Form.CardCount.Value,0)))
                {
                    Form.SponorCardNo.Focus(true);
                    UIUtils.CheckError(true, "介绍人的会员获奖励人数已达上限，不能选择！");
                }
            }

            // Any recharge on a card type without stored value is rejected.
            if (totalScore != 0 && !Form.ChkLssave.IsChecked)
            {
                msg = "非储值卡不可进行充值！";
                Form.VipCardType.Focus();
                return false;
            }
            if (totalScore > 100000 || totalScore < 0)
            {
                msg = "单卡充值金额范围为0~100000，请重新录入！";
                Form.Single.Text = "0";
                Form.Single.Focus();
                return false;
            }

            //储值卡情况下，收款账户和优惠账户不能是类科目或者已经删除科目
            if (Form.ChkLssave.IsChecked)
            {
                if (FormatData.StringToTotal(Form.PayTotal.Text, 0) != 0)
                {
                    if (Form.PayAccount.Value.ToString() == "")
                    {
                        msg = "收款账户不能为空！";
                        Form.Single.Text = "0";
                        Form.PayAccount.Focus();
                        return false;
                    }
                    //收款账户
                    if (Service.Ischeckcalss("A", Form.PayAccount.Value.ToString()) || Service.Ischeckdel("A", Form.PayAccount.Value.ToString()))
                    {
                        msg = "卡号[" + Form.CardBegin.Text.Trim() + "]充值失败，收款账户或优惠账户所选科目已经删除，或者分类！";
                        Form.PayAccount.Focus();
                        return false;
                    }
                }
                if (FormatData.StringToTotal(Form.YhTotal.Text, 0) != 0)
                {
                    if (Form.YhAccount.Value.ToString() == "")
                    {
                        msg = "优惠账户不能为空！";
                        Form.Single.Text = "0";
                        Form.YhAccount.Focus();
                        return false;
                    }

                    //优惠账户
                    if (Service.Ischeckcalss("A", Form.YhAccount.Value.ToString()) || Service.Ischeckdel("A", Form.YhAccount.Value.ToString()))
                    {
                        msg = "卡号[" + Form.CardBegin.Text.Trim() + "]充值失败，收款账户或优惠账户所选科目已经删除，或者分类！";
                        Form.YhAccount.Focus();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 会员卡种类改变时，更新对应的默认设置，更新积分，更新充值/优惠账户
        /// </summary>
        internal void OnChangeVipCardType(object sender, EventArgs e)
        {
            //1、复选框项目数据初始化及更新储值账户
            SetOtherInfo();

            //2、优惠金额计算
            Form.YhTotal.Text = CalcZSTotal() == 0 ? "0" : CalcZSTotal().toString();

            //3、总金额计算
            ChargeCount();

            // SetOtherInfo enables the opening stored balance without looking at the store; this
            // only re-enables it when the first store is selected and never disables it.
            if (Form.ChkLssave.IsChecked && BusinessComm.IsInitialed()
                 && LimitUtils.Limit(433, OperatorLimit.OL_Mid, 0) && Form.Men.SelectedIndex == 0)
            {
                Form.IniSave.IsEnabled = true;
            }

            // With any other store selected, the opening stored balance is zeroed.
            if (Form.Men.SelectedIndex != 0)
            {
                Form.IniSave.Text = "0";
            }
        }
        /// <summary>
        /// 设置储值卡充值项目是否可编辑
        /// </summary>
        /// <param name="bEnabled"></param>
        private void SetChargeEnabled(bool bEnabled)
        {
            // Disabling also zeroes every recharge amount and total, so CheckData then sees 0 = 0
            // + 0 for such card types.
            Form.PayTotal.IsEnabled = bEnabled;
            Form.YhTotal.IsEnabled = bEnabled;
            Form.PayAccount.IsEnabled = bEnabled;
            Form.YhAccount.IsEnabled = bEnabled;
            if (!bEnabled)
            {
                Form.PayTotal.Text = "0";
                Form.YhTotal.Text = "0";
                Form.Single.Text = "0";
                Form.AllPay.Text = "0";
                Form.ChargeTotal.Text = "0";
                Form.AllYh.Text = "0";
            }
        }
        /// <summary>
        /// 设置发卡时的可编辑控件及数据更新
        /// </summary>
        private void SetOtherInfo()
        {
            // Scans the card type list for the entry whose cardtypeid matches the selection; with
            // no match the flags keep their earlier state and only the enablement after the loop
            // applies.
            IList items = Form.VipCardType.DataSource as IList;
            foreach (HashObject item in items)
            {
                if (item.GetValue<string>("cardtypeid", "").Trim() == Convert.ToString(Form.VipCardType.Value).Trim())
                {
                    // Discount is ticked when autodiscount is nonzero or discount lies strictly
                    // between 0 and 100 (&& binds tighter than ||): discount 90 ticks it, 100 does
                    // not.
                    Form.ChkDiscountcard.IsChecked = item.GetValue<int>("autodiscount", 0) != 0 || item.GetValue<int>("discount", 0) > 0 && item.GetValue<int>("discount", 0) < 100;//允许使用折扣卡
                    Form.ChkIntegral.IsChecked = item.GetValue<int>("integral", 0) == 1;//是否积分
                    Form.ChkExtend.IsChecked = item.GetValue<string>("extend", "") == "T";//好友联盟
                    Form.ChkLssave.IsChecked = item.GetValue<int>("lssave", 0) == 1;//是否储值
                    Form.ChkVipPrice.IsChecked = item.GetValue<int>("vipprice", 0) == 1;//是否会员价
                    bool b;
                    // A stored-value type, an initialised business and permission 433 at OL_Mid
                    // enable the opening stored balance.
                    if (Form.ChkLssave.IsChecked && BusinessComm.IsInitialed() && LimitUtils.Limit(433, OperatorLimit.OL_Mid, 0))
                    {
                        Form.IniSave.IsEnabled = true;
                    }
                    else
                    {
                        Form.IniSave.IsEnabled = false;
                    }

                    if (Form.Men.SelectedIndex == 0)
                    {
                        b = true;
                    }
                    else
                    {
                        b = false;
                    }
                    // Recharge inputs open only for stored-value types with permission 434, the
                    // first store selected and a business not yet initialised, so this method
                    // never enables both opening balance and recharge.
                    SetChargeEnabled(Form.ChkLssave.IsChecked && LimitUtils.Limit(434, OperatorLimit.OL_Mid, 0) && b != false && !BusinessComm.IsInitialed());

                    #region 储值卡期初设置
                    decimal nowTotal = 0;
                    decimal initotal = 0;
                    decimal inisave = 0;
                    decimal paysave = 0;
                    decimal remainetotal = 0;

                    // All opening balance and points fields are reset to 0 on every card type
                    // match.
                    Form.NowTotal.Value = nowTotal;//单据日初金额
                    Form.IniTotal.Value = initotal;//期初余额
                    Form.IniSave.Value = inisave;//期初储值账户
                    Form.PaySave.Value = paysave;//当前已付储值账户
                    Form.RemainSave.Value = remainetotal;//储值账户已付余额

                    Form.NowinitegralQty.Value = 0;
                    Form.IniintegralQty.Value = 0;
                    #endregion
                    break;
                }
            }

            Form.IniTotal.IsEnabled = true;//设定初始金额
            Form.IniintegralQty.IsEnabled = Form.ChkIntegral.IsChecked;//设定初始积分
            Form.PaySave.IsEnabled = false;
            Form.RemainSave.IsEnabled = false;
            // The store selector can be used only for friend-alliance or stored-value types;
            // otherwise it is forced back to the first entry and locked.
            if (Form.ChkExtend.IsChecked || Form.ChkLssave.IsChecked)
            {
                Form.Men.IsReadOnly = false;
                Form.Men.IsEnabled = true;
            }
            else
            {
                Form.Men.SelectedIndex = 0;
                Form.Men.IsReadOnly = true;
                Form.Men.IsEnabled = false;
            }
        }

        /// <summary>
        /// 期初储值账户lostFocus事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnChangeIniSave(object sender, EventArgs e)
        {
            // Paid and remaining stored balances mirror the opening value as text; SetOtherInfo
            // disables both boxes, so they change only here.
            Form.PaySave.Text = Form.IniSave.Text;
            Form.RemainSave.Text = Form.IniSave.Text;
        }
        /// <summary>
        /// 优惠金额LostFocus方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnChangeYhTotal(object sender, EventArgs e)
        {
            // Normalises the text to a number, with unparseable text becoming 0, before the totals
            // are recomputed.
            Form.YhTotal.Text = FormatData.StringToTotal(Form.YhTotal.Text, 0).ToString();
            ChargeCount();
        }
        /// <summary>
        /// 收款金额lostFocus方法抓取会员类别中的赠送策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnChangePayTotal(object sender, EventArgs e)
        {
            // A new payment recomputes the bonus from the card type's tiers, overwriting any bonus
            // typed by hand, and then the totals.
            Form.PayTotal.Text = FormatData.StringToTotal(Form.PayTotal.Text, 0).ToString();
            Form.YhTotal.Text = CalcZSTotal() == 0 ? "0" : CalcZSTotal().toString();
            ChargeCount();
        }
        /// <summary>
        /// 重算优惠金额
        /// </summary>
        internal decimal CalcZSTotal()
        {
            // Tiers for the selected card type come from the server on every call.
            IList items = Service.GetCardTypeCZYH(Form.VipCardType.Value.ToString());
            decimal payTotal = FormatData.StringToTotal(Form.PayTotal.Value.ToString(), 0);
            decimal yzh = 0;
            decimal czTotal = 0;
            decimal yhTotal = 0;
            // Each tier consumes the remaining payment in whole multiples and carries the rest to
            // the next tier, so list order matters: pay 250 with tiers (100, 10) then (50, 3)
            // gives 10 + 10 + 3 = 23.
            foreach (IHashObject item in items)
            {
                czTotal = item.GetValue<decimal>("cztotal", 0);
                yhTotal = item.GetValue<decimal>("yhtotal", 0);
                // Tiers with a threshold of 0 or less are skipped, which also keeps the
                // subtraction loop from running forever.
                if (czTotal > 0)
                {
                    while (payTotal >= czTotal)
                    {
                        yzh += yhTotal;
                        payTotal -= czTotal;
                    }
                }
            }
            return yzh;
        }

        /// <summary>
        /// 收款账户LostFocus方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusPayAccount(object sender, EventArgs e)
        {
            // Leaving the receipt account blank restores the default from Initialize.
            if (Form.PayAccount.Text == "")
            {
                FunAppc.SetControlEditTypeId(Form, Form.PayAccount, sCashID, sCashName);
            }
        }
        /// <summary>
        /// 优惠账户LostFocus方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusYhAccount(object sender, EventArgs e)
        {
            // Leaving the bonus account blank restores the default from Initialize.
            if (Form.YhAccount.Text == "")
            {
                FunAppc.SetControlEditTypeId(Form, Form.YhAccount, sPreferentialID, sPreferentialName);
            }
        }
        internal void OnLostFocusCardBegin(object sender, EventArgs e)
        {
            // Trimmed first so the end number is derived from the cleaned start.
            Form.CardBegin.Text = Form.CardBegin.Text.Trim();
            Cardcount();
        }
        /// <summary>
        /// 卡号数量LostFocus方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusCardCount(object sender, EventArgs e)
        {
            // A count change affects both the end card number and the batch totals.
            Cardcount();
            ChargeCount();
        }
        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            helpOcx.UseHelpChm("会员卡管理");
        }
        /// <summary>
        /// 计算精度值
        /// </summary>
        /// <param name="ditDef"></param>
        /// <returns></returns>
        private decimal GetMaxValue(int ditDef)
        {
            // Builds nine integer 9s plus ditDef fractional 9s; ditDef 2 gives 999999999.99.
            string vs = "999999999"; ;
            string dot = "";
            for (int i = 0; i < ditDef; i++)
            {
                dot += "9";
            }
            return Convert.ToDecimal(vs + "." + dot);
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPrint(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// DoubleClick 介绍人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoButtonClickSponorCardNo(object sender, EventArgs e)
        {
            // A button click uses ActMode 1, which skips the direct lookup and opens the query
            // dialog.
            ButtonEdit edit = sender as ButtonEdit;
            SelectVipCondData(edit, 0, 1);
        }

        /// <summary>
        /// KeyDown 介绍人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyDownSponorCardNo(object sender, EventArgs e)
        {
            IsEnter = false;
            ButtonEdit edit = sender as ButtonEdit;
            // Key code 13 is Enter: a typed card number is looked up directly.
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 0, 0);
            }
        }
        /// <summary>
        /// 　介绍人编码失去焦点事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusSponorCardNoo(object sender, EventArgs e)
        {
            // Text that differs from the last accepted lookup is replaced by it, so a sponsor can
            // be set only through a lookup; blank text is kept and clears the sponsor.
            if (fsCardno != Form.SponorCardNo.Text && Form.SponorCardNo.Text.Trim() != string.Empty)
            {
                Form.SponorCardNo.Text = fsCardno;
            }
        }
        /// <summary>
        /// 选择会员条件查询数据
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="SFlag"></param>
        /// <param name="ActMode"></param>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }

            string szCard = string.Empty;
            string szName = string.Empty;
            // Only the Enter path (ActMode 0, SFlag 0) passes the typed card number as a search
            // term; in every other case both terms stay empty.
            if (ActMode == 0 && SFlag == 0)
            {
                szCard = Form.SponorCardNo.Text.Trim();
                szName = "";
            }
            VipQueryCondSVAction action = new VipQueryCondSVAction();

            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szCard;
            action.PageParams["szname"] = szName;

            // A direct query runs only when a search term is present; with the terms built above,
            // only the card-number branch can match.
            if ((SFlag == 0 && ActMode == 0 && szCard != "") || (SFlag == 1 && ActMode == 0 && szName != ""))
            {
                IHashObject _resultObj = new HashObject();
                VipQueryCondServiceProxy queryService = new VipQueryCondServiceProxy();
                _resultObj = queryService.GetVipInfo(action.PageParams);
                int _rowCount = 0;
                _rowCount = _resultObj.GetValue<int>("rowcount");

                // A single match is checked and accepted without the dialog: stopped or lost cards
                // (cardstate 1 or 2), expired cards and sponsors at their reward limit each raise
                // an error.
                if (_rowCount == 1)
                {
                    if (_resultObj!=null)
                    {
                        if (_resultObj.GetValue<int>("cardstate") == 1 || _resultObj.GetValue<int>("cardstate") == 2)
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "该卡已经停用或挂失");
                        }
                        if (_resultObj.GetValue<int>("validdateflag") == 1)
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "该卡不在有效期内！");
                        }
                        if (Service.CheckRewardPersonLimit(_resultObj.GetValue<string>("cardno"), FormatData.ToInt32(Form.CardCount.Value, 0)))
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "介绍人的会员获奖励人数已达上限，不能选择！");
                        }
                    }

                    // fsCardno records the accepted number, and IsEnter makes the next call return
                    // at once.
                    Form.SponorCardNo.Text = _resultObj.GetValue<string>("cardno");
                    fsCardno = Form.SponorCardNo.Text;
                    IsEnter = true;
                    return;
                }
                else
                {
                    // With no match a not-found error is raised; otherwise control goes on to the
                    // query dialog below.
                    UIUtils.CheckError(_rowCount == 0, "没有找到符合条件的会员卡。");
                }
            }

            // The dialog's choice is handled in its Ok handler with the same checks as a direct
            // match, then stored in the box and in fsCardno.
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                if (action.resultObj != null)
                {
                    if (action.resultObj.GetValue<int>("cardstate") == 1 || action.resultObj.GetValue<int>("cardstate") == 2)
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }
                    if (action.resultObj.GetValue<int>("validdateflag") == 1)
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "该卡不在有效期内！");
                    }
                    if (Service.CheckRewardPersonLimit(action.resultObj.GetValue<string>("cardno"), FormatData.ToInt32(Form.CardCount.Value, 0)))
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "介绍人的会员获奖励人数已达上限，不能选择！");
                    }
                }
                Form.SponorCardNo.Text = action.resultObj.GetValue<string>("cardno");
                fsCardno = Form.SponorCardNo.Text;
            };
        }
        #endregion

    }
}

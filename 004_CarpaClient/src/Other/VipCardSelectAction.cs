/*
 * Runs a VIP card picker dialog and applies the chosen card to the bill form that opened it.
 * Confirming a grid row, or data binding that leaves exactly one row, sends the card to a server
 * card check. An optional stored-value password dialog may follow, then a discount lookup, a
 * lookup of the collecting unit and a unit check that can ask the user to confirm. The last step
 * chooses one of three writers: a multi-pay grid row, a retail bill, or a goods-based bill. Each
 * step runs inside the previous call's callback, so the steps stay in that order, and all of them
 * share TargetForm and PageParams ("vchtype", "findtype", "btypeid").
 */
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaClientScheme;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill.RetailBill;
using RetailBillForm = CarpaClient.Bill.RetailBill.RetailBillForm;
using RetailBillAction = CarpaClient.Bill.RetailBill.RetailBillAction;
using CarpaClient.Common;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page action for the VIP card picker: Form is the picker dialog, Service is its service
    /// proxy, and TargetForm is the bill being filled in.
    /// </summary>
    public class VipCardSelectAction : PageAction<VipCardSelectForm, VipCardSelectServiceProxy>
    {
        /// <summary>
        /// Form that receives the card. The code casts it to VipMultPayForm, RetailBillForm or
        /// GoodsBasePageForm depending on the branch taken, and SetTargetFormData stops quietly
        /// when it is null.
        /// </summary>
        public Form TargetForm { get; set; }
        //判定是否为 FindVipMultiPay同步调进来的查找方式
        private bool IsVipMultPay
        {
            // True only when the "findtype" page parameter is exactly "FindVipMultiPay"; a missing
            // parameter defaults to an empty string and gives false.
            get { return PageParams.GetValue("findtype", string.Empty) == "FindVipMultiPay"; }
        }

        public VipCardSelectAction(VipCardSelectForm form)
            : base(form)
        {
        }

        public VipCardSelectAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // SelectedRowData can be null; SetVipData then falls back to the first grid row.
            IHashObject SelectData = Form.VipCardGrid.SelectedRowData;
            this.SetVipData(SelectData, IsVipMultPay);
        }
        /// <summary>
        /// 设置会员数据
        /// </summary>
        /// <param name="selectRowData"></param>
        /// <param name="isMultPay"></param>
        public void SetVipData(IHashObject selectRowData, bool isMultPay = false)
        {
            // With no selected row the first grid row is used; an empty data source returns here.
            if (selectRowData == null && Form.VipCardGrid.DataSource.Count == 0) return;
            // Row 0 is reached only when the data source has at least one row, because the guard
            // above returns when it is empty.
            IHashObject currentSelectRow = selectRowData == null ? (IHashObject)Form.VipCardGrid.DataSource[0] : selectRowData;
            // The card check reports its result through callbacks; closing the dialog below does
            // not wait on them, because it is queued on the dispatcher.
            this.CheckVipCard(currentSelectRow, isMultPay);
            Form.Dispatcher.BeginInvoke(delegate
            {
                // "vchtype" is read as an int (0 when missing) and cast to VchType to choose the
                // focus behaviour.
                VchType vchType = (VchType)PageParams.GetValue("vchtype", 0);
                // TargetForm must be a RetailBillForm for this voucher type, otherwise the cast
                // gives null.
                if (!isMultPay && vchType == VchType.生活馆零售单)
                {//生活馆零售单 用户查询会员卡后设置灵活输入框的焦点
                    (TargetForm as RetailBillForm).InputCode.Text = String.Empty;
                    (TargetForm as RetailBillForm).InputCode.Focus();
                }
                // Closing is queued last, after the optional focus change on the retail bill's
                // input box.
                Form.Close();
            }
            );

        }
        /// <summary>
        /// 校验会员卡，在会员卡校验通过以后调用方法SetVipData(ColObject VipValue)，添加会员卡信息
        /// </summary>
        /// <param name="vipValue">会员卡对象</param>
        private void CheckVipCard(IHashObject vipValue, bool isMultPay = false)
        {
            // Cloning keeps the keys set below out of the shared FormParams. Any flags the caller
            // put there, such as "hasGridData", travel on to RetailBillVipCard.
            IHashObject checkVipCardObj = FormParams.Clone();
            int currentVipCardID = vipValue.GetValue<int>("cardid");
            // A row with card id 0 ends the flow here, so nothing is written to the target form.
            if (currentVipCardID == 0) return;
            checkVipCardObj["btypeid"] = vipValue.GetValue<string>("btypeid");
            checkVipCardObj["cardno"] = vipValue.GetValue<string>("cardno");
            checkVipCardObj["cardid"] = vipValue.GetValue<int>("cardid");
            checkVipCardObj["tempCardID"] = currentVipCardID;
            checkVipCardObj["vchtype"] = PageParams.GetValue<int>("vchtype", 0);
            // 1 only when the target is a goods-based bill whose collecting-unit field is visible;
            // 0 for every other target form.
            checkVipCardObj["gatherBtypeVisible"] = TargetForm is GoodsBasePageForm ? ((GoodsBasePageForm)TargetForm).GatherBtype.IsVisible ? 1 : 0 : 0;
            checkVipCardObj["ismultpay"] = isMultPay;
            // The server result carries the card's flags ("lsvippwd", "IsCanUseVIPSave", "lsSave",
            // "integral", "Gather", "CurSave" and others); every later step reads them from
            // resultObj.
            new BillWebServiceProxy().CheckVipCard(checkVipCardObj, delegate(IHashObject resultObj)
            {
                bool updateVipShp = resultObj.GetValue<bool>("IsCanUseVIPSave");
                // A password dialog is shown only when the card needs a password ("lsvippwd" 1)
                // and stored value can be used; in every other case the flow goes straight on.
                if (resultObj.GetValue<int>("lsvippwd") == 1)
                {
                    if (updateVipShp)
                    {
                        // The password dialog gets the stored-value card id that the server
                        // returned.
                        CheckVipPwdValidAction action = new CheckVipPwdValidAction();
                        action.PageParams["SaveCardIDTemp"] = resultObj.GetValue<int>("SaveCardIDTemp");
                        action.ExecuteModal();
                        // The flow continues only if the password dialog raises Ok; cancelling
                        // leaves the bill unchanged.
                        action.Form.Ok += delegate
                        {
                            this.SetTargetFormData(vipValue, checkVipCardObj, resultObj);
                        };
                        // Returning here stops the direct call below, so the target form is filled
                        // at most once.
                        return;
                    }
                }
                this.SetTargetFormData(vipValue, checkVipCardObj, resultObj);
            });
        }

        /// <summary>
        /// 设置目标表单数据
        /// </summary>
        private void SetTargetFormData(IHashObject vipValue, IHashObject checkVipCardObj, IHashObject resultObj)
        {
            //添加空判断 解决QY单据调用选择会员卡窗口传参问题
            if (TargetForm == null) return;
            // btypeid is the unit passed in by the opener, not the card's unit; it controls the
            // overdue-receivables prompt further down.
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            string btypeid = PageParams.GetValue<string>("btypeid", string.Empty);
            IHashObject GetVIPDisCountparams = new HashObject();
            GetVIPDisCountparams["vchType"] = (int)vchType;
            GetVIPDisCountparams["VIPCardID"] = vipValue.GetValue<int>("cardid");
            GetVIPDisCountparams["ismultpay"] = checkVipCardObj.GetValue<bool>("ismultpay", false);
            VipCardSelectServiceProxy service = new VipCardSelectServiceProxy();
            // GetVIPDiscount returns its values under "@"-prefixed keys; both fall back to 0 when
            // absent.
            service.GetVIPDiscount(GetVIPDisCountparams, delegate(IHashObject result)
            {
                decimal autoDisCount = result.GetValue<decimal>("@iautodiscount", 0);
                decimal vipDiscount = result.GetValue<decimal>("@vipdiscount", 0);
                int lRet = result.GetValue<int>("lRet", 0);
                // The discount values are stored in resultObj, so the final writers read every
                // card value from this one object.
                resultObj["autoDisCount"] = autoDisCount;
                resultObj["vipDisCount"] = vipDiscount;
                BillWebServiceProxy checkProxy = new BillWebServiceProxy();
                //会员卡带出代收单位逻辑修改，去除单据生成后把单位锁死的逻辑，满足可修改
                string currentGatherbtypeid = checkProxy.GetGatherBtypeid(vipValue.GetValue<string>("btypeid"));
                // The collecting unit is copied onto the card row only when the lookup returns a
                // non-empty id; its full name comes from the client base-info cache.
                if (!CustomString.Empty(currentGatherbtypeid))
                {
                    if (null != currentGatherbtypeid)
                    {
                        IHashObject currentGatherBaseInfo = AppUtilsClient.GetbaseInfoCach("btype", currentGatherbtypeid);
                        vipValue["gatherbtypeid"] = currentGatherbtypeid;
                        vipValue["gatherbfullname"] = currentGatherBaseInfo.GetValue<string>("bfullname");
                    }
                }
                // The unit check runs even when no collecting unit was found, so its result
                // decides which confirmations come first.
                checkProxy.CheckBtype(currentGatherbtypeid, delegate(bool resultFlag)
                {
                    // Failed unit check: for an accumulating-discount card ("@iautodiscount" 1),
                    // the user is asked to confirm on both 代销结算红单 and 销售退货单; any other case
                    // applies the card at once.
                    if (resultFlag == false)
                    {
                        if (autoDisCount == 1 && vchType == VchType.代销结算红单)
                        {
                            string message = "此卡为累计折扣卡，请使用调单退货，否则我们将按最新\n折扣价显示商品退货价！";
                            GraspMessageBox.Confirm(message, delegate(bool OnOK)
                            {
                                if (!OnOK) return;
                                SetVipData(vipValue, checkVipCardObj, resultObj);
                            });
                        }
                        else if (autoDisCount == 1 && vchType == VchType.销售退货单)
                        {
                            string message = "此卡为累计折扣卡，请使用调单退货，否则我们将按最新\n折扣价显示商品退货价！";
                            GraspMessageBox.Confirm(message, delegate(bool OnOK)
                            {
                                if (!OnOK) return;
                                SetVipData(vipValue, checkVipCardObj, resultObj);
                            });
                        }
                        else
                        {
                            SetVipData(vipValue, checkVipCardObj, resultObj);
                        }
                        // Returning keeps the passed-check branch below from applying the card a
                        // second time.
                        return;
                    }
                    // Passed unit check with no unit supplied by the opener on a 代销单: in balance
                    // modes 0 and 2 the user must confirm the overdue-receivables prompt.
                    if (CustomString.Empty(btypeid) && vchType == VchType.代销单)
                    {
                        if (SysData.BalanceMode == 0 || SysData.BalanceMode == 2)
                        {
                            string message = "该单位有超期应收款，是否继续？";
                            GraspMessageBox.Confirm(message, delegate(bool OK)
                            {
                                if (!OK) return;
                                SetVipData(vipValue, checkVipCardObj, resultObj);
                            });
                            return;
                        }
                    }
                    // On this path only 代销结算红单 asks about accumulating-discount cards; 销售退货单 goes
                    // straight on.
                    if (autoDisCount == 1 && vchType == VchType.代销结算红单)
                    {
                        string message = "此卡为累计折扣卡，请使用调单退货，否则我们将按最新折扣价显示商品退货价！";
                        GraspMessageBox.Confirm(message, delegate(bool OnOK)
                        {
                            if (!OnOK)
                                return;
                            SetVipData(vipValue, checkVipCardObj, resultObj);
                        });
                    }
                    else
                    {
                        SetVipData(vipValue, checkVipCardObj, resultObj);
                    }
                });
            });
        }

        /// <summary>
        /// 根据会员卡类型加载数据
        /// </summary>
        private void SetVipData(IHashObject vipValue, IHashObject checkVipCardObj, IHashObject resultObj)
        {
            // Writer choice: multi-pay comes first, then retail-style vouchers
            // (VchTypeHelper.BillMones true), then the goods-based bill for all other types.
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            // The page parameter is checked here, not the isMultPay flag sent to the server.
            if (IsVipMultPay)
            {
                this.DealVipMultPay(vipValue);
            }
            else if (VchTypeHelper.BillMones(vchType))
            {
                this.RetailBillVipCard(vipValue, checkVipCardObj, resultObj);
            }
            else
            {
                this.GoodsbaseBillVipCard(vipValue, checkVipCardObj, resultObj);
            }
        }
        /// <summary>
        /// 会员卡的多种支付界面调用选择会员卡查找时，选择会员卡的处理
        /// </summary>
        /// <param name="vipValue"></param>
        private void DealVipMultPay(IHashObject vipValue)
        {
            // The target must be a VipMultPayForm here; the grid holds one row per card used for
            // payment.
            VipMultPayForm page = TargetForm as VipMultPayForm;
            IList gridData = page.Grid.SaveData();
            foreach (IHashObject item in gridData)
            {
                // A card counts as a duplicate only when both its id and its number match an
                // existing row.
                if (item.GetValue<int>("vipcardid") == vipValue.GetValue<int>("cardid") && item.GetValue<string>("vipcardno") == vipValue.GetValue<string>("cardno"))
                {
                    GraspMessageBox.Show("不能输入重复的卡！");
                    return;
                }
            }
            // The new row starts with a zero payment amount, so the balance after payment equals
            // the card balance.
            IHashObject rowData = new HashObject();
            rowData["vipcardid"] = vipValue.GetValue<int>("cardid");
            rowData["vipcardno"] = vipValue.GetValue<string>("cardno", string.Empty);
            rowData["cursave"] = FormatData.FormatTotal(vipValue.GetValue<decimal>("cursave")); //卡余额
            rowData["balance_before"] = FormatData.FormatTotal(vipValue.GetValue<decimal>("cursave"));  //使用前余额
            rowData["total"] = FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0));
            // Example: cursave 250.5 gives balance_before 250.5, total 0 and balance_after 250.5
            // (after FormatTotal rounding).
            rowData["balance_after"] = FormatData.FormatTotal(vipValue.GetValue<decimal>("cursave")) - FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0));
            page.Grid.AppendRowData(rowData);
            // Focus moves to the amount cell so the user can type how much to take from the card.
            page.Grid.FocusSelectedRowColumn("total");
        }
        /// <summary>
        /// 处理单据会员卡的方法
        /// </summary>
        /// <param name="vipValue"></param>
        /// <param name="checkVipCardObj"></param>
        /// <param name="resultObj"></param>
        private void GoodsbaseBillVipCard(IHashObject vipValue, IHashObject checkVipCardObj, IHashObject resultObj)
        {
            // Flags arrive as strings ("1", "0", "T") except the discount, which is a percentage
            // such as 85.
            var Extend = resultObj.GetValue<string>("Extend");
            var AutoDiscount = resultObj.GetValue<string>("AutoDiscount");
            var Integral = resultObj.GetValue<string>("integral");
            var VIPDisCount = resultObj.GetValue<decimal>("vipDisCount", 0);
            var LSSAVE = resultObj.GetValue<string>("lsSave");
            var LSVIPPRCIE = resultObj.GetValue<string>("lsvipprcie");
            var DiscountCard = resultObj.GetValue<string>("DiscountCard");
            string vipCardID = vipValue.GetValue<string>("cardid", "0");
            int vipCardTypeID = vipValue.GetValue<int>("cardtypeid", 0);
            GoodsBasePageForm page = (TargetForm as GoodsBasePageForm);
            GoodsBasePageAction targetAction = page.Action as GoodsBasePageAction;
            int tempVchtype = FormatData.ObjToInt32(page.VipCardTypeID.Value);
            // Stored-value cards switch the account picker to subject type 19. Other cards change
            // it to 15 and first clear a stored-value account that a previous card left selected,
            // together with its gathered total.
            if (LSSAVE == "1")
            {
                page.Atype.Subjecttype = 19;  //会员储值
            }
            else
            {
                if (page.Atype.Text.Equals("会员储值"))
                {
                    page.Atype.Text = string.Empty;
                    page.Atype.Value = null;
                    page.GatherTotal.Text = string.Empty;
                    page.GatherTotal.Value = null;
                }
                page.Atype.Subjecttype = 15;  //实际收款
            }
            // The default discount and the VIP labels are reset so nothing from a previously
            // applied card remains.
            page.DefDiscount.Value = "";
            page.VipPanel.IsVisible = true;
            page.lblVipCardID.Value = vipCardID;
            page.VipCardTypeID.Value = vipCardTypeID;
            page.lblAutoUpdate.Value = vipValue.GetValue<string>("autoupdate", string.Empty);
            page.lblVipCard.IsVisible = page.lblGather.IsVisible = page.lblVipDiscountname.IsVisible = false;
            page.lblVipName.IsVisible = page.lblVipTotal.IsVisible = false;
            // && binds tighter than ||, so the discount test is one clause: a percentage above 0
            // and at most 100 qualifies on its own.
            if (Extend == "T" || AutoDiscount == "1" || Integral == "1" || LSSAVE == "1" || VIPDisCount <= 100 && VIPDisCount > 0)
            {
                page.lblVipDiscountname.IsVisible = true;
                page.lblVipDiscountname.Text = VIPDisCount.ToString() + "%";
                page.vipdiscount.Value = VIPDisCount;
                //当VCHD_AF的VCHD_N2 BETWEEN 0 AND 100  时 
                //单据的折扣=百分比折扣/100;  折扣额=折扣额
                page.DefDiscount.Value = FormatData.FormatDiscount(VIPDisCount / 100);
                if (Integral == "1")
                {
                    page.lblGather.IsVisible = true;
                    page.DefDiscount.Value = FormatData.FormatDiscount(VIPDisCount / 100);
                }
                if (LSSAVE == "1")
                {
                    page.lblVipTotal.IsVisible = true;
                    page.DefDiscount.Value = FormatData.FormatDiscount(VIPDisCount / 100);
                }
            }
            // Unit, collecting unit, employee, department and the 代销单 gather date are filled only
            // when the unit value is an empty string; a unit the user already chose is kept.
            if (string.Empty.Equals(page.Btype.Value))
            {
                page.Btype.Value = vipValue.GetValue<string>("btypeid");
                page.Btype.Text = vipValue.GetValue<string>("bfullname");
                //会员卡带出代收单位逻辑修改，去除单据生成后把单位锁死的逻辑，满足可修改
                if (page.GatherBtype.IsVisible)
                {
                    // These values were put on the card row by SetTargetFormData from the
                    // collecting-unit lookup.
                    page.GatherBtype.Value = vipValue.GetValue<string>("gatherbtypeid");
                    page.GatherBtype.Text = vipValue.GetValue<string>("gatherbfullname");
                }
                // The employee is copied only when the card has a default input employee and the
                // field is editable; the department goes with it when the card has one.
                if (!string.Empty.Equals(vipValue.GetValue<string>("definput")) && !page.Etype.IsReadOnly)
                {
                    page.Etype.Value = vipValue.GetValue<string>("definput");
                    page.Etype.Text = vipValue.GetValue<string>("efullname");
                    if (!string.Empty.Equals(vipValue.GetValue<string>("dtypeid")))
                    {
                        page.Dtype.Value = vipValue.GetValue<string>("dtypeid");
                        page.Dtype.Text = vipValue.GetValue<string>("dfullname");
                    }
                }

                if ((int)page.VchType.Value == (int)VchType.代销单)
                {
                    // The gather date is the login date plus the "skqx" day count when the server
                    // returned one; otherwise it is the login date itself.
                    page.GatherDate.Text = resultObj.ContainsKey("skqx") ? Convert.ToDateTime(UserInfo.LoginDate).AddDays(resultObj.GetValue<int>("skqx")).ToString() : UserInfo.LoginDate.ToString();
                }
            }

            // 100% means no discount, so the default discount becomes exactly 1.
            if (VIPDisCount == 100)
            {
                page.DefDiscount.Value = 1;
            }
            // Cards with VIP pricing ("lsvipprcie" 1) clear the discount text. They also hide the
            // discount label when extend, integral and stored value are all "0".
            if (LSVIPPRCIE == "1")
            {
                page.DefDiscount.Text = "";
            }
            if (LSVIPPRCIE == "1" && Extend == "0" && Integral == "0" && LSSAVE == "0")
            {
                page.lblVipDiscountname.IsVisible = false;
            }
            if (!string.Empty.Equals(page.lblVipCardID.Value.ToString()))
            {
                page.lblVipCard.IsVisible = true;
            }
            page.lblVipName.IsVisible = true;
            // Points and stored balance are shown from the server check; their labels were made
            // visible above only for cards that use them.
            page.lblGather.Text = resultObj.GetValue<decimal>("Gather").ToString();
            page.lblVipTotal.Text = resultObj.GetValue<decimal>("CurSave").ToString();
            page.SaveCardID.Value = vipValue.GetValue<int>("cardid", 0);
            page.lblVipCard.Text = vipValue.GetValue<string>("cardno", string.Empty);
            page.lblVipName.Text = vipValue.GetValue<string>("holdername", string.Empty);
            //页面innerGaml字段对象赋值
            page.Extend.Value = Extend;
            page.DiscountCard.Value = DiscountCard;
            page.lsSave.Value = LSSAVE;
            page.lsVipPrice.Value = LSVIPPRCIE;
            page.Integral.Value = Integral;
            // After the header fields are filled, the bill type is locked and the page data is
            // bound into the bill model that the price calculations below use.
            page.Btype.Focus();
            page.BillType.IsEnabled = false;
            ((GoodsBasePageAction)page.Action).TargetPageAction.GoodsBill.BillModel.BindData(page.SaveData());
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);

            IHashObject inparam = new HashObject();
            inparam.Add("cardid", vipValue.GetValue<int>("cardid", 0));
            inparam.Add("vchtype", vchType);

            // Price and discount cards always reprice rows.
            bool CardSelected = LSVIPPRCIE == "1" || DiscountCard == "1";
            bool CalcPromo = VchTypeHelper.FullPromoVchTypes(vchType);
            // Card promotions apply only on full-promotion voucher types dated today (compared as
            // short date text). Because && short-circuits, the promotion-type service call is made
            // only when both earlier tests pass.
            CalcPromo = CalcPromo && page.BillDate.Text == DateTime.Now.ToShortDateString();
            CalcPromo = CalcPromo && Service.GetCardsPromoType(inparam).ToString().Contains("1");

            // Every row gets the card id and is written back by its __rowIndex; only rows that are
            // not 赠品 can be repriced.
            foreach (IHashObject item in page.Grid.SaveData())
            {
                item["vipcardid"] = vipCardID;
                string pstutas = item.GetValue<string>("pstutas", string.Empty);
                if (pstutas != "赠品")
                {
                    // A row is repriced when the card prices rows, a card promotion applies, or
                    // the row already has a non-zero promotion code.
                    if (CardSelected || CalcPromo || FormatData.StringToInt32(item.GetValue<string>("promovchcode", string.Empty), 0) != 0)
                    {
                        // NormalCardSelected marks rows repriced for a promotion rather than
                        // because of a price or discount card.
                        if (!CardSelected)
                        {
                            item["NormalCardSelected"] = true;
                        }
                        item["RCal"] = true;
                        // The price is fetched again for the row, then amounts are recalculated
                        // from the quantity.
                        targetAction.TargetPageAction.GetOneTrackPrice(item);
                        ClientBillUtils.RowComput(item, "qty");
                    }
                }
                page.Grid.ModifyRowData(item.GetValue<int>("__rowIndex", 0), item, true);
            }
        }
        /// <summary>
        /// 处理零售单相关的会员卡数据的方法
        /// </summary>
        /// <param name="vipValue"></param>
        /// <param name="checkVipCardObj"></param>
        /// <param name="resultObj"></param>
        private void RetailBillVipCard(IHashObject vipValue, IHashObject checkVipCardObj, IHashObject resultObj)
        {
            VchType currentVchtype = (VchType)PageParams.GetValue<int>("vchtype", 0);
            var Integral = resultObj.GetValue<string>("integral");
            var LSSAVE = resultObj.GetValue<string>("lsSave");
            var LSVIPPRCIE = resultObj.GetValue<string>("lsvipprcie");
            var DiscountCard = resultObj.GetValue<string>("DiscountCard");
            // The percentage goes through FormatDiscount as a fraction and back, so it gets
            // discount rounding. Example: 85 gives 0.85 and then 85.
            decimal VIPDisCount = FormatData.FormatDiscount(resultObj.GetValue<decimal>("vipDisCount", 0) / 100) * 100;

            RetailBillForm page = (TargetForm as RetailBillForm);
            RetailBillAction targetAction = page.Action as RetailBillAction;
            page.lblGather.IsVisible = false;
            page.lblVipSaveTotal.IsVisible = false;
            // The previous card number is saved before FVipNo is overwritten below. The promotion
            // test at the end uses it, so replacing an earlier card also triggers repricing.
            int nVip = targetAction.FVipNo;
            //储值卡的余额在零售单中操作，控制折扣率的字段为VCHD_AF  以及V_1里的V_SYSTEMSET字段控制  调用单位可监控参数
            //校验储值卡操作员权限
            if (LimitUtils.Limit(861, OperatorLimit.Has, 0) && !CustomString.Empty(vipValue.GetValue<string>("btypeid", string.Empty)))
            {
                //零售单的会员卡带单位逻辑修改，满足可修改
                targetAction.btypeid = vipValue.GetValue<string>("btypeid", string.Empty);
                page.lblBtype.Text = vipValue.GetValue<string>("bfullname");
            }
            page.lblGather.Text = String.Empty;
            page.lblVipSaveTotal.Text = String.Empty;
            // "hasGridData" comes from the caller's FormParams. When it is absent or false, the
            // discount label is cleared, but it is set again further down.
            if (!checkVipCardObj.GetValue<bool>("hasGridData"))
            {
                page.lblDiscount.Text = String.Empty;
            }
            // The points label is filled for every card but shown only for integral cards.
            page.lblGather.Text = resultObj.GetValue<double>("Gather").ToString();
            targetAction.NowTotal = resultObj.GetValue<string>("NowTotal");
            if (Integral == "1")
            {
                page.lblGather.IsVisible = true;
            }
            // Only stored-value cards record nSaveCardID on the retail action.
            if (LSSAVE == "1")
            {
                page.lblVipSaveTotal.IsVisible = true;
                targetAction.nSaveCardID = vipValue.GetValue<int>("cardid", 0);
            }
            page.lblVipSaveTotal.Text = resultObj.GetValue<decimal>("CurSave").ToString();
            page.lblVipCardID.Text = vipValue.GetValue<string>("cardno", string.Empty);
            page.lblCardUser.Text = vipValue.GetValue<string>("holdername", string.Empty);
            // The retail action keeps the card id, number and discount; the default discount
            // follows the VIP discount.
            targetAction.FVipNo = vipValue.GetValue<int>("cardid", 0);
            targetAction.Form.lblAutoUpdate.Value = vipValue.GetValue<string>("autoupdate", string.Empty);
            targetAction.FVipCard = vipValue.GetValue<string>("cardno", string.Empty);
            // "F0" shows the percentage as a whole number.
            page.lblVipDiscount.Text = VIPDisCount.ToString("F0");
            targetAction.FVipDis = VIPDisCount;
            page.lblDiscount.Text = VIPDisCount.ToString("F0");
            targetAction.FDefDis = targetAction.FVipDis;
            foreach (IHashObject item in page.Grid.SaveData())
            {
                // Rows get the card id only for a positive id and when the caller did not set
                // "hasGridIdInGrid"; every row is still written back.
                if (vipValue.GetValue<int>("cardid", 0) > 0 && !checkVipCardObj.GetValue<bool>("hasGridIdInGrid"))
                {
                    item["vipcardid"] = vipValue.GetValue<int>("cardid", 0);
                }
                page.Grid.ModifyRowData(item.GetValue<int>("__rowIndex", 0), item, true);
            }

            IHashObject inparam = new HashObject();
            inparam.Add("cardid", targetAction.FVipNo);
            inparam.Add("vchtype", currentVchtype);
            // The promotion type is queried only when the first three tests fail. Whole-bill
            // promotion recalculation runs for price or discount cards, when a card was already on
            // the bill, or when the card has a promotion type.
            if (LSVIPPRCIE == "1" || DiscountCard == "1" || nVip != 0 || Service.GetCardsPromoType(inparam) != 0)
            {
                targetAction.CalcPromoAllSing();
            }
        }

        protected override VipCardSelectForm CreateForm()
        {
            // The dialog layout is loaded from its GAML definition.
            return GamlReader.LoadForm<VipCardSelectForm>("Other/VipCardSelect.gaml");
        }

        internal void GridAfterDataBind(object sender, EventArgs e)
        {
            //如果只有一行数据自动选择
            if (Form.VipCardGrid.DataSource.Count == 1)
            {
                // Exactly one row is accepted at once. With no selected row, SetVipData falls back
                // to that row.
                DoConfirmClick(sender, e);
            }
        }
    }
}

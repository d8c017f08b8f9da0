/*
 * Validates a typed coupon code against server data and the current bill before handing it back to
 * the caller. doConfirm builds a comma-joined list of the typeid values from the "gridptype" page
 * parameter rows. It then calls GetCouponCodeInfo asynchronously with the code, the branch and
 * that list. In the callback, the rules are checked in order and the first rule that fails shows a
 * message and leaves the form open. An accepted coupon is cloned into ResultData and the form
 * closes with OK; each coupon type adds its own checks first. Pressing Enter takes the same path
 * as the confirm button.
 */
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System;
using System.Collections;

using System.Windows;
using System.Windows.Controls;



using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaClient.Utils;
using CarpaServer.Coupon.Proxy;
using System.Collections.Generic;
namespace CarpaClient.Coupon
{
    public class BillCouponInputAction : PageAction<BillCouponInputForm, BillCouponInputServiceProxy>
    {
        /// <summary>
        /// Holds the accepted coupon's server data; it is set only when every check passes.
        /// </summary>
        private IHashObject _ResultData;

        public IHashObject ResultData
        {
            get { return _ResultData; }
            set { _ResultData = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // An empty code does nothing and shows no message.
            if (string.IsNullOrEmpty(Form.CouponCode.Text)) return;
            
            IList list = PageParams.GetValue<IList>("gridptype");
            string typeids = "";
            // Example: rows with typeid A and B produce "A,B,", which is trimmed to "A,B" in the
            // call below.
            foreach(HashObject o in list)
            {
                typeids += o.GetValue<string>("typeid","") + ",";
            }
            Service.ShowWaiting(Form, "获取优惠券信息中,请稍候...");
            Service.GetCouponCodeInfo(Form.CouponCode.Text, PageParams.GetValue<string>("stypeid",""), typeids.TrimEnd(','), delegate(IHashObject result)
                {
                    // Type and name are read before the empty check; missing values default to 0
                    // and "".
                    int coupontype = result.GetValue<int>("coupontype", 0);
                    string coupontypename = result.GetValue<string>("coupontypename", "");
                    // An empty result means the code was not found.
                    if (result.Count == 0)
                    {
                        MessageBox.Show(string.Format("该优惠券【{0}】不存在，请返回修改。", Form.CouponCode.Text));
                        return;
                    }
                    // isuse codes checked here: 1 means already used, -6 means reported as lost,
                    // and -1 means not yet issued from stock.
                    if (result.GetValue<int>("isuse", 0) == 1)
                    {
                        MessageBox.Show(string.Format("{0}【{1}】已经被使用过了，请返回修改。", coupontypename, Form.CouponCode.Text));
                        return;
                    }
                    if (result.GetValue<int>("isuse", 0) == -6)
                    {
                        MessageBox.Show("此券已经报损，不能消费，请确认后再试！");
                        return;
                    }
                    if (result.GetValue<int>("isuse", 0) == -1)
                    {
                        MessageBox.Show("此券还未出库，不能消费，请确认后再试！");
                        return;
                    }
                    // A result with an empty stypeid is rejected only when produceName equals one
                    // particular product value.
                    if (result.GetValue<string>("stypeid", "") == "" && AppUtilsClient.produceName=="A8")
                    {
                        MessageBox.Show(string.Format("{0}【{1}】不可在分支机构【{2}】使用，请返回修改。", coupontypename, Form.CouponCode.Text, PageParams.GetValue<string>("sfullname","")));
                        return;
                    }
                    // A negative "invalid" value means the coupon has expired.
                    if (result.GetValue<int>("invalid", 0) < 0)
                    {
                        MessageBox.Show(string.Format("您所使用的{0}【{1}】已过期，不能使用，请确认后再试！", coupontypename, Form.CouponCode.Text));
                        return;
                    }
                    // When ispromo is 1, only coupon type 1 (the cash voucher named in the
                    // message) is accepted.
                    if (coupontype!=1 && PageParams.GetValue<int>("ispromo", 0) == 1)
                    {
                        MessageBox.Show(string.Format("执行了促销后只允许录入代金券，请确认后再试！", coupontypename));
                        return;
                    }
                    // Any "error" key in the result means the redeemed goods are outside the
                    // user's permission scope, whatever its value.
                    if (result.ContainsKey("error"))
                    {
                        MessageBox.Show(string.Format("当前兑换券所兑换商品不在您的权限范围内，不能使用此兑换券，请确认后再试！"));
                        return;
                    }
                    // During a full modification of a bill (ModifyAuditBill 1), type 1 is rejected
                    // unless isusedcoupon is true. The empty-string test runs before the int read
                    // of the same key.
                    if (!PageParams.GetValue<bool>("isusedcoupon") && 
                        !string.IsNullOrEmpty(PageParams.GetValue<string>("ModifyAuditBill", string.Empty)) && 
                        PageParams.GetValue<int>("ModifyAuditBill") == 1 &&
                        coupontype == 1)
                    {
                        MessageBox.Show("单据全面修改不支持使用代金券结算！");
                        return;
                    }
                    if(coupontype==1)
                    {
                        // Leading and trailing commas let Contains(",id,") match whole ids only.
                        // For example, ptypeids 12 and 3 give ",12,3,", so ",1," does not match.
                        string ptypeinfo = ",";
                        IList ptypelist = result.GetValue<IList>("ptypeinfo");
                        decimal minmoney = result.GetValue<decimal>("minmoney", 0);
                        foreach (var ptype in ptypelist)
                        {
                            IHashObject p = (IHashObject)ptype;
                            ptypeinfo += p.GetValue<string>("ptypeid", "") + ",";
                        }
                        result["ptypeinfostr"] = ptypeinfo;
                        IList gridptypes = (IList)PageParams.GetValue<IList>("gridptype");
                        decimal nftotal = 0;
                        // With moneytype 1, the base is afterpreference minus the ntaxtotal of
                        // exchange-coupon-priced rows and gift rows. Example: afterpreference 100
                        // and a gift row of 20 give 80, so a minmoney of 90 rejects the coupon.
                        if (result.GetValue<int>("moneytype", 0) == 1)
                        {
                            nftotal = PageParams.GetValue<decimal>("afterpreference", 0);
                            foreach (var item in gridptypes)
                            {
                                IHashObject row = (IHashObject)item;
                                if (row.GetValue<string>("pricesource", "") == "兑换券" ||
                                     row.GetValue<int>("isgift", 0) == 1)
                                    nftotal -= row.GetValue<decimal>("ntaxtotal", 0);
                            }
                            if (nftotal < minmoney)
                            {
                                MessageBox.Show(string.Format("当前单据的有效抹零后金额为:{0}，小于设定的可使用代金券的金额【{1}】，不能使用此代金券，请确认后再试！", nftotal.ToTotalDisplay(), Convert.ToDecimal(minmoney).roundTo(DigitConfig.GetRountDigit(DigitType.Total)).ToTotalDisplay()));
                                return;
                            }
                        }
                        else
                        {
                            
                            // Otherwise, the base sums ntaxtotal over non-gift, non-exchange rows
                            // whose typeid appears among the coupon's ptypeid values.
                            foreach (IHashObject row in gridptypes)
                            {
                                if (row.GetValue<int>("isgift", 0) == 1 ||
                                     row.GetValue<string>("pricesource", "") == "兑换券" ||
                                     !ptypeinfo.Contains("," + row.GetValue<string>("typeid", "") + ","))
                                    continue;
                                else
                                    nftotal += row.GetValue<decimal>("ntaxtotal", 0);
                            }
                            if (nftotal < minmoney)
                            {
                                MessageBox.Show(string.Format("当前单据所录入代金券的适用商品价税合计为:{0}，小于设定的可使用代金券的金额【{1}】，不能使用此代金券，请确认后再试！", nftotal.ToTotalDisplay(), Convert.ToDecimal(minmoney).roundTo(DigitConfig.GetRountDigit(DigitType.Total)).ToTotalDisplay()));
                                return;
                            }
                        }
                        ResultData = result.Clone();
                        Form.DoOk();
                    }
                    else if (coupontype == 2)
                    {
                        // A discounttype of 0 means the bill has no discount format, so type 2 is
                        // refused.
                        if (PageParams.GetValue<int>("discounttype", 0) == 0)
                        {
                            MessageBox.Show("当前单据无折扣格式，不支持使用折扣券，请确认后再试！");
                            return;
                        }
                        ResultData = result.Clone();
                        Form.DoOk();
                    }
                    else
                    {
                        // Other types need a non-empty product list. Each entry's "total" is
                        // summed into ptypetotal, and the list is written back into the result.
                        IList ptypelist = result.GetValue<HashObjectList>("ptypeinfo", new HashObjectList());
                        if (ptypelist != null && ptypelist.Count > 0)
                        {
                            decimal ptypetotal = 0;
                            foreach (var ptype in ptypelist)
                            {
                                IHashObject p = (IHashObject)ptype;
                                ptypetotal += p.GetValue<decimal>("total",0);
                            }
                            result["ptypetotal"] = ptypetotal;
                            result["ptypeinfo"] = ptypelist;
                            ResultData = result.Clone();
                            Form.DoOk();
                        }
                        else
                        {
                            // An empty product list closes the form without OK and leaves
                            // ResultData unset.
                            Form.Close();
                        }
                    }
                });
        }

        internal void doCancel(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void doEnterPress(object sender, EnterPressEventArgs e)
        {
            doConfirm(sender,e);
        }

        #region 构造方法
        public BillCouponInputAction(BillCouponInputForm form)
            : base(form) { }
        public BillCouponInputAction()
            : base() { }

        protected override BillCouponInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillCouponInputForm>("Coupon/BillCouponInput.gaml");
        }
        #endregion
    }
}

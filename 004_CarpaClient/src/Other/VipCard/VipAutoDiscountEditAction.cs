/*
 * Drives the form for adding or editing one VIP card auto-discount tier, which maps a spending
 * range to a discount rate for a card type. Initialize reads the page status and, when not adding,
 * the existing row from PageParams, then sets the rate's decimal scale. Changing the card type
 * while adding pre-fills the lower bound from the server. DoOK defaults the rate, runs CheckData
 * (local checks plus a server check), tags the record "A" or "M" and saves it asynchronously.
 * After a save the fields are reset so the next tier can start where the saved one ended.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Data;
using System.Json;
using System.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using Carpa.Silverlight;

namespace CarpaClient.Other.VipCard
{
    public class VipAutoDiscountEditAction : PageAction<VipAutoDiscountEditForm, VipAutoDiscountEditServiceProxy>
    {
        /// <summary>
        /// Holds the PageStatus value from PageParams; Initialize also copies it into
        /// Form.PageStatus, which the other handlers read.
        /// </summary>
        private int pageStatus;

        public VipAutoDiscountEditAction(VipAutoDiscountEditForm form) : base(form)
        {
        }

        public VipAutoDiscountEditAction()
        {
        }

        protected override VipAutoDiscountEditForm CreateForm()
        {
            return GamlReader.LoadForm<VipAutoDiscountEditForm>("Other/VipCard/VipAutoDiscountEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            pageStatus = PageParams.GetValue<int>("PageStatus");
            Form.PageStatus.Value = pageStatus;
            Form.AutoID.Value = 0;
            // Any status other than Add fills the form from the row passed in PageParams.
            if (pageStatus != (int)PageStatus.Add)
            {
                Form.AutoID.Value = PageParams.GetValue<string>("autoid");
                Form.VipCardType.Value = PageParams.GetValue<string>("cardtypeid");
                Form.VipCardType.Text = PageParams.GetValue<string>("cardtypename");
                Form.DiscountBegin.Text = PageParams.GetValue<string>("discountbegin");
                Form.DiscountEnd.Text = PageParams.GetValue<string>("discountend");
             
                // Rate text is kept as passed when DitDiscount allows decimal places; otherwise it
                // is rounded to zero places by roundTo.
                Form.DiscountRate.Text = DitDefInfo.DitDiscount - 2 > 0 ? PageParams.GetValue<string>("discountrate") : CarpaClient.Math.roundTo(PageParams.GetValue<decimal>("discountrate"), 0).ToString();




                Form.Comment.Text = PageParams.GetValue<string>("comment");

            }
            // Adding needs at least one card type in the server context, so an empty type list is
            // reported before anything is entered.
            if (pageStatus == (int)PageStatus.Add)
            {
                IList list = (IList)ServerContext["VipCardTypeDataSource"];
                UIUtils.CheckError(list.Count <= 0, "请先维护会员卡的类型！");
            }
            //设置 ： 折扣率 的有效小数位
            Form.DiscountRate.DecimalScale = DitDefInfo.DitDiscount - 2;
            // The scale follows DitDiscount: for example DitDiscount 4 gives two decimal places
            // and DitDiscount 2 gives none.
            Form.DiscountRate.DecimalPrecision = 9;
        }

        internal void DoCancle(object sender, EventArgs e)
        {
            Form.DoCancel();
        }

        //检查数据
        bool CheckData(out string msg)
        {
            msg = string.Empty;
            // Checks run in order and stop at the first failure, focusing the offending field:
            // card type chosen, server check for that type, both amounts numeric, lower bound not
            // negative, upper bound strictly above lower.
            if (Form.VipCardType.Text == string.Empty)
            {
                msg = "请先选择会员卡类型！"; Form.VipCardType.Focus(); return false;
            }
            IHashObject obj = new HashObject();
            obj["cardtypeid"] = Form.VipCardType.Value;
            // The server decides whether the chosen card type may take this tier; "return.msg"
            // carries its reason.
            IHashObject result = Service.CheckData(obj);

            if (!(result.GetValue<bool>("return.check")))
            {
                msg = result.GetValue<string>("return.msg");
                return false;
            }
            decimal discountbegin = 0;
            decimal discountend = 0;

            // Non-numeric or empty amounts are reported with a message.
            if (!decimal.TryParse(Form.DiscountBegin.Text, out discountbegin))
            {
                msg = "请输入正确的消费金额下限"; Form.DiscountBegin.Focus(); return false;
            }
            if (!decimal.TryParse(Form.DiscountEnd.Text, out discountend))
            {
                msg = "请输入正确的消费金额上限"; Form.DiscountEnd.Focus(); return false;
            }


            if (discountbegin < 0)
            {
                msg = "消费金额下限不能为负数"; Form.DiscountBegin.Focus(); return false;
            }
            // Equal bounds are rejected too: 500 to 500 fails, 500 to 501 passes.
            if (discountend <= discountbegin)
            {
                msg = "下限金额不能大于等于上限金额"; Form.DiscountBegin.Focus(); return false;
            }        
            
            return true;

          
        }

        //根据会员卡类型取下限金额
        internal void DoVipCardTypeChange(object sender, EventArgs e)
        {
            // Only new tiers are pre-filled; existing ones keep their saved bounds.
            if ((PageStatus)Form.PageStatus.Value != PageStatus.Add)
            {
                return;
            }
            IHashObject reqObj = new HashObject();
            reqObj["CardTypeId"] = Form.VipCardType.Value;

            // The callback writes the server's upper bound for this card type into the lower-bound
            // field, so a new tier follows on from the last one.
            Service.GetDiscountEnd(reqObj, (String discountEnd) =>
            {
                Form.DiscountBegin.Text = discountEnd;
            });
        }

      

        //保存
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            // A rate read as 0 is saved as 100.
            if (obj.GetValue<double>("DiscountRate",0) == 0)
            {
                obj["DiscountRate"] = 100;
            }
            string msg = string.Empty;

            if (!(CheckData( out msg)))
            {
                UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);
            }
            // Unknown status values fall back to "M", so only Add produces "A".
            switch (obj.GetValue<int>("PageStatus"))
            {
                case (int)PageStatus.Add:
                    obj["EditType"] = "A";
                    break;

                case (int)PageStatus.Modify:
                    obj["EditType"] = "M";
                    break;
                default:
                    obj["EditType"] = "M";
                    break;
            }
            // On success, edits close through Form.DoOk; the fields are then reset with the saved
            // upper bound as the next lower bound, e.g. after saving 0 to 500 the form shows 500
            // to 0, rate 0, AutoID "0".
            Service.DoSave(obj, (int result) =>
                {
                    if ((int)obj.GetValue<PageStatus>("PageStatus") != (int)PageStatus.Add)
                    {
                        Form.DoOk();
                    }
                    Form.DiscountBegin.Text = obj.GetValue<string>("DiscountEnd");
                    Form.DiscountEnd.Text = "0";
                    Form.DiscountRate.Text = "0";
                    Form.AutoID.Value = "0";
                });
        }

        //检查：折扣率
        internal void DoDiscountRateChanged(object sender, EventArgs e)
        {
            // Same defaulting as DoOK: a zero rate is shown as 100.
            if (Convert.ToDouble(Form.DiscountRate.Value) == 0)
            {
                Form.DiscountRate.Value = 100;
            }
        }

        //退出
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close(true);
        }
    }
}

/*
 * Sets which sale bill controls are usable after each refresh, reacts to choosing a trading unit,
 * and checks the bill before it is saved. _refreshUI works out one isenabled flag from the hidden
 * grid-read-only field and the "isallchange" page parameter and applies it to a batch of controls.
 * Later rules then override single controls: permissions, cost sale, coupons, POS bills and
 * server-context flags. Because the last assignment wins, the order of these steps matters. The
 * selector handlers pass the chosen record to SetReadOnlyVal, which may reprice the grid through
 * the service. doSaveCheck chains the base, head, detail and POS-quantity checks and stops at the
 * first failure.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using CarpaClient.PromoForBill;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Plug;
using System.Windows.Controls;
using CarpaClient.Vch.Extensions;

namespace CarpaClient.Vch
{
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, SaleBillServiceProxy>, IPromoBill
    {
        public override void _refreshUI()
        {
            // The base refresh runs first so that every rule below can override what it set.
            base._refreshUI();

            var form = this.Form;

            string gridreadonly = Convert.ToString(form.hdnGridReadOnly.Value);
            // Editing is allowed unless hdnGridReadOnly holds "1". For example, "1" with
            // isallchange 0 gives false and locks the form, while isallchange 1 forces true
            // whatever the hidden field holds.
            bool isenabled = gridreadonly != "1";
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                isenabled = true;
            }
            IControl[] ctrls = new IControl[]
            {
                form.Tax,
                form.Discount,
                form.PriceType,
                form.VipInput,
                form.CouponInput,
                form.Denominated,

                form.Currency,
                form.ExchangeRate,
                form.BillDate,
                form.BillCode,

                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Stock,

                form.AlertDay,
                form.Explain,
                form.Comment,
                form.WayBillcode,
                form.GoodsNumber,
                form.PackWay,
                form.Tel,
                form.edAddress,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.Atype,
                form.Preference,
                form.TotalInmoney,
                form.btnInputMoney,
                form.btnSendMessage1,
                form.ArlimitQuery,
                form.LoadAuditBill,
                form.LoadOrder,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.btnClose,
                form.contrastMenu,
                form.Contrast,
                form.LoadDiyDraft,
                form.entryCode,
                form.ImportBill,
                form.PriceAdjust,
                form.LoadQuoteAskBill,
                form.btnImport,
                form.PriceAdjust,
                form.Currency,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.IfInvoice,
                form.RefreashAccountQty,
                form.btnImport,
                form.PromoBtn,
                form.PromoCloseBtn,
                form.ProduceModel,
                form.chkLendToSale,
                form.costSaleCheck,
                form.warehouseoutday,
                form.linkAddr,
                form.linkMan,
                form.linkTel,
                form.IsNeedTransport,
                form.PayOnTheSpot
            };

            // This applies the flag to the whole batch. Any rule that narrows a single control
            // must stay after this call, or BatchEnabled would undo it.
            BatchEnabled(ctrls, isenabled);
            // The bulk discount button needs the editable state and also a grid type of 2 or 4.
            form.btnAllDiscount.IsEnabled = isenabled && (UserConfig.Gridtype==2 || UserConfig.Gridtype == 4);

            // These three work the other way round: close is enabled, audit is shown and the grid
            // is read-only only when the bill is locked.
            form.btnClose.IsEnabled = !isenabled;
            form.Grid.IsReadOnly = !isenabled;
            form.auditBill.IsVisible = !isenabled;
           
            // The cost-sale checkbox needs the cost-sale permission, the editable state and no
            // coupon info on the bill. Without the permission it is always disabled.
            if (Limit.LIMIT_SALE_COST) form.costSaleCheck.IsEnabled = (isenabled && !Pack.IsHasCouponInfo()); 
            else form.costSaleCheck.IsEnabled = false;

            // While cost sale is ticked, the discount field is locked even on an editable bill.
            if (base.Form.costSaleCheck.IsChecked)
               form.Discount.IsEnabled = false;
            else
               form.Discount.IsEnabled = isenabled;

            // The cost price column starts hidden on every refresh, and ifShowed is cleared at the
            // same time.
            form.PtypeCostPrice.IsVisible = false;
            ifShowed = false;

            
             // The currency field stays disabled unless foreign currency is switched on, even when
             // the bill is editable.
             form.Currency.IsEnabled = isenabled && SysData.IsForeignCurrency;

             // Without the lend-to-sell permission, the lend-to-sale checkbox is disabled after
             // the batch step enabled it.
             if (!Limit.LIMIT_SALE_ALLOWTOLENDTOSELL)
             {
                 form.chkLendToSale.IsEnabled = false;
             }
             if (isenabled)
                 RateVisible();
             
             // The query-bill button needs a saved bill number, that is anything other than -1,
             // plus the bill-center check permission.
             form.btnQueryBill.IsVisible = (((int)form.BillNumberId.Value) != -1) && (Limit.LIMIT_BILLCENTEROT_BILLCHECK);
            // When lend-to-sale is not ticked, only order loading is offered. When it is ticked,
            // these two buttons keep whatever state they already had.
            if (!form.chkLendToSale.IsChecked ) 
             {
                 form.LoadOldLend.IsVisible = false;
                 form.LoadOrder.IsVisible = true;
             }

            if (isenabled)
                RateVisible();
            // Unless the user config keeps the last account, both the shown text and the value are
            // cleared, so no stale account id remains behind blank text.
            if (!UserConfig.RemberAtypeinfo)
            {
                 form.Atype.Text = "";
                 form.Atype.Value = "";
            }
            // For a posted bill opened with isallchange, ControlUIWhenModifyPostedBill runs after
            // the batch step so that its control states take effect.
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                ControlUIWhenModifyPostedBill();//--------------------查看时设置控件的状态
                
            }
            InitlizeIniBill(); 
            this.UIControlBillIsLendToNormal(form.DataSource as IHashObject);
            
            // The Lanvato, coupon and POS rules come near the end so their restrictions override
            // the batch flag.
            if (SysData.useLanvatoType)
            {
                this.UseLanvatoSetControlEnable();
            }
            if (Pack.IsHasCouponInfo())
            {
                this.UseCouponSetControlEnable();
            }
            CurrencySetCouponInputDisEnble();
            // A POS bill always has coupon, VIP and promotion input disabled, whatever isenabled
            // is.
            if (Pack.IsPosBill())
            {
                form.CouponInput.IsEnabled = false;
                form.VipInput.IsEnabled = false;
                form.PromoBtn.IsEnabled = false;
                form.PromoCloseBtn.IsEnabled = false;
            }
            // The server context must hold a bool under "canLanvatoBalance", otherwise this cast
            // throws.
            form.btnLanvatoBalance.IsEnabled = (bool)ServerContext["canLanvatoBalance"];
            // The Equals(true) test means a null or non-boolean HasOrderId leaves the subsite
            // editable. Only a true value locks it.
            if (( form.HasOrderId).Value != null && ( form.HasOrderId).Value.Equals(true))
            {
                 form.Subsite.IsReadOnly = true;
            }

            // The ERP check runs asynchronously through a callback. ImportBill can therefore be
            // hidden after _refreshUI has already returned.
            if ((bool)ServerContext["IsUse1688"])
            {
                (this.Service as SaleBillServiceProxy).isERPBill((int)form.BillNumberId.Value, delegate(bool isERP)
                {
                    if (isERP)
                    {
                        form.ImportBill.IsVisible = false;
                    }
                });
            }
        }

        

        /// <summary>
        /// 往来单位选择器 回车时触发，修改往来单位时触发
        /// </summary>
        public void doBtypeSelectorEnterPress(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e, IHashObject result)
        {
            // Pressing Enter without a selection does nothing.
            if (result == null)
            {
                return;
            }
            // The control name is lowered before comparing, so "Denominated" in any case marks the
            // settlement-unit selector rather than the plain trading-unit one.
            SetReadOnlyVal(result, (sender as XWSelectorEdit).Name.ToLower() == "denominated");
        }

        /// <summary>
        /// 往来单位选择器 选择触发，修改往来单位时触发
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The chosen record comes from the selector's SelectedData. Unlike the Enter path,
            // this path also refreshes the receivable and payable totals afterwards through
            // GetYsYfTotal.
            CarpaClient.Common.BKTypeSelector btypeSelector = (sender as XWSelectorEdit).Selector as CarpaClient.Common.BKTypeSelector;
            IHashObject result = btypeSelector.SelectedData as IHashObject;
            
           
            SetReadOnlyVal(result, (e.Edit as FrameworkElement).Name.ToLower() == "denominated");

            GetYsYfTotal();
                        
        }

        /// <summary>
        /// Shows payable, receivable and net totals for the settlement unit and subsite. A null
        /// control value becomes "" through ??.
        /// </summary>
        public void ShowYFYSTotal()
        {
            String uandibtypeid = string.Empty; 
            String subsiteid = string.Empty;
            uandibtypeid = ((Form.Denominated.Value ?? "").ToString());
            subsiteid = ((Form.Subsite.Value ?? "").ToString());
            // With no settlement unit, the totals show "0.00" and the service is not called. The
            // DataSource is left untouched on this path.
            if (uandibtypeid == "")
            {
                Form.yftotal.Text = "0.00";
                Form.ystotal.Text = "0.00";
                Form.ysyftotal.Text = "0.00";
            }
            else
            {
                IHashObject obj = Service.GetYSYFTotal(uandibtypeid, subsiteid);
                if (obj != null)
                {
                    // Values are formatted with "f2": for example, 1234.5 becomes "1234.50". A
                    // null reply falls back to "0.00".
                    Form.yftotal.Text = obj.GetValue<decimal>("billyftotal").ToString("f2");
                    Form.ystotal.Text = obj.GetValue<decimal>("billystotal").ToString("f2");
                    Form.ysyftotal.Text = obj.GetValue<decimal>("billysyftotal").ToString("f2");

                }
                else
                {
                    Form.yftotal.Text = "0.00";
                    Form.ystotal.Text = "0.00";
                    Form.ysyftotal.Text = "0.00";
                }
                (Form.DataSource as IHashObject)["billyftotal"] = Form.yftotal.Text;
                (Form.DataSource as IHashObject)["billystotal"] = Form.ystotal.Text;
                (Form.DataSource as IHashObject)["billysyftotal"] = Form.ysyftotal.Text;

            }
        }

        //判断是否达到信用额度 
        public void JudgeCredit()
        {
            // Checks the credit limit only when a settlement unit is chosen.
            String uandibtypeid = string.Empty;
            String subsiteid = string.Empty;
            uandibtypeid = ((Form.Denominated.Value ?? "").ToString());
            subsiteid = ((Form.Subsite.Value ?? "").ToString());
            if (uandibtypeid == "")
            { }
            else
            {
                // A result of 1 raises the credit-limit alert. Any other value passes without a
                // message, and the alert does not stop the caller.
                int iscanuse = Service.JudgeCredit(uandibtypeid, subsiteid);
                  UIUtils.CheckAlert(iscanuse == 1, "该结算单位已达到或超过所设置的信用额度!");
                
            }
        }



        /// <summary>
        /// 选择往来单位,更新商品价格
        /// </summary>
        private void SetReadOnlyVal(IHashObject result, bool isdenominated)
        {
            // Price read-only rules and the appended unit data are applied before any repricing,
            // so UpdatePrice sees the new unit.
            SetPriceReadOnly(result);
            SetBtypeAppend(result, isdenominated);
            // A record without "cannotmodifyprice" reads as false, and then the grid keeps its
            // current prices.
            if (result.GetValue<bool>("cannotmodifyprice", false)) //不允许修改单价时，更新商品价格
            {
                UpdatePrice();
            }
        }


        private void UpdatePrice()
        {
            // Takes the grid's current rows and leaves when there are none or no price type is
            // chosen. It turns the numeric price type into the service's name for it, then
            // replaces the grid data in the GetPrice callback.
            IList goods = Form.Grid.SaveData();
            if (goods == null || goods.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            string pricetype = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));

            GoodsBillServiceProxy proxy = Service as GoodsBillServiceProxy;
            proxy.GetPrice(goods, pricetype, delegate(IList Datasource)
            {
                Form.Grid.DataSource = Datasource;
            });

        }




       


        public override bool IsSerialPosBill()
        {
            // && binds tighter than ||, so this reads as (posbill, or newPosBill "1" with
            // mngSerial) and (no draft-edit limit for this bill type, or no allot-modify
            // permission). For example, posbill true with no draft-edit limit gives true.
            return (
                Convert.ToBoolean(ServerContext["posbill"]) ||
                (Form.newPosBill.Value).ToString() == "1"&& UserConfig.mngSerial) &&
                (!ClientBillUtils.GetDraftEditLimit((int)Pack.BillType) || !Limit.LIMIT_POS_ALLOTMODIFY_UPBILL);
        }

        private bool CheckDetailPosQty()
        {
            // Bills that are not serial POS bills skip the check. i counts rows so the failing row
            // can be focused.
            if (!IsSerialPosBill())
                return true;
            var details = Form.Grid.SaveData();
            int i = 0;
            foreach (IHashObject detail in details)
            {
                var qty = detail.GetValue<decimal>("qty", 0);
                var posqty = detail.GetValue<decimal>("posqty", 0);
                // Missing quantities read as 0. The first row whose POS quantity differs from its
                // quantity raises the alert and ends the loop.
                if (UIUtils.CheckAlert(posqty != qty, string.Format("商品{0}POS数量不等于零售单数量！", detail.GetValue<string>("fullname"))))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, i);
                }
                i++;
            }
            return true;
        }

        protected override bool doSaveCheck(Bill data)
        {
            // Each check runs only if the ones before it passed, so at most one alert appears per
            // save attempt. The POS quantity check comes last.
            return base.doSaveCheck(data)
            && CheckHeadData(data)
            && CheckDetailsData(data)
            && CheckDetailPosQty()
                ;
        }

        private bool CheckHeadData(Bill data)
        {

            // The receipt-day limit is checked only when the field has text. Allowed values run
            // from 0 to 9998.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text)
               && (data.alertday >= 9999 || data.alertday<0), "收款天数不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }


            return true;
        }

        /// <summary>
        /// 销售单保存检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetailsData(Bill data)
        {
            // Rows are checked in order, and the first bad field focuses its cell and ends the
            // check. Messages add 1 to __rowIndex so row numbers start at 1.
            IList<BillDetail> billdetails = data.details;

            for (int i = 0; i < billdetails.Count; i++)
            {
                BillDetail item = billdetails[i];
                string about = string.Format("第{0}行商品没有填写", item.__rowIndex + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.fullname), about + "商品！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.qty), about + "数量！"))
                {
                    return CursorControl.FocusColumn(Form.Grid,GridColumnName.Qty, item.__rowIndex);
                }
                // The unit price checks apply only when the cost-sale checkbox value prints as
                // "false", case ignored.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.price) && item.price != 0 && (Form.costSaleCheck.Value).ToString().ToLower() == "false", about + "单价！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.taxprice) && item.taxprice != 0 && (Form.costSaleCheck.Value).ToString().ToLower() == "false", about + "税后单价！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxPrice, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discountprice) && item.discountprice != 0 && (Form.costSaleCheck.Value).ToString().ToLower() == "false", about + "折后单价！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountPrice, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discount), about + "扣率！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, item.__rowIndex);
                }
                // The discount rate must lie strictly between 0 and 10. For example, 9.5 passes
                // while 10 or 0 fails.
                if (UIUtils.CheckAlert(item.discount >= 10 || item.discount <= 0, about + "扣率，且系统要求大于0小于10！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.tax) && item.tax != 0, about + "税率！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, item.__rowIndex);
                }
                // These amount checks apply only when costSaleCheck.Value prints as "0".
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.nsaletotal) && item.nsaletotal != 0 && Form.costSaleCheck.Value.ToString() == "0", about + "金额！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discounttotal) && item.discounttotal != 0 && Form.costSaleCheck.Value.ToString() == "0", about + "折后金额！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountTotal, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.taxtotal) && item.taxtotal != 0 && Form.costSaleCheck.Value.ToString() == "0", about + "含税金额！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxTotal, item.__rowIndex);
                }
                // A row remark longer than 255 characters blocks the save.
                if (UIUtils.CheckAlert(item.Base != null && item.Base.Length > 255, about + "或者明细备注超过长度！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Base, item.__rowIndex);
                }
                // When CheckGridNunitRate returns true, the unit rate cell is focused.
                if (ClientBillUtils.CheckGridNunitRate(item,0))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, item.__rowIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// 成本销售且无查看成本权限时，屏蔽金额和价格的显示
        /// </summary>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Masking applies only when cost sale is shown and ticked and the user lacks the
            // cost-price permission. The bill must also be read-only, or opened with isallchange.
            string gridreadonly = Convert.ToString(Form.hdnGridReadOnly.Value);
            if (Pack.costSaleCheck.IsVisible && Pack.costSaleCheck.IsChecked && !Limit.LIMIT_CHECKCOSTPRICE &&
                (gridreadonly == "1" || (PageParams.GetValue<int>("isallchange", 0) == 1)))
            {
                // Besides masking the totals and the grid footers with "****", this locks the
                // money field and disables multi-account selection.
                Form.TotalInmoney.ReplaceText = "****";
                Form.AfterPreference.ReplaceText = "****";
                Form.TotalInmoney.IsReadOnly = true;
                Form.MultAtypeSelect.IsEnabled = false;

                var grid = Form.Grid;
                grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
                grid.FindColumn("nsaletotal").FooterReplaceText = "****";
                grid.FindColumn("nsaleprice").FooterReplaceText = "****";
                grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
                grid.FindColumn("ntotal").FooterReplaceText = "****";
                grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
                grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
                grid.FindColumn("ntaxmoney").FooterReplaceText = "****";

                grid.FindColumn("total").FooterReplaceText = "****";
                grid.FindColumn("discounttotal").FooterReplaceText = "****";
                grid.FindColumn("taxmoney").FooterReplaceText = "****";
                grid.FindColumn("taxtotal").FooterReplaceText = "****";
            }
        }

        #region//销售订单引用
        /// <summary>
        /// 保存销售单前检查，引用的销售订单记录是否存在
        /// </summary>
        protected override bool CheckOrderBillIsExists()
        {
            // Works on a clone of the saved data, and with no detail rows there is nothing to
            // check.
            var bdata = Form.SaveData(false,true).Clone();
            var gridData = (IList)bdata["details"];
            if (gridData.Count==0)
                return true;
            //获取行上引用的订单记录信息
            string listids = string.Empty;
            HashObjectList ListidList = new HashObjectList();//存放行引用订单id
            // Each row with an order id other than "-1" or empty adds to a comma list and records
            // its row number from 1. For example, rows 1 and 3 citing 501 and 502 give "501,502"
            // with sortids 1 and 3.
            for (int i = 0, j = gridData.Count; i < j; i++)
            {
                IHashObject item = ((IHashObject)gridData[i]);
                var id=item.GetValue<string>("orderid");
                if (id != "-1" && !string.IsNullOrEmpty(id))
                {
                    HashObject hashOBJ=new HashObject();
                    listids += string.IsNullOrEmpty(listids) ? id : ("," + id);
                    hashOBJ["sortid"] = i + 1;
                    hashOBJ["orderid"] = id;
                    ListidList.Add(hashOBJ);
                }
            }
            //判断这些记录是否有存在的
            if (ListidList.Count == 0)
                return true;
            // The service returns the rows for whichever listed order ids still exist.
            IList table = Service.GetOrderBillExistsId(listids);
            return ComPareOrderBillId(ListidList, table);
        }
        /// <summary>
        /// 保存销售单前检查，引用的销售订单记录是否存在
        /// </summary>
        private bool ComPareOrderBillId(HashObjectList list, IList dt)
        {
            // If the counts match, every reference is treated as present and no ids are compared.
            if (list.Count == dt.Count)
                return true;

            string str = string.Empty;
            // Otherwise, this gathers the row numbers whose order id the server did not return.
            // The alert lists them, for example "1,3", and any listed row makes the result false.
            for (int i = 0; i < list.Count; i++)
            {
                // 查看行号是否单据引用的订单ID是否有存在
                string listid = "";
                if (list[i]["orderid"] == null)
                    listid = "-1";
                else
                    listid = list[i]["orderid"].ToString();
                if (!CheckListidExists(listid, dt))
                {
                   
                    str += string.IsNullOrEmpty(str) ? list[i]["sortid"].ToString() : ("," + list[i]["sortid"].ToString());
                }
            }
            UIUtils.CheckAlert(str != "", string.Format("单据第 [{0}] 行商品引用的订单记录已被删除或修改，请确认后重试！", str));
            return str != "" ? false : true;
        }
        /// <summary>
        /// 检查行上引用订单的ID是否还存在
        /// </summary>
        private bool CheckListidExists(string listid, IList dt)
        {
            //判断订单ID是否有存在
            for (int j = 0; j < dt.Count; j++)
            {
                // Ids are compared as strings in a linear scan of the returned rows.
                if (listid == (dt[j] as HashObject).GetValue<string>("orderid"))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        //开单助手订单引用
        public void doLoadDiyOrder(object sender, EventArgs e)
        {
            // Runs only when the bill assistant is shown. When SysData.IfSType is set, a subsite
            // must be chosen first.
            if (Form.BillAssistant.IsVisible)
            {
                if (SysData.IfSType)
                    UIUtils.CheckError(Form.Subsite.Value == null || string.IsNullOrEmpty(Form.Subsite.Value.ToString()), "请选择分支机构！");
                IHashObject dataSource = Form.SaveData().Clone();
                // Nothing opens when the custom-draft button is hidden or disabled.
                if (!Form.LoadDiyDraft.IsVisible ||
                    !Form.LoadDiyDraft.IsEnabled)
                {
                    return;
                }
                // Opens the order picker as a modal dialog for today's date, with the employee,
                // order id and comment filters left empty.
                SelectDiyOrderBillAction action = ObjectFactory.Create<SelectDiyOrderBillAction>(typeof(SelectDiyOrderBillAction));
                action.PageParams["beginbilldate"] = SysData.CruDate;
                action.PageParams["endbilldate"] = SysData.CruDate;
                action.PageParams["etypeid"] = "";
                action.PageParams["indexorderid"] = "";
                action.PageParams["comment"] = "";
                action.ExecuteModal();
                action.Form.Ok += delegate(object dSender, System.ComponentModel.CancelEventArgs dE)
                {
                };
            }
        }
    }
}

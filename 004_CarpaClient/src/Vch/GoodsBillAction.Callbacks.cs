/*
 * Event callbacks for a goods bill form: they apply a returned coupon to the bill rows and account
 * list, total a member balance query, forward goods-number picks, and react to edits of the
 * completion and invoice totals and to settlement or exchange-rate changes. The coupon and balance
 * handlers only subscribe to a PageAction's AfterResult, so their work runs when that action
 * returns its result. Coupon state persists between calls in hidden fields on Pack.Form
 * (CouponInfo, CouponCashTotal00, CouponDiscountPtype). The total handlers keep the last accepted
 * value in nCompleteTotal or nInvoiceTotal, so a declined edit can be put back. The rate handlers
 * multiply by the rate when basistype is 0 and divide when it is 1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient;
using CarpaClient.Utils;
using CarpaClient.Vch;
using Button = Galbenia.Windows.Controls.Button;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 商品单据界面
    /// </summary>
    /// <typeparam name="TForm">表单工厂</typeparam>
    /// <typeparam name="TService">代理</typeparam>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {       
        /// <summary>
        /// 应用优惠券
        /// </summary>
        /// <param name="Grid"></param>
        /// <param name="griddata"></param>
        /// <param name="action"></param>
        protected virtual void ApplyCouponHandler(DataGrid Grid, IList griddata, PageAction action)
        {
            // The body runs once per result of the coupon input action; each result is one coupon,
            // and earlier coupons are remembered only through the hidden fields read below.
            action.AfterResult += (sender1, e1) =>
            {
                // Once a coupon is applied, the cost check, currency, exchange rate and member
                // input are locked, so amounts already worked out from them stay valid.
                Pack.costSaleCheck.IsEnabled = false;
                Pack.Currency.IsEnabled = false;
                Pack.ExchangeRate.IsEnabled = false;
                Pack.VipInput.IsEnabled = false;
                //计算多账户处理               
                string toCouponCode = (Pack.Form.FindControl<HiddenField>("CouponInfo").Value as string ?? ",");
                // The account rows are deep-cloned so the branches below change copies; the whole
                // list is written back to Pack.MultAtype after the coupon type has been handled.
                IList totalList = new HashObjectList();
                IList ipList = Pack.MultAtype.Value as IList ?? new List<HashObject>();
                foreach (IHashObject vipitem in ipList)
                {
                    totalList.Add(vipitem.Clone(true));
                }                
                // A direct cast, so an action of any other type throws InvalidCastException here
                // instead of being skipped.
                var formData = ((CarpaClient.Coupon.BillCouponInputAction)(action)).ResultData;             
                string couponcode = formData.GetValue("couponcode", "");
                IList ptypeinfo = formData.GetValue<IList>("ptypeinfo");               
                int coupontype = formData.GetValue("coupontype", 0);
                // Matching ",code," instead of the bare code stops a partial match: with
                // CouponInfo ",A12," and coupon "A1", the text ",A1," is not found, so isUsed is
                // false.
                bool isUsed = toCouponCode.Contains(string.Concat(",", couponcode, ","));
                int ispromotion = formData.GetValue("ispromotion", 0);
                int isvippoint = formData.GetValue("isvippoint", 0);
                // Only a coupon not yet applied is added to the note and to CouponInfo, so
                // applying the same code twice adds no second entry.
                if (!isUsed)
                {
                    var hf = Pack.Form.FindControl<TextLabel>("CouponNote");
                    string text = "；{0}({1}) {2}";
                    // The first coupon gets the label prefix and later ones are joined with "；".
                    // With note "优惠券：X(A1) " and a discount coupon B2 at 0.8, the text gains
                    // "；Y(B2) 折扣：" followed by 0.8 in discount display form.
                    if (string.IsNullOrEmpty(hf.Text)) text = "优惠券：{0}({1}) {2}";
                    hf.Text += string.Format(text, formData.GetValue("coupontypename", ""), couponcode, (coupontype == 2 ? "折扣：" + formData.GetValue("discount", 1M).ToDiscountDisplay() : ""));
                    hf.Hint = hf.Text;
                    toCouponCode += couponcode + ",";
                    Pack.Form.FindControl<HiddenField>("CouponInfo").Value = toCouponCode;
                    // The note text is also written into the form data under the label's
                    // DataField, so it is stored with the bill and not just shown.
                    Pack.Form.DataController.SetValue(hf.DataField, hf.Text);
                }             
                if (coupontype == 1)//代金券:单账户处理
                {
                    // CouponCashTotal00 keeps the running sum of cash coupon values; it reads as 0
                    // when the field is empty or not a decimal.
                    decimal CouponCashTotal = (Pack.Form.FindControl<HiddenField>("CouponCashTotal00").Value as decimal?) ?? 0;
                    decimal couponvalue = formData.GetValue("couponvalue", 0M);                   
                    string t_usercode = "";
                    decimal t_viptotal = 0;                    
                    // A repeated cash coupon leaves the sum unchanged and passes an empty code
                    // with a value of 0, but the account list is still recalculated from the
                    // current sum.
                    if (!isUsed)
                    {                        
                        CouponCashTotal += couponvalue;                      
                        Pack.Form.FindControl<HiddenField>("CouponCashTotal00").Value = CouponCashTotal;
                        t_usercode = couponcode;
                        t_viptotal = couponvalue;                       
                    }                  
                    //多账户应用                 
                    HandleMultAccount(ref totalList, t_usercode, t_viptotal, CouponCashTotal,1);

                }               
                else if (coupontype == 2)//折扣券
                {
                    // CouponDiscountPtype maps a ptypeid to the best discount entry seen so far
                    // across all discount coupons; it starts empty.
                    var ptypeArr = Pack.Form.FindControl<HiddenField>("CouponDiscountPtype").Value as HashObject ?? new HashObject();
                    
                    //预处理商品折扣
                    decimal discountval = formData.GetValue("discount", 1M);
                    foreach (IHashObject pitem in ptypeinfo)
                    {
                        string ptypeid = pitem.GetValue("ptypeid", "0");
                        IHashObject ditem = ptypeArr.GetValue(ptypeid, new HashObject() as IHashObject);
                        // The lowest discount per goods type wins, and ties go to the newest
                        // coupon. With a stored 0.9, a new 0.8 replaces it and its coupon code; a
                        // new 0.95 leaves 0.9. A type with no entry reads as 1, so any discount of
                        // 1 or less is stored.
                        if (ditem.GetValue("discount", 1M) >= discountval)
                        {
                            ditem["discount"] = discountval;
                            ditem["ispromotion"] = ispromotion;
                            ditem["isvippoint"] = isvippoint;
                            ditem["couponcode"] = couponcode;
                            ptypeArr[ptypeid] = ditem;
                        }
                    }
                    //商品折扣
                    IHashObject indexidDiscount = new HashObject();
                    // The coupon is applied to every eligible grid row, not only the goods the
                    // coupon lists; GetMinCouponDiscount picks the entry that fits the row's
                    // typeid.
                    foreach (IHashObject item in griddata)
                    {              
                        //赠品不可应用折扣券
                        if (item.GetValue("isgift", 0) == 1||item.GetValue("pricesource","")=="兑换券") continue;

                        //price有可能由折扣券处理出来，需要记录折扣券折扣发生变化的委托                                                    
                        IHashObject newitem = GetMinCouponDiscount(ptypeArr, item.GetValue("typeid", ""));

                        //对于会员等特殊商品设置了特殊折扣，不再应用折扣券折扣
                        decimal newdisount =newitem.GetValue("discount", 1M).ToDiscount();
                        // The coupon only lowers a row's discount. A row already at 0.7 keeps it
                        // against a coupon at 0.8, so a special price set for that row is not
                        // raised.
                        if (item.GetValue("discount", 1M).ToDiscount() >=newdisount)
                        {
                            item["discount"] = newdisount;
                            item["pricesource"] = "折扣券";
                            item["ispromotion"] = newitem.GetValue("ispromotion", 1);
                            item["isvippoint"] = newitem.GetValue("isvippoint", 1);
                            // After the discount changes, AllDiscountChange recalculates the row's
                            // dependent amounts.
                            GridCalcRunner.AllDiscountChange(item);
                            // Rows with a pindexid are remembered with the entry applied, so the
                            // matching rows of the combination view can be given the same values
                            // below.
                            if (!string.IsNullOrEmpty(item.GetValue("pindexid", "")))
                                indexidDiscount[item.GetValue("pindexid", "")] = newitem;
                        }
                    }
                    // The grid is rebound to the changed row list.
                    Grid.DataSource = griddata;
                    //处理按组合显示中的商品行数据
                    if (Pack.GridCombination != null && Pack.GridCombination.IsVisible && indexidDiscount.Count > 0)
                    {                        
                        // The combination view is only touched when it is visible and at least one
                        // changed row has a pindexid; otherwise this work is skipped.
                        IList disCountGridData = Pack.Grid.SaveData();
                        foreach (IHashObject item in disCountGridData)
                        {
                            string pindexid = item.GetValue("pindexid", "");
                            if (indexidDiscount.ContainsKey(pindexid) )
                            {                                
                                var newitem = indexidDiscount[pindexid] as HashObject;                                
                                // These rows take the coupon discount directly, with no check
                                // against their own discount, because the matching detail rows
                                // above have already passed that check.
                                item["discount"] = newitem.GetValue<decimal>("discount").ToDiscount();
                                item["pricesource"] = "折扣券";
                                item["ispromotion"] = newitem["ispromotion"];
                                item["isvippoint"] = newitem["isvippoint"];
                                GridCalcRunner.AllDiscountChange(item);                             
                            }
                        }
                        Pack.Grid.DataSource = disCountGridData;
                    }                    
                    // The merged map is saved, so the next discount coupon is compared against
                    // every discount applied before it.
                    Pack.Form.FindControl<HiddenField>("CouponDiscountPtype").Value = ptypeArr;
                }
                //预约商品兑换券
                else if (coupontype == 3)  //预约商品兑换券
                {                    
                    // An exchange coupon locks grouping, whole-bill discount, money input, tax,
                    // discount and three menu items, so the added goods keep the amounts set by
                    // the coupon.
                    Pack.chkCombinationStyle.IsEnabled = false;
                    (Pack.Form.FindControl<Button>("btnAllDiscount") ?? new Button()).IsEnabled = false;
                    (Pack.Form.FindControl<Button>("btnInputMoney") ?? new Button()).IsEnabled = false;
                    Pack.Tax.IsEnabled = false;
                    Pack.Discount.IsEnabled = false;
                    //部分菜单禁止使用
                    MenuItem  PriceAdjust=Pack.Form.FindControl("PriceAdjust") as MenuItem?? new MenuItem();
                    PriceAdjust.IsEnabled = false;
                    MenuItem StockQtyInTime = Pack.Form.FindControl("StockQtyInTime") as MenuItem ?? new MenuItem();
                    StockQtyInTime.IsEnabled = false;
                    MenuItem StockPriceInfo = Pack.Form.FindControl("StockPriceInfo") as MenuItem ?? new MenuItem();
                    StockPriceInfo.IsEnabled = false;

                    (Pack.Form.FindControl<HiddenField>("UseExchangeCoupon") ?? new HiddenField()).Value = 1;

                    // preNewData becomes the new detail grid; exNewData keeps only the rows added
                    // for this coupon, so they can also be put into the combination view.
                    IList preNewData = new List<HashObject>();
                    IList exNewData = new List<HashObject>();                   
                    
                    //handle造成会员账户的中重复应用，需要重新计算
                    decimal tempCashTotal = formData.GetValue("ptypetotal", 0M);
                    decimal t_usercode = tempCashTotal;
                    decimal t_viptotal = tempCashTotal;
                    //把grid里面的已有兑换券去掉
                    foreach (HashObject pitem in griddata)
                    {
                        // When the coupon was applied before, its old rows are dropped here and
                        // rebuilt below, so applying it again replaces its goods instead of adding
                        // them twice.
                        if (isUsed && pitem.GetValue("couponcode","") == couponcode) continue;                        
                        preNewData.Add(pitem);
                    }
                    //兑换券商品
                    foreach (IHashObject item in ptypeinfo)
                    {
                        HashObject newrow = GetGridRowData(item.Clone(true));
                        newrow["ispromotion"] = ispromotion;
                        newrow["isvippoint"] = isvippoint;
                        // The row key joins typeid, the row's 1-based position and the time to the
                        // millisecond. With typeid "P1", three rows kept and a fourth being added,
                        // it reads like "P1_4_" followed by the timestamp. The position grows for
                        // each added row, so keys made in the same millisecond still differ.
                        newrow["pindexid"] = newrow.GetValue("typeid") + "_" + (preNewData.Count + 1) +"_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        preNewData.Add(newrow);
                   
                        exNewData.Add(newrow);
                    }
                    // The detail grid is rebound to the kept rows followed by the coupon rows.
                    Grid.DataSource = preNewData;                    


                    // The visible combination view gets the same treatment: its rows for this
                    // coupon are removed and the same new row objects are appended.
                    if (Pack.GridCombination != null && Pack.GridCombination.IsVisible)
                    {
                        IList disCountGridData = Pack.Grid.SaveData();
                        IList outComeNewData = new List<HashObject>();
                        //把grid里面的已有兑换券去掉
                        foreach (HashObject pitem in disCountGridData)
                        {
                            if (isUsed && pitem.GetValue("couponcode", "") == couponcode) continue;
                            outComeNewData.Add(pitem);
                        }
                        foreach (HashObject pitem in exNewData)
                        {
                            outComeNewData.Add(pitem);
                        }                      
                        Pack.Grid.DataSource = outComeNewData;
                    }

                    //多账户计算   
                    if (!isUsed)
                    {
                                               
                        // For a new exchange coupon, the viptotal already held by the account row
                        // with usercode "2191" and yhtype 2 is added to the coupon total. Only the
                        // first such row counts, because of the break.
                        foreach (IHashObject pitem in totalList)
                        {
                            if (pitem.GetValue("usercode", "") == "2191" && pitem.GetValue("yhtype", -1) == 2)
                            {
                                t_viptotal += pitem.GetValue("viptotal", 0.00M);
                                break;
                            }
                        }

                        // The account calculation runs only for a coupon not seen before, in mode
                        // 2. A repeated exchange coupon leaves the account list as cloned.
                        HandleMultAccount(ref totalList, couponcode, t_usercode, t_viptotal,2);                        
                    }
                   
                }
                //处理多账户
                Pack.MultAtype.Value = totalList;
             
            };
        }

        /// <summary>
        /// 会员账户余额查询后计算操作
        /// </summary>
        /// <param name="action"></param>
        protected virtual void LanvatoBalanceHandler(PageAction action)
        {
            action.AfterResult += (sender1, e1) =>
            {
                // The 'as' cast gives null for another action type, so reading ReturnData would
                // then throw NullReferenceException.
                IList retData = (action as CarpaClient.Lanvato.LanvatoBalanceAction).ReturnData;
                // The raw balance rows are kept in the LanvatoBalance hidden field for later use.
                Pack.Form.FindControl<HiddenField>("LanvatoBalance").Value = retData;
                decimal totalBalance = 0;              
                // The balance is the sum of ncompletetotal over the returned rows, with missing
                // values read as 0. Rows of 100 and 50.5 give 150.5; an empty list gives 0.
                foreach (var item in retData)
                {
                    totalBalance += (item as HashObject).GetValue("ncompletetotal", 0M);
                }
                // The label shows the display form while Value holds the ToTotal form of the same
                // sum.
                Pack.NCompleteTotal.Text = totalBalance.ToTotalDisplay();
                Pack.NCompleteTotal.Value = totalBalance.ToTotal();
            };
        }

        /// <summary>
        /// 单个商品，多号码
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        protected virtual Action<IHashObject, IList, bool> AfterGoodsNumberSelected(DataGrid grid, ColumnChangeEventArgs e)
        {
            // The closure captures e, so the callback always writes to the row that raised the
            // column change. It passes a fixed 0 in the position after the row index.
            Action<IHashObject, IList, bool> callback = (
                _rowData,GoodsNumberdataList,  isFillQty) =>
            {
                GoodsNumberRunner.AfterGoodsNumberSelected(this.Pack, grid, _rowData, GoodsNumberdataList, e.RowIndex, 0, isFillQty);
            };

            return callback;
        }

        /// <summary>
        /// 完成总额handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="grid"></param>
        /// <param name="gridData"></param>
        protected virtual Action<bool> ChangeCompleteTotalHandler(object sender, DataGrid grid, IList gridData)
        {
            // The returned callback takes the user's answer. On true, the new total is accepted
            // and the per-row completion values are cleared; on false, the earlier total is put
            // back.
            return _continue =>
            {
                if (_continue)
                {
                    for (int i = 0; i < gridData.Count; i++)
                    {
                        var dict = (IHashObject)gridData[i];
                        dict["completeqty"] = string.Empty;
                        // Only rows that already carry ncompletetotal have ncompletetotal and
                        // completetotal cleared; completeqty is cleared on every row.
                        if (dict.ContainsKey("ncompletetotal"))
                        {
                            dict["ncompletetotal"] = string.Empty;
                            dict["completetotal"] = string.Empty;
                        }
                        // Each cleared row is written back through ModifyRowData, so the grid
                        // keeps its copy of the row in line with the list.
                        grid.ModifyRowData(i, dict, true);
                    }
                    NumberEdit ne = (NumberEdit)sender;
                    // Convert.ToDecimal turns a null editor value into 0, so an empty editor
                    // spreads a total of 0.
                    ChangeCompleteTotal(Convert.ToDecimal(ne.Value));
                    // The accepted value is remembered so that a later decline can restore it.
                    this.nCompleteTotal = ne.Value;
                }
                else
                {
                    // On a decline, the editor goes back to the last accepted total, or to the
                    // field's initial value if no total has been accepted yet.
                    pack.NCompleteTotal.Value = this.nCompleteTotal;
                }
            };
        }
        /// <summary>
        /// A two-grid form of the handler above. It clears only completeqty in both grids before
        /// applying the new total.
        /// </summary>
        protected virtual Action<bool> ChangeCompleteTotalHandler(object sender, DataGrid gridIn, DataGrid gridOut, IList gridDataIn, IList gridDataOut)
        {
            return _continue =>
            {
                if (_continue)
                {
                    // The in grid and the out grid are cleared in turn, each through its own
                    // ModifyRowData.
                    for (int i = 0; i < gridDataIn.Count; i++)
                    {
                        var dict = (IHashObject)gridDataIn[i];
                        dict["completeqty"] = string.Empty;
                        gridIn.ModifyRowData(i, dict, true);
                    }
                    for (int i = 0; i < gridDataOut.Count; i++)
                    {
                        var dict = (IHashObject)gridDataOut[i];
                        dict["completeqty"] = string.Empty;
                        gridOut.ModifyRowData(i, dict, true);
                    }
                    NumberEdit ne = (NumberEdit)sender;
                    ChangeCompleteTotal(Convert.ToDecimal(ne.Value));
                    this.nCompleteTotal = ne.Value;
                }
                else
                {
                    pack.NCompleteTotal.Value = this.nCompleteTotal;
                }
            };
        }
        /// <summary>
        /// The same accept-or-restore flow for the invoice total. On acceptance it clears the
        /// invoice money and quantity fields on every row.
        /// </summary>
        protected virtual Action<bool> ChangeInvoiceTotalHandler(object sender, DataGrid grid, IList gridData)
        {
            return _continue =>
            {
                if (_continue)
                {
                    for (int i = 0; i < gridData.Count; i++)
                    {
                        var dict = (IHashObject)gridData[i];
                        dict["ninvoicemoney"] = string.Empty;
                        dict["invoicemoney"] = string.Empty;
                        dict["invoiceqty"] = string.Empty;
                        grid.ModifyRowData(i, dict, true);
                    }

                    NumberEdit ne = (NumberEdit)sender;
                    // ChangeInvoiceTotal spreads the accepted value after the rows are cleared, so
                    // the rows do not keep old invoice amounts alongside the new ones.
                    ChangeInvoiceTotal(Convert.ToDecimal(ne.Value));
                    this.nInvoiceTotal = ne.Value;
                }
                else
                {
                    // On a decline, the previous invoice total is put back into the editor.
                    pack.NInvoiceMoney.Value = this.nInvoiceTotal;
                }
            };
        }
        /// <summary>
        /// A two-grid form of the invoice handler; it clears the same three fields in both grids.
        /// </summary>
        protected virtual Action<bool> ChangeInvoiceTotalHandler(object sender, DataGrid gridIn, DataGrid gridOut, IList gridDataIn, IList gridDataOut)
        {
            return _continue =>
            {
                if (_continue)
                {
                    for (int i = 0; i < gridDataIn.Count; i++)
                    {
                        var dict = (IHashObject)gridDataIn[i];
                        dict["ninvoicemoney"] = string.Empty;
                        dict["invoicemoney"] = string.Empty;
                        dict["invoiceqty"] = string.Empty;
                        gridIn.ModifyRowData(i, dict, true);
                    }
                    for (int i = 0; i < gridDataOut.Count; i++)
                    {
                        var dict = (IHashObject)gridDataOut[i];
                        dict["ninvoicemoney"] = string.Empty;
                        dict["invoicemoney"] = string.Empty;
                        dict["invoiceqty"] = string.Empty;
                        gridOut.ModifyRowData(i, dict, true);
                    }

                    NumberEdit ne = (NumberEdit)sender;
                    ChangeInvoiceTotal(Convert.ToDecimal(ne.Value));
                    this.nInvoiceTotal = ne.Value;
                }
                else
                {
                    pack.NInvoiceMoney.Value = this.nInvoiceTotal;
                }
            };
        }
        //结算方式切换时，品项明细的准备金额和标准金额按输入完成总额时的方式设置；调用之前判断类型
        protected virtual Action<Carpa.Collections.IHashObject> ceCompanyBalanceAfterSelectedHandler(decimal totalMoney)
        {
            // With totalMoney 100 and rate 6.5, basistype 0 sets 650 and basistype 1 sets about
            // 15.38 before ToTotal. Any other basistype leaves CompleteTotal as it is, and a zero
            // rate with basistype 1 throws DivideByZeroException.
            return rowdata =>
            {
                decimal money = totalMoney;//金额
                decimal rate = Convert.ToDecimal(rowdata["rate"]);
                int type = Convert.ToInt16(rowdata["basistype"]);
                if (type == 0) pack.CompleteTotal.Value = (money * rate).ToTotal();
                if (type == 1) pack.CompleteTotal.Value = (money / rate).ToTotal();
            };
        }
        /// <summary>
        /// Works like the completion-total callback above but sets InvoiceMoney, with the same
        /// multiply or divide rule on basistype.
        /// </summary>
        protected virtual Action<Carpa.Collections.IHashObject> ceCompanyBalanceAfterSelectedInvoiceHandler(decimal totalMoney)
        {
            return rowdata =>
            {
                decimal money = totalMoney;//金额
                decimal rate = Convert.ToDecimal(rowdata["rate"]);
                int type = Convert.ToInt16(rowdata["basistype"]);
                if (type == 0) pack.InvoiceMoney.Value = (money * rate).ToTotal();
                if (type == 1) pack.InvoiceMoney.Value = (money / rate).ToTotal();
            };
        }
        //外币与本位币设置标准金额和准备金额的方式与输入完成总额一致 
        protected virtual Action<Carpa.Collections.IHashObject> TotalExchangeRateValueChangedHandler(decimal nmoney, decimal ninvoiceMoney)
        {
            return rowdata =>
            {
                decimal completeTotal = 0, invoiceTotal = 0;
                // The rate comes from the editor's text; Convert.ToDecimal throws FormatException
                // if that text is not a number.
                decimal exchangeRate = Convert.ToDecimal(pack.ExchangeRate.Text);
                int type = Convert.ToInt16(rowdata["basistype"]);
                // Both totals use the same exchange rate. A basistype other than 0 or 1 leaves
                // them at 0, so both fields are set to 0.
                switch (type)
                {
                    case 0:
                        completeTotal = (nmoney * exchangeRate);
                        invoiceTotal = (ninvoiceMoney * exchangeRate);
                         
                        break;

                    case 1:
                        completeTotal = (nmoney / exchangeRate);
                        invoiceTotal = (ninvoiceMoney / exchangeRate);
                        break;
                }
                pack.CompleteTotal.Value = completeTotal.ToTotal();
                pack.InvoiceMoney.Value = invoiceTotal.ToTotal();
            };
        }
    
        //第三方参照委托
        class Refers
        {
            /// <summary>
            /// Holds the values parsed from one row at a time. One instance is created per returned
            /// callback and reused across every row of every call, so each field is overwritten
            /// before use.
            /// </summary>
            public int type; public decimal rate;
            public decimal nInvoiceMoney; public decimal invoiceQty;
            public decimal nsaleprice; public decimal discount;
            public decimal tax;
        }
        protected virtual Action<Carpa.Collections.IHashObject> CompanyBalanceApplyTotalToGridRowHandler(DataGrid gridIn, DataGrid gridOut, IList gridDataIn, IList gridDataOut)
        {
            Refers refers = new Refers();
            // basistype and rate come from the chosen settlement row. A missing rate reads as 0,
            // so basistype 1 would then divide by zero.
            return rowdata =>
            {
                refers.type = Convert.ToInt16(rowdata["basistype"]);
                refers.rate = rowdata.GetValue("rate", 0M);
                for (int i = 0; i < gridDataIn.Count; i++)
                {
                    var dict = (IHashObject)gridDataIn[i];
                    // TryParse writes 0 when a field is missing or not a number, so an empty
                    // quantity, price or discount gives an amount of 0 instead of an error.
                    decimal.TryParse(dict.GetValue<string>("nsaleprice"), out refers.nsaleprice);
                    decimal.TryParse(dict.GetValue<string>("invoiceqty"), out refers.invoiceQty);
                    decimal.TryParse(dict.GetValue<string>("discount"), out refers.discount);
                    decimal.TryParse(dict.GetValue<string>("tax"), out refers.tax);
                    // Quantity 2, price 10, discount 0.9 and tax 13 give 2 × 10 × 0.9 × 1.13 =
                    // 20.34, with tax taken as a percentage.
                    dict["ninvoicemoney"] = refers.invoiceQty * refers.nsaleprice * refers.discount * (1 + refers.tax / 100);
                    
                    //解析ninvoicemoney 
                    decimal.TryParse(dict.GetValue<string>("ninvoicemoney"), out refers.nInvoiceMoney);
                   

                    // With 20.34 and rate 7, basistype 0 stores 142.38 and basistype 1 stores
                    // about 2.906. Any other basistype leaves invoicemoney unchanged.
                    switch (refers.type)
                    {
                        case 0:
                            dict["invoicemoney"] = refers.nInvoiceMoney * refers.rate;
                            break;
                        case 1:
                            dict["invoicemoney"] = refers.nInvoiceMoney / refers.rate;
                            break;
                    }
                    // Every in row is written back, whether or not its amount changed.
                    gridIn.ModifyRowData(i, dict, true);
                }
                // The out grid goes through the same steps with the same basistype and rate.
                for (int i = 0; i < gridDataOut.Count; i++)
                {
                    var dict = (IHashObject)gridDataOut[i];
                    decimal.TryParse(dict.GetValue<string>("nsaleprice"), out refers.nsaleprice);
                    decimal.TryParse(dict.GetValue<string>("invoiceqty"), out refers.invoiceQty);
                    decimal.TryParse(dict.GetValue<string>("discount"), out refers.discount);
                    decimal.TryParse(dict.GetValue<string>("tax"), out refers.tax);
                    dict["ninvoicemoney"] = refers.invoiceQty * refers.nsaleprice * refers.discount * (1 + refers.tax / 100);
                   
                    decimal.TryParse(dict.GetValue<string>("ninvoicemoney"), out refers.nInvoiceMoney);
                  
                    switch (refers.type)
                    {
                        case 0:
                            dict["invoicemoney"] = refers.nInvoiceMoney * refers.rate;
                            break;
                        case 1:
                            dict["invoicemoney"] = refers.nInvoiceMoney / refers.rate;
                            break;
                    }
                    gridOut.ModifyRowData(i, dict, true);
                }
            };
        }
        //第三方参照委托
        protected virtual Action<Carpa.Collections.IHashObject> CompanyBalanceApplyTotalToOneTypeGridRowHandler(DataGrid grid, IList gridData)
        {
            // The one-grid form of the rate callback. It uses the same shared Refers instance and
            // the same per-row formula.
            Refers refers = new Refers();
            return rowdata =>
            {
                refers.type = Convert.ToInt16(rowdata["basistype"]);
                refers.rate = rowdata.GetValue("rate", 0M);
           
                for (int i = 0; i < gridData.Count; i++)
                {
                    var dict = (IHashObject)gridData[i];
                    decimal.TryParse(dict.GetValue<string>("nsaleprice"), out refers.nsaleprice);
                    decimal.TryParse(dict.GetValue<string>("invoiceqty"), out refers.invoiceQty);
                    decimal.TryParse(dict.GetValue<string>("discount"), out refers.discount);
                    decimal.TryParse(dict.GetValue<string>("tax"), out refers.tax);
                    // The amount before the rate is quantity times price times discount, plus tax
                    // as a percentage; the rate is applied only in the switch below.
                    dict["ninvoicemoney"] = refers.invoiceQty * refers.nsaleprice * refers.discount * (1 + refers.tax / 100);
                    //解析ninvoicemoney 
                    decimal.TryParse(dict.GetValue<string>("ninvoicemoney"), out refers.nInvoiceMoney);
                    switch (refers.type)
                    {
                        case 0:
                            dict["invoicemoney"] = refers.nInvoiceMoney * refers.rate;
                            break;
                        case 1:
                            dict["invoicemoney"] = refers.nInvoiceMoney / refers.rate;
                            break;
                    }
                    // Each row is written back through ModifyRowData after invoicemoney is set.
                    grid.ModifyRowData(i, dict, true);
                }
            };
        }
        
    }
}

/*
 * Runs the header buttons and header change events of goods bill forms. Each action reads controls
 * and saved data from the GoodsBillUI held in Pack, calls client proxies or opens a modal page,
 * and writes the results back into the form, its hidden fields and its grids. Entering received
 * money rescales grid row totals in proportion. Entering a VIP card fills header fields and
 * reprices rows. Referencing an old bill merges the source bill into a clone of the current bill,
 * then rebinds it and reruns quantity and price calculation. Most branches depend on
 * Pack.BillType. Methods that call Service need the two-argument constructor, because the
 * single-argument one leaves Service null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaClient.Stock;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using CarpaClient.AC;
using CarpaClient.Vch.PriceRules;


namespace CarpaClient.Vch
{
    /// <summary>
    /// One instance is bound to one bill UI through Pack. Apart from Pack and Service, its only
    /// instance state is _needUpdateRIInfo, which VIP card handling reads and may change. Results
    /// leave this class either by direct assignment to controls or by assigning a modified list
    /// back to a grid's DataSource.
    /// </summary>
    public class ButtonClickRunner
    {
        /// <summary>
        /// The bill UI that every action reads from and writes to. Both constructors set it, and
        /// most methods dereference it and its controls without a null check.
        /// </summary>
        private GoodsBillUI Pack;
        /// <summary>
        /// Gates the repair-item and grid repricing steps after a VIP card is entered. It starts
        /// true. NeedUpdateRIInfo replaces it with the user's answer only for repair and balance
        /// bills, so for other bill types it keeps whatever value it last held.
        /// </summary>
        private bool _needUpdateRIInfo = true;

        /// <summary>
        /// Bill types whose referenced rows LoadOldBillSetNoCostLimit marks with "nocostlimit" when
        /// the user lacks the cost-price permission. The list is static and shared by all runners.
        /// </summary>
        private static IList<CarpaServer.Common.Proxy.BillType> noCostLimitCanotShowbill
            = new List<CarpaServer.Common.Proxy.BillType>()
            {CarpaServer.Common.Proxy.BillType.DbBill
             ,CarpaServer.Common.Proxy.BillType.ExchangeCh
             ,CarpaServer.Common.Proxy.BillType.CommissionSaleBill
             ,CarpaServer.Common.Proxy.BillType.TransverseOut
             ,CarpaServer.Common.Proxy.BillType.StockCensusCh
            };

        /// <summary>
        /// 后台Runner
        /// </summary>
        private IGoodsService Service;

        /// <summary>
        /// Produces a row's new ntotal on demand. SetDiscountTotal invokes it exactly once, before
        /// rounding and row recalculation. Lambdas passed in read captured locals at that moment,
        /// so they see the running values current at the call.
        /// </summary>
        private delegate decimal DiscountTotalFun();

        /// <summary>
        /// Use this constructor for any action that reaches the back-end service: bill code
        /// refresh, customer codes, repair-item pricing, and loading old bills.
        /// </summary>
        public ButtonClickRunner(IGoodsService Service, GoodsBillUI pack)
        {
            this.Pack = pack;
            this.Service = Service;
        }

        /// <summary>
        /// Leaves Service null. Only actions that never touch Service work correctly through this
        /// constructor.
        /// </summary>
        public ButtonClickRunner(GoodsBillUI pack)
        {
            this.Pack = pack;
        }

        /// <summary>  
        /// 双击单据表头对象弹出界面
        /// </summary>
        public void doShowHeadDetail()
        {

            // When a control is missing, the placeholder "nothingbtype" is sent instead of its
            // text or id, so the popup always receives a non-null string for these keys.
            string btype = (Pack.Btype == null) ? "nothingbtype" : Pack.Btype.Text;
            string btypeid = (Pack.Btype == null) ? "nothingbtype" : Pack.Btype.Value.ToString();
            // Dynamic-unit bills keep the deal unit id in DynamicBtype1 rather than in the Btype
            // control, so the id is replaced while the displayed text still comes from Btype.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.DynamicBtypeBill)
            {
                btypeid = Pack.DynamicBtype1.Value.ToString();
            }
            // Same placeholder rule as the deal unit. For dynamic-unit bills the settlement id is
            // taken from DynamicBtype2 a few lines below.
            string denominated = (Pack.Denominated == null) ? "nothingbtype" : Pack.Denominated.Text;
            string denominatedid = (Pack.Denominated == null) ? "nothingbtype" : Pack.Denominated.Value.ToString();
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.DynamicBtypeBill)
            {
                denominatedid = Pack.DynamicBtype2.Value.ToString();
            }
            //受理人
            string etype = (Pack.Employee == null) ? "noneetype" : Pack.Employee.Text;
            // A freshly created editor stands in for a missing stock control, so a bill without
            // that stock control passes the new editor's default text instead of throwing.
            string stockout = (Pack.stockOutEdit ?? new XWSelectorEdit()).Text;
            string stockin = (Pack.stockInEdit ?? new XWSelectorEdit()).Text;
            string stock = (Pack.stockEdit ?? new XWSelectorEdit()).Text;
            string ratype = (Pack.edRAType == null) ? "nothingbtype" : Pack.edRAType.Value.ToString();
           
            // Subsite is dereferenced without a null check, so this action needs a Subsite control
            // on the form.
            string stypeid = Pack.Subsite.Value.ToString();
            // The popup is created through the object factory, and its PageParams hash is filled
            // from the parameter object before the modal runs.
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(GridHeadBaseDetailAction));

            Params_doShowHeadDetail param = new Params_doShowHeadDetail();
            //表头
            param.btype = btype;
            param.denominated = denominated;
            param.etype = etype;
            param.stockout = stockout;
            param.stockin = stockin;
            param.stock = stock;
            // Tells the popup which stock layout the bill has. See FlagValue for the three codes.
            param.flag = FlagValue();
            param.ratype = ratype;
            param.stypeid = stypeid;
            param.billtype = Pack.BillTypeEdit.Value;
            param.btypeid = btypeid;
            param.denominatedid = denominatedid;
            // cid is set only when a currency control exists. Otherwise the field keeps its
            // default value when it is copied into the popup parameters.
            if (Pack.Currency != null) param.cid = Pack.Currency.Value;
            // Copies the mapper's public fields into the popup's parameter hash. This must run
            // before ExecuteModal, because the popup reads its parameters when it opens.
            param.FillHash(pageAction.PageParams);
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// Returns "1" when either the in-stock or the out-stock editor exists, so a two-warehouse
        /// layout wins even if a single stock editor is also present. It returns "2" for a single
        /// stock editor and "0" when no stock editor exists.
        /// </summary>
        private string FlagValue()
        {
            if (Pack.stockOutEdit != null || Pack.stockInEdit != null)
                return "1";
            else if (Pack.stockEdit != null)
                return "2";
            else
                return "0";
        }

        /// <summary>  
        /// 输入实收金额
        /// </summary>
        public void doInputGetMoney(CombinationPtypePriceCalRunner calc = null)
        {
            // Received-money entry is refused while the cost-price sale checkbox is checked. The
            // check runs before any total is computed.
            UIUtils.CheckError(Pack.costSaleCheck.IsChecked, "成本价销售不能使用实收金额");
            // temptotal is the current discounted total of the grid to rescale, and msgTotal is
            // the default shown in the prompt. For bill types that neither helper handles, both
            // stay 0, which leads doGridReCal to return at once.
            decimal temptotal = 0;
            decimal gridinDiscountTotal = 0;
            decimal msgTotal = 0;
            bool ifChangeBill = false;
            DataGrid grid = Pack.Grid;
            bool getTotalMoneyIsNull;
            // Fills the totals only for sale, combination sale and retail bills. Other types leave
            // the zeros untouched.
            billTypeCalculatelTotal(ref temptotal, ref msgTotal, grid, out getTotalMoneyIsNull);
            if (getTotalMoneyIsNull) return;
            // Handles exchange bills only. It passes grid by ref so that the rescale later works
            // on the out grid, and it sets ifChangeBill so the prompt default becomes the exchange
            // difference.
            SaleExchangeGetTotal(ref temptotal, ref gridinDiscountTotal, ref msgTotal, ref ifChangeBill, ref grid, out getTotalMoneyIsNull);
            if (getTotalMoneyIsNull) return;


            // The prompt starts at msgTotal with two decimals. All further work happens in the
            // callback, after the user answers.
            MessageBox.Prompt("输入实收金额：", msgTotal, 2, false,
                returnValue =>
                {
                    // A null answer means nothing was entered, and the bill stays untouched.
                    if (returnValue == null) return;
                    string msg = "请输入正确的金额！";
                    //处理为负的金额的情况
                    if (ifChangeBill)
                    {
                        // For exchange bills the entered amount is the difference, so adding the
                        // in-grid total gives the out-grid amount, which must not be negative.
                        // Example: entered -30 with an in-grid total of 50 gives 20 and is
                        // accepted, while -60 gives -10 and is rejected.
                        var totalLess = returnValue + gridinDiscountTotal;
                        UIUtils.CheckError(totalLess < 0 && totalLess != null, string.Format("{0}以保证出库折后金额为非负数!", msg));
                    }
                    else
                        UIUtils.CheckError(returnValue < 0 && returnValue != null, msg);
                    // 如何当前所输入的金额与刚才获取的录入初始金额相同，则不进行处理
                    if (Math.roundTo((decimal)returnValue, 2) == temptotal)
                    {
                        return;
                    }
                    //检查是否使用会员卡处理
                    if (Pack.VipCardNo != null && !string.IsNullOrEmpty(Convert.ToString(Pack.VipCardNo.Value))
                        && Pack.VipCardKl != null && !string.IsNullOrEmpty(Convert.ToString(Pack.VipCardKl.Value)))
                    {
                        if (!UIUtils.Confirm("该张单据采用了会员卡，使用抹零功能会使单据扣率和会员卡扣率不符！\n\n是否继续？"))
                            return;
                    }
                    //处理该张单据
                    if (ifChangeBill)
                    {
                        // The out grid moves by the same amount that the entered difference moved.
                        // Example: out total 200, current difference 150, entered 140 gives a new
                        // out total of 200 + (140 − 150) = 190.
                        doGridReCal(grid, temptotal, temptotal + (decimal)(Math.roundTo((decimal)returnValue, 2) - Convert.ToDecimal(Pack.TotalExMoney.Value)));
                        // The stored difference is updated after the grid rescale, so the line
                        // above still reads the old value.
                        Pack.TotalExMoney.Value = Math.roundTo((decimal)returnValue, 2);
                    }
                    else
                    {
                        //重新计算明细表中数字 (金额与折扣金额)的属性。
                        doGridReCal(grid, temptotal, Math.roundTo((decimal)returnValue, 2));
                    }
                    // Combination-style bills, and retail bills in combination style, also need
                    // their combination rows recalculated. This only happens when the caller
                    // supplied a calculator.
                    if ((Pack.BillType == CarpaServer.Common.Proxy.BillType.CombinationBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.CombinationSaleBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill
                        || (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill && Pack.chkCombinationStyle.IsChecked)) && calc != null)
                    {
                        calc.PtypeTaxTotalChangeAll();
                    }
                });
        }
        /// <summary>
        /// 获取换货单据的折后金额 用于设置录入实收金额中对话框的默认值
        /// </summary>
        /// <param name="temptotal"></param>
        /// <param name="gridinDiscountTotal"></param>
        /// <param name="msgTotal"></param>
        /// <param name="ifChangeBill"></param>
        /// <param name="grid"></param>
        /// <param name="getTotalMoneyIsNull"></param>
        private void SaleExchangeGetTotal(ref decimal temptotal, ref decimal gridinDiscountTotal, ref decimal msgTotal, ref bool ifChangeBill, ref DataGrid grid, out bool getTotalMoneyIsNull)
        {
            // Cleared first, because an out parameter must be assigned on every path, including
            // the early return for non-exchange bills.
            getTotalMoneyIsNull = false;
            // Every bill type except exchange bills returns here with all ref values unchanged.
            if (!(Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)) return;
            // Exchange bills rescale the out grid, so the caller's grid variable is replaced here.
            grid = Pack.GridOut;
            if (doGetTotalMoney(grid, 1) == null)
            {
                getTotalMoneyIsNull = true;
            }
            else
            {
                // The out-grid total, rounded to two places, is the base that doGridReCal scales
                // from.
                temptotal = Math.roundTo((decimal)doGetTotalMoney(grid, 1), 2);
                if (doGetTotalMoney(Pack.GridIn, 1) == null)
                {
                    getTotalMoneyIsNull = true;
                }
                else
                {
                    // The in-grid total is kept so the callback can check that the out amount
                    // stays non-negative.
                    gridinDiscountTotal = Math.roundTo((decimal)doGetTotalMoney(Pack.GridIn, 1), 2);
                    // The prompt starts from the stored exchange difference. An empty value counts
                    // as 0.
                    msgTotal = Pack.TotalExMoney.Value == null ? 0 : Convert.ToDecimal(Pack.TotalExMoney.Value);
                    ifChangeBill = true;
                }
            }
        }
        /// <summary>
        /// 获取各类销售单据的折后金额 用于设置录入实收金额中对话框的默认值
        /// </summary>
        /// <param name="temptotal"></param>
        /// <param name="msgTotal"></param>
        /// <param name="grid"></param>
        /// <param name="getTotalMoneyIsNull"></param>
        private void billTypeCalculatelTotal(ref decimal temptotal, ref decimal msgTotal, DataGrid grid, out bool getTotalMoneyIsNull)
        {
            // Assigned before the type check so the out parameter is set on the early-return path
            // too.
            getTotalMoneyIsNull = false;
            // Only sale, combination sale and retail bills take their proposed total from the main
            // grid here. Exchange bills are handled by SaleExchangeGetTotal.
            if (!(
                Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleBill ||
                Pack.BillType == CarpaServer.Common.Proxy.BillType.CombinationSaleBill ||
                Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill)) return;
            if (doGetTotalMoney(grid, 1) == null)
            {
                getTotalMoneyIsNull = true;
            }
            else
            {
                // Rounded to two places so that it can be compared with the rounded user input in
                // the prompt callback.
                temptotal = Math.roundTo((decimal)doGetTotalMoney(grid, 1), 2);
                msgTotal = temptotal;
            }
        }

        /// <summary>
        /// 重新计算明细表中数字 (金额与折扣金额)的属性。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="oldtotal">
        /// 更改前的金额
        /// </param>
        /// <param name="newtotal">
        /// 输入实收金额
        /// </param>
        private void doGridReCal(DataGrid grid, decimal oldtotal, decimal newtotal)
        {
            // Spreads newtotal over the qualifying rows in proportion to their current ntotal, and
            // gives the last qualifying row the remainder so the rows add up exactly. Example:
            // rows 100 and 200, old 300, new 290. The first row gets 100*290/300, rounded to
            // 96.67, and the second gets 290 − 96.67 = 193.33.
            int index = -1;
            // 如果当前金额为0时直接返回
            if (oldtotal == 0) return;
            // 明细表所对应的总金额
            decimal currtotal = 0;
            // Works on the saved row objects, changes them in place, and rebinds the same list at
            // the end.
            IList details = grid.SaveData();
            // GetRowsCount returns the zero-based index of the last qualifying row, or -1 when no
            // row qualifies, and in that case nothing is changed.
            int yylsCnt = GetRowsCount(details);
            if (yylsCnt == -1) return;
            for (int i = 0; i < details.Count; i++)
            {
                if (details[i] == null) continue;
                Carpa.Collections.IHashObject data = (Carpa.Collections.IHashObject)details[i];
                // Rows without a goods id, with an empty or zero amount, or carrying a coupon code
                // are left out of both the scaling and the running total.
                if (string.IsNullOrEmpty(data.GetValue<string>("typeid")) || AppUtils.IsNullOrZero(data.GetValue<decimal?>("ntotal")) || !string.IsNullOrEmpty(data.GetValue<string>("couponcode", ""))) continue;
                // index counts qualifying rows from 0, so it meets yylsCnt at the last qualifying
                // row.
                index++;
                // The last row takes newtotal minus the sum already assigned, which absorbs the
                // rounding of the earlier rows.
                if (index == yylsCnt) SetDiscountTotal(data, () => (newtotal - currtotal));
                else
                {
                    // The proportional share uses the row's amount before it is overwritten. The
                    // lambda runs inside SetDiscountTotal before the assignment.
                    SetDiscountTotal(data, () => data.GetValue<decimal>("ntotal") * newtotal / oldtotal);
                    // This reads the row after SetDiscountTotal rounded it, so currtotal adds up
                    // the amounts actually stored, and the remainder row keeps the sum exact.
                    currtotal = currtotal + data.GetValue<decimal>("ntotal");
                }
            }

            // Rebinding the edited list makes the grid show the new amounts and recalculated
            // fields.
            grid.DataSource = details;
        }


        /// <summary>
        /// 设置折后金额并重新计算相关联合量
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fun"></param>
        private void SetDiscountTotal(Carpa.Collections.IHashObject data, DiscountTotalFun fun)
        {

            // The delegate is evaluated here, once, and its result is then rounded to two places
            // in the row.
            data["ntotal"] = fun();
            Math._round(data, "ntotal", 2);
            //单据金额 重算

            calRowData(data);
        }

        /// <summary>
        /// 单据重算时统计除未填商品行外的有效的商品的数量
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        private int GetRowsCount(IList details)
        {
            // Starts at -1, so the result is the number of qualifying rows minus one. For example,
            // three qualifying rows return 2, and an empty or all-blank list returns -1.
            int index = -1;
            for (int i = 0; i < details.Count; i++)
            {
                if (details[i] == null) continue;
                Carpa.Collections.IHashObject data = (Carpa.Collections.IHashObject)details[i];
                // A row qualifies when it has a goods id, a non-zero discounttotal and no coupon
                // code.
                if (!string.IsNullOrEmpty(data.GetValue<string>("typeid")) && !AppUtils.IsNullOrZero(data.GetValue<decimal?>("discounttotal")) && string.IsNullOrEmpty(data.GetValue<string>("couponcode", "")))
                {
                    index++;// 计算对有效行数进行计数
                }
            }
            return index;
        }
        private void calRowData(Carpa.Collections.IHashObject data)
        {
            // A new runner is created for each row. It is bound to Pack and recalculates from the
            // changed ntotal.
            GridCalcRunnerNew calcRunner = new GridCalcRunnerNew(Pack);
            calcRunner.NTotalChange(data);
        }
        /// <summary>
        /// 获取明细表的折后金额合计
        /// </summary>
        /// <returns></returns>
        public static decimal? doGetTotalMoney(DataGrid grid, int flag = 0)
        {
            // Flag 0 trusts the grid's footer sum of the ntotal column. Flag 1 rebuilds the sum
            // from the saved rows. Any other flag returns 0.
            if (flag == 0)
            {
                var col = grid.FindColumn("ntotal");
                return col.SummaryValue;
            }
            else if (flag == 1)
            {
                // Starts at 0 rather than null, so with flag 1 an empty grid totals 0.
                decimal? total = 0;

                IList details = grid.SaveData();

                foreach (Carpa.Collections.IHashObject data in details)
                {
                    // Empty rows and rows without a goods id are skipped. Rows with a coupon code
                    // are excluded from the sum as well. Example: rows 100, coupon row 20 and 30
                    // give 130.
                    if (data == null || string.IsNullOrEmpty(data.GetValue<string>("typeid", ""))) continue;
                    if (string.IsNullOrEmpty(data.GetValue<string>("couponcode", "")))
                        total += data.GetValue<decimal>("ntotal", 0);
                }
                return total;
            }
            else
                return 0;
        }

        /// <summary>  
        /// 重新获取单据编号
        /// </summary>
        /// <param name="value">触发值</param>
        public void doGetNewBillCode(string value)
        {
            // The value only signals that a change happened. An empty trigger does nothing, and
            // any non-empty text, such as "GET", requests a new code.
            if (string.IsNullOrEmpty(value)) return;
            // The first SaveData argument is true here, unlike the date variant below. The clone
            // is what gets sent to the service.
            var bill = Pack.Form.SaveData(true).Clone();
            // The reply arrives in a callback. An empty billcode in the reply leaves the current
            // code in place.
            this.Service.ChangeEtypeKtypeGetNewBillCode(bill, (result) =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                // Writing to the BillCode control is what updates the form. The clone is not
                // rebound.
                Pack.BillCode.Value = result["billcode"];
            });
        }


        /// <summary>  
        /// 修改单据日期时获取重算单据号
        /// </summary>
        /// <param name="value">触发值</param>
        public void doChangeBillDateGetNewBillCode(string value)
        {
            // Same flow as doGetNewBillCode, but it saves the form with the second SaveData
            // argument set and calls the date-specific service method.
            if (string.IsNullOrEmpty(value)) return;
            var bill = Pack.Form.SaveData(false, true).Clone();
            this.Service.ChangeBillDateGetNewBillCode(bill, (result) =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                // Only a non-empty code from the service replaces the displayed bill code.
                Pack.BillCode.Value = result["billcode"];
            });
        }
        /// <summary>
        /// 调整往来单位 刷新符合的表头字段
        /// </summary>
        /// <param name="value"></param>
        public void doBtypeChange(string value)
        {
            // Passes an empty selector name, so the employee, department and subsite refresh from
            // the unit is skipped and only the other header updates run.
            doBtypeChange(value, "");
        }

        /// <summary>
        /// 调整往来单位 刷新符合的表头字段
        /// </summary>
        /// <param name="value"></param>
        /// <param name="selectorName"></param>
        public void doBtypeChange(string value, string selectorName)
        {
            // A clone of the form data is edited and then rebound as the new data source, so the
            // refreshed values reach every bound control together.
            Carpa.Collections.IHashObject dataSource = Pack.Form.SaveData().Clone();
            // 为刷新的表头赋值
            dataSource["atypeid1name"] = Pack.Atypeid1CanSelect.Text;
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.InDepository ||
                Pack.BillType == CarpaServer.Common.Proxy.BillType.FdBillCh)
            {
                // Only these two bill types carry the second account selector.
                dataSource["atypeid2name"] = Pack.Atypeid2CanSelect.Text;
            }
            if (this.Pack.VipCardNote != null) dataSource["vipcardnote"] = this.Pack.VipCardNote.Text;//会员卡信息
            // A missing coupon label reads as the default text of a new label.
            dataSource["couponnote"] = (this.Pack.Form.FindControl<TextLabel>("CouponNote") ?? new TextLabel()).Text;//优惠券信息
            //往来单位期初应收项
            if (dataSource.ContainsKey("araptotal") && Pack.araptotal != null)
            {
                // With no unit entered, the opening receivable is reset to "0". Otherwise the
                // value shown in the control is kept, and the control is then set from the clone
                // so both agree.
                dataSource["araptotal"] = (Pack.Btype.Text.Trim() == "" ? "0" : Pack.araptotal.Text);
                Pack.araptotal.Text = dataSource["araptotal"].ToString();
            }
            //往来单位期初预付项
            if (dataSource.ContainsKey("ysyftotal") && Pack.ysyftotal != null)
            {
                // Same rule for the opening prepayment field.
                dataSource["ysyftotal"] = (Pack.Btype.Text.Trim() == "" ? "0" : Pack.ysyftotal.Text);
                Pack.ysyftotal.Text = dataSource.GetValue<string>("ysyftotal", string.Empty);
            }

            #region 刷新往来单位联系人 联系电话 以及联系地址
            Galbenia.Windows.Controls.Form form = Pack.Form;

            XWSelectorEdit xwcombEmployee = form.FindControl<XWSelectorEdit>("Employee");

            XWSelectorEdit xwcombDepartMent = form.FindControl<XWSelectorEdit>("Department");

            XWSelectorEdit xwcombSubSite = form.FindControl<XWSelectorEdit>("Subsite");
            // Bill types whose link address, contact and phone are refreshed from the deal unit on
            // every unit change.
            int[] needRefreshBillType = { (int)CarpaServer.Common.Proxy.BillType.SaleBill, (int)CarpaServer.Common.Proxy.BillType.ExchangeBill,
                                          (int)CarpaServer.Common.Proxy.BillType.PrimaryIncome, (int)CarpaServer.Common.Proxy.BillType.PrimaryPay,
                                          (int)CarpaServer.Common.Proxy.BillType.DbBill,
                (int)CarpaServer.Common.Proxy.BillType.ExchangeCh,
                (int)CarpaServer.Common.Proxy.BillType.TransverseOut,(int)CarpaServer.Common.Proxy.BillType.PriceAdjustBill,
                (int)CarpaServer.Common.Proxy.BillType.SalesOrder,
                (int)CarpaServer.Common.Proxy.BillType.OrderCh,
                (int)CarpaServer.Common.Proxy.BillType.SaleCorrectBill,
                (int)CarpaServer.Common.Proxy.BillType.DeliveryQuotation,
                (int)CarpaServer.Common.Proxy.BillType.FdBill,
                (int)CarpaServer.Common.Proxy.BillType.StockCensusCh,
                (int)CarpaServer.Common.Proxy.BillType.MDOrderBill,
                (int)CarpaServer.Common.Proxy.BillType.CombinationSaleBill
                                        };
            bool isRefersh = false;
            foreach (int billType in needRefreshBillType)
            {
                if (billType == (int)Pack.BillType)
                {
                    isRefersh = true;
                    break;
                }
            }
            if (isRefersh)
            {
                // A synchronous proxy call with the unit id from the saved data, made on every
                // refresh.
                IHashObject btypeInfo = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetBtypeInfo(dataSource.GetValue<string>("dealbtypeid"));
                dataSource["linkaddr"] = btypeInfo.GetValue<string>("telandaddress");
                dataSource["linkman"] = btypeInfo.GetValue<string>("fullname");
                // Picks the first non-empty phone among tel1, tel2 and tel3. If all are empty it
                // stores "".
                dataSource["linktel"] =
                    (btypeInfo.GetValue<string>("tel1", "") != "" ? btypeInfo.GetValue<string>("tel1", "") :
                        (btypeInfo.GetValue<string>("tel2", "") != "" ? btypeInfo.GetValue<string>("tel2", "") :
                            (btypeInfo.GetValue<string>("tel3", "") != "" ? btypeInfo.GetValue<string>("tel3", "") : "")));
                // Rebinding here already shows the new contact fields. The employee block below
                // may rebind again with more values.
                form.DataSource = dataSource;
            }
            #endregion

            //销售员是否被设置为禁用属性，禁用时该功能用不了
            if (!new CarpaServer.Vch.Proxy.BillPublicServiceProxy().IsEmployeeDisable(value))
            {
                // Only a change that comes from the selector named "Btype" pulls the employee
                // linked to the unit.
                if (!string.IsNullOrWhiteSpace(selectorName) && selectorName == "Btype")
                {
                    IHashObject employee = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetEmployeeInfo(value, UserInfo.UserID);
                    if (employee != null)
                    {
                        var etypeid = employee.GetValue<string>("etypeid", "");
                        var efullname = employee.GetValue<string>("efullname", "");
                        var eusercode = employee.GetValue<string>("eusercode", "");

                        var dtypeid = employee.GetValue<string>("dtypeid", "");
                        var dfullname = employee.GetValue<string>("dfullname", "");

                        var stypeid = employee.GetValue<string>("stypeid", "");
                        var sfullname = employee.GetValue<string>("sfullname", "");
                        // The unit's employee is used only when both its id and its name are
                        // present.
                        if (etypeid != "" && efullname != "")
                        {
                            string oldSubsiteValue = System.Convert.ToString(xwcombSubSite.Value);
                            bool EmployeeNeedChange = false;
                            bool SubsiteNeedChange = false;
                            bool DepartmentNeedChange = false;
                            // The employee is overwritten when bill employee editing is off, or
                            // for the user id shown, and in both cases only if the unit-driven
                            // refresh option is on or the employee box is empty.
                            if ((!UserConfig.BillEditEmployee && (UserConfig.Forbtyperefreshetype || xwcombEmployee.Text == ""))
                                || (UserInfo.UserID == "00001" && (UserConfig.Forbtyperefreshetype || xwcombEmployee.Text == "")))
                            {
                                xwcombEmployee.IsTabStop = false;
                                xwcombEmployee.Value = etypeid;
                                xwcombEmployee.Text = efullname;
                                // The change event fires immediately, before the clone is rebound.
                                xwcombEmployee.RaiseChange();
                                dataSource["etypeid"] = etypeid;
                                dataSource["efullname"] = efullname;
                                dataSource["eusercode"] = eusercode;
                                EmployeeNeedChange = true;
                            }

                            // The subsite is filled from the employee only when the box is empty
                            // and the id differs from the current one. An occupied subsite is
                            // never replaced.
                            if (stypeid != "" && sfullname != "" && oldSubsiteValue != stypeid)
                            {
                                if (xwcombSubSite.Value.ToString() == "")
                                {
                                    xwcombSubSite.Value = stypeid;
                                    xwcombSubSite.Text = sfullname;
                                    dataSource["stypeid"] = stypeid;
                                    dataSource["sfullname"] = sfullname;
                                    SubsiteNeedChange = true;
                                }
                            }

                            // The department follows only when the employee was actually replaced.
                            if (dtypeid != "" && dfullname != "" && EmployeeNeedChange)
                            {
                                //对不符合的经手人所部门也进行清空
                                if (!new CarpaServer.Vch.Proxy.BillPublicServiceProxy().IsEmployeeOper(dtypeid, UserInfo.UserID)
                                    || new CarpaServer.Vch.Proxy.BillPublicServiceProxy().IsDepartmentDisable(dtypeid))
                                {
                                    dtypeid = "";
                                    dfullname = "";
                                }
                                xwcombDepartMent.Value = dtypeid;
                                xwcombDepartMent.Text = dfullname;
                                dataSource["dtypeid"] = dtypeid;
                                dataSource["dfullname"] = dfullname;
                                xwcombDepartMent.RaiseChange();
                            }
                            // Rebinding before the remaining change events lets their handlers
                            // read the updated clone.
                            form.DataSource = dataSource;
                            // A subsite change takes precedence. If the subsite did not change but
                            // the employee did, the employee and department change events are
                            // raised again after the rebind.
                            if (SubsiteNeedChange) xwcombSubSite.RaiseChange();
                            if (!SubsiteNeedChange && EmployeeNeedChange)
                            {
                                DepartmentNeedChange = true;
                                xwcombEmployee.RaiseChange();
                            }
                            if (DepartmentNeedChange)
                            {
                                xwcombDepartMent.RaiseChange();
                            }
                        }
                    }
                }

            }

            // In multi-code mode, rows of each present grid get customer codes looked up for the
            // current deal unit. An empty trigger value skips this.
            if (Pack.IfMultiCode != null && Convert.ToBoolean(Pack.IfMultiCode.Value) && !string.IsNullOrEmpty(value))
            {
                DataGrid[] grids = { Pack.Grid, Pack.GridIn, Pack.GridOut };
                foreach (DataGrid grid in grids)
                {
                    if (grid == null) continue;
                    // Each grid's rows sit in the clone under that grid's DataField key.
                    IList list = (IList)dataSource[grid.DataField];
                    if (list != null && list.Count > 0)
                    {
                        // The service returns replacement rows, which are stored in the clone and
                        // bound to the grid.
                        IList items = this.Service.GetCustomerCode(dataSource.GetValue<string>("dealbtypeid"), list);
                        dataSource[grid.DataField] = items;
                        grid.DataSource = (items);
                    }
                }
            }
        }

        /// <summary>
        /// 录入会员卡事件
        /// </summary>
        /// <param name="changeModify">单据修改状态回调</param>
        /// <param name="PriceHandler">价格处理对象</param>
        public void doVipCardInput(ChangeModify changeModify, PriceHandler PriceHandler = null)
        {
            //查看状态下不能录入会员卡
            HiddenField lblReadOnly = Pack.Form.FindControl<HiddenField>("hdnGridReadOnly");
            // Grids marked read-only with "1" ignore card entry.
            if (!AppUtils.ObjIsNullOrEmpty(lblReadOnly) && lblReadOnly.Value.ToString() == "1")
                return;
            // This local shadows the static UserConfig class inside this method, so the reads
            // below come from the form's hidden configuration hash.
            Carpa.Collections.IHashObject UserConfig = Pack.Form.FindControl<HiddenField>("UserConfig").Value as Carpa.Collections.HashObject;
            // Card entry is allowed for the listed bill types, or for other types when the
            // configured gridtype is "2" or "4".
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.RetalSell && Pack.BillType != CarpaServer.Common.Proxy.BillType.StockQueryBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.MDPtypeQuery && Pack.BillType != CarpaServer.Common.Proxy.BillType.RetailBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.RepairBill && Pack.BillType != CarpaServer.Common.Proxy.BillType.BalanceBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.OverflowBill
                && UserConfig.GetValue<string>("gridtype", "") != "2" && UserConfig.GetValue<string>("gridtype", "") != "4")
                return;
            IHashObject parameters = new HashObject();
            parameters["billdate"] = Pack.Form.FindControl<DateEdit>("BillDate").Value;
            parameters["billtype"] = Pack.Form.FindControl<HiddenField>("BillType").Value;
            // A bill date is required, because the card popup receives it as a parameter.
            if (UIUtils.CheckAlert(parameters["billdate"] == null, "请先输入单据日期才能录入会员卡！"))
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.VipCardInputAction));
            //增加会员卡号输入界面的回调
            Galbenia.Windows.Controls.Form vipForm = action.Form;
            //列表页面中可以传递参数值
            action.PageParams = parameters;
            action.ExecuteModal();//执行会员卡录入界面

            // The Ok handler continues the work. It defers through the dispatcher and reads the
            // card data that the popup left in its PageParams.
            vipForm.Ok += (senderVip, eVip) =>
                            {
                                //界面显示后的延时处理线程
                                Pack.Form.Dispatcher.BeginInvoke(() =>
                                {
                                    IHashObject vipcardinfo = (Carpa.Collections.IHashObject)action.PageParams["vipcardinfo"];

                                    // For retail bills, or whenever the popup returned a unit, the
                                    // card's unit must match the settlement unit.
                                    // BalanceBillCheckBtype reports a mismatch only for balance
                                    // bills.
                                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill ||
                                        action.PageParams.GetValue<string>("btypeid", "") != "")
                                    {
                                        if (UIUtils.CheckAlert(BalanceBillCheckBtype(vipcardinfo), "会员卡对应的往来单位与结算的不相符，请确认！")) return;
                                    }
                                    afterVipCardSelected(vipcardinfo, changeModify, PriceHandler);
                                });
                            };
        }

        public void afterVipCardSelected(IHashObject vipinfo, ChangeModify changeModify, PriceHandler PriceHandler = null)
        {

            // When the numeric bill type is in this list, the card number and card type id are
            // written straight to their hidden fields before any other processing.
            if (AppUtils.CheckExists(Convert.ToString((int)(Pack.BillType)),
                "45,305,215,11,6,160,140,142,141,402,403,12,46,300"))
            {
                Pack.Form.FindControl<HiddenField>("VipCardNo").Value = vipinfo.GetValue<string>("vipcardcode");
                Pack.Form.FindControl<HiddenField>("vipcardtypeid").Value = vipinfo.GetValue<string>("vipcardtypeid");
            }

            //验证余额不足提醒和积分兑换提醒
            CheckVipMoney(vipinfo);
            // The flag is set only for the duration of doVipDeal and cleared right after it
            // returns.
            Pack.IsTriggerControlChange = true;
            this.doVipDeal(vipinfo, changeModify, PriceHandler);
            Pack.IsTriggerControlChange = false;
            // Refreshes the display of custom fields after the card has changed header values.
            CostomFieldUtils.UpdataDisplayData(Pack.Form);
        }

        private void CheckVipMoney(IHashObject vipcardinfo)
        {
            // Alerts are limited to sale-side and retail-side bill types.
            if (
                Pack.BillType != CarpaServer.Common.Proxy.BillType.RetailBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.SaleBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.CombinationSaleBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.WithdrawalBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.SaleReturnBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.MDBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.OverflowBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.RetalSell
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.StockQueryBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.MDPtypeQuery
                ) return;
            // vipoverage equal to 1 turns on the low-balance alert for the card.
            int vipoverage = vipcardinfo.GetValue<int>("vipoverage");
            decimal viplowernumber = vipcardinfo.GetValue<decimal>("viplowernumber");
            decimal czmoney = vipcardinfo.GetValue<decimal>("czyemoney");
            string msg = string.Empty;
            bool isScoreHint = true;

            // The low-balance alert needs a stored-value card ("1"), the alert switch on, and a
            // balance below the threshold. The three query-style bill types are excluded. Example:
            // a balance of 20 against a threshold of 50 alerts.
            if (vipcardinfo["iscz"].ToString() == "1" && vipoverage == 1 && czmoney < viplowernumber
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.RetalSell && Pack.BillType != CarpaServer.Common.Proxy.BillType.StockQueryBill && Pack.BillType != CarpaServer.Common.Proxy.BillType.MDPtypeQuery)
            {
                msg = string.Format("会员卡({0})储值余额{1}元低于{2}元，请及时充值！", vipcardinfo["vipcardcode"], czmoney.ToTotalDisplay(), viplowernumber.ToTotalDisplay());
                // When the points threshold is also met, the points hint is appended to the same
                // box and isScoreHint is cleared, so it is not shown a second time below.
                if (UserConfig.VipJfChangeHip && UserConfig.VipJfChangeNumber <= vipcardinfo.GetValue<decimal>("endcent", 0))
                {
                    string jfHint = "会员卡（" + vipcardinfo.GetValue<string>("vipcardcode") + "）目前累计积分是：" + Math.roundTo(vipcardinfo.GetValue<decimal>("endcent"), 0) + "，已满足积分兑换条件，请提醒客户！";
                    msg = msg + "\n" + jfHint;
                    isScoreHint = false;
                }
                MessageBox.Show(msg);
            }
            // Shows the points hint on its own when it was not already combined. Example: 1200
            // points against a configured 1000 meets the threshold.
            if (isScoreHint && UserConfig.VipJfChangeHip && UserConfig.VipJfChangeNumber <= vipcardinfo.GetValue<decimal>("endcent", 0))
            {
                string jfHint = "会员卡（" + vipcardinfo.GetValue<string>("vipcardcode") + "）目前累计积分是：" + Math.roundTo(vipcardinfo.GetValue<decimal>("endcent"), 0) + "，已满足积分兑换条件，请提醒客户！";
                MessageBox.Show(jfHint);
            }
        }


        //增加往来单位是否一致的校验
        private bool BalanceBillCheckBtype(IHashObject vipcardinfo)
        {
            // Any bill other than a balance bill passes the check with false.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.BalanceBill) return false;
            string btypeid = Pack.Btype.Value.ToString();
            // Returns true, meaning a mismatch, when the bill's deal unit id differs from the
            // card's btypeid.
            if (btypeid.Equals(vipcardinfo.GetValue<string>("btypeid"))) return false;
            else return true;
        }

        /// <summary>
        /// 录入会员卡信息后的刷新界面动作
        /// </summary>
        /// <param name="vipcardinfo">返回的会员卡信息</param>
        /// <param name="changeModify">单据修改状态回调</param>
        /// <param name="PriceHandler">价格处理对象</param>
        private void doVipDeal(IHashObject vipcardinfo, ChangeModify changeModify, PriceHandler PriceHandler = null)
        {
            string retMessage = string.Empty;

            // For repair and balance bills this asks the user first. The answer decides whether
            // the repair-item and grid repricing steps below run.
            NeedUpdateRIInfo();

            // These helpers run in this order before the header fields are read. Each one guards
            // itself on the presence of its control.
            VipCardInfoSetValue(vipcardinfo);

            RIDiscountSetValue();

            edRATypeSetValue(vipcardinfo);

            BtypeSetValue(vipcardinfo);

            // The card note falls back to a detached label. The card number and card discount
            // hidden fields have no fallback and must exist on the form.
            LabelBase vipCardNote = Pack.Form.FindControl("VipCardNote") as LabelBase ?? new Label(); HiddenField vipCardNo = Pack.Form.FindControl("VipCardNo") as HiddenField; HiddenField vipCardKl = Pack.Form.FindControl("VipCardKl") as HiddenField; NumberEdit TotalInmoney = Pack.Form.FindControl("TotalInmoney") as NumberEdit;
            NumberEdit Retail = Pack.Form.FindControl("Retail") as NumberEdit;

            HiddenField multiatype = Pack.Form.FindControl("MultAtype") as HiddenField;


            // A missing account selector is replaced by a detached editor, so writes to it below
            // do not throw.
            XWSelectorEdit Atype = (Pack.Form.FindControl("Atype") ?? new XWSelectorEdit()) as XWSelectorEdit;
            XWSelectorEdit Btype = Pack.Form.FindControl("Btype") as XWSelectorEdit;
            XWSelectorEdit Denominated = Pack.Form.FindControl("Denominated") as XWSelectorEdit;
            XWSelectorEdit Employee = Pack.Form.FindControl("Employee") as XWSelectorEdit;
            DateLimitEdit AlertDay = Pack.Form.FindControl("AlertDay") as DateLimitEdit;
            NumberEdit Discount = Pack.Form.FindControl("Discount") as NumberEdit;
            XWSelectorEdit Department = Pack.Form.FindControl("Department") as XWSelectorEdit;
            DropDownEdit PriceType = Pack.Form.FindControl("PriceType") as DropDownEdit;
            XWSelectorEdit Subsite = Pack.Form.FindControl("Subsite") as XWSelectorEdit;
            DropDownEdit Currency = (DropDownEdit)Pack.Form.FindControl("Currency");

            // The currency is frozen once a card has been processed, even if the card returns an
            // error message.
            if (Currency != null)
            {
                Currency.IsEnabled = false;
            }

            // A "msg" key means the card was not accepted, so the card fields are cleared and
            // nothing else changes.
            if (vipcardinfo.ContainsKey("msg"))
            {
                vipCardNo.Value = null;
                vipCardKl.Value = null;
                vipCardNote.Text = null;
            }
            else
            {
                // Marks the bill as modified through the caller's callback.
                changeModify(true);
                //填充会员卡号和折扣类型
                vipCardNo.Value = vipcardinfo["vipcardcode"];
                // The card's internal id is kept in the Tag, next to the card code in Value.
                vipCardNo.Tag = vipcardinfo["vipcardid"];
                vipCardKl.Value = vipcardinfo["discounttype"];
                IHashObject headData = (IHashObject)Pack.Form.DataSource;

                // Stored-value cards ("1") show their balance in the note and may set the
                // settlement account. Other cards may clear an account left by a stored-value
                // card.
                if (vipcardinfo["iscz"].ToString() == "1")
                {
                    vipCardNote.Text = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，储值余额：{4}，积分余额：{5}，卡类型：{6}",
                        vipcardinfo["vipcardcode"], vipcardinfo.GetValue<string>("bfullname", ""), vipcardinfo.GetValue<string>("bname", ""), DiscountTypeTip(vipcardinfo),
                        vipcardinfo.GetValue<decimal>("czyemoney").ToString("N" + DigitConfig.GetRountDigit(DigitType.Total)),
                        vipcardinfo.GetValue<int>("endcent"), vipcardinfo.GetValue<string>("typename", "未知"));
                    retMessage = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，储值余额：{4}，积分余额：{5}，卡类型：{6}",
                        vipcardinfo["vipcardcode"], vipcardinfo.GetValue<string>("bfullname", ""), vipcardinfo.GetValue<string>("bname", ""), DiscountTypeTip(vipcardinfo),
                        vipcardinfo.GetValue<decimal>("czyemoney").ToString("N" + DigitConfig.GetRountDigit(DigitType.Total)),
                        vipcardinfo.GetValue<int>("endcent"), vipcardinfo.GetValue<string>("typename", "未知"));
                    //如果是储值卡，结算账户未填时设置为会员储值
                    if (Atype != null && this.Pack.BillType != CarpaServer.Common.Proxy.BillType.CombinationBill && this.Pack.BillType != CarpaServer.Common.Proxy.BillType.MDRetailBill)
                    {
                        // The account is replaced only when it is empty or the received amount is
                        // empty, so an account the user already filled is left alone.
                        if (Atype.Value == null || Atype.Value.ToString() == "" || TotalInmoney == null || TotalInmoney.Value == null || TotalInmoney.Value.ToString() == "")
                        {
                            // The value 34 is stored together with the fixed display text, both in
                            // the control and in the header data.
                            Atype.Value = 34;
                            Atype.Text = "『会员储值』";
                            Atype.IsReadOnly = false;
                            headData["nid"] = 34;
                            headData["afullname"] = "『会员储值』";
                        }
                    }
                    if (TotalInmoney != null)
                    {
                        // The received-amount box follows the account box's read-only state.
                        TotalInmoney.IsReadOnly = Atype == null ? false : Atype.IsReadOnly;

                        TotalInmoney.IsEnabled = true;
                        if (Retail != null)
                            Retail.Value = "";
                        // Retail bills recompute through their action. Other bills raise the box's
                        // change event.
                        if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill) (Pack.Form.Action as RetailBillAction).TotalInmoneyChanged(false, true);
                        else TotalInmoney.RaiseChange();
                    }
                }
                else
                {
                    vipCardNote.Text = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，积分余额：{4}，卡类型：{5}",
                        vipcardinfo["vipcardcode"], vipcardinfo.GetValue<string>("bfullname", ""), vipcardinfo.GetValue<string>("bname", ""), DiscountTypeTip(vipcardinfo),
                        vipcardinfo.GetValue<int>("endcent"), vipcardinfo.GetValue<string>("typename", "未知"));
                    retMessage = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，积分余额：{4}，卡类型：{5}",
                        vipcardinfo["vipcardcode"], vipcardinfo.GetValue<string>("bfullname", ""), vipcardinfo.GetValue<string>("bname", ""), DiscountTypeTip(vipcardinfo),
                        vipcardinfo.GetValue<int>("endcent"), vipcardinfo.GetValue<string>("typename", "未知"));

                    //原会员卡为储值卡或结算方式为会员储值时，清除会员储值的结算账户
                    string oldvipCardNo = headData.GetValue<string>("vipcardno", "");
                    bool czCard = false;
                    if (!string.IsNullOrEmpty(oldvipCardNo))
                    {
                        // A service lookup tells whether the previous card was a stored-value
                        // card.
                        var vipCard = (this.Pack.Form.Service as GoodsBillServiceProxy).ReadVipCardInfo(oldvipCardNo);
                        if (vipCard != null && vipCard.GetValue<int>("iscz", 0) == 1)
                        {
                            czCard = true;
                        }
                    }
                    // The account is cleared if it holds the value 34 or the previous card was
                    // stored-value, along with the received amount and any multi-account data.
                    if (headData.GetValue<string>("nid", "0") == "34" || czCard)
                    {
                        headData["nid"] = null;
                        headData["afullname"] = null;
                        Atype.Value = "";
                        Atype.Text = "";
                        Atype.IsReadOnly = false;
                        if (TotalInmoney != null)
                        {
                            TotalInmoney.IsReadOnly = false;
                            TotalInmoney.IsEnabled = true;
                            TotalInmoney.Value = "";
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill) (Pack.Form.Action as RetailBillAction).TotalInmoneyChanged(false, true);
                            else TotalInmoney.RaiseChange();
                        }
                        if (multiatype != null) multiatype.Value = null;
                    }
                }
                bool ifRaisseChangeSubsite = false;
                //带出分支机构
                if (Subsite != null)
                {
                    // The subsite is taken from the card only when empty. Its change event is
                    // deferred until the end.
                    if (string.IsNullOrEmpty(Subsite.Text))
                    {
                        // Values are written to both the data controller and the control, so the
                        // bound data and the display agree.
                        Pack.Form.DataController.SetValue(Subsite.DataField, vipcardinfo.GetValue<string>("stypeid") ?? string.Empty);
                        Pack.Form.DataController.SetValue(Subsite.DisplayField, vipcardinfo.GetValue<string>("sfullname") ?? string.Empty);
                        Subsite.Value = vipcardinfo.GetValue<string>("stypeid") ?? string.Empty;
                        Subsite.Text = vipcardinfo.GetValue<string>("sfullname") ?? string.Empty;
                        if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("stypeid")))
                            ifRaisseChangeSubsite = true;
                    }
                }
                if (Btype != null)
                {
                    // A non-empty card unit fills the settlement unit and, for the listed sale
                    // types, possibly the deal unit.
                    if (vipcardinfo.GetValue<string>("btypeid", "") != "")
                    {
                        if (Denominated != null)
                        {
                            Pack.Form.DataController.SetValue(Denominated.DataField, vipcardinfo.GetValue<string>("btypeid") ?? string.Empty);
                            Pack.Form.DataController.SetValue(Denominated.DisplayField, vipcardinfo.GetValue<string>("bfullname") ?? string.Empty);

                            // The settlement control is updated and its change event raised only
                            // when the card also supplies a name.
                            if (vipcardinfo.GetValue<string>("bfullname", "") != "")
                            {
                                Denominated.Value = vipcardinfo["btypeid"].ToString();
                                Denominated.Text = vipcardinfo["bfullname"].ToString();
                                Denominated.RaiseChange();
                            }

                            headData["btypeid"] = vipcardinfo["btypeid"].ToString();
                            headData["bfullname"] = vipcardinfo["bfullname"].ToString();
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetalSell ||
                                Pack.BillType == CarpaServer.Common.Proxy.BillType.StockQueryBill ||
                                Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleBill ||
                                Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill ||
                                Pack.BillType == CarpaServer.Common.Proxy.BillType.CombinationSaleBill ||
                                Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill)
                            {
                                XWSelectorEdit BtypeQ = (XWSelectorEdit)Pack.Form.FindControl("Btype");
                                if (BtypeQ != null)
                                {
                                    if (!BtypeQ.IsReadOnly)
                                    {
                                        // A lookup by settlement unit. The deal unit is filled
                                        // only when exactly one match comes back and the Btype box
                                        // is editable.
                                        IList list = ((GoodsBillServiceProxy)Pack.Form.Service).GetBtypeByDenominated(vipcardinfo["btypeid"].ToString());

                                        if (list.Count == 1)
                                        {
                                            IHashObject first = (IHashObject)list[0];
                                            Pack.Form.DataController.SetValue(Btype.DataField, first.GetValue<string>("typeid") ?? string.Empty);
                                            Pack.Form.DataController.SetValue(Btype.DisplayField, first.GetValue<string>("fullname") ?? string.Empty);

                                            if (first.GetValue<string>("fullname", "") != "")
                                            {
                                                Btype.Value = first.GetValue<string>("typeid");
                                                Btype.Text = first.GetValue<string>("fullname");
                                                Btype.RaiseChange();
                                            }

                                            headData["dealbtypeid"] = first.GetValue<string>("typeid");
                                            headData["dealbname"] = first.GetValue<string>("fullname");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (PriceType != null)
                {
                    // A non-zero price on the card applies its discount, price type and payment
                    // terms through SetBtypeAppend.
                    if (vipcardinfo.GetValue<int>("price") != 0)
                    {
                        SetBtypeAppend(vipcardinfo);
                    }
                }
                //带出经办部门
                if (Department != null)
                {
                    // The department is taken from the card only when empty.
                    if (string.IsNullOrEmpty(Department.Text))
                    {
                        Pack.Form.DataController.SetValue(Department.DataField, vipcardinfo.GetValue<string>("dtypeid") ?? string.Empty);
                        Pack.Form.DataController.SetValue(Department.DisplayField, vipcardinfo.GetValue<string>("dfullname") ?? string.Empty);

                        Department.Value = vipcardinfo.GetValue<string>("dtypeid") ?? string.Empty;
                        Department.Text = vipcardinfo.GetValue<string>("dfullname") ?? string.Empty;
                    }

                }
                // A card discount text replaces the header discount text.
                if (Discount != null && !String.IsNullOrEmpty(vipcardinfo.GetValue<string>("salezekou")))
                {
                    Discount.Text = vipcardinfo.GetValue<string>("salezekou");
                }
                if (Pack.Form.Service != null && Denominated != null && AlertDay != null)  //预警天数
                {
                    // Alert days are recalculated from the settlement unit's data, the bill date
                    // and the bill type.
                    IHashObject btypeInfoById = ((GoodsBillServiceProxy)(Pack.Form.Service)).GetBtypeInfoById(Denominated.Value.ToString());
                    AlertDay.Value = ClientBillUtils.CalcAlertDay(btypeInfoById, Pack.BillDate.Value, (int)Pack.BillType);
                }
                bool ifChangeEmployee = false;
                if (Employee != null)
                {
                    // The employee is taken from the card only when empty. Its change event is
                    // raised at the end, unless a subsite change is raised instead.
                    if (string.IsNullOrEmpty(Employee.Text))
                    {
                        Pack.Form.DataController.SetValue(Employee.DataField, vipcardinfo.GetValue<string>("betypeid") ?? string.Empty);
                        Pack.Form.DataController.SetValue(Employee.DisplayField, vipcardinfo.GetValue<string>("befullname") ?? string.Empty);

                        Employee.Value = vipcardinfo.GetValue<string>("betypeid") ?? string.Empty;
                        Employee.Text = vipcardinfo.GetValue<string>("befullname") ?? string.Empty;
                        if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("betypeid"))) ifChangeEmployee = true;
                    }
                }
                // retMessage holds the same note text built above, and it is also stored in the
                // header data so saving keeps it.
                vipCardNote.Text = retMessage;
                headData["vipcardnote"] = vipCardNote.Text;
                vipCardNote.TextColor = "Red";
                // Skipped when the user declined the refresh for repair or balance bills.
                if (_needUpdateRIInfo)
                {
                    doVipChangeGridRI(vipcardinfo);
                    this.doVipChangeGrid(vipcardinfo, PriceHandler);
                }
                // Only one of the two deferred change events fires, and the subsite takes
                // precedence over the employee.
                if (ifRaisseChangeSubsite) Subsite.RaiseChange();
                if (!ifRaisseChangeSubsite && ifChangeEmployee) Employee.RaiseChange();
                // Bills set to brand-type settlement keep the received amount disabled after a
                // card.
                if (Pack.BillUseLanvatoType())
                {
                    TotalInmoney.IsEnabled = false;
                }
            }          
        }

        private void VipCardInfoSetValue(IHashObject vipcardinfo)
        {
            // The card details are stored only when the hidden VipCardInfo field exists. The two
            // setters below share this guard.
            if (CheckVipCardInfoIsNull()) return;
            (Pack.Form.FindControl("VipCardInfo") as HiddenField).Value = vipcardinfo;
        }

        private void RIDiscountSetValue()
        {
            // Resets the repair-item discount to 1 when the field exists and the refresh was
            // accepted.
            if (CheckVipCardInfoIsNull()) return;
            if (Pack.Form.FindControl("RIDiscount") != null && _needUpdateRIInfo)
            {
                (Pack.Form.FindControl("RIDiscount") as NumberEdit).Value = 1;
            }
        }

        private void edRATypeSetValue(IHashObject vipcardinfo)
        {
            if (CheckVipCardInfoIsNull()) return;
            // Repair bills take the vehicle selector from the card: the id goes to Value and the
            // plate number to Text.
            if (Pack.Form.FindControl("edRAType") != null && _needUpdateRIInfo && this.Pack.BillType == CarpaServer.Common.Proxy.BillType.RepairBill)
            {
                (Pack.Form.FindControl("edRAType") as XWSelectorEdit).Value = vipcardinfo.GetValue<string>("ratypeid");
                (Pack.Form.FindControl("edRAType") as XWSelectorEdit).Text = vipcardinfo.GetValue<string>("platenumber");
            }
        }

        private void BtypeSetValue(IHashObject vipcardinfo)
        {
            // In the build identified by "QP", the deal unit comes from the card for all bill
            // types except balance bills. Retail, sale and sale return bills also apply the card's
            // pricing.
            if (Pack.Form.FindControl("Btype") != null && this.Pack.BillType != CarpaServer.Common.Proxy.BillType.BalanceBill && AppUtilsClient.produceName == "QP")
            {
                Pack.Form.DataController.SetValue("bfullname", vipcardinfo.GetValue<string>("bfullname"));
                this.Pack.Btype.Value = vipcardinfo.GetValue<string>("btypeid");
                if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill)
                    SetBtypeAppend(vipcardinfo);
                ((XWSelectorEdit)Pack.Form.FindControl("Btype")).RaiseChange();

            }

            // Retail and overflow bills take the deal unit name, and the id if present, when the
            // card has a unit name.
            if (Pack.Form.FindControl("Btype") != null && (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill))
            {
                if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("bfullname")))
                {
                    Pack.Form.DataController.SetValue("dealbname", vipcardinfo.GetValue<string>("bfullname"));
                    if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("btypeid")))
                        this.Pack.Btype.Value = vipcardinfo.GetValue<string>("btypeid");
                    ((XWSelectorEdit)Pack.Form.FindControl("Btype")).RaiseChange();

                }
            }
        }
        /// <summary>
        /// Applies the card's discount, price type and payment terms to the header. When a card has
        /// a non-zero price, this runs from BtypeSetValue, from doVipDeal, or from both.
        /// </summary>
        private void SetBtypeAppend(IHashObject result)
        {
            //result中存储了该会员的折扣、价格及账期信息
            Carpa.Collections.IHashObject headData = (Carpa.Collections.IHashObject)Pack.Form.DataSource;

            NumberEdit DiscountT = Pack.Discount;
            if (DiscountT != null && result.ContainsKey("salezekou") && result["salezekou"] != null)
            {
                // The discount is applied only for gridtype "2" or "4".
                if (headData["gridtype"].ToString() == "2" || headData["gridtype"].ToString() == "4")
                {
                    // Header data is updated first, then rows are recalculated with the new
                    // discount unless cost-price sale is checked, and finally the control shows
                    // it.
                    headData[DiscountT.DataField] = result["salezekou"];
                    if (Pack.costSaleCheck != null)
                    {
                        if (!Pack.costSaleCheck.IsChecked)
                            new GridCalcRunner(Pack)._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                    }                    
                    DiscountT.Value = result["salezekou"];
                }
            }

            // A missing, empty or "0" price leaves the price type alone.
            if (Pack.PriceType != null && !String.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
            {
                var type = Pack.PriceType;
                ListItem Item;
                bool IfNeedShowMsg = true;
                for (int i = 0, count = type.ItemCount; i < count; i++)
                {
                    Item = type.Items[i];
                    // Items are compared as strings. If none matches, IfNeedShowMsg stays true and
                    // the alert below names the price.
                    if (Item.Value.ToString() == result["price"].ToString())
                    {
                        type.Value = result["price"];
                        IfNeedShowMsg = false;
                    }
                }
                UIUtils.CheckAlert(IfNeedShowMsg, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
            }
            // 预警天数
            DateLimitEdit AlertDay = Pack.AlertDay;
            if (AlertDay != null)
            {
                // The value 9999 clears the alert days. Any other value is used directly as the
                // number of days.
                if (result.GetValue<int>("arlimittime") != 9999)
                {
                    AlertDay.Value = result.GetValue<int>("arlimittime");
                    headData[AlertDay.DataField] = result.GetValue<int>("arlimittime");
                }
                else
                {
                    AlertDay.Value = null;
                    headData[AlertDay.DataField] = null;
                }
                // A monthly payment day overrides the value set above. Days are counted from the
                // bill date to that day, in this month or the next. Nothing changes if the bill
                // date is empty.
                if (result.GetValue<int>("chkfkmonthday") == 1)
                {
                    DateTime datetime;
                    if (Pack.BillDate.Value != null)
                    {
                        datetime = DateTime.Parse(Pack.BillDate.Value.ToString());
                        // Example: a bill on the 10th with payment day 25 gives 15 days.
                        if (datetime.Day <= result.GetValue<int>("fkmonthday"))
                        {
                            AlertDay.Value = result.GetValue<int>("fkmonthday") - datetime.Day;
                            headData[AlertDay.DataField] = result.GetValue<int>("fkmonthday") - datetime.Day;
                        }
                        else
                        {
                            // Example: a bill on the 28th of a 30-day month with payment day 5
                            // gives 30 − 28 + 5 = 7 days.
                            int daycount = DateTime.DaysInMonth(datetime.Year, datetime.Month);
                            AlertDay.Value = daycount - datetime.Day + result.GetValue<int>("fkmonthday");
                            headData[AlertDay.DataField] = daycount - datetime.Day + result.GetValue<int>("fkmonthday");
                        }
                    }
                }
            }
        }

        private bool CheckVipCardInfoIsNull()
        {
            // True when the form has no hidden VipCardInfo field. The card helpers then skip their
            // work.
            return Pack.Form.FindControl("VipCardInfo") == null;
        }

        private void NeedUpdateRIInfo()
        {
            // Only repair and balance bills ask. Other bill types keep the flag's current value.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RepairBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.BalanceBill)
            {
                _needUpdateRIInfo = UIUtils.Confirm("是否根据录入的会员卡设置刷新单据?");
            }
        }

        private string DiscountTypeTip(IHashObject vipcardinfo)
        {
            if (vipcardinfo == null) return "";
            else
            {
                // The array has eleven labels, indexed by discount type 0 to 10.
                string[] discountTypeTips = { "无优惠", "预设折扣1", "预设折扣2", "预设折扣3", "预设折扣4",
                                              "会员价1", "会员价2", "会员价3", "会员价4", "会员价5","卡类型折扣" };
                // An out-of-range type, or any failure reading it, gives an empty tip instead of
                // an exception.
                try
                {
                    return discountTypeTips[vipcardinfo.GetValue<int>("discounttype")];
                }
                catch
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// 录入会员折扣后刷新赠品组合的价格
        /// </summary>
        /// <param name="vipCardinfo"></param>
        public void doVipChangeGridRI(IHashObject vipCardinfo)
        {
            // Forms without the repair-item grid skip this step.
            var grid = Pack.Form.FindControl<XWGrid>("GridRI");
            if (grid == null) return;
            // May set the labour price type and add a rate to the card info that is sent with the
            // grid rows.
            ChangeInPriceType(ref vipCardinfo);
            // The service returns the repriced rows asynchronously, and they are bound when they
            // arrive.
            this.Service.QueryRITypeVipDiscountPrice(grid.SaveData(), vipCardinfo, returnDetails => grid.DataSource = returnDetails);
        }

        private void ChangeInPriceType(ref IHashObject vipCardinfo)
        {
            // Changes only forms that have the labour price type selector.
            if (Pack.Form.FindControl("InPriceType") != null)
            {
                ((DropDownEdit)Pack.Form.FindControl("InPriceType")).Value
                    = vipCardinfo["chargingstandardsid"];
                try
                {
                    // The selected item's labour rate becomes "ri_pricerate". Any failure, such as
                    // no selection, falls back to 1.
                    vipCardinfo["ri_pricerate"] = ((IHashObject)((DropDownEdit)Pack.Form.FindControl("InPriceType")).SelectedItem).GetValue<decimal>("manhourrate");
                }
                catch { vipCardinfo["ri_pricerate"] = 1; }
            }
        }

        /// <summary>
        /// 录入会员卡后按商品价格信息刷新明细表价格
        /// </summary>
        /// <param name="vipcardinfo">会员卡信息</param>
        /// <param name="PriceHandler">价格处理对象</param>
        public void doVipChangeGrid(IHashObject vipcardinfo, PriceHandler PriceHandler = null)
        {
            // The three query-style bill types never reprice rows here.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.RetalSell &&
                Pack.BillType != CarpaServer.Common.Proxy.BillType.StockQueryBill &&
                Pack.BillType != CarpaServer.Common.Proxy.BillType.MDPtypeQuery)
            {
                // Without a price handler this method does nothing.
                if (PriceHandler != null)
                {
                    GoodsBillServiceProxy service = Pack.Form.Service as GoodsBillServiceProxy;
                    IList details;
                    // Combination-style bills reprice the combination grid instead of the goods
                    // grid.
                    if (Pack.UsedCombinationStyle())
                        details = Pack.Form.FindControl<XWGrid>("GridCombination").SaveData();
                    else
                        details = Pack.Form.FindControl<XWGrid>("Grid").SaveData();
                    GridCalcRunnerNew calcRunner = new GridCalcRunnerNew(Pack);
                    IHashObject param = new HashObject();
                    // Shared query fields. A missing control yields null, except the subsite,
                    // which defaults to "00000".
                    param["cid"] = Pack.Currency != null ? Pack.Currency.Value : null;
                    param["stypeid"] = Pack.Subsite != null ? Pack.Subsite.Value : "00000";
                    param["btypeid"] = Pack.Denominated != null ? Pack.Denominated.Value : null;
                    param["dealbtypeid"] = Pack.Btype != null ? Pack.Btype.Value : null;
                    param["billtype"] = (int)Pack.BillType;
                    param["etypeid"] = Pack.Employee != null ? Pack.Employee.Value : null;
                    param["billdate"] = Pack.BillDate != null ? Pack.BillDate.Value : null;
                    param["vipcardno"] = Pack.VipCardNo != null ? Pack.VipCardNo.Value : null;
                    // One service call per row, each for a single goods item, so N rows make N
                    // calls.
                    for (int i = 0; i < details.Count; i++)
                    {
                        IHashObject row = (IHashObject)details[i];
                        HashObjectList ptypes = new HashObjectList();
                        IHashObject ptype = new HashObject();
                        ptype["ptypeid"] = row.GetValue<string>("typeid", "");
                        ptype["munitid"] = row.GetValue<object>("munitid");
                        ptypes.Add(ptype);
                        // Each row gets its own copy of the shared parameters plus its own
                        // warehouse and goods list.
                        IHashObject query = param.Clone();
                        query["ktypeid"] = row.GetValue<string>("ktypeid", "");
                        query["ptypes"] = ptypes;
                        // Missing results become empty hashes, so Handle always receives a row and
                        // a price object.
                        IHashObject priceInfo = service.GetPtypesPriceInfo(query) ?? new HashObject();
                        HashObjectList prices = priceInfo.GetValue<HashObjectList>("ptypesprice", new HashObjectList());
                        IHashObject price = prices.Count > 0 ? prices[0] : new HashObject();
                        PriceHandler.Handle(row, price);
                    }
                    // The edited list is rebound. Combination bills then recompute combination
                    // totals from it.
                    if (Pack.UsedCombinationStyle())
                    {
                        Pack.Form.FindControl<XWGrid>("GridCombination").DataSource = details;
                        CombinationPtypePriceCalRunner calc = new CombinationPtypePriceCalRunner(Pack, calcRunner);
                        calc.CombinationTaxTotalChange();
                    }
                    else
                    {
                        Pack.Form.FindControl<XWGrid>("Grid").DataSource = details;
                    }
                    // Focus returns to the goods grid except on repair and balance bills.
                    if (Pack.BillType != CarpaServer.Common.Proxy.BillType.RepairBill && Pack.BillType != CarpaServer.Common.Proxy.BillType.BalanceBill)
                    {
                        Pack.Form.FindControl<XWGrid>("Grid").Focus();
                    }
                }
            }
        }

        /// <summary>
        /// 显示单据结算情况
        /// </summary>
        public void doShowBalance()
        {
            // The popup receives a clone of the header. Year-end bills are refused first.
            Carpa.Collections.IHashObject newbill = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(newbill.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看结算过程！");
            //明细表中的数据不需要传递
            newbill["details"] = null;
            newbill["cidfullname"] = Pack.Currency.Text;
            // The balance type identifies the popup instance and is checked below against already
            // open popups.
            int balanceType = GetBalanceFlag();
            newbill["balancetype"] = balanceType;
            // Brand bills send totals grouped by brand type. Example: rows A 100, A 50, B 30 give
            // {A: 150, B: 30}. Rows without a brand type are skipped.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MDBill)  //按照品牌（业态）分类累计的金额
            {
                var listMd = Pack.Grid.SaveData();
                var info = new HashObject();
                foreach (HashObject objMd in listMd)
                {
                    var key = objMd.GetValue<string>("lanvatotypeid", "");
                    if (string.IsNullOrEmpty(key))
                        continue;
                    if (info.ContainsKey(key))
                        info[key] = info.GetValue<decimal>(key, 0) + objMd.GetValue<decimal>("ntotal", 0);
                    else
                        info[key] = objMd.GetValue<decimal>("ntotal", 0);
                }
                newbill["lanvatototalinfo"] = info;
                newbill["islanvatobalance"] = Pack.Form.FindControl<CheckBox>("IsByLanvatoType").IsChecked ? 1 : 0;
            }

            // Any open balance popup with the same balance type aborts this call with an
            // exception.
            Galbenia.Windows.Controls.Form[] forms = PageManager.FindPopupForms("Vch/BalanceProcess.gaml");
            foreach (var form in forms)
            {
                //注意：只能同时存在1个结算的界面
                if (form.PageParams["balancetype"].ToString() == balanceType.ToString())
                {
                    throw new AbortException("窗口已经打开");
                }
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BalanceProcessAction));
            action.PageParams = newbill;
            action.ExecuteModal();
        }

        /// <summary>
        /// 按单据类型取结算类型标记
        /// </summary>
        /// <returns></returns>
        private int GetBalanceFlag()
        {
            // The arrays are matched in insertion order. A bill type found in none of them gets 1.
            Dictionary<CarpaServer.Common.Proxy.BillType[], int> modes = new Dictionary<CarpaServer.Common.Proxy.BillType[], int>();
            modes.Add(new CarpaServer.Common.Proxy.BillType[] { CarpaServer.Common.Proxy.BillType.SaleBill, CarpaServer.Common.Proxy.BillType.PurchaseCashBill, CarpaServer.Common.Proxy.BillType.MessDealingsSellBill, CarpaServer.Common.Proxy.BillType.FdBillCh, CarpaServer.Common.Proxy.BillType.CombinationSaleBill, CarpaServer.Common.Proxy.BillType.WithdrawalBill }, 1);
            modes.Add(new CarpaServer.Common.Proxy.BillType[] { CarpaServer.Common.Proxy.BillType.PurchaseBill, CarpaServer.Common.Proxy.BillType.MessDealingsPurchaseBill, CarpaServer.Common.Proxy.BillType.ExchangeCh, CarpaServer.Common.Proxy.BillType.InDepository }, 2);
            modes.Add(new CarpaServer.Common.Proxy.BillType[] { CarpaServer.Common.Proxy.BillType.MDBill }, 3);
            modes.Add(new CarpaServer.Common.Proxy.BillType[] { CarpaServer.Common.Proxy.BillType.RetalRebates }, 4);
            foreach (var item in modes)
            {
                foreach (var bt in item.Key)
                {
                    if (Pack.BillType == bt) return item.Value;
                }
            }
            return 1;
        }

        /// <summary>
        /// 单据结算
        /// </summary>
        public void doBalance()
        {
            //往来单位合法性检查
            if (UIUtils.CheckAlert(AppUtils.ObjIsNullOrEmpty(Pack.Btype.Value), "请先选择往来单位！"))
                return;

            //结算单位不能为空
            if (UIUtils.CheckAlert(AppUtils.ObjIsNullOrEmpty(Pack.Denominated.Value), "请先选择结算单位！"))
                return;

            //分支机构不能为空
            if (UIUtils.CheckAlert(AppUtils.ObjIsNullOrEmpty(Pack.Subsite.Value) && SysData.IfSType, "请先选择分支机构！"))
                return;

            Galbenia.Windows.Controls.Form form = Pack.Form;

            // A bill id of "-1" resets IfBalance to false before the popup opens.
            if (((object)Pack.BillNumberId.Value).ToString() == "-1")
                form.GetControl<HiddenField>("IfBalance").Value = false;

            // A missing footer sum or an empty preference counts as 0.
            decimal? total = Pack.Grid.Columns["ntotal"].SummaryValue.HasValue ? Pack.Grid.Columns["ntotal"].SummaryValue : 0;
            decimal? Preference = Pack.Preference.Decimal.HasValue ? Pack.Preference.Decimal : 0;

            BalanceBillAction action = ObjectFactory.Create<BalanceBillAction>(typeof(BalanceBillAction));

            #region 向弹出窗口传递数据
            // Earlier balance details are passed back in, so the popup can resume them.
            action.PageParams["BaLanceDetails"] = form.GetControl<HiddenField>("BaLanceDetails").Value;

            action.PageParams["flag"] = PAYMENT_VCHTYPE_FlagSetValue();

            action.PageParams["billnumberid"] = Pack.BillNumberId.Value;

            //往来单位编号和名称  分别设置其弹出窗口上的对象的值
            action.PageParams["dealbtypeid"] = Pack.Btype.Value;

            // Brand bills and retail rebate bills also send the deal unit as the unit list. Brand
            // bills add per-brand totals, grouped the same way as in doShowBalance.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MDBill ||
                Pack.BillType == CarpaServer.Common.Proxy.BillType.RetalRebates)
            {
                action.PageParams["btypelist"] = Pack.Btype.Value;
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MDBill)
                {
                    var list = Pack.Grid.SaveData();
                    var info = new HashObject();
                    foreach (HashObject obj in list)
                    {
                        var key = obj.GetValue<string>("lanvatotypeid", "");
                        if (string.IsNullOrEmpty(key))
                            continue;
                        if (info.ContainsKey(key))
                            info[key] = info.GetValue<decimal>(key, 0) + obj.GetValue<decimal>("ntotal", 0);
                        else
                            info[key] = obj.GetValue<decimal>("ntotal", 0);
                    }
                    action.PageParams["lanvatototalinfo"] = info;
                    action.PageParams["islanvatobalance"] = Pack.Form.FindControl<CheckBox>("IsByLanvatoType").IsChecked ? 1 : 0;
                }
            }
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.PageParams["btypeid"] = Pack.Denominated.Value;
            action.PageParams["bfullname"] = Pack.Denominated.Text;
            action.PageParams["cidfullname"] = Pack.Currency.Text;
            action.PageParams["cid"] = Pack.Currency.Value;

            action.PageParams["billtype"] = Pack.BillType;
            action.PageParams["isloadbill"] = false;//是否加载历史单据
            action.PageParams["AuditValue"] = Pack.AuditValue;
            // Any bill id other than null or "-1" is treated as an existing bill.
            if (Pack.BillNumberId.Value != null && Pack.BillNumberId.Value.ToString() != "-1")
            {
                action.PageParams["isloadbill"] = true;
            }
            // The employee is passed only when carrying old values is allowed.
            if (!UserConfig.NoCarryOld)
            {
                action.PageParams["etypeid"] = Pack.Employee.Value;
                action.PageParams["efullname"] = Pack.Employee.Text;
            }
            action.PageParams["stypeid"] = Pack.Subsite.Value;

            //合计部分，小计加上优惠金额
            action.PageParams["total"] = Math.roundTo(total + Preference, 2);
            #endregion

            //对结算后返回值做处理
            FormOk(form, action);
            action.ExecuteModal();
        }

        private void FormOk(Galbenia.Windows.Controls.Form form, BalanceBillAction action)
        {
            // On Ok the popup's balance details are copied into the bill. IfBalance becomes true
            // exactly when those details are not null.
            action.Form.Ok += (sender2, e2) =>
                {
                    form.GetControl<HiddenField>("BaLanceDetails").Value = action.Form.balancedetails.Value;
                    bool ifBalance = false;
                    if (action.Form.balancedetails.Value != null)
                        ifBalance = true;
                    form.GetControl<HiddenField>("IfBalance").Value = ifBalance;
                };
        }

        /// <summary>
        /// 银行账户结算标记
        /// </summary>
        /// <returns></returns>
        private int PAYMENT_VCHTYPE_FlagSetValue()
        {
            // Retail rebate bills send 0. Every other bill type sends 1.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetalRebates) return 0;
            return 1;
        }

        /// <summary>
        /// 信用额度的查询
        /// </summary>
        public void doArlimtQuery()
        {
            //参数
            HashObject param = new HashObject();

            // These keys hold the controls' Value, not their text.
            param.Add("bfullname", Pack.Denominated.Value);
            param.Add("sfullname", Pack.Subsite.Value);

            //如果启用分支机构而分支机构为空
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Convert.ToString(Pack.Subsite.Value)), "您还没有填写分支机构！\t\n\n请先填写分支机构以便系统进行信用额度查询！");

            //如果结算单位为空
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Denominated.Text), "您还没有填写结算单位！\t\n\n请先填写结算单位以便系统进行信用额度查询！");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.BTypeArLimitAction));
            action.PageParams = param;
            action.ExecuteModal();
        }

        /// <summary>
        /// 弹出会计凭证界面供用户查看
        /// </summary>
        public void doQueryAuditAtype(string vourchbillid)
        {
            Carpa.Collections.IHashObject data = Pack.Form.SaveData().Clone();
            // Without the accounting system, the built-in voucher view is used. Otherwise one of
            // the two voucher pages, chosen by a setting, opens.
            if (!SysData.isuseacsystem)
            {
                // An unsaved bill without an id or type opens nothing.
                if (string.IsNullOrEmpty(data.GetValue<string>("billnumberid")) || string.IsNullOrEmpty(data.GetValue<string>("billtype")))
                    return;
                UIUtils.CheckError(data.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");

                var param = new HashObject();
                param.Add("billnumberid", data["billnumberid"]);
                param.Add("billType", data["billtype"]);
                CarpaClient.Controls.AccountCredence acc = new CarpaClient.Controls.AccountCredence();
                acc.PageParams = param;
                acc.ShowModal();
            }
            else
            {
                if (!SysData.NewVoucherShow)
                {
                    // For bill type "310", vourchbillid holds an out id and an in id separated by
                    // a comma, and "-1" skips either one. Index 1 needs at least one comma in the
                    // value.
                    if (data.GetValue<string>("billtype").Equals("310"))
                    {
                        var action = ObjFty.NewT<AccessVoucherForCapitalAction>();
                        action.PageParams.Add("showsourcebill", "1");
                        action.PageParams.Add("isquerymodify", "-1");
                        action.PageParams.Add("queryauditatype", "1");
                        if (!vourchbillid.Split(',')[0].Equals("-1"))
                        {
                            action.PageParams.Add("voucheridout", vourchbillid.Split(',')[0]);
                        }
                        if (!vourchbillid.Split(',')[1].Equals("-1"))
                        {
                            action.PageParams.Add("voucheridin", vourchbillid.Split(',')[1]);
                        }
                        action.ExecuteModaless();
                    }
                    else
                    {
                        // The page address comes from a lookup for 210. A missing address stops
                        // with an error.
                        var param = CommonUtils.doReturnVchUrl(210);
                        UIUtils.CheckError(param["url"] == null, "没有找到单据链接地址！");

                        var setparam = new HashObject();
                        setparam.Add("showsourcebill", "1");
                        setparam.Add("isquerymodify", "-1");
                        setparam.Add("queryauditatype", "1");
                        setparam.Add("BillnumberId", vourchbillid);
                        // The width is fixed at 970, while the height comes from the lookup.
                        param["width"] = 970;

                        PageManager.ShowModal(param["url"].ToString(), setparam, Convert.ToDouble(param["width"]), Convert.ToDouble(param["height"]));
                    }
                }
                else
                {
                    if (data.GetValue<string>("billtype").Equals("310"))
                    {
                        var action = ObjFty.NewT<AccessVoucherForCapitalAction>();
                        action.PageParams.Add("showsourcebill", "1");
                        action.PageParams.Add("isquerymodify", "-1");
                        action.PageParams.Add("queryauditatype", "1");
                        if (!vourchbillid.Split(',')[0].Equals("-1"))
                        {
                            action.PageParams.Add("voucheridout", vourchbillid.Split(',')[0]);
                        }
                        if (!vourchbillid.Split(',')[1].Equals("-1"))
                        {
                            action.PageParams.Add("voucheridin", vourchbillid.Split(',')[1]);
                        }
                        action.ExecuteModaless();
                    }
                    else
                    {
                        // The newer voucher view opens at a fixed 1024 by 600.
                        var action = new SpecialtyUIVoucherBill();
                        action.PageParams.Add("showsourcebill", "1");
                        action.PageParams.Add("isquerymodify", "-1");
                        action.PageParams.Add("queryauditatype", "1");
                        action.PageParams.Add("BillnumberId", vourchbillid);
                        action.Width = 1024.0;
                        action.Height = 600.0;
                        action.ShowModal();
                    }
                }
            }
        }

        /// <summary>
        /// 参考旧单据
        /// </summary>
        public void doOldBill()
        {
            OldBillAction action = ObjFty.NewT<OldBillAction>();
            action.PageParams["billType"] = (int)Pack.BillType;

            CarpaServer.Common.Proxy.BillType oldBillType;//旧单据类型
            // Chooses which source bill type may be referenced for the current bill. Unlisted
            // types reference sale return bills.
            switch (Pack.BillType) //当前单据类型
            {
                case CarpaServer.Common.Proxy.BillType.DbBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.PurchaseBill;//根据新单据类型，确定旧单据类型
                    break;
                case CarpaServer.Common.Proxy.BillType.SaleReturnBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.SaleBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.WithdrawalBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.CombinationSaleBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.FormatBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.PrimaryPay;
                    break;
                case CarpaServer.Common.Proxy.BillType.StockRetailQueryBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.PrimaryPay;
                    break;
                case CarpaServer.Common.Proxy.BillType.CommissionSaleBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.TransverseCh;
                    break;
                case CarpaServer.Common.Proxy.BillType.TransverseOut:
                    oldBillType = CarpaServer.Common.Proxy.BillType.TransverseCh;
                    break;
                case CarpaServer.Common.Proxy.BillType.ExchangeBill:
                    oldBillType = CarpaServer.Common.Proxy.BillType.SaleBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.ExchangeCh:
                    oldBillType = CarpaServer.Common.Proxy.BillType.PurchaseBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.OverflowBill: //零售退货
                    oldBillType = CarpaServer.Common.Proxy.BillType.RetailBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.StockCensusCh:
                    oldBillType = CarpaServer.Common.Proxy.BillType.StockCensusBill;
                    break;
                case CarpaServer.Common.Proxy.BillType.MDBillCh:
                    oldBillType = CarpaServer.Common.Proxy.BillType.MDOrderBill;
                    break;
                default:
                    oldBillType = CarpaServer.Common.Proxy.BillType.SaleReturnBill;
                    break;
            }

            // Subsite and deal unit must be filled before the search opens, because both are
            // passed as filters.
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Text), "请先选择往来单位!");

            action.PageParams["oldBillType"] = oldBillType;
            action.PageParams["currentBillType"] = Pack.BillType;
            action.PageParams["sh"] = 1;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value != null ? Pack.Btype.Value.ToString() : "";
            action.PageParams["etypeid"] = Pack.Employee.Value != null ? Pack.Employee.Value.ToString() : "";

            action.PageParams["dealbname"] = Pack.Btype.Text;
            if (Pack.Denominated == null)
            {
                action.PageParams["btypeid"] = "";
                action.PageParams["bfullname"] = "";
            }
            else
            {
                action.PageParams["btypeid"] = Pack.Denominated.Value != null ? Pack.Denominated.Value.ToString() : "";
                action.PageParams["bfullname"] = Pack.Denominated.Text;
            }
            action.PageParams["efullname"] = Pack.Employee.Text;
            action.PageParams["stypeid"] = Pack.Subsite.Value != null ? Pack.Subsite.Value.ToString() : "";
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            if (Pack.Form.Action.PageParams.ContainsKey("isini"))
            {
                action.PageParams["isini"] = Pack.Form.Action.PageParams["isini"];
            }


            if (Pack.Currency != null)
            {
                // The grid counts as editable unless its read-only flag is "1".
                bool canedit = (Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null || Pack.hdnGridReadOnly.Value.ToString() != "1");
                //设置参考界面的币种是否可编辑                
                action.PageParams["cid"] = Pack.Currency.Value;
                action.PageParams["fullname"] = Pack.Currency.Text;
                // The currency is left editable ("0") only with foreign currency enabled and
                // either the currency box editable or the grid read-only. Otherwise "1" locks it.
                action.PageParams["cidisreadonly"] = (((!Pack.Currency.IsReadOnly || !canedit) && SysData.IsForeignCurrency) ? "0" : "1");
            }
            else
                action.PageParams["cidnotexist"] = "1";//如果没有币种控件，则只显示本币的单据

            action.ExecuteModal();

            // All loading happens after the user confirms a source bill in the popup.
            action.Form.Ok += (sender1, e2) =>
            {
                Carpa.Collections.IHashObject result = action.ReturnRowData;
                // Every detail of the chosen source must have the current bill's currency. The
                // first mismatch stops the import with an error.
                IList Returndetails = ((GoodsBillServiceProxy)Pack.Form.Service).LoadOldBillIndex(result.GetValue<string>("billnumberid"));
                if (Returndetails != null)
                {
                    for (int i = 0; i < Returndetails.Count; i++)
                    {
                        var detailowndata = (Carpa.Collections.IHashObject)Returndetails[i];
                        // Every copied slip must use the current slip's currency. Slips without a
                        // currency control skip this check.
                        UIUtils.CheckError(Pack.Currency != null && detailowndata.GetValue<string>("cid") != Pack.Currency.Value.ToString(),
                            string.Format("你所调入的单据的币种为【{0}】，与当前单据的币种不一致！", detailowndata.GetValue<string>("fullname")));
                    }
                }
                // With the coupon full-return setting on, return-type bills refuse a partial
                // selection from a source bill that used coupons.
                if (UserConfig.USECOUPONBILLBACKALL && (Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill))
                {
                    Carpa.Collections.IHashObject usedCoupon = ((GoodsBillServiceProxy)Pack.Form.Service).UsedCouponOldBillNotSelectedAllIds(result.GetValue<string>("billnumberid"), result.GetValue<string>("idstr"), result.GetValue<int>("billType"));
                    if (usedCoupon != null && usedCoupon.Count > 0) { UIUtils.CheckError(true, "您所选择的原单使用了优惠券，只能整单退货不能部分退货，请确认后再试！"); }
                }

                // The single warehouse id is passed to the service as oldbillid, or an empty
                // string without a stock control.
                string oldbillid = (Pack.stockEdit == null) ? "" : Pack.stockEdit.Value.ToString();
                // Sale return bills and brand-return bills load with the chosen source's type.
                // Others use their own type.
                int billType = ((Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.MDBillCh)) ? result.GetValue<int>("billType") : Convert.ToInt32(Pack.BillType);
                var bill = Pack.Form.SaveData().Clone();

                // Overflow bills first clear the grid and card data and unlock the header and
                // columns. The load callback then locks most of them again.
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill)
                {
                    var grid = (CarpaClient.Controls.FXGrid)Pack.Form.FindControl("Grid");
                    grid.DataSource = null;
                    grid.Clear();
                    bill["details"] = null;
                    //清除会员卡和结算账户
                    Pack.VipCardNote.Text = string.Empty;
                    bill["vipcardnote"] = null;
                    bill["nid"] = null;
                    bill["afullname"] = null;
                    //设置表头控件可编辑
                    var billDate = (Galbenia.Windows.Controls.DateEdit)Pack.Form.FindControl("BillDate");
                    billDate.IsEnabled = true;
                    var billCode = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("BillCode");
                    billCode.IsEnabled = true;
                    var subsite = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Subsite");
                    subsite.IsEnabled = true;
                    var btype = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Btype");
                    btype.IsEnabled = true;
                    btype.IsReadOnly = false;
                    var employee = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Employee");
                    employee.IsEnabled = true;
                    var department = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Department");
                    department.IsEnabled = true;
                    var stock = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Stock");
                    stock.IsEnabled = true;
                    var currency = (Galbenia.Windows.Controls.DropDownEdit)Pack.Form.FindControl("Currency");
                    currency.IsEnabled = true;
                    var entrys = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("entryCode");
                    entrys.IsEnabled = true;
                    var discount = (Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl("Discount");
                    discount.IsEnabled = true;
                    var pricetype = (Galbenia.Windows.Controls.DropDownEdit)Pack.Form.FindControl("PriceType");
                    pricetype.IsEnabled = true;
                    var queryFilter = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("QueryFilter");
                    queryFilter.IsEnabled = true;
                    var queryPtype = (Galbenia.Windows.Controls.Button)Pack.Form.FindControl("QueryPtype");
                    queryPtype.IsEnabled = true;
                    var vipInput = (Galbenia.Windows.Controls.Button)Pack.Form.FindControl("VipInput");
                    vipInput.IsEnabled = true;
                    //设置表格的列可编辑
                    grid.FindColumn("serialsel").IsReadOnly = false;
                    grid.FindColumn("cargoid").IsReadOnly = false;//箱号
                    grid.FindColumn("usercode").IsReadOnly = false;//商品编号
                    grid.FindColumn("customercode").IsReadOnly = false;//货号
                    grid.FindColumn("fullname").IsReadOnly = false;//商品全名
                    grid.FindColumn("itemid").IsReadOnly = false;
                    grid.FindColumn("producedate").IsReadOnly = false;//生产日期
                    grid.FindColumn("validdate").IsReadOnly = false;//有效日期
                    grid.FindColumn("goodsnumber").IsReadOnly = false;//商品批号
                    grid.FindColumn("curmsaleprice").IsReadOnly = false;
                    grid.FindColumn("nsaletotal").IsReadOnly = false;
                    grid.FindColumn("assistantunit").IsReadOnly = true;//副单位
                    grid.FindColumn("nsaleprice").IsReadOnly = false;
                    grid.FindColumn("unitrate").IsReadOnly = false;
                    grid.FindColumn("nunit").IsReadOnly = false;
                    grid.FindColumn("discount").IsReadOnly = false;//折扣率
                    grid.FindColumn("curmdiscountprice").IsReadOnly = false;//折后单价
                    grid.FindColumn("ntotal").IsReadOnly = false;
                    grid.FindColumn("total").IsReadOnly = false;
                    grid.FindColumn("discounttotal").IsReadOnly = false;
                    grid.FindColumn("base").IsReadOnly = false;
                    grid.FindColumn("mqty").IsReadOnly = false;
                    grid.FindColumn("qty").IsReadOnly = false;
                    //行删除列
                    grid.FindColumn("deletecolumn").IsVisible = true;
                    var deletecolumn = (RowDeleteColumn)((FXGrid)Pack.Form.FindControl("Grid")).FindColumn("deletecolumn");
                    deletecolumn.AllowAppendRowByClickHeader = true;
                    deletecolumn.AllowInsertRowByClickHeader = true;
                    deletecolumn.AllowAddColumn = true;
                    deletecolumn.AllowHide = false;

                    // Overwrites the type chosen above, so the service always loads overflow bills
                    // as their own type.
                    billType = (int)CarpaServer.Common.Proxy.BillType.OverflowBill;
                }

                // Withdrawal bills pass their combination index ids, while others pass the
                // selected detail ids. The merged data arrives in the callback as newbill.
                this.Service.LoadOldBill(result.GetValue<string>("billnumberid"), billType, oldbillid,
                    Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill ? result.GetValue<string>("pindexids", string.Empty) : result["idstr"].ToString(),
                    newbill =>
                {
                    // After an overflow load, only quantities, the account, the received amount
                    // and the preference stay editable. Row insertion from the header is turned
                    // off.
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill)
                    {
                        var isretail = (Galbenia.Windows.Controls.HiddenField)Pack.Form.FindControl("isretail");
                        isretail.Value = 1;
                        var billDate = (Galbenia.Windows.Controls.DateEdit)Pack.Form.FindControl("BillDate");
                        billDate.IsEnabled = false;
                        var billCode = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("BillCode");
                        billCode.IsEnabled = !UserConfig.IfBillCode;
                        var subsite = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Subsite");
                        subsite.IsEnabled = false;
                        var btype = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Btype");
                        btype.IsEnabled = false;
                        var employee = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Employee");
                        employee.IsEnabled = false;
                        var department = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Department");
                        department.IsEnabled = false;
                        var stock = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Stock");
                        stock.IsEnabled = false;
                        var currency = (Galbenia.Windows.Controls.DropDownEdit)Pack.Form.FindControl("Currency");
                        currency.IsEnabled = false;
                        var entrys = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("entryCode");
                        entrys.IsEnabled = false;
                        var discount = (Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl("Discount");
                        discount.IsEnabled = false;
                        var pricetype = (Galbenia.Windows.Controls.DropDownEdit)Pack.Form.FindControl("PriceType");
                        pricetype.IsEnabled = false;
                        var queryFilter = (Galbenia.Windows.Controls.TextEdit)Pack.Form.FindControl("QueryFilter");
                        queryFilter.IsEnabled = false;
                        var queryPtype = (Galbenia.Windows.Controls.Button)Pack.Form.FindControl("QueryPtype");
                        queryPtype.IsEnabled = false;
                        var vipInput = (Galbenia.Windows.Controls.Button)Pack.Form.FindControl("VipInput");
                        vipInput.IsEnabled = false;
                        var atype = (Galbenia.Windows.Controls.XWSelectorEdit)Pack.Form.FindControl("Atype");
                        atype.IsEnabled = true;
                        atype.IsReadOnly = false;
                        var totalInmoney = (Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl("TotalInmoney");
                        totalInmoney.IsEnabled = true;
                        var preference = (Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl("Preference");
                        preference.IsEnabled = true;
                        Pack.Form.FindControl<HiddenField>("newPosBill").Value = 0;
                        //退货时只允许修改数量
                        var grid = (CarpaClient.Controls.FXGrid)Pack.Form.FindControl("Grid");
                        grid.IsReadOnly = false;
                        grid.FindColumn("serialsel").IsReadOnly = true;
                        grid.FindColumn("cargoid").IsReadOnly = true;
                        grid.FindColumn("usercode").IsReadOnly = true;
                        grid.FindColumn("customercode").IsReadOnly = true;
                        grid.FindColumn("fullname").IsReadOnly = true;
                        grid.FindColumn("itemid").IsReadOnly = true;
                        grid.FindColumn("producedate").IsReadOnly = true;
                        grid.FindColumn("validdate").IsReadOnly = true;
                        grid.FindColumn("goodsnumber").IsReadOnly = true;
                        grid.FindColumn("curmsaleprice").IsReadOnly = true;
                        grid.FindColumn("nsaletotal").IsReadOnly = true;
                        grid.FindColumn("assistantunit").IsReadOnly = true;
                        grid.FindColumn("nsaleprice").IsReadOnly = true;
                        grid.FindColumn("unitrate").IsReadOnly = true;
                        grid.FindColumn("nunit").IsReadOnly = true;
                        grid.FindColumn("discount").IsReadOnly = true;
                        grid.FindColumn("curmdiscountprice").IsReadOnly = true;
                        grid.FindColumn("ntotal").IsReadOnly = true;
                        grid.FindColumn("total").IsReadOnly = true;
                        grid.FindColumn("discounttotal").IsReadOnly = true;
                        grid.FindColumn("base").IsReadOnly = true;
                        grid.FindColumn("mqty").IsEnabled = true;
                        grid.FindColumn("qty").IsEnabled = true;
                        grid.FindColumn("mqty").IsReadOnly = false;
                        grid.FindColumn("qty").IsReadOnly = false;
                        var deletecolumn = (RowDeleteColumn)((FXGrid)Pack.Form.FindControl("Grid")).FindColumn("deletecolumn");
                        deletecolumn.AllowAppendRowByClickHeader = false;
                        deletecolumn.AllowInsertRowByClickHeader = false;
                        deletecolumn.AllowAddColumn = false;
                        deletecolumn.AllowHide = true;
                    }

                    // Brand-return and stock census bills reopen their price, quantity and tax
                    // columns after loading.
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MDBillCh || Pack.BillType == CarpaServer.Common.Proxy.BillType.StockCensusCh)
                    {
                        var grid = (Galbenia.Windows.Controls.XWGrid)Pack.Form.FindControl("Grid");
                        grid.FindColumn("serialsel").IsReadOnly = false;
                        grid.FindColumn("ktypeid").IsReadOnly = false;
                        grid.FindColumn("mqty").IsReadOnly = false;
                        grid.FindColumn("curmsaleprice").IsReadOnly = false;
                        grid.FindColumn("nsaleprice").IsReadOnly = false;
                        grid.FindColumn("nsaletotal").IsReadOnly = false;
                        grid.FindColumn("qty").IsReadOnly = false;
                        grid.FindColumn("unitrate").IsReadOnly = false;
                        grid.FindColumn("nqty").IsReadOnly = false;
                        grid.FindColumn("discount").IsReadOnly = false;
                        grid.FindColumn("curmdiscountprice").IsReadOnly = false;
                        grid.FindColumn("ntotal").IsReadOnly = false;
                        grid.FindColumn("tax").IsReadOnly = false;
                        grid.FindColumn("curmtaxprice").IsReadOnly = false;
                        grid.FindColumn("ntaxtotal").IsReadOnly = false;
                        grid.FindColumn("base").IsReadOnly = false;
                        grid.FindColumn("cargoid").IsReadOnly = false;
                        grid.FindColumn("itemid").IsReadOnly = false;
                        grid.FindColumn("goodsnumber").IsReadOnly = false;
                    }

                    //加载表头的带出的内容

                    bill["dealbtypeid"] = "";
                    bill["bfullname"] = "";

                    // Tax always comes from the source, whatever the current bill had.
                    bill["tax"] = newbill["tax"];

                    //表头信息变化时需要重新获取单据编号
                    bool ckpbillnumber = false;
                    // A newly filled subsite always triggers a new bill code. A newly filled
                    // warehouse or employee triggers one only if the service says the code depends
                    // on that field.
                    if (string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && !string.IsNullOrEmpty(newbill.GetValue<string>("stypeid")))
                    {
                        ckpbillnumber = true;
                    }
                    if (!ckpbillnumber && (string.IsNullOrEmpty(bill.GetValue<string>("ktypeid")) && !string.IsNullOrEmpty(newbill.GetValue<string>("ktypeid"))))
                    {
                        ckpbillnumber = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "仓库编号");
                    }
                    if (!ckpbillnumber && (string.IsNullOrEmpty(bill.GetValue<string>("etypeid")) && !string.IsNullOrEmpty(newbill.GetValue<string>("etypeid"))))
                    {
                        ckpbillnumber = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "经手人编号");
                    }

                    // Format and commission bills drop the source's cargo numbers before the
                    // merge.
                    DelCargoInfo(newbill);

                    // Two-grid exchange bills merge into their in or out list through
                    // doLoadDoubleOldBillCopy. The current bill's own details are removed first.
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh || Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                    {
                        //调拨的明细只能拿来源单据的，不能拿被新建单据的明细
                        if (bill.ContainsKey("details")) bill.Remove("details");
                        doLoadDoubleOldBillCopy(newbill, bill);
                    }
                    else
                    {
                        doLoadOldBillCopy(newbill, bill, "details");
                        if (Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill)
                        {
                            // Withdrawal bills also merge the combination rows, with quantities
                            // taken from their remaining quantity.
                            doLoadOldBillCopy(newbill, bill, "detailscombination");//复制套类商品明细
                        }
                    }

                    // Without the cost-price permission, returned rows that were sold at cost have
                    // their prices and totals cleared.
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill && !Limit.LIMIT_CHECKCOSTPRICE)
                    {
                        var details = bill.GetValue<IList>("details");
                        if (details != null)
                        {
                            var client = new GridCalcRunnerNew(Pack);
                            foreach (IHashObject row in details)
                            {
                                if (row == null || row.GetValue<int>("costsale", 0) == 0)
                                    continue;
                                client.ClearAllHashPrice(row);
                                client.ClearAllHashTotal(row);
                            }
                        }
                    }


                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill)
                    {
                        // Overflow bills keep the source's card number, discount type and card
                        // type.
                        bill["vipcardno"] = newbill.GetValue<string>("vipcardno");
                        bill["vipcardkl"] = newbill.GetValue<string>("vipcardkl");
                        bill["vipcardtypeid"] = newbill.GetValue<string>("vipcardtypeid");
                    }

                    // Exchange bills then move merged rows into their in or out list, skipping
                    // rows already present.
                    doGoodsExchangeDetails(bill);
                    // In single-warehouse mode, cargo numbers and row warehouses are reset from
                    // the header.
                    if (!Pack._IfUseMulKtype)
                    {
                        refreshCargoInfo(bill);
                        if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh || Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                            RefreshDoubleGridKtype(bill);
                        else
                            RefreshGridKtype(bill);
                    }

                    // These header values are copied from the source unconditionally, after the
                    // merge has filled only the empty ones.
                    bill["btypeid"] = newbill["btypeid"];
                    bill["bfullname"] = newbill["bfullname"];
                    bill["usercode"] = newbill["usercode"];
                    bill["fullname"] = newbill["fullname"];
                    bill["cid"] = newbill["cid"];
                    bill["rate"] = newbill["rate"];
                    bill["sysrow"] = newbill["sysrow"];
                    // Fetches book stock for each merged row before the data is bound.
                    doAccountQty(bill);

                    //具体业务处理需要调用的功能部分
                    string billnumberid = result.GetValue<string>("billnumberid");
                    if (billnumberid.Split(',').Length > 0)
                    {
                        // Change events raised while the flag is set see it as true. It is cleared
                        // only near the end of this callback.
                        Pack.IsTriggerControlChange = true;
                        // Imports custom fields from the first source bill id, using the mapped
                        // source bill type.
                        Pack.CustomUtil?.ImportCustomData(oldBillType,
                            System.Convert.ToInt32(billnumberid.Split(',')[0]), "", "", "", "", "", "");

                        // Each header control present gets its merged value and raises its change
                        // event, so dependent fields refresh.
                        if (Pack.Employee != null)
                        {
                            Pack.Employee.Value = bill.GetValue<string>("etypeid");
                            Pack.Employee.RaiseChange();
                        }
                        if (Pack.Subsite != null)
                        {
                            Pack.Subsite.Value = bill.GetValue<string>("stypeid");
                            Pack.Subsite.RaiseChange();
                        }
                        if (Pack.Btype != null)
                        {
                            Pack.Btype.Value = bill.GetValue<string>("btypeid");
                            Pack.Btype.RaiseChange();
                        }
                        if (Pack.Denominated != null)
                        {
                            Pack.Denominated.Value = bill.GetValue<string>("dealbtypeid");
                            Pack.Denominated.RaiseChange();
                        }
                        if (Pack.Department != null)
                        {
                            Pack.Department.Value = bill.GetValue<string>("dtypeid");
                            Pack.Department.RaiseChange();
                        }
                        if (Pack.stockEdit != null)
                        {
                            Pack.stockEdit.Value = bill.GetValue<string>("ktypeid");
                            Pack.stockEdit.RaiseChange();
                        }
                        if (Pack.stockInEdit != null)
                        {
                            Pack.stockInEdit.RaiseChange();
                        }
                        if (Pack.stockOutEdit != null)
                        {
                            Pack.stockOutEdit.RaiseChange();
                        }
                    }
                    //加入从单据返回后的多结算账户界面
                    IList multiatype = bill.GetValue<IList>("multatype");
                    // The received amount becomes the sum of the source's account rows. One
                    // account shows its own id and name, while several show -9999 with the
                    // multi-account text. Example: 60 + 40 gives 100 with -9999.
                    if (multiatype != null && multiatype.Count > 0)
                    {
                        bill["ntotalinmoney"] = multiatype.Cast<IHashObject>().Sum(item => item.GetValue<decimal>("ntotalmoney"));
                        if (multiatype.Count == 1)
                        {
                            bill["nid"] = (multiatype[0] as IHashObject).GetValue<int>("nid", 0);
                            bill["afullname"] = (multiatype[0] as IHashObject).GetValue<string>("afullname", string.Empty);
                        }
                        else
                        {
                            bill["nid"] = -9999;
                            bill["afullname"] = "【多账户】";
                        }
                        Pack.TotalInmoney.Text = bill.GetValue<decimal>("ntotalinmoney").ToTotalDisplay();
                        Pack.TotalInmoney.IsEnabled = false;
                        Pack.Atype.IsReadOnly = true;
                    }

                    // Binding the merged clone is what puts the referenced data on screen.
                    Pack.Form.DataSource = bill;
                    //兼容应付款参考
                    Pack.Atypeid1CanSelect.Value = bill.GetValue<string>("atypeid1");
                    Pack.Atypeid1CanSelect.Text = bill.GetValue<string>("atypeid1name");
                    GridCalcRunnerNew calcRunner = new GridCalcRunnerNew(Pack);
                    bool usedCombination = Pack.UsedCombinationStyle();
                    // The recalculated grid is the goods grid, or the out or in grid for exchange
                    // bills, or the combination grid in combination style.
                    DataGrid sourcegrid = new Galbenia.Windows.Controls.DataGrid();
                    if (Pack.Grid != null) { sourcegrid = Pack.Grid; }
                    else if (Pack.GridOut != null && Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                    {
                        sourcegrid = Pack.GridOut;
                    }
                    else if (Pack.GridIn != null && Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                    {
                        sourcegrid = Pack.GridIn;
                    }
                    if (usedCombination)
                    {
                        sourcegrid = Pack.GridCombination;
                    }
                    IList sourceDetails = sourcegrid.SaveData();
                    // Only rows flagged "isused" as "1" are recalculated. Each one is selected so
                    // the quantity handler acts on it.
                    if (sourcegrid.FindColumn("qty") != null)
                    {
                        for (int i = 0; i < sourcegrid.RowCount; i++)
                        {
                            var data = (Carpa.Collections.IHashObject)sourceDetails[i];
                            if (data.GetValue<string>("isused", "0") != "1") continue;
                            sourcegrid.SetSelectedRowIndex(i, false);
                            calcRunner.doQtyChange(sourcegrid.FindColumn("qty"), null);
                        }
                        // Combination style also recalculates the flagged goods rows, then the
                        // combination totals.
                        if (usedCombination)
                        {
                            IList combinationDetails = Pack.Grid.SaveData();
                            if (combinationDetails != null)
                            {
                                for (int i = 0; i < combinationDetails.Count; i++)
                                {
                                    var data = combinationDetails[i] as Carpa.Collections.IHashObject;
                                    if (data.GetValue<string>("isused", "0") != "1") continue;
                                    Pack.Grid.SetSelectedRowIndex(i, false);
                                    calcRunner.doQtyChange(Pack.Grid.FindColumn("qty"), null);
                                }
                            }
                            CombinationPtypePriceCalRunner calc = new CombinationPtypePriceCalRunner(Pack, calcRunner);
                            calc.CombinationTaxTotalChange();
                        }
                    }
                    // After referencing, subsite and deal unit are locked, and the settlement unit
                    // too except for the listed bill types.
                    Pack.Subsite.IsReadOnly = true;
                    Pack.Btype.IsReadOnly = true;
                    if (Pack.Denominated != null && Pack.BillType != CarpaServer.Common.Proxy.BillType.SaleReturnBill &&
                        Pack.BillType != CarpaServer.Common.Proxy.BillType.DbBill &&
                        Pack.BillType != CarpaServer.Common.Proxy.BillType.StockCensusCh &&
                        Pack.BillType != CarpaServer.Common.Proxy.BillType.MDBillCh
                        && Pack.BillType != CarpaServer.Common.Proxy.BillType.ExchangeCh &&
                        Pack.BillType != CarpaServer.Common.Proxy.BillType.ExchangeBill &&
                        Pack.BillType != CarpaServer.Common.Proxy.BillType.WithdrawalBill
                        )
                        Pack.Denominated.IsReadOnly = true;

                    //调入后单据编号重新获取
                    if (ckpbillnumber) doGetNewBillCode("GET");

                    Pack.IsTriggerControlChange = false;
                    //使用了优惠券的原单调入后锁定相关控件
                    if ((Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill ||
                        Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill ||
                        Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill ||
                        Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleBill ||
                        Pack.BillType == CarpaServer.Common.Proxy.BillType.CombinationSaleBill ||
                        Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill) &&
                         Pack.IsHasCouponInfo())
                    {
                        if (Pack.IsHasCouponInfo())
                        {
                            ((Galbenia.Windows.Controls.TextEditBase)Pack.Currency).IsReadOnly = true;
                            Pack.ExchangeRate.IsEnabled = false;
                            Pack.VipInput.IsEnabled = false;
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.SaleReturnBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill
                                || Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill)
                            {
                                (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("ImportBill") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                                (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("btnImport") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                                (Pack.Form.FindControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName") ?? new Galbenia.Windows.Controls.DropDownEdit()).IsReadOnly = true;
                                (Pack.Form.FindControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter") ?? new Galbenia.Windows.Controls.TextEdit()).IsReadOnly = true;
                                (Pack.Form.FindControl<Galbenia.Windows.Controls.Button>("QueryPtype") ?? new Galbenia.Windows.Controls.Button()).IsEnabled = false;
                                if (UserConfig.USECOUPONBILLBACKALL)
                                {
                                    Pack.BillDate.IsReadOnly = true;
                                    Pack.PriceType.IsReadOnly = true;
                                    Pack.BillCode.IsReadOnly = true;
                                    (Pack.Denominated ?? new Galbenia.Windows.Controls.XWSelectorEdit()).IsReadOnly = true;
                                    Pack.Employee.IsReadOnly = true;
                                    Pack.Department.IsReadOnly = true;
                                    Pack.stockEdit.IsReadOnly = true;
                                    (Pack.AlertDay ?? new Galbenia.Windows.Controls.DateLimitEdit()).IsReadOnly = true;
                                    (Pack.StockInDeadline ?? new Galbenia.Windows.Controls.DateLimitEdit()).IsReadOnly = true;
                                    (Pack.Form.FindControl<Galbenia.Windows.Controls.TextEdit>("entryCode") ?? new Galbenia.Windows.Controls.TextEdit()).IsReadOnly = true;
                                }
                            }
                        }
                        // Bills using an exchange coupon also lock tax, discount, combination
                        // style and the price menus.
                        if (Pack.IsUseExchangeCoupon())
                        {
                            Pack.Tax.IsEnabled = false;
                            Pack.Discount.IsEnabled = false;
                            Pack.chkCombinationStyle.IsEnabled = false;

                            (Pack.Form.FindControl<Galbenia.Windows.Controls.Button>("btnAllDiscount") ?? new Galbenia.Windows.Controls.Button()).IsEnabled = false;
                            (Pack.Form.FindControl<Galbenia.Windows.Controls.Button>("btnInputMoney") ?? new Galbenia.Windows.Controls.Button()).IsEnabled = false;
                            (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                            (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                            (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                            (Pack.Form.FindControl<Galbenia.Windows.Controls.MenuItem>("contrastMenu") ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = false;
                        }
                    }

                    #region 关于品牌结算设置

                    // Brand-type settlement locks the account, received amount and preference.
                    if (Pack.BillUseLanvatoType())
                    {
                        (Pack.Atype ?? new Galbenia.Windows.Controls.XWSelectorEdit()).IsEnabled = false;
                        Pack.TotalInmoney.IsEnabled = false;
                        Pack.Preference.IsEnabled = false;
                    }

                    #endregion

                    #region 权限控制
                    //没有查看成本价权限时隐藏金额
                    if ((Pack.BillType == CarpaServer.Common.Proxy.BillType.DbBill
                        || Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh
                        ) && !Limit.LIMIT_CHECKCOSTPRICE)
                    {
                        Pack.AfterPreference.ReplaceText = "****";
                        if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                        {
                            Pack.TotalExMoney.ReplaceText = "****";
                        }
                    }
                    #endregion
                });
            };
        }

        public static void LoadOldBillSetNoCostLimit(IHashObject rowData, CarpaServer.Common.Proxy.BillType billType)
        {
            // Marks the row only when the permission is missing and the bill type is in the static
            // list.
            if (!Limit.LIMIT_CHECKCOSTPRICE && noCostLimitCanotShowbill.Contains(billType))
            {
                rowData["nocostlimit"] = true;
            }
        }
        public void refreshCargoInfo(IHashObject bill)
        {
            // Format and commission bills keep their cargo numbers untouched.
            if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.FormatBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.CommissionSaleBill)
                return;
            // Exchange bills read their warehouse and rows from the out or in side instead of the
            // main details.
            string kid = "ktypeid";
            IList details = bill.GetValue<IList>("details");
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
            {
                kid = "ktypeidout";
                details = bill.GetValue<IList>("detailsout") ?? new HashObjectList();
            }
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
            {
                kid = "ktypeidin";
                details = bill.GetValue<IList>("detailsin") ?? new HashObjectList();
            }
            if (!string.IsNullOrEmpty(bill.GetValue<string>(kid, "")))
            {
                string ngrideds01 = bill.GetValue<string>(kid);
                // The first cargo entry returned for the header warehouse is used, so the service
                // must return at least one row.
                IList ktypecargo = ((GoodsBillServiceProxy)Pack.Form.Service).GetKtypeCargo(ngrideds01);
                int cargoid = (int)(ktypecargo[0] as IHashObject).GetValue<int>("cargoid");
                string fullname = (string)(ktypecargo[0] as IHashObject).GetValue<string>("fullname");
                foreach (IHashObject detail in details)
                {
                    // Rows already in the header warehouse, and rows flagged as already
                    // referenced, keep their own cargo.
                    if (detail.GetValue<string>("ktypeid", "") == ngrideds01 || detail.GetValue<string>("isref") == "1")
                    {
                        continue;
                    }
                    detail["cargoid"] = cargoid;
                    detail["cargofullname"] = fullname;
                }
            }
        }

        /// <summary>
        /// 参考单据后，计算数量
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="GridCalcRunner"></param>
        public void CalcQty(DataGrid grid, GridCalcRunnerNew GridCalcRunner)
        {

            // For each row, an empty quantity clears both derived quantities. Otherwise they are
            // recomputed from it.
            for (int i = 0; i < grid.RowCount; i++)
            {
                Carpa.Collections.IHashObject data = grid.GetRowData(i);
                if (data == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(data.GetValue<string>("qty", "")))
                {
                    data["mqty"] = null;
                    data["nqty"] = null;
                    continue;
                }
                GridCalcRunner._calcMQty(data);
                GridCalcRunner._calcNQty(data);
            }
        }

        /// <summary>
        /// 老单据查询账户库存
        /// </summary>
        /// <param name="result"></param>
        public void doAccountQty(IHashObject result)
        {
            // Only bills carrying details or out details are processed. The main key wins when
            // both exist.
            if (result.ContainsKey("details") || result.ContainsKey("detailsout"))
            {
                DataGrid grid = Pack.Grid != null ? Pack.Grid : Pack.GridOut;
                IList details = result.ContainsKey("details") ? result.GetValue<IList>("details") : (result.ContainsKey("detailsout") ? result.GetValue<IList>("detailsout") : null);
                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject data = (IHashObject)details[i];
                    if (data == null || grid.FindColumn("accountqty") == null)
                        continue;
                    HashObject param = new HashObject();
                    param.Add("PTypeID", data.GetValue<string>("typeid", ""));
                    // A row without its own warehouse uses the header warehouse, or "" if the
                    // header has none.
                    param.Add("KTypeID", data.ContainsKey("ktypeid") ? data["ktypeid"] : (result.ContainsKey("ktypeid") ? result["ktypeid"] : ""));
                    param.Add("GoodsNumber", data.GetValue<string>("goodsnumber", ""));
                    param.Add("ItemID", data.GetValue<string>("itemid", "0"));
                    param.Add("producedate", data.GetValue<string>("producedate", ""));
                    param.Add("validdate", data.GetValue<string>("validdate", ""));
                    // Cargo is sent only when the grid shows a cargo column. A row's own cargo
                    // wins over its out-cargo value, and 0 is used if the row has neither.
                    if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                    {
                        param.Add("CargoID", data.ContainsKey("cargoid") ? data["cargoid"] : (data.ContainsKey("outcargoid") ? data["outcargoid"] : 0));
                    }
                    // Under costing mode 3, bill types outside the listed codes also send the
                    // batch cost price, preferring the batch price over the goods cost price.
                    if (SysData.Costing == 3 && !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,144,301"))
                    {
                        param.Add("goodscostprice", (data.GetValue<string>("goodsnumberprice", "") != "" ?
                                                     data.GetValue<string>("goodsnumberprice") :
                                                     (data.GetValue<string>("goodscostprice", "") != "" ? data.GetValue<string>("goodscostprice") : "")));//批次成本价格
                    }

                    var IfWxCheckBox = Pack.Form.FindControl<CheckBox>("IfWx") ?? new CheckBox();
                    // A missing checkbox is replaced by a new one. When the box is checked, cargo
                    // is forced to 0 and the flag "ifwx" is sent.
                    if ((bool)IfWxCheckBox.Value == true)
                    {
                        param.Add("ifwx", 1);
                        param["CargoID"] = 0;


                    }

                    // Commission and similar bill types also ignore cargo.
                    if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.CommissionSaleBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.TransverseOut ||
                        this.Pack.BillType == CarpaServer.Common.Proxy.BillType.FormatBill || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.StockRetailQueryBill)
                    {
                        param.Add("ifcommission", 1);
                        param["CargoID"] = 0;
                    }


                    ClientBillUtils.GetStockQtyUnitIdParam(param, data);
                    param["isSelectedGoodsNo"] = data.GetValue<string>("isSelectedGoodsNo", "0");
                    // One service call per row. A null reply leaves that row's stock fields
                    // unchanged.
                    IHashObject qty = ((GoodsBillServiceProxy)Pack.Form.Service).GetGoodsStocksQTY(param);
                    if (qty != null)
                    {
                        data["accountqty"] = qty.GetValue<decimal?>("accountqty");//帐簿数量                        
                        data["buyunitqty"] = qty.GetValue<string>("buyunitqty");
                        data["saleunitqty"] = qty.GetValue<string>("saleunitqty");
                        data["stockunitqty"] = qty.GetValue<string>("stockunitqty");
                    }
                }
            }
        }
        /// <summary>
        /// 按表头仓库刷新明细仓库
        /// </summary>
        /// <param name="bill"></param>
        private static void RefreshGridKtype(IHashObject bill)
        {
            // Every row takes the header warehouse id, name and code, replacing any per-row
            // warehouse.
            IList details = bill.GetValue<IList>("details") ?? new HashObjectList();
            string ktypeID = bill.GetValue<string>("ktypeid");
            foreach (IHashObject row in details)
            {
                row["ktypeid"] = ktypeID;
                row["kfullname"] = bill.GetValue<string>("kfullname");
                row["kusercode"] = bill.GetValue<string>("kusercode");
            }
            bill["details"] = details;
        }

        private void RefreshDoubleGridKtype(IHashObject bill)
        {
            string ktypeID = string.Empty;
            IList details = new HashObjectList();
            // Exchange bills use the out side for ExchangeCh and the in side for ExchangeBill.
            // Other types find an empty list and change nothing.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
            {
                details = bill.GetValue<IList>("detailsout") ?? new HashObjectList();
                ktypeID = bill.GetValue<string>("ktypeidout");
            }
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
            {
                details = bill.GetValue<IList>("detailsin") ?? new HashObjectList();
                ktypeID = bill.GetValue<string>("ktypeidin");
            }
            foreach (IHashObject row in details)
            {
                row["ktypeid"] = ktypeID;
            }
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh) bill["detailsout"] = details;
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill) bill["detailsin"] = details;
        }

        private void doGoodsExchangeDetails(IHashObject bill)
        {
            // Only exchange bills move merged rows from the main details into their in or out
            // list.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.ExchangeCh &&
                Pack.BillType != CarpaServer.Common.Proxy.BillType.ExchangeBill) return;
            IList details = (IList)bill["details"];
            if (details == null) return;
            for (int i = 0; i < details.Count; i++)
            {
                // Rows whose source bill id and source row id already appear on the target side
                // are not added again.
                bool IsExist = isExistBill(bill, (IHashObject)details[i]);
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                {
                    if (!IsExist) ((IList)bill["detailsout"]).Add(details[i]);
                }
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                {
                    if (!IsExist) ((IList)bill["detailsin"]).Add(details[i]);
                }
            }

        }
        /// <summary>
        /// 判断原单商品是否已加载
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="addDetail"></param>
        /// <returns></returns>
        private bool isExistBill(IHashObject bill, IHashObject addDetail)
        {
            IList oldData = null;
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                oldData = (IList)bill["detailsout"];
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                oldData = (IList)bill["detailsin"];
            // Without a target list, nothing counts as already loaded.
            if (oldData == null) return false;
            foreach (HashObject item in oldData)
            {
                // A match needs both source keys present on both rows, with equal values.
                if (item.ContainsKey("oldbillnumberid") && item.ContainsKey("oldid") &&
                    addDetail.ContainsKey("oldbillnumberid") && addDetail.ContainsKey("oldid"))
                    if (item.GetValue<string>("oldbillnumberid") == addDetail.GetValue<string>("oldbillnumberid") && item.GetValue<string>("oldid") == addDetail.GetValue<string>("oldid")) return true;
            }
            return false;
        }

        /// <summary>
        /// 清空明细箱号
        /// </summary>
        /// <param name="newbill"></param>
        private void DelCargoInfo(IHashObject newbill)
        {
            // Format and commission bills zero the cargo of every source row before merging.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.FormatBill || Pack.BillType == CarpaServer.Common.Proxy.BillType.CommissionSaleBill)
            {
                IList details = (IList)newbill["details"];
                for (int i = 0; i < details.Count; i++)
                {
                    Carpa.Collections.IHashObject data01 = (Carpa.Collections.IHashObject)details[i];
                    data01["cargoid"] = 0;
                    data01["cargofullname"] = "";
                }
            }
        }

        /// <summary>  
        /// 将源单据的内容全部复制到当前单据
        /// </summary>
        /// <param name="from">被源单据</param>
        /// <param name="to">当前新建的单据</param>
        private static void doWtLoadOldBillCopy(IHashObject from, IHashObject to)
        {
            // Copies every key from the source, overwriting the target. Details are copied into a
            // new list, but the row objects themselves are shared.
            if (from == null || to == null) return;
            IList fdata; IList tdata;
            foreach (KeyValuePair<string, object> item in from)
            {

                if (item.Key == "details")
                {
                    fdata = new HashObjectList();
                    IList list = from.GetValue<IList>("details") ?? new HashObjectList();
                    tdata = list;
                    foreach (HashObject data in tdata)
                    {
                        fdata.Add(data);
                    }
                    to["details"] = fdata;
                }
                else
                {

                    to[item.Key] = from[item.Key];
                }
            }
        }

        /// <summary>  
        /// 合并源单据到当前单据,过滤已参考的明细
        /// </summary>
        /// <param name="from">被源单据</param>
        /// <param name="to">当前新建的单据</param>
        /// <param name="_key">处理明细的键值</param>
        private void doLoadOldBillCopy(IHashObject from, IHashObject to, string _key = "details")
        {
            if (from == null || to == null) return;
            // Coupon notes and account rows are merged separately, and only when merging the main
            // details.
            if (!string.IsNullOrEmpty(from.GetValue<string>("couponnote", string.Empty)) && _key == "details")
            {
                LoadBillDealCouponNoteAndMultAtype(from, to);
            }
            IList fdata; IList tdata;
            foreach (KeyValuePair<string, object> item in from)
            {
                if (item.Key == _key)
                {
                    // Source rows are appended to the target's list for this key. An absent list
                    // on either side counts as empty.
                    tdata = to.GetValue<IList>(_key) ?? new HashObjectList();
                    fdata = from.GetValue<IList>(_key) ?? new HashObjectList();
                    System.Text.StringBuilder messAppinfo = new System.Text.StringBuilder();
                    foreach (HashObject data in fdata)
                    {
                        bool flag = true;
                        foreach (HashObject tdatafordata in tdata)
                        {
                            // A source row that matches a target row by source bill id and source
                            // row id is not added. The target row is flagged "isref" instead.
                            if (data.ContainsKey("oldbillnumberid") && data.ContainsKey("oldid") && tdatafordata.ContainsKey("oldbillnumberid") && tdatafordata.ContainsKey("oldid"))
                                if (data.GetValue<string>("oldbillnumberid") == tdatafordata.GetValue<string>("oldbillnumberid") && data.GetValue<string>("oldid") == tdatafordata.GetValue<string>("oldid"))
                                {
                                    tdatafordata["isref"] = 1;//如果该条信息已放在调入单据中，则设定ref为1,表示已有
                                    // Withdrawal bills report duplicates only for the combination
                                    // rows, not for the plain details.
                                    if (Pack.BillType != CarpaServer.Common.Proxy.BillType.WithdrawalBill || (_key != "details" && Pack.BillType == CarpaServer.Common.Proxy.BillType.WithdrawalBill))
                                    {
                                        messAppinfo.Append(string.Format("商品{0}已调入！\r\n", data["fullname"]));
                                    }
                                    flag = false;
                                }
                        }
                        // New rows are also checked against rows added earlier in this loop, so
                        // duplicates within the source are flagged too.
                        if (flag)
                        {
                            if (_key == "detailscombination")//套类明细
                            {
                                // A combination row's quantity becomes its remaining quantity.
                                data["qty"] = data["remainqty"];//数量，即引入数量
                            }
                            // Each new row gets the cost-limit flag and, when the source used
                            // coupons, "hascoupon".
                            LoadOldBillSetNoCostLimit(data, Pack.BillType);
                            if (!string.IsNullOrEmpty(from.GetValue<string>("couponnote", string.Empty)))
                            {
                                data["hascoupon"] = 1;
                            }
                            tdata.Add(data);
                        }
                    }
                    // All duplicate names are shown in one alert after the loop.
                    if (messAppinfo.ToString().Trim().Length > 0)
                        UIUtils.CheckAlert(true, messAppinfo.ToString());
                    to[_key] = tdata;
                }
                else
                {
                    // Coupon and account keys are skipped here because
                    // LoadBillDealCouponNoteAndMultAtype handles them.
                    if (item.Key == "couponnote" || item.Key == "couponinfo" || item.Key == "multatype" || item.Key == "useexchangecoupon") continue;
                    // Other keys are copied only into missing, null or empty target values, so
                    // values already on the current bill win.
                    if (!to.ContainsKey(item.Key) || to[item.Key] == null || string.IsNullOrEmpty(Convert.ToString(to[item.Key])))
                        to[item.Key] = from[item.Key];
                }

            }

        }

        /// <summary>
        /// 双明细单据参考源单据时的合并方法  
        /// </summary>
        /// <param name="from">被源单据</param>
        /// <param name="to">当前新建的单据</param>
        private void doLoadDoubleOldBillCopy(IHashObject from, IHashObject to)
        {
            if (from == null || to == null) return;
            if (!string.IsNullOrEmpty(from.GetValue<string>("couponnote", string.Empty)))
            {
                LoadBillDealCouponNoteAndMultAtype(from, to);
            }
            IList fdata; IList tdata; IList rowdata;
            foreach (KeyValuePair<string, object> item in from)
            {
                if (item.Key == "details")
                {
                    // Duplicates are checked against the out or in list, but new rows are appended
                    // to the main details. doGoodsExchangeDetails moves them later.
                    tdata = new HashObjectList();
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh) tdata = to.GetValue<IList>("detailsout") ?? new HashObjectList();
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill) tdata = to.GetValue<IList>("detailsin") ?? new HashObjectList();
                    rowdata = to.GetValue<IList>("details") ?? new HashObjectList();
                    fdata = from.GetValue<IList>("details") ?? new HashObjectList();
                    System.Text.StringBuilder messAppinfo = new System.Text.StringBuilder();
                    foreach (HashObject data in fdata)
                    {
                        bool flag = true;
                        foreach (HashObject tdatafordata in tdata)
                        {
                            if (data.ContainsKey("oldbillnumberid") && data.ContainsKey("oldid") && tdatafordata.ContainsKey("oldbillnumberid") && tdatafordata.ContainsKey("oldid"))
                                if (data.GetValue<string>("oldbillnumberid") == tdatafordata.GetValue<string>("oldbillnumberid") && data.GetValue<string>("oldid") == tdatafordata.GetValue<string>("oldid"))
                                {
                                    tdatafordata["isref"] = 1;//如果该条信息已放在调入单据中，则设定ref为1,表示已有
                                    messAppinfo.Append(string.Format("商品{0}已调入！\r\n", data["fullname"]));
                                    flag = false;
                                }
                        }
                        if (flag)
                        {
                            LoadOldBillSetNoCostLimit(data, Pack.BillType);
                            if (!string.IsNullOrEmpty(from.GetValue<string>("couponnote", string.Empty)))
                            {
                                data["hascoupon"] = 1;
                            }
                            rowdata.Add(data);
                        }
                    }
                    if (messAppinfo.ToString().Trim().Length > 0)
                        UIUtils.CheckAlert(true, messAppinfo.ToString());
                    to["details"] = rowdata;
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh) to["detailsout"] = tdata;
                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill) to["detailsin"] = tdata;
                }
                else if (item.Key == "coupondiscountptype")
                {
                    to[item.Key] = from[item.Key];
                }
                else
                {
                    if (item.Key == "couponnote" || item.Key == "couponinfo" || item.Key == "multatype" || item.Key == "useexchangecoupon") continue;
                    // The source warehouse id and name go to the out or in key for exchange bills,
                    // and only when those are empty.
                    if (!to.ContainsKey(item.Key) || string.IsNullOrEmpty(to.GetValue<string>(item.Key, string.Empty)))
                    {
                        if (item.Key == "ktypeid")
                        {
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                                to["ktypeidout"] = from[item.Key];
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                                to["ktypeidin"] = from[item.Key];
                        }
                        else if (item.Key == "kfullname")
                        {
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeCh)
                                to["kfullnameout"] = from[item.Key];
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
                                to["kfullnamein"] = from[item.Key];
                        }
                        else
                        {
                            to[item.Key] = from[item.Key];
                        }

                    }
                }
            }

        }
        /// <summary>
        /// 加载优惠券和多账户信息
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void LoadBillDealCouponNoteAndMultAtype(IHashObject from, IHashObject to)
        {
            // Only overflow, sale return and withdrawal bills carry coupon and account data
            // across.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.OverflowBill && Pack.BillType != CarpaServer.Common.Proxy.BillType.SaleReturnBill
                && Pack.BillType != CarpaServer.Common.Proxy.BillType.WithdrawalBill) return;
            // Overflow bills replace the target's coupon and account values with the source's.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.OverflowBill)
            {
                to["couponnote"] = from.GetValue<string>("couponnote", string.Empty);
                to["couponinfo"] = from.GetValue<string>("couponinfo", string.Empty);
                to["useexchangecoupon"] = from.GetValue<int>("useexchangecoupon");
                to["multatype"] = from.GetValue<IList>("multatype");
            }
            else
            {
                string fcoupinfonote = from.GetValue<string>("couponnote", string.Empty);
                string tcoupinfonote = to.GetValue<string>("couponnote", string.Empty);
                string fcoupinfo = from.GetValue<string>("couponinfo", string.Empty);
                string tcoupinfo = to.GetValue<string>("couponinfo", string.Empty);
                // When the target already has a note, the entries after its four-character prefix
                // are split on the full-width semicolon and the source entries not yet present are
                // added. Example: "优惠券：A；B" with "优惠券：B；C" gives "优惠券：A；B；C".
                if (!string.IsNullOrEmpty(tcoupinfonote))
                {
                    var currentCouponnoteStr = new List<string>();
                    var currentCouponinfoStr = new List<string>();
                    tcoupinfonote.Substring(4).Split(new char[] { '；' }).ToList().ForEach(item => currentCouponnoteStr.Add(item));
                    if (fcoupinfonote.Length > 4) fcoupinfonote.Substring(4).Split(new char[] { '；' }).ToList().ForEach(item =>
                    {
                        if (!currentCouponnoteStr.Contains(item)) currentCouponnoteStr.Add(item);
                    });
                    to["couponnote"] = "优惠券：" + string.Join("；", currentCouponnoteStr);
                    // The coupon id lists are joined as a union, without repeats, and wrapped in
                    // commas.
                    tcoupinfo.Split(new char[] { ',' }).ToList().ForEach(item => currentCouponinfoStr.Add(item));
                    fcoupinfo.Split(new char[] { ',' }).ToList().ForEach(item =>
                    {
                        if (!currentCouponinfoStr.Contains(item)) currentCouponinfoStr.Add(item);
                    });
                    to["couponinfo"] = "," + string.Join(",", currentCouponinfoStr) + ",";
                }
                else
                {
                    to["couponnote"] = fcoupinfonote;
                    to["couponinfo"] = fcoupinfo;
                }
                // The exchange-coupon flag stays 1 if either bill had it.
                to["useexchangecoupon"] = to.GetValue<int>("useexchangecoupon") == 1 ? 1 : from.GetValue<int>("useexchangecoupon");
                IList fromMultAtype = from.GetValue<IList>("multatype");
                var curToMultAtype = new List<IHashObject>();
                var toMultAtype = to.GetValue<IList>("multatype");
                // Account rows from the source are added only when no existing row has the same
                // coupon code. Every row kept is a clone.
                if (fromMultAtype != null && fromMultAtype.Count > 0)
                {
                    if (toMultAtype != null && toMultAtype.Count > 0)
                    {
                        toMultAtype.Cast<IHashObject>().ToList().ForEach(item => curToMultAtype.Add(item.Clone()));
                    }
                    fromMultAtype.Cast<IHashObject>().ToList().ForEach(item =>
                    {
                        if (curToMultAtype.Where(item1 => (item1.GetValue<string>("couponcode") == item.GetValue<string>("couponcode")))
                            .Count() == 0) curToMultAtype.Add(item.Clone());
                    });
                    to["multatype"] = curToMultAtype;
                }
            }
        }

        /// <summary>
        /// 查看绩效统计明细
        /// </summary>
        public void doPerformance()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.PerformanceDistributionMxBillAction));
            IList oldData = null;
            IList olddataIn = null;
            IList olddataOut = null;
            IList<IHashObject> data = new List<IHashObject>();
            IHashObject temp;
            // Exchange bills send both grids' totals. Other bills send the goods rows without
            // exchange-coupon or promotion-priced rows.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill) //传递给弹出界面的表格数据
            {
                olddataIn = Pack.GridIn.SaveData();
                olddataOut = Pack.GridOut.SaveData();
                action.PageParams["exchange"] = 1;
            }
            else
            {
                oldData = Pack.Grid.SaveData();
                foreach (IHashObject item in oldData)
                {
                    temp = item;
                    if (temp.GetValue<string>("pricesource", "") != "兑换券" && temp.GetValue<string>("pricesource", "") != "促销活动")
                        data.Add(temp);
                }
            }
            action.PageParams["billnumberid"] = Pack.BillNumberId.Value;
            action.PageParams["etypeid"] = Pack.Employee.Value;//营业员	
            action.PageParams["etypefullname"] = Pack.Employee.Text;//营业员	
            action.PageParams["olddata"] = data;//当前网格列表数据
            action.PageParams["billtype"] = Pack.BillType;
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ExchangeBill)
            {
                // For exchange bills the discounted total is the out footer sum minus the in
                // footer sum, rounded to two places.
                action.PageParams["discounttotal"] = Math.roundTo(Pack.GridOut.FindColumn("ntotal").SummaryValue - Pack.GridIn.FindColumn("ntotal").SummaryValue, 2);
            }
            else
                action.PageParams["discounttotal"] = Math.roundTo(data.Where(s => s.GetValue<string>("pricesource") != "兑换券" && s.GetValue<string>("pricesource") != "促销活动").Sum(s =>
                       s.GetValue<decimal>("ntotal")), 2);//折后金额=该单据折后总金额
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.ExchangeBill)
            {
                // Format bills cost rows at the in-out stock cost price, and other bills at the
                // cost price. Service rows are skipped.
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.FormatBill)

                {
                    decimal costTotal = 0;
                    foreach (IHashObject rowdata in data)
                    {
                        temp = rowdata;
                        if (temp.GetValue<string>("isservice") != "1")
                            costTotal += Math.roundTo(temp.GetValue<decimal>("inoutstockcostprice", 0) * temp.GetValue<decimal>("qty", 0), 2);
                    }
                    action.PageParams["costtotal"] = costTotal;
                }
                else
                {
                    decimal costTotal = 0;
                    foreach (IHashObject rowdata in data)
                    {
                        temp = rowdata;
                        if (temp.GetValue<string>("isservice") != "1")
                            costTotal += Math.roundTo(temp.GetValue<decimal>("costprice", 0) * temp.GetValue<decimal>("qty", 0), 2);
                    }
                    action.PageParams["costtotal"] = costTotal;
                }
            }
            else
            {
                decimal CostTotaol;
                decimal CostInTotal;
                // 成本=出库-入库
                CostTotaol = 0;
                CostInTotal = 0;
                foreach (IHashObject rowdata in olddataIn)
                {
                    temp = rowdata;
                    if (temp.GetValue<string>("isservice") != "1")
                        CostInTotal += Math.roundTo(temp.GetValue<decimal>("costprice", 0) * temp.GetValue<decimal>("qty", 0), 2);
                }
                foreach (IHashObject rowdata in olddataOut)
                {
                    temp = rowdata;
                    if (temp.GetValue<string>("isservice") != "1")
                        CostTotaol += Math.roundTo(temp.GetValue<decimal>("costprice", 0) * temp.GetValue<decimal>("qty", 0), 2);
                }
                // The exchange cost is the out-side cost minus the in-side cost.
                action.PageParams["costtotal"] = CostTotaol - CostInTotal;
            }
            action.ExecuteModal();
        }


        /// <summary>
        /// 按会员卡对选中行执行高级价格方案
        /// </summary>
        /// <param name="selectedData">选中行的数据</param>
        public void doSeniorPriceForFreeItem(IHashObject selectedData)
        {
            var vipcardnoform = Pack.Form.FindControl<HiddenField>("VipCardNo");
            // With a card number, the row's price info comes from the card lookup. Otherwise the
            // row itself serves as the price info.
            string vipcardno = vipcardnoform != null ? (string)vipcardnoform.Value : "";
            IHashObject vpInfo = new HashObject();
            if (!string.IsNullOrEmpty(vipcardno))
                vpInfo = ((GoodsBillServiceProxy)Pack.Form.Service).QueryPtypeVipDiscountPriceByCardNo(selectedData, vipcardno);
            else
                vpInfo = selectedData;
            GridCalcRunnerNew gridRunner = new GridCalcRunnerNew(Pack);
            gridRunner.SeniorPricePlane(selectedData, vpInfo);
        }

        /// <summary>
        /// 表头信息变化后 对明细表执行高级价格方案重算
        /// </summary>
        /// <param name="ifVipTrigger">是会员卡录入调用</param>
        public void doSeniorPriceForHeader(bool ifVipTrigger)
        {
            IHashObject data = Pack.Form.SaveData();
            var gridRunner = new GridCalcRunnerNew(Pack);
            // Exchange bills run the header plan on the in grid and the out grid separately,
            // rebinding each list after it is changed.
            if (data.GetValue<int>("billtype") == Convert.ToInt32(CarpaServer.Common.Proxy.BillType.ExchangeBill))
            {
                IList dataIn = (Pack.Form.FindControl<XWGrid>("GridIn")).SaveData();
                this.DoSeniorPlan(dataIn, ref data, gridRunner, ifVipTrigger);
                (Pack.Form.FindControl<XWGrid>("GridIn")).DataSource = dataIn;

                IList dataOut = (Pack.Form.FindControl<XWGrid>("GridOut")).SaveData();
                this.DoSeniorPlan(dataOut, ref data, gridRunner, ifVipTrigger);
                (Pack.Form.FindControl<XWGrid>("GridOut")).DataSource = dataOut;
            }
            else
            {
                string flag = "Grid";
                // The listed numeric bill types, and retail bills in combination style, work on
                // the combination grid.
                if (AppUtils.CheckExists(Convert.ToString((int)Pack.BillType), "12,46,313"))//套类单据
                {
                    flag = "GridCombination";
                }
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill && Pack.chkCombinationStyle.IsChecked)//零售的套类商品
                {
                    flag = "GridCombination";
                }
                IList details = (Pack.Form.FindControl<XWGrid>(flag)).SaveData();
                this.DoSeniorPlan(details, ref data, gridRunner, ifVipTrigger);
                (Pack.Form.FindControl<XWGrid>(flag)).DataSource = details;
                // The listed types also recompute combination totals after the plan.
                if (AppUtils.CheckExists(Convert.ToString((int)Pack.BillType), "12,46,313"))//套类单据
                {
                    CombinationPtypePriceCalRunner calc = new CombinationPtypePriceCalRunner(Pack, gridRunner);
                    calc.CombinationTaxTotalChange();
                }
            }
        }

        private void DoSeniorPlan(IList details, ref Carpa.Collections.IHashObject data, GridCalcRunnerNew _GridCalcRunner, bool ifVipTrigger)
        {
            // The plan changes the rows in the given list in place. The runner marks whether the
            // call came from card entry, and is given empty hashes for its other two inputs.
            ISeniorPrice planeRule = new SeniorPriceHeader(Pack) { IfVipTrigger = ifVipTrigger };
            planeRule.RunPlan<IList>(new HashObject(), new HashObject(), details);
        }


        /// <summary>
        /// Header values that doShowHeadDetail fills and then copies into the detail popup's
        /// parameters through FillHash.
        /// </summary>
        public class Params_doShowHeadDetail : CarpaServer.Common.ObjectHashMapper
        {
            #region 成员定义
            public Object btype;
            public Object denominated;
            public Object etype;
            public Object stockout;
            public Object stockin;
            public Object stock;
            public Object flag;
            public Object ratype;
            public Object stypeid;
            public Object billtype;
            public Object cid;
            public Object btypeid;
            public Object denominatedid;

            #endregion
        }
    }
}

/*
 * Client-side support for goods bills that covers brand ("lanvato") amounts, gift rows and
 * pre-save checks on detail rows. doMultAtypeSelect validates the bill header. It then calls
 * GetLanvatoTaxtotal, which writes pack.nTaxTotal and pack.lanvatoStr from the grid rows, and
 * passes header values to the multi-account dialog through MulAtypeResult. ReCalLanvatoTaxtotal
 * reruns that builder, parses lanvatoStr and pushes the summed brand amounts into the multbrand
 * rows; checkLanvatoExists, checkLanvatoOver and CheckExchangeBillByLanvato compare those rows
 * with the detail lists. onSelectChange and doChangeRowState move a row between gift and normal
 * state. CheckCustomFreeItem and CheckMulKtypeIsEmpty scan the details, detailsin and detailsout
 * lists and return true when they have found and reported a blank field.
 */
using System;
using SelneFen.Vch;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using System.Text;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 商品销售单据
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {


        // 多账户收款
        public void doMultAtypeSelect(object sender, EventArgs e)
        {
            // 检查单据日期和部门
            UIUtils.CheckError(String.IsNullOrEmpty(Pack.BillDate.Text), "请先输入单据日期！");
            // Subsite is demanded only when SysData.IfSType is set; the bill date is always
            // demanded first.
            UIUtils.CheckError(SysData.IfSType && String.IsNullOrEmpty(Pack.Subsite.Text), "请先选择分支机构！");

            int billtype = (int)pack.BillType;

            // Recomputes the per-brand totals and lanvatoStr before the multi-account dialog
            // opens, so the dialog sees the current grid rows.
            GetLanvatoTaxtotal();
            
            // readOnly is kept as a "0"/"1" string and handed to MulAtypeResult through
            // Convert.ToInt32; the hidden field wins whenever it holds a non-empty value.
            var readOnly = "0";

            if (Pack.hdnGridReadOnly.Value != null && Pack.hdnGridReadOnly.Value.ToString() != String.Empty)
                readOnly = Pack.hdnGridReadOnly.Value.ToString();
            else
                readOnly = "0";

            // For these four bill types a bill being modified as a POS bill forces "1", whatever
            // the hidden field said.
            if (pack.BillType == BillType.Direct_Sales || pack.BillType == BillType.Retail || pack.BillType == BillType.SC_Insp_Bill || pack.BillType == BillType.Purch_Apply)
            {
                if (Pack.IsModifyPosBill())
                {
                    readOnly = "1";
                }
            }
            
            // posNo is an empty string when either the VipCardNo control or its value is null.
            var posNo = Pack.VipCardNo == null ? String.Empty : (Pack.VipCardNo.Value ?? String.Empty).ToString();

            // A currency must be selected because the next line casts SelectedItem and reads its
            // "basistype" entry.
            UIUtils.CheckError(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedIndex == -1, "没有选择币种,所以不会计算本位币的价格和金额！");

            var basiscurrency = (int)((IHashObject)Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"];//本位币币种

            // The amount given to the dialog defaults to TotalInmoney; bill types 300, 301 and 313
            // pass PreTotal instead.
            NumberEdit total = Pack.TotalInmoney;

            switch (billtype)
            {
                case 300:
                case 301:
                case 313:
                    total = Pack.PreTotal;
                    break;
            }

            // Header values are turned into strings, and ExchangeRate and Currency are parsed with
            // decimal.Parse and int.Parse, so text that does not parse makes the call throw before
            // the dialog opens.
            MulAtypeResult mulAtype = new MulAtypeResult(Pack,
                basiscurrency,
                Pack.MultAtype,
                Pack.MultBrand,
                Pack.Atype,
                total,
                posNo, ((object)Pack.BillDate.Value).ToString(),
                ((object)Pack.BillTypeEdit.Value).ToString(),
                Convert.ToInt32(readOnly)
                , ((object)Pack.Subsite.Value).ToString()
                , decimal.Parse(((object)Pack.ExchangeRate.Value).ToString())
                , int.Parse(((object)Pack.Form.FindControl<DropDownEdit>("Currency").Value).ToString()));

            // Retail bills also carry TotalMoney and Retail, with a null value read as 0.
            if (Pack.BillType == BillType.Retail)
            {
                mulAtype.TotalMoney = Convert.ToDecimal(Pack.TotalMoney.Value ?? 0);
                mulAtype.Retail = Convert.ToDecimal(Pack.Retail.Value ?? 0);
            }

            // ModifyAuditBill comes from the page parameters and is 0 when absent.
            mulAtype.ModifyAuditBill = this.PageParams.GetValue<int>("ModifyAuditBill", 0);

            MulAtypeUtils.SelectMulAtype(mulAtype, Pack);
        }

        /// <summary>
        /// Results go to pack.nTaxTotal and pack.lanvatoStr rather than a return value;
        /// doMultAtypeSelect and ReCalLanvatoTaxtotal both read them after calling this.
        /// </summary>
        private void GetLanvatoTaxtotal()
        {
            // Builds "lanvatotypeid=ntaxtotal," pairs, one per detail row that has a brand. The
            // same brand can repeat and each row is appended as it stands; ReCalLanvatoTaxtotal
            // sums duplicates later.
            StringBuilder multbrand = new StringBuilder("");
            int billtype = (int)pack.BillType;
            var isini = pack.isini.Value;
            // Runs only when the bill uses brand accounting and isini is not "!". Otherwise
            // nTaxTotal and lanvatoStr keep whatever values they held before.
            if (Pack.BillUseLanvatoType() && (isini == null || isini.ToString() != "!"))
            {
                // A business unit is required before any brand totals are built.
                UIUtils.CheckError(string.IsNullOrEmpty(((Galbenia.Windows.Controls.EditBase)pack.Btype).Text), "请先选择往来单位！");
                IList gridData = null;
                decimal nTaxTotal = 0;
                // Bill types 11, 45, 141, 305 and 215 read the main grid, except 305 with
                // combination style checked, which reads GridCombination.
                if (billtype == 11 || billtype == 45 || billtype == 141 || billtype == 305 || billtype == 215)
                {

                    if (billtype == 305 && pack.chkCombinationStyle.IsChecked)
                    {
                        gridData = pack.GridCombination.SaveData(true);
                    }
                    else
                        gridData = pack.Grid.SaveData(true);

                }
                else if (billtype == 12 || billtype == 46)
                {
                    // Bill types 12 and 46 always read the combination grid.
                    gridData = pack.GridCombination.SaveData(true);
                }
                else if (billtype == 160)
                {
                    // Exchange bills (160) take out-rows as they are and in-rows negated.
                    gridData = pack.GridOut.SaveData(true);

                    // In-rows are appended first, so an in-row of brand A with ntaxtotal 30 adds
                    // "A=-30," and lowers nTaxTotal by 30 before any out-row is seen.
                    IList gridDataIn = pack.GridIn.SaveData(true);
                    if (gridDataIn != null && gridDataIn.Count > 0)
                    {
                        foreach (IHashObject it in gridDataIn)
                        {
                            if (it.GetValue<string>("lanvatotypeid", "") != "")
                            {
                                nTaxTotal += (-it.GetValue<decimal>("ntaxtotal", 0));
                                multbrand.Append(it["lanvatotypeid"] + "=" + (-it.GetValue<decimal>("ntaxtotal", 0)) + ",");
                            }
                        }
                    }
                }
                // For any bill type not listed above gridData stays null, so nTaxTotal is written
                // as 0 and lanvatoStr as an empty string.
                if (gridData != null && gridData.Count > 0)
                {
                    foreach (IHashObject it in gridData)
                    {
                        if (it.GetValue<string>("lanvatotypeid", "") != "")
                        {
                            nTaxTotal += it.GetValue<decimal>("ntaxtotal", 0);
                            // The amount is formatted with the current culture, and
                            // ReCalLanvatoTaxtotal reads it back with decimal.Parse in the same
                            // culture.
                            multbrand.Append(it["lanvatotypeid"] + "=" + it.GetValue<decimal>("ntaxtotal", 0) + ",");
                        }
                    }
                }
                pack.nTaxTotal = nTaxTotal;
                pack.lanvatoStr.Value = multbrand.ToString();
            }
            
        }

        /// <summary>
        /// 选择转赠的商品后 设置数据状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onSelectChange(object sender, ColumnChangeEventArgs e)
        {
            // When the column is not owned by an XWGrid, grid is null and the row object is
            // changed without refreshing the grid.
            var grid = e.Column.OwningGrid as XWGrid;
            var data = e.RowData as IHashObject;

            // Marking a row as a gift: when mqty is 0, mqty and qty are written as 0, but only if
            // those keys already exist.
            if (data.GetValue<string>("isgift", string.Empty) == "1")//转赠
            {
                if (data.GetValue<decimal>("mqty") == 0)
                {
                    if (data.ContainsKey("mqty"))
                        data["mqty"] = 0;
                    if (data.ContainsKey("qty"))
                        data["qty"] = 0;
                }
                data["isgift"] = "1";
                // Discount is reset to 1 and recalculated before total is zeroed, so the final
                // TotalChange runs on a total of 0 after the discount step; the price source is
                // then cleared.
                data["discount"] = 1;
                GridCalcRunner.AllDiscountChange(data);
                data["total"] = 0;
                GridCalcRunner.TotalChange(data);
                data["pricesource"] = string.Empty;

                if (grid != null)
                    grid.ModifyRowData(e.RowIndex, data, true);
            }
            else if (data.GetValue<string>("isgift") == "0")//转赠
            {
                // Taking the gift mark off only rewrites isgift and refreshes the row; no amounts
                // are recalculated, so the row keeps the total of 0 it got as a gift.
                data["isgift"] = "0";
                if (grid != null)
                {
                    grid.ModifyRowData(e.RowIndex, data, true);
                }
            }
        }

        /// <summary>
        /// Toggles the selected row of the main grid between gift and normal, using the same steps
        /// as onSelectChange.
        /// </summary>
        public void doChangeRowState(object sender, EventArgs e)
        {
            // No toggling when the grid is read-only ("1"). If hdnGridReadOnly exists but its
            // Value is null, the grid counts as editable.
            if (this.Pack.hdnGridReadOnly != null)
                if (Pack.hdnGridReadOnly.Value != null && Pack.hdnGridReadOnly.Value.ToString() == "1")
                    return;

            // The row is written back through the control found by the name "Grid", while the row
            // and its index are read from Pack.Grid.
            var grid = pack.Form.FindControl("Grid") as XWGrid;
            if (grid == null) return;

            var data = Pack.Grid.SelectedRowItem as IHashObject;
            if (data == null) return;
            // Rows that carry a coupon code are never toggled.
            if (!string.IsNullOrEmpty(data.GetValue<string>("couponcode", ""))) return;

            // A row with no isgift value is treated as normal and so becomes a gift.
            if (data.GetValue<string>("isgift", "0") == "0" || data.GetValue<string>("isgift") == null)
            {
                if (data.GetValue<decimal>("mqty") == 0)
                {
                    if (data.ContainsKey("mqty"))
                        data["mqty"] = 0;
                    if (data.ContainsKey("qty"))
                        data["qty"] = 0;
                }
                data["isgift"] = "1";
                data["discount"] = 1;
                GridCalcRunner.AllDiscountChange(data);
                data["total"] = 0;
                GridCalcRunner.TotalChange(data);
                data["pricesource"] = string.Empty;

                grid.ModifyRowData(Pack.Grid.SelectedRowIndex, data, true);
                // Focus moves to the isgift column after the row has become a gift.
                grid.FindColumn("isgift").Focus();
            }
            else if (data.GetValue<string>("isgift") == "1")
            {
                data["isgift"] = "0";
                grid.ModifyRowData(Pack.Grid.SelectedRowIndex, data, true);
            }
        }


        ///<summary>
        /// 获取表单数据
        ///</summary>
        ///<returns></returns>
        protected virtual IHashObject GetFormData()
        {
            IHashObject data;
            var itemForm = base.Form;
            // Callers receive the object returned by Clone rather than the one SaveData returned.
            data = itemForm.SaveData(false, true).Clone(true);
            return data;
        }

        /// <summary>
        /// 重计算分配价税合计
        /// </summary>
        public void ReCalLanvatoTaxtotal(IList multbrandList)
        {
            // With no multbrand rows, nothing is recalculated and GetLanvatoTaxtotal is not run.
            if (multbrandList == null || multbrandList.Count <= 0) return;

            GetLanvatoTaxtotal();
            string LanvatoSTR = pack.lanvatoStr.Value == null ? "" : pack.lanvatoStr.Value.ToString();
            if (string.IsNullOrEmpty(LanvatoSTR))
            {
                // The form is re-enabled before the error so the user can go back and edit the
                // rows.
                Pack.Form.IsEnabled = true;
                UIUtils.CheckError(true, "表体不存在明细数据，请调整多账户收款后在保存数据！");
                return;
            }
            else
            {
                string SubLanvatoSTR = LanvatoSTR.TrimEnd(',');
                string[] strArray = SubLanvatoSTR.Split(',');
                IHashObject tempData = new HashObject();
                for (int i = 0; i < strArray.Length; i++)
                {
                    // Each entry is "lanvatotypeid=amount"; amounts for the same brand are summed
                    // into tempData, e.g. "A=100,A=-20,B=50," gives A=80, B=50. The trailing comma
                    // is trimmed first so Split does not yield an empty entry whose IndexOf('=')
                    // of -1 would make Substring throw.
                    if (tempData.ContainsKey(strArray[i].Substring(0, strArray[i].IndexOf('='))))
                        tempData[strArray[i].Substring(0, strArray[i].IndexOf('='))] = (decimal)tempData[strArray[i].Substring(0, strArray[i].IndexOf('='))] + decimal.Parse(strArray[i].Substring(strArray[i].IndexOf('=') + 1));
                    else
                        tempData[strArray[i].Substring(0, strArray[i].IndexOf('='))] = decimal.Parse(strArray[i].Substring(strArray[i].IndexOf('=') + 1));
                }
                // A brand in multbrandList that no detail row carries keeps its previous ntaxtotal
                // and ntheorderartotal.
                foreach (IHashObject data in multbrandList)
                {
                    if (tempData.ContainsKey(data.GetValue<string>("lanvatotypeid", "")))
                    {
                        data["ntaxtotal"] = tempData[data.GetValue<string>("lanvatotypeid", "")];//价税合计
                        // The receivable is the new total less the preference, received and
                        // pre-received amounts, e.g. 80 - 5 - 50 - 10 = 15.
                        data["ntheorderartotal"] = data.GetValue<decimal>("ntaxtotal", 0) - data.GetValue<decimal>("npreferencemoney", 0) - data.GetValue<decimal>("ntotalinmoney", 0) - data.GetValue<decimal>("nystotalinmoney", 0);//往来应收金额
                    }
                }
            }
        }

        public bool CheckDhCouponDetail(IHashObject data)
        {
            // The check passes (true) when there is no coupon info, no details list, or a bill
            // type outside the list below.
            if (string.IsNullOrEmpty(data.GetValue<string>("couponinfo"))) return true;
            if (!data.ContainsKey("details") || data["details"] == null) return true;
            BillType[] billtypes = { BillType.Retail, BillType.Direct_Sales, BillType.SC_Insp_Bill, BillType.Order, BillType.Purch_Apply, BillType.Return_Purch_Appl };
            if (!billtypes.Contains(data.GetValue<BillType>("billtype"))) return true;
            decimal moneyMenxdz = 0;
            decimal moneyDjq = 0;
            // Only rows with a coupon code count, and their "taxtotal" field is summed, not
            // "ntaxtotal".
            foreach (IHashObject it in (IList)data["details"])
            {
                if (!string.IsNullOrEmpty(it.GetValue<string>("couponcode", "")))
                {
                    moneyMenxdz += it.GetValue<decimal>("taxtotal", 0);
                }
            }

            // The server's coupon sum is read from "outprice", and 0 is used when that field is
            // absent.
            var result = Service.getDhCouponSum(data.GetValue<string>("couponinfo", ""));

            moneyDjq = result.GetValue<decimal>("outprice", 0);

            // The totals must match exactly; decimal comparison is by value, so 99.5 and 99.50
            // count as equal.
            if (moneyMenxdz != moneyDjq)
            {
                return false;
            }
            return true;
        }

        public void CheckDjCouponDetail(IHashObject data)
        {
            BillType[] billtypes = { BillType.Retail, BillType.Direct_Sales, BillType.SC_Insp_Bill, BillType.Order, BillType.Purch_Apply, BillType.Return_Purch_Appl };
            if (billtypes.Contains(data.GetValue<BillType>("billtype")))
            {
            }
        }

        /// <summary>
        /// Returns false as soon as a multbrand brand is found in neither detail list, and true
        /// when multbrandList is null or empty.
        /// </summary>
        public bool checkLanvatoExists(IList multbrandList, IList detailList, IList detailListIn)
        {
            if (multbrandList != null && multbrandList.Count > 0)
            {
                foreach (IHashObject item in multbrandList)
                {
                    bool exist = false;
                    // Ids are compared with string ==, so a multbrand row without lanvatotypeid
                    // matches any detail row whose id is also null.
                    string lanvatoId = item.GetValue<string>("lanvatotypeid");
                    foreach (IHashObject detail in detailList)
                    {
                        if (lanvatoId == detail.GetValue<string>("lanvatotypeid"))
                        {
                            exist = true;
                            break;
                        }
                    }
                    if (detailListIn != null && detailListIn.Count > 0)
                    {
                        foreach (IHashObject detail in detailListIn)
                        {
                            if (lanvatoId == detail.GetValue<string>("lanvatotypeid"))
                            {
                                exist = true;
                                break;
                            }
                        }
                    }
                    if (!exist)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 最简条件判断，品牌金额部可大于定单金额
        /// </summary>
        /// <param name="multbrandList"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public bool checkLanvatoOver(IList multbrandList, IList detailList, IList detailListIn)
        {
            // Returns true as soon as one brand has received more than its net detail total; null
            // or empty multbrandList gives false.
            if (multbrandList != null && multbrandList.Count > 0)
            {
                decimal totalInmoney;
                decimal totalTaxtotal;
                foreach (IHashObject item in multbrandList)
                {
                    // This reads "npreferencemoney", as ReCalLanvatoTaxtotal does.
                    totalInmoney = item.GetValue<decimal>("ntotalinmoney", 0) + item.GetValue<decimal>("nystotalinmoney", 0) + item.GetValue<decimal>("npreferencemoney", 0);
                    // Example: received 60 + 20 + 10 = 90, with out-rows totalling 100 and in-rows
                    // 30 giving a net of 70; 90 > 70, so the method returns true.
                    totalTaxtotal = 0;
                    string lanvatoId = item.GetValue<string>("lanvatotypeid");
                    foreach (IHashObject detail in detailList)
                    {
                        if (lanvatoId == detail.GetValue<string>("lanvatotypeid"))
                            totalTaxtotal += detail.GetValue<decimal>("ntaxtotal", 0);
                    }

                    if (detailListIn != null && detailListIn.Count > 0)
                    {
                        foreach (IHashObject detail in detailListIn)
                        {
                            if (lanvatoId == detail.GetValue<string>("lanvatotypeid"))
                                totalTaxtotal += detail.GetValue<decimal>("ntaxtotal", 0) * -1;
                        }
                    }

                    if (totalInmoney > totalTaxtotal)
                        return true;
                }
            }
            return false;
        }

        public void CheckExchangeBillByLanvato(IHashObject data)
        {
            // Runs only for exchange bills (160) with brand accounting on.
            if (SysData.useLanvatoType && data.GetValue<int>("billtype") == 160)
            {
                var multBrand = data.ContainsKey("multbrand") ? (IList)data["multbrand"] : new HashObjectList();
                decimal totalMoney = data.GetValue<decimal>("ntotalinmoney", 0);
                decimal totalPref = data.GetValue<decimal>("afterpreference", 0);
                // The check goes on only when ntotalinmoney equals afterpreference, which is when
                // the bill's receivable is 0.
                if (totalMoney - totalPref != 0) return;
                //继续判断各品牌的往来应收是否为0
                if (multBrand == null || multBrand.Count <= 0)
                {
                        // With no multbrand rows, the per-brand receivable is rebuilt from
                        // detailsout (positive) and detailsin (negated), then summed by brand. Out
                        // A 100 and in A 100 net to 0 and pass; out A 100 and in B 100 leave A =
                        // 100 and B = -100 and fail.
                        IList newMultBrand = new HashObjectList();
                        foreach (IHashObject detail in (IList)data["detailsout"])
                        {
                            // Rows whose lanvatotypeid reads as an empty string are left out of
                            // the rebuild.
                            if (detail.GetValue<string>("lanvatotypeid") != string.Empty)
                            {
                                IHashObject detailData = new HashObject();
                                string theLanvatotypeid = detail.GetValue<string>("lanvatotypeid", "");
                                decimal theOrderaReceivtotal = detail.GetValue<decimal>("ntaxtotal", 0);
                                detailData["lanvatotypeid"] = theLanvatotypeid;
                                detailData["ntheorderartotal"] = theOrderaReceivtotal;
                                newMultBrand.Add(detailData);
                            }
                        }
                        foreach (IHashObject detail in (IList)data["detailsin"])
                        {
                            if (detail.GetValue<string>("lanvatotypeid") != string.Empty)
                            {
                                IHashObject detailData = new HashObject();
                                string theLanvatotypeid = detail.GetValue<string>("lanvatotypeid", "");
                                decimal theOrderaReceivtotal = detail.GetValue<decimal>("ntaxtotal", 0) * -1;
                                detailData["lanvatotypeid"] = theLanvatotypeid;
                                detailData["ntheorderartotal"] = theOrderaReceivtotal;
                                newMultBrand.Add(detailData);
                            }
                        }
                        if (newMultBrand != null && newMultBrand.Count > 0)
                        {
                            var checkResult = newMultBrand.Cast<IHashObject>().GroupBy(p => p.GetValue<string>("lanvatotypeid")).Select(g => new { lanvatotypeid = g.Key, ntheorderartotal = g.Sum(p => p.GetValue<decimal>("ntheorderartotal")) }).Where(item => item.ntheorderartotal != 0).ToList();
                            if (checkResult != null && checkResult.Count > 0)
                            {
                                Pack.Form.IsEnabled = true;
                                UIUtils.CheckError(true, "本单往来金额为0，则各品牌的应收也必须为0，请确认后再试！");
                                return;
                            }
                        }
                }
                else
                {
                    // When multbrand rows exist, their stored ntheorderartotal values are used as
                    // they stand, and any non-zero one fails.
                    foreach (IHashObject item in multBrand)
                    {
                        decimal theOrderaReceivtotal = item.GetValue<decimal>("ntheorderartotal", 0);
                        if (theOrderaReceivtotal != 0)
                        {
                            Pack.Form.IsEnabled = true;
                            UIUtils.CheckError(true, "本单往来金额为0，则各品牌的应收也必须为0，请确认后再试！");
                            return;
                        }
                    }
                }
            }
        }

        bool ValidateCustom()
        {
            // Without a CustomUtil the custom check always passes.
            if (this.CustomUtil != null)
                return CursorControl.ValidateCustom(this.CustomUtil, this.Pack);
            else
                return true;
        }

        /// <summary>
        /// 校验自由项
        /// <para>是否必录</para>
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public bool CheckCustomFreeItem(IHashObject data)
        {
            //盘点单
            if (Pack.BillType == BillType.SingleZero_CheckBill)
                return false;

            //账面成本录入
            if (Pack.BillType == BillType.Balance_Cost && SysData.Costing != 3)
                return false;

            // True means a blank free item was found and reported; false means no blank was found
            // or the check was skipped for stocktake bills or for Balance_Cost when Costing is not
            // 3.
            var details_keys = new[]{"details", "detailsin", "detailsout"};

            XWGrid grid = null;

            //grids 如果存在
            IHashObject grids = new HashObject();
            // The grids are keyed like the detail lists in data; a grid that does not exist stays
            // null.
            grids["details"] = pack.Form.FindControl("Grid") as XWGrid;
            grids["detailsin"] = (XWGrid)pack.Form.FindControl("GridIn");
            grids["detailsout"] = (XWGrid)pack.Form.FindControl("GridOut");



            // The config flags read inverted: a value of "1" sets this to false, which turns the
            // blank check off for bill types 300/313 (sales setting) or 301 (purchase setting);
            // other bill types are always checked.
            bool IsAllowSaleWithoutCheckFreeItemsToSave = true;
            // billtype is compared as a string here, unlike the enum reads used elsewhere.
            if (data.GetValue<string>("billtype", string.Empty) == "300" || data.GetValue<string>("billtype", string.Empty) == "313")
            {
                IsAllowSaleWithoutCheckFreeItemsToSave = UserConfig.Data.GetValue<string>("allowsaleswithoutcheckfreeitemstosave", "") == "1" ? false : true;
            }
            if (data.GetValue<string>("billtype", string.Empty) == "301")
            {
                IsAllowSaleWithoutCheckFreeItemsToSave = UserConfig.Data.GetValue<string>("allowpurchasewithoutcheckfreeitemstosave", "") == "1" ? false : true;
            }
            

            // 进货单，退货单，批发单，销售开单 在存在自由项的情况下，不能为空
            // 检查数据
            foreach (string key in details_keys)
            {
                // data中如果不存在指定的数据
                if (!data.ContainsKey(key))
                    continue;
                IList details = (IList)data[key];

                // When the grid for a list is null, no rows of that list are checked.
                grid = (XWGrid)grids[key];

                for (int i = 0; i < details.Count; i++)
                {
                    // Rows without a customitemid are skipped, so only rows that have a custom
                    // item need a free item.
                    HashObject detail = (HashObject)details[i];

                    //如果没有设置过自定义项目 
                    if (!detail.ContainsKey("customitemid") || detail["customitemid"] == null)
                        continue;




                    if (grid != null)
                    {
                        // A column the user cannot access is not found, and rows in that grid are
                        // then skipped.
                        Column freeItemColumn = grid.FindColumn("itemid");
                        //禁止访问列时  退出
                        if (freeItemColumn == null)
                            continue;

                        // 如果已经选中了自定义项，自由项又为空时，报错
                        if (detail.ContainsKey("customitemid") && SysData.IsFreeItem)
                            if ((!(detail.ContainsKey("itemid") && !string.IsNullOrEmpty(detail.GetValue<string>("itemid", string.Empty))) || detail.GetValue<string>("itemid", string.Empty) == "0") && IsAllowSaleWithoutCheckFreeItemsToSave)
                            {
                                // Reaching this point means itemid is missing, empty or "0" while
                                // free items are on. With a PayTag field that is present and not
                                // "0", the cursor is placed before the alert; otherwise the alert
                                // comes first, then the column is focused and the form re-enabled.
                                if (pack.Form.FindControl<HiddenField>("PayTag") != null && pack.Form.FindControl<HiddenField>("PayTag").Value.ToString() != "0")
                                {
                                    // 设置光标位置
                                    CursorControl.SetFreeCurosr(key, "itemid", i, pack);

                                    UIUtils.CheckAlert(true, string.Format("单据体第{0}行自由项数据不能为空！", i + 1));
                                    return true;
                                }
                                else
                                {
                                    UIUtils.CheckAlert(true, string.Format("单据体第{0}行自由项数据不能为空！", i + 1));
                                    CursorControl.FocusColumn(grid, "itemid", i);
                                        // 聚焦到出现错误的地方
                                    Pack.Form.IsEnabled = true;
                                    return true;
                                }
                            }
                    }
                    
                }

            }
            // Every row passed, or was skipped by one of the rules above.
            return false;
        }

        /// <summary>
        /// 检查多库存同仓的情形
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual bool CheckMulKtypeIsEmpty(IHashObject data)
        {
            // As in CheckCustomFreeItem, false means nothing blocks saving, and it is returned at
            // once when multiple warehouses are off.
            if (!pack._IfUseMulKtype)
            {
                //不使用多仓库限制
                return false;
            }

            // Each row is checked for both warehouse fields, and in both detail directions for
            // exchange-style lists.
            var ktpye_phases = new[] { "ktypeid", "ktypeid2" };
            var details_keys = new string[] { "details", "detailsin", "detailsout" };

            foreach (string key in details_keys)
            {
                if (!data.ContainsKey(key))
                    continue;
                IList details = (IList)data[key];

                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject detail = (IHashObject)details[i];
                    foreach (string phase in ktpye_phases)
                    {
                        // Fields absent from the row, or columns absent from the grid, are not
                        // checked.
                        if (!detail.ContainsKey(phase))
                            continue;

                        if(!CursorControl.CheckColumnIsExists(Pack,key,phase))
                            continue;

                        // An empty value or "0" counts as blank. The message uses the grid
                        // column's caption, and the first blank stops the scan and returns the
                        // result of placing the cursor.
                        if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.GetValue<string>(phase, string.Empty)) || detail.GetValue<string>(phase, "0") == "0", string.Format("单据体第{0}行{1}不能为空！", i + 1, CursorControl.GetGrid(key, pack).FindColumn(phase).Caption)))
                        {
                            return CursorControl.SetCarGoCurosr(key, phase, i, pack);//设置游标
                        }
                    }
                }
            }

            // No blank warehouse was found in any list.
            return false;
        }
    }
}

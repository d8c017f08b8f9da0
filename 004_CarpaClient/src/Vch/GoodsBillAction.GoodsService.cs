/*
 * Fetches book and virtual stock quantities for goods rows on a bill, enables or locks bill
 * controls based on coupon, currency and allot-apply state, and forwards goods-service calls to
 * the bill's service proxy. MultRowDataAccountQtyAndVirtualStockQty sorts the rows into ones that
 * need a stock query and ones that don't. It builds one parameter object per queried row with
 * MultGoodsVirtualStockQtyParams, then sends all of them in a single batch call to Service. Nearly
 * all the helpers read state from Pack, such as its grids, bill type and form controls. Most
 * interface members are thin wrappers over this.Service, or over a new BillPublicServiceProxy.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Carpa.Net;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaServer.Common;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Returns the rows with stock quantities filled in. When UserConfig.SelectPtypeNoStockQty
        /// is set, every row is zeroed in place and the same list comes back. Otherwise each row
        /// goes into exactly one of two lists: nullVList for rows that are not queried, or
        /// GoodsVList/GoodsData for rows that are. Queried rows come back as the objects the
        /// service returns, appended after the unqueried rows. The result order can therefore
        /// differ from the input order.
        /// </summary>
        private HashObjectList MultRowDataAccountQtyAndVirtualStockQty(HashObjectList rowDataList)
        {
            // The unit quantities are cleared before CalcUnitQty runs, so the sale, buy and stock
            // unit quantities are recalculated from zero.
            if (UserConfig.SelectPtypeNoStockQty)
            {
                foreach (var item in rowDataList)
                {
                    item["accountqty"] = 0;
                    item["saleunitqty"] = 0;
                    item["buyunitqty"] = 0;
                    item["stockunitqty"] = 0;
                    item["virtualstockqty"] = string.Empty;
                    ClientBillUtils.CalcUnitQty(item);
                }
                return rowDataList;
            }
            // nullVList collects rows that need no query, GoodsVList holds one parameter object
            // per queried row, and GoodsData holds the matching rows themselves, in the same
            // order.
            HashObjectList nullVList = new HashObjectList();
            HashObjectList GoodsVList = new HashObjectList();
            HashObjectList GoodsData = new HashObjectList();
            foreach (var item in rowDataList)
            {
                //无仓库不算账面默认
                if (string.IsNullOrEmpty(item.GetValue<string>("ktypeid")))
                {
                    // Without a warehouse there is nothing to query, so the quantities are blanked
                    // rather than zeroed and the row passes through unchanged otherwise.
                    item["accountqty"] = string.Empty;
                    item["virtualstockqty"] = string.Empty;
                    nullVList.Add(item);
                    continue;
                }
                //选择了货品，如果没有选择仓库，需要使用表格上的仓库计算 计算账面
                if (!string.IsNullOrEmpty(item.GetValue<string>("typeid")))
                {
                    // If the bill has neither grid, these stay as an empty HashObject and a new
                    // DataGrid.
                    IHashObject gridData = new HashObject();
                    DataGrid grid = new DataGrid();
                    // Pack.Grid wins over Pack.GridOut, and the selected row of that grid supplies
                    // the fallback values for ItemID and CargoID.
                    if (this.pack.Grid != null)
                    {
                        gridData = this.pack.Grid.SelectedRowData ?? new HashObject();
                        grid = this.pack.Grid;
                    }
                    else if (this.pack.GridOut != null)
                    {
                        gridData = this.pack.GridOut.SelectedRowData ?? new HashObject();
                        grid = this.pack.GridOut;
                    }

                    // A row with its own ktypeidentry uses itself, not the grid's selected row, as
                    // the source for those fallbacks.
                    if (!string.IsNullOrEmpty(item.GetValue<string>("ktypeidentry")))
                    {
                        gridData = item;
                    }
                    // A row is queried only when the chosen grid shows an accountqty or factqty
                    // column. Both cases build the parameters the same way, with the row passed as
                    // both rowData and selectedData.
                    if (grid.FindColumn("accountqty") != null)
                    {
                        GoodsVList.Add(MultGoodsVirtualStockQtyParams(item, grid, gridData, item));
                        GoodsData.Add(item);
                    }
                    else if (grid.FindColumn("factqty") != null)
                    {
                        GoodsVList.Add(MultGoodsVirtualStockQtyParams(item, grid, gridData, item));
                        GoodsData.Add(item);
                    }
                    else
                    {
                        nullVList.Add(item);
                    }
                }
                else
                {
                    item["accountqty"] = 0;
                    item["saleunitqty"] = 0;
                    item["buyunitqty"] = 0;
                    item["stockunitqty"] = 0;
                    item["virtualstockqty"] = string.Empty;
                    nullVList.Add(item);
                }
            }
            // The service call is made once for the whole batch, and only when at least one row
            // qualified.
            if (GoodsVList != null && GoodsVList.Count > 0 && GoodsData != null && GoodsData.Count > 0)
            {
                var service = this.Service;
                var reList = service.MultGoodsStocksQTYAndVirtualStockQty(GoodsVList, GoodsData);

                // Entries in the returned list that are not IHashObject are skipped by OfType.
                foreach (var item in reList.OfType<IHashObject>())
                {
                    ClientBillUtils.CalcUnitQty(item);
                    nullVList.Add(item);
                }
                return nullVList;
            }
            return nullVList;
        }

        /// <summary>
        /// Builds the query parameters for one row, with subsite, goods, warehouse, goods number,
        /// bill type, dates, cargo location, cost price and unit. Later steps overwrite CargoID, so
        /// the order of the blocks matters: the bill-type override comes first, then the
        /// external-sale check, then the commission check.
        /// </summary>
        public HashObject MultGoodsVirtualStockQtyParams(IHashObject rowData, DataGrid grid, IHashObject gridData, IHashObject selectedData)
        {

            HashObject para = new HashObject();
            para.Add("stypeid", this.Pack.Subsite.Value);
            para.Add("PTypeID", !string.IsNullOrEmpty(rowData.GetValue<string>("typeid")) ? rowData.GetValue<string>("typeid") : string.Empty);
            para.Add("KTypeID", !string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid")) ? rowData.GetValue<string>("ktypeid") : string.Empty);
            para.Add("GoodsNumber", rowData.ContainsKey("goodsnumber") ? rowData["goodsnumber"] : string.Empty);
            var billType = Pack.BillType;
            para.Add("billtype", (int)billType);
            // ItemID is sent only when the row has an itemid key. Its value comes from gridData,
            // and an empty value becomes 0.
            if (rowData.ContainsKey("itemid"))
            {
                if (string.IsNullOrEmpty(gridData.GetValue<string>("itemid", string.Empty)))
                {
                    para["ItemID"] = 0;
                }
                else
                {
                    para["ItemID"] = gridData["itemid"];
                }
            }
            para.Add("producedate", selectedData.GetValue<string>("producedate", string.Empty)); //生产日期
            para.Add("validdate", selectedData.GetValue<string>("validdate", string.Empty)); //有效天数

            // The cargo location is resolved only when the grid has a cargoid or outcargoid
            // column. Each source is tried as cargoid if that key is present and non-null, then as
            // outcargoid if it is non-empty, then as 0.
            if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
            {
                // When the row has no cargo of its own, the grid's selected row is tried first.
                // Only when that gives "0" is selectedData consulted.
                if (String.IsNullOrEmpty(rowData.GetValue<string>("cargoid")) && String.IsNullOrEmpty(rowData.GetValue<string>("outcargoid")))
                {
                    para.Add("CargoID", (gridData.ContainsKey("cargoid") && gridData["cargoid"] != null) ? gridData["cargoid"] : (gridData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(gridData["outcargoid"]))) ? gridData["outcargoid"] : 0);
                    if ((para["CargoID"]).ToString() == "0")
                    {
                        if (!String.IsNullOrEmpty(selectedData.GetValue<string>("cargoid")) || !String.IsNullOrEmpty(selectedData.GetValue<string>("outcargoid")))
                        {
                            // With isafterptype equal to 1 the row's cargo is used instead of
                            // selectedData's, and either choice then passes through
                            // GetItemIDAndGoodsNumber.
                            if (selectedData.GetValue<int>("isafterptype", 0) == 1)
                            {
                                para["CargoID"] = (rowData.ContainsKey("cargoid") && rowData["cargoid"] != null) ? rowData["cargoid"] : (rowData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(rowData["outcargoid"]))) ? rowData["outcargoid"] : 0;
                            }
                            else
                            {
                                para["CargoID"] = (selectedData.ContainsKey("cargoid") && selectedData["cargoid"] != null) ? selectedData["cargoid"] : (selectedData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(selectedData["outcargoid"]))) ? selectedData["outcargoid"] : 0;
                            }
                            GetItemIDAndGoodsNumber(para, selectedData);
                        }
                    }
                }
                else
                {
                    // Here the row already has a cargo, but selectedData's cargo still takes
                    // priority when it has one, unless isafterptype is 1.
                    if (!String.IsNullOrEmpty(selectedData.GetValue<string>("cargoid")) || !String.IsNullOrEmpty(selectedData.GetValue<string>("outcargoid")))
                    {
                        if (selectedData.GetValue<int>("isafterptype", 0) == 1)
                            para.Add("CargoID", (rowData.ContainsKey("cargoid") && rowData["cargoid"] != null) ? rowData["cargoid"] : (rowData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(rowData["outcargoid"]))) ? rowData["outcargoid"] : 0);
                        else
                        {
                            para.Add("CargoID", (selectedData.ContainsKey("cargoid") && selectedData["cargoid"] != null) ? selectedData["cargoid"] : (selectedData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(selectedData["outcargoid"]))) ? selectedData["outcargoid"] : 0);
                        }
                        GetItemIDAndGoodsNumber(para, selectedData);
                    }
                    else
                        para.Add("CargoID", (rowData.ContainsKey("cargoid") && rowData["cargoid"] != null) ? rowData["cargoid"] : (rowData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(rowData["outcargoid"]))) ? rowData["outcargoid"] : 0);
                }
                // For transfer, amendment and production-incident bills, and for amount-out-stock
                // bills with the combination style checked, the row's own cargo replaces whatever
                // was chosen above.
                if (Pack.BillType == BillType.TransferBill || Pack.BillType == BillType.AmendmentBill || Pack.BillType == BillType.ProductionIncidentBill ||
                    (Pack.BillType == BillType.AmountOutStockBill && ((ToggleButton)Pack.chkCombinationStyle).IsChecked == true))//调拨 数量调整 组装单/拆装单 生产事件不用单据传递来的仓库
                {
                    // CargoID is removed before it is added again, because at this point the key
                    // already exists.
                    para.Remove("CargoID");
                    para.Add("CargoID", (rowData.ContainsKey("cargoid") && rowData["cargoid"] != null) ? rowData["cargoid"] : (rowData.ContainsKey("outcargoid") && !String.IsNullOrEmpty(Convert.ToString(rowData["outcargoid"]))) ? rowData["outcargoid"] : 0);
                }
            }


            // When SysData.Costing is 3 or 0, the cost price is sent unless AppUtils.CheckExists
            // matches the edit bill type against the listed codes. The price is goodsnumberprice
            // if that is non-empty, otherwise goodscostprice, otherwise an empty string.
            if ((SysData.Costing == 3 || SysData.Costing == 0) && !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,144,301"))
            {
                //商品成本价
                //先取自备数量的成本价
                //否则取商品的成本价
                //再没有的话就是空的传参数去取成本价

                para.Add("goodscostprice", selectedData.GetValue<string>("goodsnumberprice", string.Empty) != string.Empty ? selectedData.GetValue<string>("goodsnumberprice") : selectedData.GetValue<string>("goodscostprice", string.Empty) != string.Empty ? selectedData.GetValue<string>("goodscostprice") : string.Empty);
            }

            // The "is CheckBox" test keeps a missing IfWx control from reaching the bool cast.
            if (this.pack.Form.FindControl<CheckBox>("IfWx") is CheckBox && (bool)this.pack.Form.FindControl<CheckBox>("IfWx").Value)
            {
                para.Add("ifwx", 1);
                para["CargoID"] = 0;  //外销品不传仓库
            }

            // This runs after the IfWx block, so for the listed edit bill types CargoID ends up 0
            // regardless of the earlier steps.
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "145,146,141,142".ToString()))
            {
                para.Add("ifcommission", 1);
                para["CargoID"] = 0;  //代销品不传仓库
            }

            ClientBillUtils.GetStockQtyUnitIdParam(para, selectedData);




            return para;
        }

        /// <summary>
        /// With enabled false the controls always become read-only. Otherwise the FromBillNumberID
        /// hidden field decides the outcome.
        /// </summary>
        protected void AllotApplyBillControl(bool enabled = true)
        {
            if (!enabled)//存在来源调拨申请时设置为只读
            {
                this.InvokeAllotApplyBillControlReadOnly(true);
            }
            else
            {
                HiddenField frombillnumberid = this.Pack.Form.FindControl<HiddenField>("FromBillNumberID");

                // A missing field, a null value, an empty value or a number of 0 or less unlocks
                // the controls. For example, "0" makes them editable and "125" makes them
                // read-only.
                if (frombillnumberid == null || frombillnumberid.Value == null || string.IsNullOrEmpty(frombillnumberid.Value.ToString()) || Convert.ToInt32(frombillnumberid.Value) <= 0)
                {
                    this.InvokeAllotApplyBillControlReadOnly(false);
                }
                else
                    this.InvokeAllotApplyBillControlReadOnly(true);
            }
        }

        /// <summary>
        /// Returns true when the combination grid's selected row shares its pindexid with any row
        /// in Pack.Grid. It returns false when nothing is selected or the selected row has an empty
        /// pindexid.
        /// </summary>
        protected bool IsUpdateByCombinationPtypeEntryCode()
        {
            if (Pack.GridCombination.SelectedRowData == null || string.IsNullOrEmpty(Pack.GridCombination.SelectedRowData.GetValue<string>("pindexid", string.Empty)))
            {
                return false;
            }
            // This is a linear scan over all rows of the main grid, and rows with no data are
            // skipped.
            for (int i = 0; i < Pack.Grid.RowCount; i++)
            {
                var rowdata = Pack.Grid.FindRowData(i);
                if (rowdata == null)
                {
                    continue;
                }
                if (rowdata.GetValue<string>("pindexid", string.Empty) == Pack.GridCombination.SelectedRowData.GetValue<string>("pindexid", string.Empty))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "O" for the listed bill types on any grid. For FormulaBill it returns "O" only
        /// on the detailsout grid, and for TransferBill only on the details grid. Every other case
        /// returns an empty string.
        /// </summary>
        public string GetCurCloumnType(DataGrid datagrid)
        {
            if (AppUtils.CheckExists(this.Pack.BillType, BillType.SalesOrder, BillType.SalesReturnInStockBill, BillType.ReceiptNoticeBill, BillType.AmountOutStockBill, BillType.SalesWarehuseBill, BillType.PurchaseReturnWarehouse, BillType.SalesOrderStockOutBill, BillType.PurchaseOrder, BillType.PurchaseOrderInStockBill))
            {
                return "O";
            }
            else if ((datagrid.DataField == "detailsout") && (this.Pack.BillType == BillType.FormulaBill))
            {
                return "O";
            }
            else if (datagrid.DataField == "details" && (this.Pack.BillType == BillType.TransferBill))
            {
                return "O";
            }
            return "";

        }

        /// <summary>
        /// The two checks are independent, so a bill with coupon info that also uses an exchange
        /// coupon gets both sets of controls disabled.
        /// </summary>
        public void UseCouponSetControlEnable()
        {
            if (Pack.IsHasCouponInfo())
            {
                Pack.Currency.IsReadOnly = true;
                Pack.ExchangeRate.IsEnabled = false;
                Pack.VipInput.IsEnabled = false;
                // The "?? new X()" pattern lets a control that the form lacks be set on a
                // throwaway instance instead of dereferencing null.
                if (Pack.BillType == BillType.SalesReturnBill || Pack.BillType == BillType.AmendmentBill || Pack.BillType == BillType.SalesReturnOut)
                {
                    (Pack.Form.FindControl<MenuItem>("ImportBill") ?? new MenuItem()).IsEnabled = false;
                    (Pack.Form.FindControl<MenuItem>("btnImport") ?? new MenuItem()).IsEnabled = false;
                    (Pack.Form.FindControl<DropDownEdit>("UserCodeOrFullName") ?? new DropDownEdit()).IsReadOnly = true;
                    (Pack.Form.FindControl<TextEdit>("QueryFilter") ?? new TextEdit()).IsReadOnly = true;
                    (Pack.Form.FindControl<Button>("QueryPtype") ?? new Button()).IsEnabled = false;
                    // The header fields are locked only in this nested case, which requires a
                    // coupon bill of one of the three return or amendment types with the config
                    // flag set.
                    if (UserConfig.USECOUPONBILLBACKALL)
                    {
                        Pack.BillDate.IsReadOnly = true;
                        Pack.PriceType.IsReadOnly = true;
                        Pack.BillCode.IsReadOnly = true;
                        (Pack.Denominated ?? new XWSelectorEdit()).IsReadOnly = true;
                        Pack.Employee.IsReadOnly = true;
                        Pack.Department.IsReadOnly = true;
                        Pack.stockEdit.IsReadOnly = true;
                        (Pack.AlertDay ?? new DateLimitEdit()).IsReadOnly = true;
                        (Pack.StockInDeadline ?? new DateLimitEdit()).IsReadOnly = true;
                        (Pack.Form.FindControl<TextEdit>("entryCode") ?? new TextEdit()).IsReadOnly = true;
                    }
                }
            }
            if (Pack.IsUseExchangeCoupon())
            {
                Pack.Tax.IsEnabled = false;
                Pack.Discount.IsEnabled = false;
                Pack.chkCombinationStyle.IsEnabled = false;
                (Pack.Form.FindControl<Button>("btnAllDiscount") ?? new Button()).IsEnabled = false;
                (Pack.Form.FindControl<Button>("btnInputMoney") ?? new Button()).IsEnabled = false;
                (Pack.Form.FindControl<MenuItem>("PriceAdjust") ?? new MenuItem()).IsEnabled = false;
                (Pack.Form.FindControl<MenuItem>("StockQtyInTime") ?? new MenuItem()).IsEnabled = false;
                (Pack.Form.FindControl<MenuItem>("StockPriceInfo") ?? new MenuItem()).IsEnabled = false;
                (Pack.Form.FindControl<MenuItem>("contrastMenu") ?? new MenuItem()).IsEnabled = false;
            }
        }

        public void UseLanvatoSetControlEnable()
        {
            // Does nothing unless SysData.useLanvatoType is set. This method only disables
            // controls and never re-enables them.
            if (!SysData.useLanvatoType)
            {
                return;
            }
            this.Pack.Atype.IsEnabled = false;
            this.Pack.TotalInmoney.IsEnabled = false;
            this.Pack.Preference.IsEnabled = false;
        }

        /// <summary>
        /// For each key that contains "costom" and "_basefullname" in any letter case, the value is
        /// copied under a derived typeid_ key. For example, "ptypecostom1_basefullname1" loses
        /// "ptype", its last character is "1", and "typeid_costom1_basefullname1" minus
        /// "_basefullname1" gives "typeid_costom1".
        /// </summary>
        private void ProcessDIYField(IHashObject data)
        {
            // The new keys are collected first, because the dictionary being enumerated cannot be
            // changed inside that loop.
            IHashObject missobject = new HashObject();

            foreach (var item in data)
            {
                if (item.Key.ToLower().IndexOf("costom") > -1 && item.Key.ToLower().IndexOf("_basefullname") > -1)
                {
                    string str = item.Key.Replace("ptype", "");
                    string c = str.Substring(str.Length - 1, 1);
                    string field = "typeid_" + str;
                    field = field.Replace("_basefullname" + c, "");

                    missobject.Add(field, item.Value);
                }
            }
            #region 已有该字段时先移除再添加
            // The existing-key test is case-insensitive, but Remove is called with the derived
            // key's exact casing.
            foreach (var item in missobject)
            {
                bool isHasColumn = false;
                foreach (var jtem in data)
                {
                    if (jtem.Key.ToLower().ToString().Equals(item.Key.ToLower().ToString()))
                    {
                        isHasColumn = true;
                        break;
                    }
                }
                if (isHasColumn)
                {
                    data.Remove(item.Key);
                }
                data.Add(item);
            }
            #endregion
        }

        public void CurrencySetCouponInputDisEnble()
        {
            //当币种不是默认币种时 抵扣券金额不允许手录
            var selectCurreny = (IHashObject)Pack.Currency.SelectedItem;
            // The coupon input is disabled only when foreign currency is on and the selected
            // currency's cid, trimmed, is not "1". Nothing here enables it again.
            if (selectCurreny != null && SysData.IsForeignCurrency && selectCurreny != null && selectCurreny["cid"].ToString().Trim() != "1")
            {
                Pack.CouponInput.IsEnabled = false;
            }

        }

        /// <summary>
        /// By default this returns null, so callers must handle null unless a derived class
        /// overrides it.
        /// </summary>
        public virtual IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return null;
        }

        #region IGoodsService成员

        /// <summary>
        /// Like most of the members below, this is a synchronous pass-through to this.Service that
        /// returns the proxy's result unchanged.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            IHashObject reObj;

            var service = this.Service;
            reObj = service.GetDefaultCargo(typeid);

            return reObj;
        }

        public IHashObject GetStockName(string typeid)
        {
            IHashObject reObj;

            var service = this.Service;
            reObj = service.GetStockName(typeid);

            return reObj;
        }

        /// <summary>
        /// The base implementation does nothing and never invokes onSuccess, so anything that
        /// relies on the callback needs an override.
        /// </summary>
        public virtual void QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        /// <summary>
        /// This is empty in the base class, so onSuccess is never invoked here.
        /// </summary>
        public virtual void QueryRITypeVipDiscountPrice(System.Collections.IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        /// <summary>
        /// This is empty in the base class, so onSuccess is never invoked here.
        /// </summary>
        public virtual void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        /// <summary>
        /// Like the other explicit IGoodsService members, this is reachable only through an
        /// IGoodsService reference and just forwards to this.Service.
        /// </summary>
        void IGoodsService.ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
            var service = this.Service;
            service.ShowWaiting(waitingParentElement, waitingText);
        }

        void IGoodsService.Save(IHashObject bill, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            var service = this.Service;
            service.Save(bill, onSuccess);
        }

        void IGoodsService.BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            var service = this.Service;
            service.BillAuditing(ifConfirm, billIndexType, billNumberId, onSuccess);
        }

        void IGoodsService.GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            var service = this.Service;
            service.GetNewBillCode(bill, onSuccess);
        }

        #endregion

        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            IHashObject reObj;
            var service = this.Service;
            reObj = service.BillQueryBaseInfo(dbtype, queryCode);
            return reObj;
        }
        public IHashObject QueryBaseInfo(HashObject param)
        {
            IHashObject reObj;
            var service = this.Service;
            reObj = service.QueryBaseInfo(param);
            return reObj;
        }

        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            IHashObject reObj;
            var service = this.Service;
            reObj = service.GetBtypePrintInfo(btypeId, stypeId);
            return reObj;
        }

        public IHashObject GridQueryInfo(HashObject param)
        {
            IHashObject reObj;
            var service = this.Service;
            reObj = service.GridQueryInfo(param);
            return reObj;
        }

        public IHashObject QueryPtypeEntryCode(HashObject param)
        {
            IHashObject reObj;
            var service = this.Service;
            reObj = service.QueryPtypeEntryCode(param);
            return reObj;
        }

        /// <summary>
        /// This uses a new BillPublicServiceProxy for each call rather than this.Service.
        /// </summary>
        public IHashObject GetVipCzInfo(IHashObject param)
        {
            return new BillPublicServiceProxy().GetVipCzInfo(param);
        }

        public System.Collections.IList GetCustomerCode(string btypeid, System.Collections.IList details)
        {
            System.Collections.IList reObj;
            var service = this.Service;
            reObj = service.GetCustomerCode(btypeid, details);
            return reObj;
        }

        public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            var service = this.Service;
            service.ChangeBillDateGetNewBillCode(bill, onSuccess); 
        }

        public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            var service = this.Service;
            service.ChangeEtypeKtypeGetNewBillCode(bill, onSuccess);
        }
        /// <summary>
        /// A new BillPublicServiceProxy is created for each call, and its answer is returned
        /// directly.
        /// </summary>
        public bool BillIfReGetBillCode(int billtype, string contrlName)
        {
            return new BillPublicServiceProxy().BillIfReGetBillCode(billtype, contrlName);
        }
    }
}

/*
 * Runs the client page for three goods bills, chosen by voucher type: the price-changing transfer,
 * the same-price transfer and the cost adjustment. The type decides which titles, grid columns,
 * form controls and grid popup menu entries appear. Row cost prices are kept in step by
 * GetBillCostPrice. DealRowDataAfter, DealKtypeChange and the sending-warehouse column handler
 * OnKtypeColumnChange each call it after a row or warehouse changes. For saving, RebuildBillIndex
 * fills the header record from the page model and form, and RebuildBillDetails maps each edited
 * row under "olddata" into a detail record; both set "olddata" to null before returning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.BillRunner;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer;
using CarpaClient.Bill;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ChangeBill
{
    /// <summary>
    /// 变价调拨主类
    /// </summary>
    public class ChangeBillPage : GoodsPage<ChangeBillPageServiceProxy>
    {
        /// <summary>
        /// 初始化基类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// Each read of this property builds a new ChangeBill with a new ChangeBillModel, so two
        /// reads never return the same instance; a caller that needs to keep state must hold on to
        /// the object it got.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get { return new ChangeBill(this, new ChangeBillModel()); }
        }

        #region 界面相关的操作

        protected override void InitTitle()
        {
            // Only the three voucher types below change the form; any other type falls through
            // with the form left as the base set it. The two transfer types differ only in the
            // title text. Both label the receiving and sending warehouses, show Ktype2 and put the
            // focus on the sending warehouse.
            switch (VchModel.VchType)
            {
                //变价
                case VchType.ChangeToGoods:
                    base.GoodsBill.FormTitle = "变价调拨单";
                    base.GoodsBill.HelpItem = "商品调拨";
                    Form.Ktype.Label = "收货仓库";
                    Form.Ktype2.Label = "发货仓库";
                    Form.Ktype2.IsVisible = true;
                    Form.ActiveControl = "Ktype2";
                    break;
                //同价
                case VchType.SameToGoods:
                    base.GoodsBill.FormTitle = "同价调拨单";
                    base.GoodsBill.HelpItem = "商品调拨";
                    Form.Ktype.Label = "收货仓库";
                    Form.Ktype2.Label = "发货仓库";
                    Form.Ktype2.IsVisible = true;
                    Form.ActiveControl = "Ktype2";
                    break;
                //成本调价单
                case VchType.BalanceToCost:
                    // The cost adjustment uses a single warehouse, so only Ktype is relabelled as
                    // the sending warehouse and Ktype2 is left as it was. Barcode entry, product
                    // merging and bill import are hidden, and the focus starts on the employee
                    // field.
                    base.GoodsBill.FormTitle = "成本调价单";
                    base.GoodsBill.HelpItem = "商品调价";
                    Form.Ktype.Label = "发货仓库";
                    //把Form.Etype的Width设置为和Form.Ktype的Width相同
                    Form.Etype.Width = Form.Ktype.Width;
                    Form.BarCodeEntry.IsVisible = false;
                    Form.PtypeMerger.IsVisible = false;
                    Form.BillImport.IsVisible = false;
                    Form.ActiveControl = "Etype";
                    break;
            }
            // The base call comes after the switch, so it runs with the title, help item, labels
            // and active control already set here.
            base.InitTitle();
        }

        public override void InitColumns()
        {
            base.InitColumns();

            // The voucher type for the first column blocks is read from the "vchtype" page
            // parameter, defaulting to 0. Most of the later blocks test VchModel.VchType instead,
            // so the two sources are used side by side in this method.
            VchType mVchType = (VchType)PageParams.GetValue<int>("vchtype", 0);

            Add(BillColumn.SelectPtypeColumnUserCode("商品编号", true, "pusercode"), "Grid", false);
            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);

            // Per-row sending warehouse columns are added only for the two transfer types and only
            // when GridAddMutiKtype allows several warehouses in one bill. The sending blocks are
            // called before the matching receiving blocks further down.
            if (VchTypeHelper.CheckExists(mVchType, VchType.ChangeToGoods, VchType.SameToGoods)
                && GridAddMutiKtype())
            {
                Column lti2Ktypecolumn = BillColumn.SelectKtypeColumnUserCode("发货仓库编号", "ktypeid2usercode");
                lti2Ktypecolumn.BasicType = BasicType.XWPlcType;
                lti2Ktypecolumn.FieldsList = FieldsList.XWPlcForm;
                lti2Ktypecolumn.ColumnName = "ktypeid2usercode";
                // Both sending warehouse columns raise OnKtypeColumnChange. That handler
                // recalculates the row's cost for same-price transfers, because the cost lookup
                // reads the row's "ktypeid2".
                lti2Ktypecolumn.Change += new EventHandler<ColumnChangeEventArgs>(OnKtypeColumnChange);
                Add(lti2Ktypecolumn, "Grid", false);

                Column lti2StockColumn = BillColumn.SelectKtypeColumnName("发货仓库全名", "ktypeid2name");
                lti2StockColumn.BasicType = BasicType.XWPlcType;
                lti2StockColumn.FieldsList = FieldsList.XWPlcFormName;
                lti2StockColumn.ColumnName = "ktypeid2name";
                lti2StockColumn.Change += new EventHandler<ColumnChangeEventArgs>(OnKtypeColumnChange);
                Add(lti2StockColumn, "Grid", false);

                // The raw sending warehouse id is registered through AddColCon rather than Add.
                // GetBillCostPrice and RebuildBillDetails read this "ktypeid2" field by name.
                Column columnktypeid2 = BillColumn.TextColumn("发货仓库ID", "ktypeid2", false, false, BasicType.None, FieldsList.None);
                columnktypeid2.ColumnName = "ktypeid2";
                AddColCon(columnktypeid2, "Grid");
            }
            // Sending stock-location columns need four things together: a transfer type, per-row
            // locations allowed by GridAddMutiSLtype, stock locations switched on in system
            // settings, and the bill type listed by StockLocationVchtypes.
            if (VchTypeHelper.CheckExists(mVchType, VchType.ChangeToGoods, VchType.SameToGoods)
                && GridAddMutiSLtype() && SysCon.UseStockLocation
                && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {

                //发货货位编号
                Column sl2UserCodeColumn = BillColumn.SelectSLtypeColumnUserCode("发货货位编号", "sl2usercode", false);
                sl2UserCodeColumn.ColumnName = "sl2usercode";
                Add(sl2UserCodeColumn, "Grid", false);

                //发货货位全名
                Column sl2FullNameColumn = BillColumn.SelectSLtypeColumnName("发货货位全名", "sl2fullname");
                sl2FullNameColumn.ColumnName = "sl2fullname";
                Add(sl2FullNameColumn, "Grid", false);

                Column columnsltypeid2 = BillColumn.TextColumn("发货货位ID", "sltypeid2", false, false, BasicType.None, FieldsList.None);
                columnsltypeid2.ColumnName = "sltypeid2";
                AddColCon(columnsltypeid2, "Grid");
            }
            // The condition is the same as the sending warehouse block above, so the receiving
            // warehouse columns appear exactly when the sending ones do.
            if (VchTypeHelper.CheckExists(mVchType, VchType.ChangeToGoods, VchType.SameToGoods)
                && GridAddMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("收货仓库编号", "kusercode"), "Grid", false);
                Add(BillColumn.SelectKtypeColumnName("收货仓库全名", "kfullname"), "Grid", false);
            }
            if (VchTypeHelper.CheckExists(mVchType, VchType.ChangeToGoods, VchType.SameToGoods)
                && GridAddMutiSLtype() && SysCon.UseStockLocation
                && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("收货货位编号", "slusercode", false), "Grid", false);
                Add(BillColumn.SelectSLtypeColumnName("收货货位全名", "slfullname"), "Grid", false);
            }
            // Flavour columns are added only when TraDevVersion is 4. RebuildBillDetails also
            // writes "kwmancode" only for that value.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
            }

            AddColCon(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid");

            // Production date, expiry date and batch number columns go through AddColConIsVisible
            // for all three handled bill types.
            if (VchTypeHelper.CheckExists(mVchType, VchType.BalanceToCost, VchType.ChangeToGoods, VchType.SameToGoods))
            {
                AddColConIsVisible(BillColumn.BillProdateColumn("生产日期", "prodate", true, true), "Grid");
                AddColConIsVisible(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true), "Grid");
                AddColConIsVisible(BillColumn.BillBlocknoColumn("批号", "blockno", true, true), "Grid");
            }

            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
            //明码申请单可录入多件和多批次，记录明细码。
            switch (SysData.TraDevVersion)
            {
                //明码网络版
                case 2:
                    // With TraDevVersion 2, the quantity columns depend on the voucher type.
                    // MxmInputVchtypes types get the entry column set, and MxmMangeVchtypes types
                    // get the management set. Every other type gets a plain quantity column.
                    if (VchTypeHelper.MxmInputVchtypes(mVchType))//明码录入
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false); //整件数量
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail", true, true), "Grid", false); //明细码
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty", true, false), "Grid", false); //总件数
                        Add(BillColumn.PGQtyColumn("数量", "qty", true, false, true), "Grid", false); //数量
                    }
                    else if (VchTypeHelper.MxmMangeVchtypes(mVchType))  //明码管理
                    {
                        // For the cost adjustment, the management columns are appended straight to
                        // Form.Grid.Columns instead of passing through Add.
                        if (mVchType == VchType.BalanceToCost)
                        {
                            Form.Grid.Columns.Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true));//整件数量
                            Form.Grid.Columns.Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true));//明细码
                            Form.Grid.Columns.Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true));//总件数
                            Form.Grid.Columns.Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true)); //数量
                        }
                        else
                        {
                            Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);//整件数量
                            Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);//明细码
                            Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid", false);//总件数
                            Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true), "Grid", false); //数量
                        }
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    break;
                //序列号网络版
                case 3:
                    // With TraDevVersion 3, a serial number quantity column replaces the plain one
                    // for SNInPutVchtypes types. The cost adjustment is excluded even if that
                    // helper lists it.
                    if (VchTypeHelper.SNInPutVchtypes(mVchType) && mVchType != VchType.BalanceToCost)
                    {
                        Add(BillColumn.BillSnColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    break;
                default:
                    Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
            }
            Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);

            //成本调价单
            if (mVchType == VchType.BalanceToCost)
            {
                // The cost adjustment shows the cost before and after the change. Only the
                // after-change price and total are editable; the before-change values and the
                // difference column "adtotal" are not.
                Add(BillColumn.PriceColumn("调整前单价", "costprice", true, true), "Grid", false);
                Add(BillColumn.TotalColumn("调整前金额", "costtotal", true, true, true), "Grid", false);
                Add(BillColumn.PriceColumn("调整后单价", "price", true, false), "Grid", false);
                Add(BillColumn.TotalColumn("调整后金额", "total", true, false, true), "Grid", false);
                Add(BillColumn.TotalColumn("调整金额", "adtotal", true, true, true), "Grid", false);
            }
            //同价调拨
            else if (mVchType == VchType.SameToGoods)
            {
                // For same-price transfers the price comes from GetBillCostPrice. The price column
                // is made read-only and its price double-click handler is removed. The total
                // column is made read-only too.
                Column columnprice = BillColumn.PriceColumn("单价", "price", true, false);
                //修改同价调拨单单价不能修改
                if (VchModel.VchType == VchType.SamePrevSite || VchModel.VchType == VchType.SameToGoods)
                {
                    columnprice.IsReadOnly = true;
                    columnprice.DoubleClick -= BillColumn.DoPriceDoubleClick;
                }
                Add(columnprice, "Grid", false);

                Column columntotal = BillColumn.TotalColumn("金额", "total", true, false, true);
                if (VchModel.VchType == VchType.SamePrevSite || VchModel.VchType == VchType.SameToGoods)
                {
                    columntotal.IsReadOnly = true;
                }
                Add(columntotal, "Grid", false);

                Add(BillColumn.BillCostPriceColumn("成本单价", "costprice", true, true), "Grid", false);
                Add(BillColumn.BillCostTotalColumn("成本金额", "costtotal", true, true), "Grid", false);
            }
            else
            {
                // Every other type reaching this point, in practice the price-changing transfer,
                // gets editable price, total and discount columns plus read-only cost columns.
                Add(BillColumn.PriceColumn("单价", "price", true, false), "Grid", false);
                Add(BillColumn.TotalColumn("金额", "total", true, false, true), "Grid", false);
                Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid", false);
                Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid", false);
                Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid", false);
                Add(BillColumn.BillCostPriceColumn("成本单价", "costprice", true, true), "Grid", false);
                Add(BillColumn.BillCostTotalColumn("成本金额", "costtotal", true, true), "Grid", false);
            }
            //在基类中已经为零售列定义了列名和字段名称   添加零售金额和零售单价时写成基类的方法就行。  变价调拨单和调拨单
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.SameToGoods, VchType.ChangeToGoods, VchType.BalanceToCost))
            {
                // The three handled types get visible retail price and retail total columns. Any
                // other type gets the base's retail columns, built with false as the first
                // argument.
                Add(BillColumn.BillRetailPriceColumn("零售价", "retailprice", true, true), "Grid", false);
                Add(BillColumn.BillRetailTotalColumn("零售金额", "retailtotal", true, true), "Grid", false);
            }
            else
            {
                Add(BillColumn.BillRetailPriceColumnVis(false, true), "Grid", false);
                Add(BillColumn.BillRetailTotalColumnVis(false, true), "Grid", false);
            }
            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);
            Add(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid", false);
            // The status column comes from BillStateColumn only for LargessVchtypes types.
            // RebuildBillDetails reads this "pstutas" text to decide the gift flag.
            if (VchTypeHelper.LargessVchtypes(VchModel.VchType))
            {
                Add(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid", false);
            }
            else
            {
                Add(BillColumn.TextColumn("状态", "pstutas", false, false, BasicType.None, FieldsList.None), "Grid", false);
            }
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
            }
            // These support fields are registered through AddColCon. The "oldcostprice" field
            // holds the per-base-unit cost that DealRowDataAfter and GetBillCostPrice read and
            // write.
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
            AddColCon(BillColumn.PriceColumn("原成本价", "oldcostprice", false, false), "Grid");
            //同价调拨单
            if (VchModel.VchType == VchType.SameToGoods && !LimitUtils.Limit(403, OperatorLimit.LimitEdit, 0))
            {
                // SetColumnLimit is applied to same-price transfers whenever the operator fails
                // LimitUtils.Limit for right 403 with LimitEdit.
                SetColumnLimit();
            }
            //点击过账生成的变价调拨单、调价单、调价单
            if (PageParams.GetValue<int>("billopenstate", 0) == 2 && !LimitUtils.Limit(403, OperatorLimit.LimitEdit, 0))
            {
                // When the page was opened with "billopenstate" 2, the same limit check applies to
                // price-changing transfers and cost adjustments as well.
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ChangeToGoods, VchType.BalanceToCost))
                {
                    SetColumnLimit();
                }
            }

        }



        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
        }

        /// <summary>
        /// 设定单据界面元素是否可操作的状态
        /// </summary>
        public override void SetBillControlVisible()
        {
            // The base sets control states first; this override then hides the partner, collection
            // date, bill type, money, member card and order controls, none of which these bills
            // use. The member panel is shrunk to a height of 10 instead of being hidden.
            base.SetBillControlVisible();
            Form.Btype.IsVisible = false;
            Form.GatherDate.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            Form.VipPanelParent.Height = 10;
            if (VchType.BalanceToCost == VchModel.VchType)
            {
                Form.PtypeMerger.IsVisible = false;
                Form.BarCodeEntry.IsVisible = false;
                Form.BillImport.IsVisible = false;
            }
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.SameToGoods, VchType.ChangeToGoods))
            {
                // The product picker is shown for the two transfer types only when TraDevVersion
                // is not 2 and the bill is not in the Calculate open state.
                Form.ChoosePY.IsVisible = SysData.TraDevVersion != 2 && (GoodsBillState.BillOpenState != BillOpenState.Calculate);
            }
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            // The base menu entries come first, and the entries below are appended after them in
            // this order.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);

            //删除选择单价
            if (!CarpaClient.VchTypeHelper.CheckExists(VchModel.VchType, VchType.BalanceToCost, VchType.SameToGoods))
            {
                // The price-selection entry is added for every type except the cost adjustment and
                // the same-price transfer. It is enabled only when the focused column's field is
                // "price", isEnabled1 is true and the bill is not in the Calculate state.
                menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, grid.FocusedColumn.DataField == "price" && isEnabled1 && GoodsBillState.BillOpenState != BillOpenState.Calculate));
            }
            if (SysData.TraDevVersion == 3
                 && VchTypeHelper.SNInPutVchtypes(VchModel.VchType)
                 && VchModel.VchType != VchType.BalanceToCost)
            {
                // The serial number entry appears under the same version and type test used for
                // the serial quantity column. It is enabled only when IsEnableSnMenu accepts the
                // selected row and isEnabled1 is true.
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? isEnabled1 : false));
            }
            // The draft entry follows isEnabled. The direct posting entry is enabled whenever the
            // bill is not in the Calculate state.
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.AltV, true, isEnabled));
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.CtrlEnter, false, GoodsBillState.BillOpenState != BillOpenState.Calculate));
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ChangeToGoods))
            {
                // The gift entry is offered only on price-changing transfers.
                menus.Add(GridMenu.CreateMenu("赠品", Shortcut.AltS, true, isEnabled1 && GoodsBillState.BillOpenState != BillOpenState.Calculate));
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.AltE, false, isEnabled1));
        }

        protected override void DealRowDataAfter(IHashObject rowData)
        {
            // The base row handling runs first. The steps below then work only on rows that carry
            // a product id.
            base.DealRowDataAfter(rowData);
            string ptypeID = rowData.GetValue("ptypeid", string.Empty);
            #region 简单处理成本价是由0计量时，显示的时候转成基本单位的价格
            //单据ID = 17 同价调拨单  57 成本调价单  16 成本调价(红冲）单 21 变价调拨单
            if (VchModel.VchType == VchType.SameToGoods || VchModel.VchType == VchType.BalanceToCost)
            {
                if (ptypeID != string.Empty)
                {
                    // The stored cost price is copied into "oldcostprice" before any scaling
                    // below. That keeps the unscaled value for GetBillCostPrice, which reads
                    // "oldcostprice" in its Check and average-cost paths.
                    rowData["oldcostprice"] = FormatData.FormatPrice(rowData.GetValue<decimal>("costprice", 0));
                }
            }
            //57 成本调价单
            if (VchModel.VchType == VchType.BalanceToCost)
            {
                // A cost adjustment opened in the Calculate or Check state has its cost price
                // scaled by the row's unit rate. For example, a cost price of 2.5 with urate 12 is
                // shown as 30.
                if (GoodsBillState.BillOpenState == BillOpenState.Calculate || GoodsBillState.BillOpenState == BillOpenState.Check)
                {
                    decimal dUrate = rowData.GetValue<decimal>("urate", 0);
                    if (ptypeID != string.Empty)
                    {
                        rowData["costprice"] = FormatData.FormatPrice(rowData.GetValue<decimal>("costprice", 0) * dUrate);
                    }
                }
            }
            //17 同价调拨单 57 成本调价单
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.SameToGoods, VchType.BalanceToCost)
                 && GoodsBillState.BillOpenState != BillOpenState.Calculate
                 && GoodsBillState.BillOpenState != BillOpenState.Check)
            {
                // In all other open states the cost is looked up again and the row's derived
                // values are recomputed from "costprice". The Calculate and Check states skip this
                // and keep the values just loaded.
                GetBillCostPrice(rowData);
                ClientBillUtils.RowComput(rowData, "costprice");
            }
            #endregion
        }

        /// <summary>
        /// 仓库更改之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void DealKtypeChange(object sender, EventArgs e)
        {
            // Only cost adjustments react to a warehouse change, and the base handler is not
            // called. Each row's cost depends on the header warehouse when rows have no warehouse
            // of their own.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.BalanceToCost))
            {
                // SaveData yields the grid rows as a list; a null list leaves the grid untouched.
                IList grid = Form.Grid.SaveData();
                if (grid == null) return;
                foreach (IHashObject row in grid)
                {
                    GetBillCostPrice(row);
                    ClientBillUtils.RowComput(row, "costprice");
                    // Each recomputed row is written back at the position stored in its
                    // "__rowIndex" field, which defaults to 0 when that field is missing.
                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                }
            }
        }

        /// <summary>
        /// 成本价的计算
        /// </summary>
        /// <param name="rowData"></param>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            // The base calculation runs first, and rows without a product id stop right after it.
            // Only same-price transfers and cost adjustments are changed below.
            base.GetBillCostPrice(rowData);
            #region 成本价的计算
            string goodsID = rowData.GetValue<string>("ptypeid", string.Empty);
            if (CustomString.Empty(goodsID)) return;
            CostModel costMode = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
            decimal qty = 0;
            decimal price = 0;
            string ktypeid;
            // A non-zero "unit" means the row is entered in a unit other than the base unit, and
            // unitbaseRate is that unit's rate to the base unit. This rate scales the stored
            // base-unit cost up to the row unit.
            var oldctype = rowData.GetValue<int>("unit", 0);
            var unitbaseRate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", goodsID, oldctype));
            if (VchModel.VchType == VchType.SameToGoods || VchModel.VchType == VchType.BalanceToCost)
            {
                // In the Check state and under average costing, the cost is not looked up. It is
                // taken from "oldcostprice" and scaled by the unit rate: 2.5 per base unit at rate
                // 12 gives 30.
                if (GoodsBillState.BillOpenState == BillOpenState.Check)
                {
                    price = rowData.GetValue<decimal>("oldcostprice", 0);
                    if (oldctype != 0)
                    {
                        price = FormatData.FormatPrice(price * unitbaseRate);    //成本单价按转换关系
                    }
                }
                //平均成本
                else if (costMode == CarpaServer.Common.Proxy.CostModel.AvgCost)
                {
                    price = rowData.GetValue<decimal>("oldcostprice", 0);
                    if (oldctype != 0)
                    {
                        price = FormatData.FormatPrice(price * unitbaseRate);  //成本单价按转换关系
                    }
                }
                else
                {
                    if (VchModel.VchType == VchType.SameToGoods)
                    {
                        // The cost is looked up in the row's own "ktypeid2" when several
                        // warehouses per bill are on. Otherwise it uses Ktype2 for same-price
                        // transfers and Ktype for cost adjustments.
                        ktypeid = CheckMutiKtype() ? rowData.GetValue<string>("ktypeid2", string.Empty) : Convert.ToString(Form.Ktype2.Value);
                    }
                    else
                    {
                        ktypeid = CheckMutiKtype() ? rowData.GetValue<string>("ktypeid2", string.Empty) : FormatData.ObjToString(Form.Ktype.Value);
                    }
                    // The row quantity is negated for the lookup and converted to base units when
                    // a unit is set. For example, "5" at rate 12 becomes -60.
                    qty = -1 * FormatData.StringToQty(rowData.GetValue<string>("qty", "0"), 0);
                    if (rowData.GetValue<decimal>("unit", 0) != 0)
                    {
                        qty = FormatData.FormatQty(qty * unitbaseRate);  //数量转成基本单位的数量
                    }

                    HashObject paramCostPrice = new HashObject();
                    paramCostPrice["ptypeid"] = goodsID;
                    paramCostPrice["ktypeid"] = ktypeid; //调入仓库
                    paramCostPrice["ucode"] = rowData.GetValue<decimal>("unit", 0);
                    // The quantity sent is clamped at -1000000000, so a larger outflow is passed
                    // as that bound.
                    paramCostPrice["qty"] = (qty < -1000000000) ? -1000000000 : qty;  //库存不够
                    paramCostPrice["costmode"] = (int)costMode;
                    // At this point price is still 0, so the cost total passed to the lookup is 0.
                    paramCostPrice["costtotal"] = price;
                    paramCostPrice["prodate"] = string.Empty;
                    paramCostPrice["usefulenddate"] = string.Empty;
                    // Only the cost adjustment passes a job number, "9999999999"; transfers pass
                    // an empty string.
                    paramCostPrice["jobnumber"] = (VchModel.VchType == VchType.BalanceToCost) ? "9999999999" : string.Empty;
                    paramCostPrice["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    paramCostPrice["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);
                    // The looked-up cost is formatted as a price and becomes the row's new cost.
                    price = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(paramCostPrice));
                }

                // For same-price transfers the cost becomes the row's selling price. When
                // "maxerrorvalue" is non-empty, price and total are also written directly, with
                // total set to price times "qty": 30 × 4 gives 120.
                if (VchModel.VchType == VchType.SameToGoods)
                {
                    ClientBillUtils.SetRowComput(rowData, "price", price);
                    if (!rowData.GetValue<string>("maxerrorvalue").Equals(string.Empty))
                    {
                        rowData["price"] = price;
                        rowData["total"] = price * rowData.GetValue<decimal>("qty");
                    }
                }
                else
                {
                    // For cost adjustments the cost price is first set to 0 and then to the new
                    // price, both through SetRowComput.
                    ClientBillUtils.SetRowComput(rowData, "costprice", 0);
                    ClientBillUtils.SetRowComput(rowData, "costprice", price);
                    rowData["oldcostprice"] = 0;
                    // "oldcostprice" is stored back per base unit by dividing by the unit rate: a
                    // cost of 30 at rate 12 is stored as 2.5.
                    rowData["oldcostprice"] = FormatData.FormatPrice(price / unitbaseRate);  //成本单价按基本单位
                    if (!rowData.GetValue<string>("maxerrorvalue").Equals(string.Empty))
                    {
                        rowData["costprice"] = price;
                        rowData["costtotal"] = price * rowData.GetValue<decimal>("qty");
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 调入仓库选择之后
        /// </summary>
        internal void OnKtypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            // Only same-price transfers react. The grid's selected row is recalculated and written
            // back, so it takes the cost of the newly chosen sending warehouse.
            if (VchModel.VchType == VchType.SameToGoods)
            {
                var grid = e.Column.OwningGrid;
                IHashObject xworderdetgridi = grid.SelectedRowData;
                GetBillCostPrice(xworderdetgridi);
                grid.ModifySelectedRowData(xworderdetgridi);
            }
        }

        #endregion

        #region 保存单据


        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            //提交数据库时，需要撤销编辑前后的数据信息
            IHashObject olddata = data.GetValue<IHashObject>("olddata");
            // The header is built from the page model and form; fields these bills don't use are
            // set to fixed empty or zero values.
            data["vchcode"] = VchModel.VchCode;
            data["modino"] = UserInfo.UserID;
            data["isretail"] = 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["btypeid"] = string.Empty;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = VchModel.KtypeID;
            data["ktypeid2"] = Form.Ktype2.Value;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = "";
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // A new bill records the current user as input operator; otherwise the model's InputNo
            // is kept. The current user replaces it when an existing, modified bill whose Draft is
            // not 3 is saved with ModInputNo switched on.
            string inputno = ((GoodsBillState.BillOpenState == BillOpenState.New)) ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.Modify)
            {
                inputno = UserInfo.UserID;
            }
            data["inputno"] = inputno;
            AuditFinishValidate logicValidate = new AuditFinishValidate(this.GoodsBill);
            // When high audit is on with more than one level, levels from 2 upward are checked in
            // turn. Each level that passes adds "P" and its number to the flag. For example, with
            // inputn 3, if level 2 passes and level 3 fails, the flag is "P2" and HightAudit
            // becomes 0.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string auditInputNo = "";
                bool bHightAudit = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (logicValidate.GetCheckResult(VchModel, i, "asc"))
                    {
                        auditInputNo += "P" + i;
                    }
                    else
                    {
                        bHightAudit = false;
                    }
                }
                Form.HightAuditFlag.Value = auditInputNo;
                data["inputno1"] = auditInputNo;
                Form.HightAudit.Value = bHightAudit ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            // A bill with Draft 1 posts under the input operator worked out above; any other Draft
            // value posts under the current user.
            data["postno"] = VchModel.Draft == 1 ? inputno : UserInfo.UserID;
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;
            data["projectid"] = VchModel.DtypeID;
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            data["defdiscount"] = VchModel.DefDiscount;
            // The header total comes from the grid column totals. Price-changing transfers use the
            // "discounttotal" column, cost adjustments use the "total" column, and same-price
            // transfers store 0.
            if (VchModel.VchType == VchType.ChangeToGoods)
                data["total"] = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("discounttotal")].SummaryValue);
            //金额
            else if (VchModel.VchType == VchType.BalanceToCost)    //成本调价单
                data["total"] = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue);
            else
                data["total"] = 0;

            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["comment"] = Form.Mtype.Text;
            data["macaddress"] = CarpaClient.AppUtilsClient.MacAddress;
            // The "olddata" entry is cleared before the header is returned.
            data["olddata"] = null;
            return data;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base builds the detail first. Every row value below is then read from "olddata",
            // the edited grid row, rather than from the detail itself.
            detail = base.RebuildBillDetails(detail);
            IHashObject olddata = detail.GetValue<IHashObject>("olddata");
            detail["vchcode"] = VchModel.VchCode;
            detail["ptypeid"] = olddata.GetValue<string>("ptypeid", string.Empty);
            detail["atypeid"] = "0000100001";
            detail["btypeid"] = string.Empty;
            detail["etypeid"] = VchModel.EtypeID;
            // The row's own receiving and sending warehouses are used only when per-row warehouses
            // are on and the row value is non-empty. Otherwise the header warehouses apply: the
            // model's KtypeID and Ktype2's value.
            detail["ktypeid"] = CheckMutiKtype() && !CustomString.Empty(olddata.GetValue<string>("ktypeid", string.Empty)) ? olddata["ktypeid"] : VchModel.KtypeID;
            detail["ktypeid2"] = CheckMutiKtype() && !CustomString.Empty(olddata.GetValue<string>("ktypeid2", string.Empty)) ? olddata["ktypeid2"] : Form.Ktype2.Value;
            detail["sltypeid"] = olddata.GetValue<string>("sltypeid", string.Empty);
            detail["sltypeid2"] = olddata.GetValue<string>("sltypeid2", string.Empty);
            detail["kwtypeid"] = olddata.GetValue<string>("kwtypeid", string.Empty);
            detail["prodate"] = FormatData.StringToDate(olddata.GetValue<string>("prodate", string.Empty), "");
            detail["usefulenddate"] = olddata.GetValue<string>("usefulenddate", string.Empty);
            // "qty" is converted to base units with CalcBaseQty using the row's urate, while
            // "assqty" keeps the quantity as entered.
            detail["qty"] = CalcRunner.CalcBaseQty(olddata.GetValue<decimal>("qty", 0), olddata.GetValue<decimal>("urate", 0));
            detail["sideqty"] = ClientBillUtils.GetValueForDecimal(olddata, "sideqty", 0);
            detail["assqty"] = olddata.GetValue<decimal>("qty", 0);
            int curCostMode = Convert.ToInt32(AppUtilsClient.GetCostModel(olddata.GetValue<string>("ptypeid", string.Empty)));
            //结算方式 是按今天的成本价转账  或者 成本计价方式为平均成本价的不能录入成本
            if (VchModel.VchType == VchType.BalanceToCost && (olddata.GetValue<int>("costmode", 0) == 1 || curCostMode == 2 || curCostMode == 0))
            {
                // For cost adjustments, the cost is stored as 0 when the row's costmode is 1 or
                // the product's cost mode is 0 or 2.
                detail["costtotal"] = 0;
                detail["costprice"] = 0;
            }
            else if (VchModel.VchType == VchType.BalanceToCost && curCostMode == 3)
            {
                // For cost mode 3, the per-base-unit "oldcostprice" is used: the cost total is
                // that price times the base quantity, formatted as a total.
                detail["costtotal"] = FormatData.FormatTotal(olddata.GetValue<decimal>("oldcostprice", 0) * CalcRunner.CalcBaseQty(olddata.GetValue<decimal>("qty", 0), olddata.GetValue<decimal>("urate", 0)));
                detail["costprice"] = olddata.GetValue<decimal>("oldcostprice", 0);
            }
            else
            {
                // All other cases store the row's cost price and total as they are.
                detail["costtotal"] = olddata.GetValue<decimal>("costtotal", 0);
                detail["costprice"] = olddata.GetValue<decimal>("costprice", 0);
            }
            detail["blockno"] = olddata.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = olddata.GetValue<string>("goodsno", string.Empty);
            // Price fields come in pairs: the plain field is converted to the base unit with
            // CalcBasePrice and urate, and the "ass" field keeps the value in the row's unit.
            detail["price"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("price"), 0), olddata.GetValue<decimal>("urate", 0));
            detail["assprice"] = olddata.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["total"] = olddata.GetValue<decimal>(VchColConGetFeild("total"), 0);
            if (VchModel.VchType == VchType.ChangeToGoods)
            {
                // Only price-changing transfers keep the row discount, and only when IsDisDiscount
                // allows it; every other case stores 1. Here "taxprice" is built from the
                // discounted price.
                detail["discount"] = IsDisDiscount() ? olddata.GetValue<decimal>("discount", 0) : 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0);
                detail["discounttotal"] = olddata.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0);
                detail["tax"] = 0;
                detail["taxprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["asstaxprice"] = olddata.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0);
                detail["taxtotal"] = 0;
                detail["tax_total"] = olddata.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0);
            }
            else
            {
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0);
                detail["discounttotal"] = olddata.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0);
                detail["tax"] = 0;
                // For the other bill types "taxprice" is built from the tax-inclusive price column
                // instead.
                detail["taxprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["asstaxprice"] = olddata.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0);
                detail["taxtotal"] = 0;
                detail["tax_total"] = olddata.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0);
            }
            detail["comment"] = olddata.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;
            detail["unitrate"] = olddata.GetValue<decimal>("urate", 0);
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(olddata.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = olddata.GetValue<int>("unit", 0);
            detail["ordercode"] = olddata.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = olddata.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = olddata.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = olddata.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = olddata.GetValue<string>("ubarcode", string.Empty);
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            detail["retailprice"] = olddata.GetValue<decimal>("retailprice", 0);
            detail["handinputzero"] = olddata.GetValue<decimal>("zerocostprice", 0);
            // A detail is flagged as a gift only for LargessVchtypes types whose status text
            // equals the gift label used by the status column.
            detail["pstatus"] = (VchTypeHelper.LargessVchtypes(VchModel.VchType) && olddata.GetValue<string>("pstutas", string.Empty) == "赠品") ? 1 : 0;

            detail["dlyorder"] = olddata.GetValue<decimal>("dlyorder", 0);
            // This second assignment overwrites the "sideqty" value set earlier, so the formatted
            // quantity is what gets saved.
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "sideqty", 0));
            //明码网络版
            //明码网络版也需要记录其他功能高级版的内容
            if (SysData.TraDevVersion == 2)
            {
                // With TraDevVersion 2, the marked-code quantities and details are copied. The
                // detail data and detail string are added only when the row has those keys.
                detail["pgdetail"] = FormatData.GetHashObject<string>(olddata, "pgdetail", string.Empty);
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholinqty", 0));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholqty", 0));
                detail["pgmancode"] = FormatData.GetHashObject<int>(olddata, "pgmancode", 0);

                //序列号的记录
                if (olddata.ContainsKey("pgdetaildata")) detail["pgdetaildata"] = olddata["pgdetaildata"];
                if (olddata.ContainsKey("pgdetailstr")) detail["pgdetailstr"] = olddata["pgdetailstr"];
            }
            //序列号版
            //此处不以单据类型来判断，而以系统数据版本来判断
            if (SysData.TraDevVersion == 3)
            {
                // With TraDevVersion 3, "snmancode" is always 0. The serial details are passed on
                // only when the row has them.
                detail["snmancode"] = 0;
                if (olddata.ContainsKey("sndetails")) detail["sndetails"] = olddata["sndetails"];
            }
            //口味辅助功能
            if (SysData.TraDevVersion == 4)
            {
                // With TraDevVersion 4, the flavour code is copied, defaulting to 0.
                detail["kwmancode"] = olddata.GetValue<int>("kwmancode", 0);
            }
            // "olddata" is cleared so the source row is not sent with the detail.
            detail["olddata"] = null;
            return detail;
        }

        #endregion

    }
}

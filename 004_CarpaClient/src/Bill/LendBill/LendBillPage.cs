/*
 * Drives one goods-bill page for a whole family of voucher types: lend out and lend in, their
 * returns, other inbound and outbound, loss and overflow, consignment price adjustments, and
 * off-book inbound and outbound. Every override of the GoodsPage hooks branches on
 * VchModel.VchType, and most also branch on SysData.TraDevVersion or GoodsBillState. InitTitle,
 * SetBillControlVisible and SetUnionViewButtonVisible shape the form. InitColumns and UpdateTcMode
 * shape the grid and the product selector. GetBillCostPrice fills each row's price from a cost
 * source chosen by type and open state. The three Rebuild methods flatten the form and the rows
 * into hash objects and clear their "olddata" entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Login;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using static CarpaClient.CalculateHandler;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using GraspControls;
using GraspControls.Tc;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;


namespace CarpaClient.Bill.LendBill
{  
    /// <summary>
    /// T3 借进借出单
    /// </summary>
    public class LendBillPage : GoodsPage<LendBillPageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 页面主标题、辅助单据名称、输入格式状态初始化
        /// </summary>
        protected override void InitTitle()
        {
            string ktypeid;
            // Each case sets the title, the help topic and the partner and warehouse labels for
            // one type. LendAccessOut receives the other-inbound title and LendAccessIn the
            // other-outbound title, so the labels follow the titles rather than the enum names.
            // Types with no case keep the form's existing labels.
            switch (VchModel.VchType)
            {
                case VchType.LendAccessOut://其它入库单
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "其它入库单";                                              
                    Form.Btype.Label = "往来单位";
                    Form.Ktype.Label = "收货仓库";
                    // The accounting-subject selector is made visible only for the two other
                    // inbound/outbound types. LoadBillAtypeInfo fills permission defaults into it
                    // for these same two types.
                    Form.LendAtype.Label = "会计科目";
                    Form.LendAtype.IsVisible = true;
                    break;
                case VchType.LendAccessIn://其它出库单
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "其它出库单";   
                    Form.Btype.Label = "收货单位";
                    Form.Ktype.Label = "发货仓库";
                    Form.LendAtype.Label = "会计科目";
                    Form.LendAtype.IsVisible = true;
                    break;
                case VchType.LendOut://借出
                    GoodsBill.FormTitle = "借出单";
                    GoodsBill.HelpItem = "商品借进、借出业务";
                    Form.Btype.Label = "收货单位";
                    Form.Ktype.Label = "发货仓库";
                    break;
                case VchType.LendIn://借进
                    GoodsBill.FormTitle = "借进单";
                    GoodsBill.HelpItem = "商品借进、借出业务";
                    Form.Btype.Label = "发货单位";
                    Form.Ktype.Label = "收货仓库";
                    break;
                case VchType.LendAccountIn://借进还出
                    GoodsBill.FormTitle = "借进还出单";
                    GoodsBill.HelpItem = "商品借进、借出业务";
                    Form.Btype.Label = "收货单位";
                    Form.Ktype.Label = "发货仓库";
                    // The SaleOrder control names the source bill a return is drawn from.
                    // SetBillControlVisible shows that control only for LendAccountIn and
                    // LendAccountOut.
                    Form.SaleOrder.Text = "借进单";
                    break;
                case VchType.LendAccountOut://借出还回
                    GoodsBill.FormTitle = "借出还回单";
                    GoodsBill.HelpItem = "商品借进、借出业务";
                    Form.Btype.Label = "交货单位";
                    Form.Ktype.Label = "收货仓库";
                    Form.SaleOrder.Text = "借出单";
                    break;
                case VchType.LendLoss:
                    GoodsBill.FormTitle = "报损单";
                    GoodsBill.HelpItem = "商品报损、报溢";
                    Form.Ktype.Label = "发货仓库";
                    // Loss and overflow bills carry no partner, so the partner, its detail and the
                    // partner-code switch are hidden, and the input focus is moved to the "Etype"
                    // control.
                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.Btype.IsVisible = false;
                    Form.ActiveControl = "Etype";
                    break;
                case VchType.LendOverflow:
                    GoodsBill.FormTitle = "报溢单";
                    GoodsBill.HelpItem = "商品报损、报溢";
                    Form.Ktype.Label = "收货仓库";
                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.Btype.IsVisible = false;
                    Form.ActiveControl = "Etype";
                    break;
                case VchType.Agency://委托调价
                    GoodsBill.FormTitle = "委托调价单";
                    GoodsBill.HelpItem = "委托代销业务";
                    Form.Btype.Label = "代销单位";
                    // Consignment price adjustments hide the warehouse and project selectors.
                    // RebuildBillIndex posts the grid's total only for these two types.
                    Form.Ktype.IsVisible = false;
                    Form.Dtype.IsVisible = false;
                    break;
                case VchType.InAgency://受托调价
                    GoodsBill.FormTitle = "受托调价单";
                    GoodsBill.HelpItem = "受托代销业务";
                    Form.Btype.Label = "发货单位";
                    Form.Ktype.IsVisible = false;
                    Form.Dtype.IsVisible = false;
                    break;
                case VchType.InventoryOut://账外入库
                    GoodsBill.FormTitle = "账外入库单";
                    GoodsBill.HelpItem = "账外入库单";
                    Form.Btype.Label = "发货单位";
                    // Off-book bills use the Ztype selector in place of Ktype. RebuildBillIndex,
                    // RebuildBillDetails and UpdateTcMode all read the warehouse from Ztype for
                    // these types.
                    Form.Ztype.IsVisible = true;
                    Form.Ktype.IsVisible = false;
                    Form.Dtype.IsVisible = false;
                    Form.Grid.AllowDistributing = false;//账外出入库不能有固定顺序，不让设置分布
                    Form.AccountDetail.IsVisible = false;//账外出入库不对应往来账
                    break;
                case VchType.InventoryIn://账外出库
                    GoodsBill.FormTitle = "账外出库单";
                    GoodsBill.HelpItem = "账外出库单";
                    Form.Btype.Label = "收货单位";
                    Form.Ztype.IsVisible = true;
                    Form.Ktype.IsVisible = false;
                    Form.Dtype.IsVisible = false;
                    Form.Grid.AllowDistributing = false;//账外出入库不能有固定顺序，不让设置分布
                    Form.AccountDetail.IsVisible = false;//账外出入库不对应往来账
                    break;
            }
            // The base InitTitle runs only after the type-specific labels and visibility flags
            // have been set.
            base.InitTitle();
            ktypeid = FormatData.ObjToString(Form.Ztype.Value);
            // A default off-book warehouse is requested only for a new bill (VchCode 0) whose
            // Ztype selector is visible and still empty. An edited bill keeps its stored
            // warehouse.
            if (VchModel.VchCode == 0 && Form.Ztype.IsVisible && ktypeid == string.Empty)//上下账外出库默认仓库
            {
                ktypeid = FormatData.ObjToString(Form.Ztype.Value); //默认所有仓库
                // The selector's own string value is passed on. GetVchDefaultKtype does nothing
                // unless that value is empty.
                GetVchDefaultKtype((int)VchModel.VchType, ktypeid);
            }
        }

        /// <summary>
        /// 商品表格选择条件-云通用版 CgfSelectorMode 
        /// </summary>
        /// <param name="column"></param>
        /// <param name="isEnterPrice"></param>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // The base sets up the selector mode first, and these lines then narrow it. Off-book
            // types filter products by the Ztype warehouse and the bill's partner. Consignment
            // adjustments filter by partner only.
            base.UpdateTcMode(column, isEnterPrice);
            if (VchModel.VchType == VchType.InventoryOut || VchModel.VchType == VchType.InventoryIn)//账外出入库仓库感应
            {
                column.Mode.KtypeId = Form.Ztype.Value.ToString();
                column.Mode.BtypeId = VchModel.BtypeID;
            }
            if (VchModel.VchType == VchType.Agency || VchModel.VchType == VchType.InAgency)//委托调价、受托调价
            {
                column.Mode.BtypeId = VchModel.BtypeID;
            }

            // At most one extra selector unit is added per type. Every type not listed here keeps
            // only the units that the base mode supplied.
            switch (VchModel.VchType)
            {
                case VchType.Agency://委托调价
                    column.Mode.Units.Add(SelectorUnit.Dear);
                    break;
                case VchType.InAgency://受托调价
                    column.Mode.Units.Add(SelectorUnit.Cheap);
                    break;
                case VchType.LendAccountIn://借进还出
                    column.Mode.Units.Add(SelectorUnit.SaleZero);
                    break;
                case VchType.LendAccountOut://借出还回
                    column.Mode.Units.Add(SelectorUnit.DistributePrice);
                    break;
                case VchType.InventoryOut:
                case VchType.InventoryIn:
                    column.Mode.Units.Add(SelectorUnit.InOut);//出入都能选择单位
                    break;
            }
        }

        /// <summary>
        /// 初始化表格栏目
        /// </summary>
        public override void InitColumns()
        {
            // Columns are added in display order. The type comes from PageParams "vchtype" rather
            // than from VchModel.
            base.InitColumns();
            VchType vchtype = (VchType)PageParams.GetValue<int>("vchtype");
            // Whether the partner's product-code column exists depends on the Btype field being
            // visible at the moment this method runs.
            if (Form.Btype.IsVisible)
            {
                AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");
            }

            // Loss and overflow pass true as the second argument of the product-code column. Every
            // other type passes false.
            if (VchTypeHelper.CheckExists(vchtype, VchType.LendLoss, VchType.LendOverflow))
            {
                Add(BillColumn.SelectPtypeColumnUserCode("商品编号", true, "pusercode"), "Grid", false);
            }
            else
            {
                Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
            }

            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);

            // The warehouse columns appear only in multi-warehouse mode. GetBillCostPrice and
            // RebuildBillDetails read a row's own "ktypeid" only under this same CheckMutiKtype
            // test.
            if (CheckMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid", false);
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid", false);
            }
            //T3货位
            if (CheckMutiSLtype() && SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid", false);
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid", false);
            }
            //口味
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
            }
            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);

            Column prodate = BillColumn.BillProdateColumn("生产日期", "prodate", true, true);
            Column usefulenddate = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true);
            Column blockno = BillColumn.BillBlocknoColumn("批号", "blockno", true, true);
            // The production date, expiry and batch number columns are editable grid columns when
            // the type is not in SelectJobVchtypes, and also for InventoryIn. Otherwise they are
            // registered through AddColConIsVisible.
            if (!VchTypeHelper.SelectJobVchtypes(vchtype) || vchtype == VchType.InventoryIn)
            {
                prodate.IsReadOnly = false;
                usefulenddate.IsReadOnly = false;
                blockno.IsReadOnly = false;
                Add(prodate, "Grid", false);
                Add(usefulenddate, "Grid", false);
                Add(blockno, "Grid", false);
            }
            else
            {
                AddColConIsVisible(prodate, "Grid");
                AddColConIsVisible(usefulenddate, "Grid");
                AddColConIsVisible(blockno, "Grid");
            }

            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);

            // Each edition adds exactly one column bound to "qty". Edition 2 uses package-count
            // columns when the type is in MxmInputVchtypes or MxmMangeVchtypes. Edition 3 uses the
            // serial-number quantity column for SNInPutVchtypes. All other cases use the plain
            // quantity column.
            switch (SysData.TraDevVersion)
            {
                case 2://总发版
                    if (VchTypeHelper.MxmInputVchtypes(vchtype))
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty", true, false), "Grid", false);
                        Add(BillColumn.PGQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else if (VchTypeHelper.MxmMangeVchtypes(vchtype))
                    {
                        Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false,true), "Grid", false);
                        Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false,true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    break;
                case 3://macro
                    if (VchTypeHelper.SNInPutVchtypes(vchtype))
                        Add(BillColumn.BillSnColumn("数量", "qty", true, false,true), "Grid", false);
                    else
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
                default:
                    Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
            }

            // The side-unit quantity column is added only in edition 1. RebuildBillDetails writes
            // "sideqty" regardless and defaults it to 0.
            if (SysData.TraDevVersion == 1)
            {
                Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);
            }

            // Price and amount columns appear only for PriceVchtypes. They become read-only for
            // NoChangeVchtypes, so those prices come only from GetBillCostPrice.
            if (VchTypeHelper.PriceVchtypes(vchtype))
            {
                Column price = BillColumn.PriceColumn("单价", "price", true, false);
                Column total = BillColumn.TotalColumn("金额", "total", true, false, true);

                if (VchTypeHelper.NoChangeVchtypes(vchtype))
                {
                    price.IsReadOnly = true;
                    total.IsReadOnly = true;
                }
                Add(price, "Grid", false);
                Add(total, "Grid", false);
            }
            Add(BillColumn.BillRetailPriceColumnVis(true, false), "Grid", false);
            Add(BillColumn.BillRetailTotalColumnVis(true, false), "Grid", false);

            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);
            Add(BillColumn.BillStateColumn("状态", "pstutas",true, true), "Grid", false);
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2",true, true), "Grid", false);
            }
            // These columns carry values that other methods in this class read: "costprice" for
            // the StoreAppoint cost model, "urate", "zerocostprice" (saved as handinputzero),
            // "goodsno", "dlyorder", "ptypetype", and "oldcostprice" (used when the bill is opened
            // from a card).
            AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
            AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");//回显成本价需要加列不能加栏目随单价金额走,否则前台的价成本价核算错误
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");//添加零成本列
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性","ptypetype",false,true), "Grid");
            AddColCon(BillColumn.PriceColumn("原成本价", "oldcostprice", false, true), "Grid");
            // SetColumnLimit runs once, after the full column set is registered.
            SetColumnLimit();
        }

        /// <summary>
        /// 表头表尾控件显示
        /// </summary>
        public override void SetBillControlVisible()
        {
            // After the base pass, the gathering date, bill type, money panel, VIP card and
            // progress controls are hidden for every type this page handles.
            base.SetBillControlVisible();
            Form.GatherDate.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;//进度    
            Form.SaleOrder.IsVisible = VchModel.VchType == VchType.LendAccountIn || VchModel.VchType == VchType.LendAccountOut;
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.LendAccessOut, VchType.LendAccessIn, VchType.LendOverflow, VchType.LendLoss))
            {
                // The ChoosePY control is set only for other inbound/outbound, loss and overflow.
                // It is hidden in edition 2 and when the bill was opened by union scan. All other
                // types keep the base's setting.
                Form.ChoosePY.IsVisible = SysData.TraDevVersion != 2 && !(GoodsBillState.BillOpenState == BillOpenState.UnionScan);
            }
        }

        /// <summary>
        /// 云码上下
        /// </summary>
        public override void SetUnionViewButtonVisible()
        {
            // The up and down view buttons are hidden unless the bill was opened by union scan and
            // the code-bill button is visible. In that case, lend in and lend out show only
            // "down", and the two return types show only "up". Any other type keeps what the base
            // set.
            base.SetUnionViewButtonVisible();
            if (GoodsBillState.BillOpenState != BillOpenState.UnionScan)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
            }
            else
            {
                if (!Form.ViewCodeBill.IsVisible)
                {
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                }
                else
                {
                    switch (VchModel.VchType)//根据单据类型显示
                    {
                        case VchType.LendIn:
                        case VchType.LendOut:
                            Form.ViewUpBill.IsVisible = false;
                            Form.ViewDownBill.IsVisible = true;
                            break;
                        case VchType.LendAccountIn:
                        case VchType.LendAccountOut:
                            Form.ViewUpBill.IsVisible = true;
                            Form.ViewDownBill.IsVisible = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 会计科目
        /// </summary>
        protected override void LoadBillAtypeInfo()
        {
            // Permission defaults arrive in the form's data source under keys prefixed "pri_". A
            // data source that is not a HashObject makes the method stop after the base call.
            base.LoadBillAtypeInfo();
            HashObject priv = Form.DataSource as HashObject;
            if (priv == null)
            {
                return;
            }
            // Super administrators skip the defaults. For other users on the two other
            // inbound/outbound types, a missing key yields an empty id and name.
            if (!UserInfo.IsSuperAdmin)
            {
                var _Atypeid = priv.GetValue<string>("pri_atypeid", string.Empty); //权限资料 取值 pri_开头
                var _Afullname = priv.GetValue<string>("pri_afullname", string.Empty);
                if (VchModel.VchType == VchType.LendAccessIn || VchModel.VchType == VchType.LendAccessOut)
                {
                    AppUtilsClient.SetXWSelectorValue(Form.LendAtype, _Atypeid);
                    // The name and the id are also written into the FeeAccount form's data
                    // controller, using the LendAtype selector's display and data field names, so
                    // that both places hold the same subject.
                    Form.FeeAccount.Form.DataController.SetValue(Form.LendAtype.DisplayField, _Afullname);
                    Form.FeeAccount.Form.DataController.SetValue(Form.LendAtype.DataField, _Atypeid);
                }
            }
        }

        /// <summary>
        /// Returns at once when a warehouse id is already present. Only numeric voucher types 100
        /// and 101 fetch a default warehouse id from the server and place it in the Ztype selector.
        /// </summary>
        private void GetVchDefaultKtype(int vchtype, string ktypeid)
        {
            if (!string.IsNullOrEmpty(ktypeid))
                return;
            if (vchtype == 100 || vchtype == 101)//T5 账外：默认数据中心下所有仓库
            {
                string _ktypeid = BillService.GetVchDefaultComKtype();
                AppUtilsClient.SetXWSelectorValue(Form.Ztype, _ktypeid);
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            // Items are appended after the base menu. The serial-number item appears only in
            // edition 3 for types outside NoSNVchtypes. It is enabled only when isEnabled1 is true
            // and the selected row allows the serial menu.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(VchModel.VchType))//序列号管理                
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, (AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? isEnabled1 : false)));//序列号菜单
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.Ctrl0, true, isEnabled));
            // Direct posting is offered for every type, but it is disabled for bills opened by
            // union scan.
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.Ctrl3, false, GoodsBillState.BillOpenState != BillOpenState.UnionScan));
            // The gift item exists only for overflow and LendAccessOut. It is disabled while the
            // bill is in the Return state.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.LendOverflow, VchType.LendAccessOut))
            {
                menus.Add(GridMenu.CreateMenu("赠品", Shortcut.CtrlJ, true, isEnabled1 && GoodsBillState.BillCurrentState != BillCurrentState.Return));
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            // Product distribution is left out for consignment and off-book types. InitTitle also
            // turns off grid distributing for the off-book types.
            if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.Agency, VchType.InAgency, VchType.InventoryOut, VchType.InventoryIn))
            {
                menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.CtrlF6, false, isEnabled1));
            }
        }

        /// <summary>
        /// 表格成本获取
        /// </summary>
        /// <param name="rowData"></param>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            // The base computes first, and then the price may be overwritten. The method returns
            // early, leaving the base result in place, for rows without a product, for types
            // outside the eight lend-family types (so consignment and off-book bills are
            // untouched), and for gift rows on LargessVchtypes types.
            base.GetBillCostPrice(rowData);

            string ktypeid = string.Empty;
            decimal _qty = 0.0m;
            decimal costprice = 0.0m; //成本价
            // Unit 0 is treated as the base unit. The branches below skip the urate scaling when
            // unit is 0, except for LendAccountOut, which always scales.
            int unit = rowData.GetValue<int>("unit");
            string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeid))//保存的时候还会调用此方法，造成异常
            {
                return;
            }

            // urate is the number of base units in the row's unit for this product. Costs are per
            // base unit, so they are multiplied by it.
            decimal urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, unit));
            string inktypeid = rowData.GetValue<string>("ktypeid", string.Empty);
            if (CustomString.Empty(ptypeid))//保存的时候还会调用此方法，造成异常
            {
                return;
            }
            if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.LendAccessOut, VchType.LendAccessIn, VchType.LendOverflow, VchType.LendLoss, VchType.LendOut, VchType.LendIn, VchType.LendAccountOut, VchType.LendAccountIn))
            {
                return;
            }
            //赠品
            if (VchTypeHelper.LargessVchtypes(VchModel.VchType) && rowData.GetValue<string>("pstutas") == "赠品")
            {
                return;
            }
            // For a card-opened bill, the row's "oldcostprice" becomes the price. For example, 2.5
            // with urate 12 and unit 1 gives FormatPrice(30). The value is written directly into
            // "price" without SetRowComput, so no row recalculation follows.
            if (GoodsBillState.BillOpenState == BillOpenState.Card)//如果是卡片带入商品需要赋单价成本价为原成本 借入业务
            {
                costprice = rowData.GetValue<decimal>("oldcostprice", 0);
                if (unit != 0)
                {
                    costprice = FormatData.FormatPrice(costprice * urate);
                }
                rowData["price"] = costprice;
                return;
            }
            if (VchModel.VchType == VchType.LendAccountOut)//借出还回
            {
                // For a lend return, the price is the lend-back price looked up for this product
                // and the bill's partner, scaled by urate.
                costprice = CalculateData.GetLendBackPrice(ptypeid, VchModel.BtypeID);
                costprice = FormatData.FormatPrice(costprice * urate);
            }
            else if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.LendAccessOut, VchType.LendOverflow, VchType.LendIn))//入库类单据
            {
                ktypeid = (CheckMutiKtype() && !CustomString.Empty(inktypeid)) ? inktypeid : VchModel.KtypeID;//多仓库兼容	  
                // The inbound-type branch (other inbound, overflow, lend in) uses the smart
                // inbound price computed from the whole row.
                costprice = CalculateData.GetInPutPrice(rowData);//智能计算的入库价格作为成本价
            }
            else
            {
                CostModel _costMode = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
                // Under the StoreAppoint cost model, the row's stored "costprice" is used, scaled
                // like the card case.
                if (_costMode == CostModel.StoreAppoint)//开单指定、开单指定批次 
                {
                    costprice = rowData.GetValue<decimal>("costprice", 0);
                    if (unit != 0)
                    {
                        costprice = FormatData.FormatPrice(costprice * urate);
                    }
                }
                else
                {
                    ktypeid = (CheckMutiKtype() && !CustomString.Empty(inktypeid)) ? inktypeid : VchModel.KtypeID;//多仓库兼容
                    // The quantity is sent as a negative amount in base units. For example, qty
                    // "3" with urate 12 and unit 1 gives -36. A row with no quantity gives 0.
                    _qty = (-1) * FormatData.StringToQty(rowData.GetValue<string>("qty", "0"), 0);
                    if (unit != 0)
                    {
                        _qty = FormatData.FormatQty(_qty * urate);
                    }

                    IHashObject _data = new HashObject();
                    _data["ptypeid"] = ptypeid;
                    _data["ktypeid"] = ktypeid;
                    _data["ucode"] = unit;
                    // Quantities below -1000000000 are clamped to that bound. For example,
                    // -2500000000 is sent as -1000000000.
                    _data["qty"] = _qty < -1000000000m ? -1000000000m : _qty;
                    _data["jobnumber"] = string.Empty;
                    _data["prodate"] = string.Empty;
                    _data["usefulenddate"] = string.Empty;
                    _data["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    _data["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);
                    _data["costmode"] = (int)_costMode;
                    // costprice is still 0 at this point in this branch, so the request carries a
                    // zero cost total.
                    _data["costtotal"] = costprice;

                    // The cost total returned for the request becomes the price after price
                    // formatting.
                    costprice = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(_data));
                }
            }
            // SetRowComput stores the price through the row computation helper, unlike the card
            // branch above.
            ClientBillUtils.SetRowComput(rowData, "price", costprice);
        }

        /// <summary>
        /// 单位变更
        /// </summary>
        /// <param name="data"></param>
        /// <param name="unitData"></param>
        public override void UnitPriceChange(IHashObject data, IHashObject unitData)
        {
            //unit
            data["unit"] = unitData.GetValue<int>("ucode");
            //价格
            if (data.GetValue<string>("pstutas", string.Empty) != "赠品")//赠品这里单位变动会变成原价
            {
                // The new unit code is written first so that GetBillCostPrice reads the new urate.
                // Gift rows skip the repricing so that they are not given a cost price.
                GetBillCostPrice(data);
            }

            // A row already flagged with the oversize message, or one whose total exceeds
            // 1000000000 in absolute value, triggers the error dialog.
            if (data.GetValue<string>("maxerrorvalue").Equals("金额数据超大！") || Math.Abs(data.GetValue<decimal>("total")) > 1000000000m)
            {
                UIUtils.CheckError(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值！");
            }

            // The row is copied into a GridRowData, quantity-dependent fields are recalculated,
            // and the result is copied back. The row is then pushed to the grid's selected row,
            // and its cell states are refreshed.
            GridRowData rowData = new GridRowData();
            rowData.FromHash(data);
            GridCalculateHelper.QtyChange(rowData);
            rowData.FillHash(data);

            Form.Grid.ModifySelectedRowData(data);
            SetCellState(data);
        }

        /// <summary>
        /// 重整单据索引信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // Builds the bill header from VchModel and the form, using fixed values for fields
            // this page does not use, such as period, billtype and vipcardid.
            IHashObject orgdata = data.GetValue<IHashObject>("olddata");
            data["vchcode"] = VchModel.VchCode;
            data["modino"] = UserInfo.UserID; //回写修改人
            data["isretail"] = 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["comment"] = Form.Mtype.Text;
            data["btypeid"] = VchModel.BtypeID;
            data["etypeid"] = VchModel.EtypeID;
            // Off-book bills take the header warehouse from the Ztype selector. All other types
            // take it from VchModel.KtypeID.
            data["ktypeid"] = ((VchModel.VchType == VchType.InventoryIn || VchModel.VchType == VchType.InventoryOut) ? Form.Ztype.Value : VchModel.KtypeID);
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = VchModel.AtypeID;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // The entry user is the current user when the bill was opened as a draft, and
            // otherwise the stored entry user. It is also reset to the current user when an
            // existing bill (Draft not 3) is being modified and SysCon.ModInputNo is on.
            string inputno = (GoodsBillState.BillOpenState == BillOpenState.Draft) ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.Modi)
            {
                inputno = UserInfo.UserID;
            }
            data["inputno"] = inputno;
            AuditFinishValidate validate = new AuditFinishValidate(GoodsBill);//高级审核判断
            // Advanced audit runs only when it is enabled and "inputn" is above 1. Levels 2 to
            // inputn are checked in turn, and each passed level appends "P" plus its number. For
            // example, inputn 4 with levels 2 and 4 passing gives "P2P4" and finish false.
            if (HightAuditData.GetValue<int>("hightaudit") == 1 && HightAuditData.GetValue<int>("inputn") > 1)
            {
                string inputno1 = "";
                bool finish = true;
                //高优先级审核判断
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn"); i++)
                {
                    if (validate.GetCheckResult(VchModel, i, "asc"))
                    {
                        inputno1 = inputno1 + "P" + i.ToString();
                    }
                    else
                    {
                        finish = false;
                    }
                }
                Form.HightAuditFlag.Value = inputno1;
                data["inputno1"] = inputno1; //高级审核标记
                // HightAudit becomes 1 only when every checked level passed. "inputno1" is written
                // into the header only in this branch.
                Form.HightAudit.Value = finish ? 1 : 0;//是否审核完成
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            // The posting user is the entry user when Draft is 1. Otherwise it is the current
            // user.
            data["postno"] = ((VchModel.Draft == 1) ? inputno : UserInfo.UserID);
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            //收款日期
            data["gatheringdate"] = string.Empty;
            //项目
            data["projectid"] = VchModel.DtypeID;
            //会员账号
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            // Only consignment adjustments carry a header total, taken from the grid's "total"
            // summary. All other types send 0.
            data["total"] = VchTypeHelper.CheckExists(VchModel.VchType, VchType.Agency, VchType.InAgency) ? FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue) : 0.0m;
            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["macaddress"] = AppUtilsClient.MacAddress;
            // Clearing "olddata" keeps the original row snapshot out of the saved header.
            // RebuildBillDetails and RebuildBillAccounts do the same.
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// 重整单据明细信息
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base builds the detail first. The grid row is then read from "olddata", which
            // must hold a hash, because every field below is read from it.
            detail = base.RebuildBillDetails(detail);
            IHashObject orgData = detail.GetValue<IHashObject>("olddata");
            detail["modivchcode"] = VchModel.VchCode;
            detail["vchcode"] = VchModel.VchCode;

            detail["ptypeid"] = orgData.GetValue<string>("ptypeid", string.Empty);
            detail["atypeid"] = "0000100001";//不能为空
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            // A row's own warehouse is used only in multi-warehouse mode when the row has one.
            // Otherwise the bill's warehouse is used. Off-book types then overwrite it with the
            // Ztype value.
            detail["ktypeid"] = CheckMutiKtype() && !CustomString.Empty(orgData.GetValue<string>("ktypeid", string.Empty)) ? orgData["ktypeid"] : VchModel.KtypeID;
            if (VchModel.VchType == VchType.InventoryIn || VchModel.VchType == VchType.InventoryOut)////账外出入需要取分布的仓库
            {
                detail["ktypeid"] = Form.Ztype.Value;
            }
            detail["sltypeid"] = orgData.GetValue<string>("sltypeid", string.Empty);//仓区
            detail["kwtypeid"] = orgData.GetValue<string>("kwtypeid", string.Empty);//口味
            // "qty" is stored in base units via urate, while "assqty" keeps the quantity in the
            // entered unit. An absent urate defaults to 0.
            detail["qty"] = CalcRunner.CalcBaseQty(orgData.GetValue<decimal>("qty", 0.0m), orgData.GetValue<decimal>("urate", 0.0m));
            detail["sideqty"] = ClientBillUtils.GetValueForDecimal(orgData, "sideqty", 0.0m);//副件数登录修改结果无法保存
            detail["assqty"] = orgData.GetValue<decimal>("qty", 0.0m);
            detail["costtotal"] = orgData.GetValue<decimal>("costtotal", 0.0m);
            detail["costprice"] = orgData.GetValue<decimal>("costprice", 0.0m);
            detail["prodate"] = FormatData.StringToDate(orgData.GetValue<string>("prodate", string.Empty), "");
            detail["usefulenddate"] = orgData.GetValue<string>("usefulenddate", string.Empty);
            detail["blockno"] = orgData.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = orgData.GetValue<string>("goodsno", string.Empty);
            // "price" is the base-unit price derived from the entered price and urate, while
            // "assprice" keeps the entered one. VchColConGetFeild maps the column name to the
            // field actually read.
            detail["price"] = CalcRunner.CalcBasePrice(orgData.GetValue<decimal>(VchColConGetFeild("price"), 0.0m), orgData.GetValue<decimal>("urate", 0.0m));
            detail["assprice"] = orgData.GetValue<decimal>(VchColConGetFeild("price"), 0.0m);
            detail["total"] = orgData.GetValue<decimal>(VchColConGetFeild("total"), 0.0m);

            // With discount 1 and tax 0, the discounted price and total and the tax-inclusive
            // fields equal the undiscounted values.
            detail["discount"] = 1;
            detail["discountprice"] = detail["price"];
            detail["assdiscountprice"] = orgData.GetValue<decimal>(VchColConGetFeild("price"), 0.0m);
            detail["discounttotal"] = orgData.GetValue<decimal>(VchColConGetFeild("total"), 0.0m);
            detail["tax"] = 0;
            detail["taxprice"] = orgData.GetValue<decimal>(VchColConGetFeild("price"), 0.0m); ;
            detail["asstaxprice"] = orgData.GetValue<decimal>(VchColConGetFeild("price"), 0.0m);
            detail["taxtotal"] = 0;
            detail["tax_total"] = orgData.GetValue<decimal>(VchColConGetFeild("total"), 0.0m);
            detail["comment"] = orgData.GetValue<String>("vchmemo", String.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;
            detail["unitrate"] = orgData.GetValue<decimal>("urate", 0);
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(orgData.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = orgData.GetValue<int>("unit");
            detail["ordercode"] = orgData.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = orgData.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = orgData.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = orgData.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = orgData.GetValue<string>("ubarcode", string.Empty);
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            // The retail price is saved only for RetailVchtypes and is 0 for all others.
            detail["retailprice"] = VchTypeHelper.RetailVchtypes(VchModel.VchType) ? orgData.GetValue<decimal>("retailprice", 0.0m) : 0.0m;
            detail["handinputzero"] = orgData.GetValue<decimal>("zerocostprice", 0.0m);//同步零成本开单标志

            // pstatus is 1 only for gift rows on LargessVchtypes types, the same rows that
            // GetBillCostPrice leaves unpriced.
            detail["pstatus"] = (VchTypeHelper.LargessVchtypes(VchModel.VchType) && orgData.GetValue<string>("pstutas", string.Empty) == "赠品") ? 1 : 0;//赠品
            detail["dlyorder"] = orgData.GetValue<decimal>("dlyorder", 0.0m);//单据行次
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(orgData, "sideqty", 0.0m));
            // Edition 2 adds package and detail-code data. The detail payloads are copied only
            // when the row contains those keys.
            if (SysData.TraDevVersion == 2)//总发版
            {
                detail["pgdetail"] = FormatData.GetHashObject<string>(orgData, "pgdetail", string.Empty);//多件多明细返回的数据
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(orgData, "pgholinqty", 0.0m));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(orgData, "pgholqty", 0.0m));
                detail["pgmancode"] = FormatData.GetHashObject<int>(orgData, "pgmancode", 0);
                if (orgData.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = orgData["pgdetaildata"];
                }
                if (orgData.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = orgData["pgdetailstr"];
                }
            }
            // Edition 3 adds the serial management code and, when present, the row's serial-number
            // list.
            if (SysData.TraDevVersion == 3)//macro
            {
                detail["snmancode"] = FormatData.GetHashObject<int>(orgData, "snmancode", 0);//多件多明细返回的数据
                if (orgData.ContainsKey("sndetails"))
                    detail["sndetails"] = orgData["sndetails"];//序列号
            }
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Account rows need no extra fields here beyond dropping the "olddata" snapshot.
        /// </summary>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// 业务逻辑
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            // Each read of this property creates a new LendBill with a new LendBillModel, so
            // callers do not share one instance.
            get { return new LendBill(this, new LendBillModel()); }
        }

        /// <summary>
        /// 输入商品条码回车触发
        /// </summary>
        /// <param name="rowData">表格数据</param>
        protected override void DealRowDataAfter(IHashObject rowData)
        {
            // Rows that came from a source order (non-zero "ordervchtype") keep their price. Other
            // rows are repriced unless the bill was opened by union scan or from a card.
            base.DealRowDataAfter(rowData);
            if (rowData.GetValue<int>("ordervchtype", 0) != 0)
            {
                return;
            }

            if (GoodsBillState.BillOpenState != BillOpenState.UnionScan && GoodsBillState.BillOpenState != BillOpenState.Card)
            { //如果不是联查或者卡片带入    
                GetBillCostPrice(rowData);
            }
        }
    }
}

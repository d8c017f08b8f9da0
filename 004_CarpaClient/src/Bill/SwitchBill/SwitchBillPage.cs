/*
 * Runs a two-grid goods bill page for five voucher types: sale exchange, purchase exchange,
 * product assembly and disassembly, outsourced processing completion and production completion
 * (ProdFin). Labels, columns, selectors, menus and cost rules all switch on VchModel.VchType. For
 * ProdFin, Grid lists finished goods and Grid2 shows only the materials of the selected Grid row,
 * while every material row is kept in GoodsBill.proFinDetails, tagged with its parent's upnumber.
 * tmpUpIndex names the parent whose materials Grid2 shows, the noCalcFlag page parameter gates
 * recalculation from Grid2 summary events, and isSaving stops CalcProFinBillTotal from saving
 * again during a save. RebuildBillIndex, RebuildBillDetails and BillAccounts turn the header and
 * both grids into server records.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using GraspControls.Tc;
using Color = System.Windows.Media.Color;
using System.Windows.Threading;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using Draft = CarpaClient.Bill.DraftType;
#endregion

namespace CarpaClient.Bill.SwitchBill
{
    using Math = System.Math;
    public class SwitchBillPage : GoodsPage<SwitchBillPageServiceProxy>
    {
        /// <summary>
        /// Product selector mode for Grid2, built in InitSelectorModel from the multi-select
        /// product selector. Grid2's code, name and barcode columns receive a Clone() of it, not
        /// this object itself. Ktype2Change writes the second warehouse into its KtypeId.
        /// </summary>
        public SelectorMode PtypeMode2;

        /// <summary>
        /// upnumber of the Grid row whose materials Grid2 currently shows (ProdFin). 0 means no
        /// parent, and SaveToProFinDetails then stores nothing. ToRowData stamps this value on
        /// every new Grid2 row, so it must point at the right parent before materials are added.
        /// </summary>
        private int tmpUpIndex;

        /// <summary>
        /// True while DoSelectionChanged is saving Grid2 into proFinDetails. CalcProFinBillTotal
        /// checks it so that it does not start a second SaveToProFinDetails in the middle of that
        /// save. SaveToProFinDetails resets it on both of its exits.
        /// </summary>
        private bool isSaving;

        #region 共用方法

        public override void Initialize()
        {
            base.Initialize();
            GoodsBill.isSwitchTotalChecked = false;
            // Only a new bill starts upnumber numbering at 1 with an empty material store. Opened
            // bills keep their values, and loadDataAfted later refills proFinDetails from the
            // server's details2 list.
            if (GoodsBillState.BillOpenState == BillOpenState.Add)
            {
                GoodsBill.proFinUpNum = 1;
                GoodsBill.proFinDetails = new List<IHashObject>();
            }
            // ProdFin needs its material grid's expression columns flagged before any data is
            // bound.
            if (VchModel.VchType == VchType.ProdFin)
            {
                //加工数量
                foreach (var item in Form.Grid2.Columns)
                {
                    // The type test skips every Grid2 column that is not an expression text
                    // column; each matching column gets isProFin set to true.
                    if (item is GraspExpressionTextColumn)
                    {
                        (item as GraspExpressionTextColumn).isProFin = true;
                    }
                }
            }
        }

        /// <summary>
        /// 单据逻辑
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            // Each read builds a new SwitchBill around a fresh SwitchBillModel, so two reads never
            // return the same object.
            get { return new SwitchBill(this, new SwitchBillModel()); }
        }

        /// <summary>
        /// 初始化标题
        /// </summary>
        protected override void InitTitle()
        {
            // Sets the title, help topic and header captions for each voucher type. The in/out
            // wording swaps between sale and purchase exchange because Grid holds incoming goods
            // on a sale exchange but outgoing goods on a purchase exchange;
            // ChangeQty1/ChangeTotal1 always describe Grid and ChangeQty2/ChangeTotal2 describe
            // Grid2. Types not listed keep the form defaults, and base.InitTitle runs after all of
            // these settings.
            switch (VchModel.VchType)
            {
                case VchType.SaleSwitch://销售换货
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "销售换货单";
                    Form.Btype.Label = "往来单位";
                    Form.Ktype.Label = "换入仓库";
                    Form.Ktype2.Label = "换出仓库";
                    Form.Atype.Label = "收款账户";
                    Form.GatherTotal.Label = "收款金额";
                    Form.ChangeQty1.Label = "换入数量：";
                    Form.ChangeTotal1.Label = "换入金额：";
                    Form.ChangeQty2.Label = "换出数量：";
                    Form.ChangeTotal2.Label = "换出金额：";
                    Form.SaleOrder.IsVisible = false; //销售订单
                    Form.SelectDD.Text = "销售单";
                    Form.SelectDD.IsVisible = true; //销售单选单按钮
                    break;
                case VchType.BuySwitch://进货换货
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "进货换货单";
                    Form.Btype.Label = "往来单位";
                    Form.Ktype.Label = "换出仓库";
                    Form.Ktype2.Label = "换入仓库";
                    Form.Atype.Label = "付款账户";
                    Form.GatherTotal.Label = "付款金额";
                    Form.ChangeQty1.Label = "换出数量：";
                    Form.ChangeTotal1.Label = "换出金额：";
                    Form.ChangeQty2.Label = "换入数量：";
                    Form.ChangeTotal2.Label = "换入金额：";
                    Form.CollectionProcess.Text = "付款过程";
                    // On a purchase exchange the form opens with focus on the trading-unit
                    // selector.
                    Form.ActiveControl = "Btype";
                    Form.SaleOrder.IsVisible = false; //进货订单
                    break;
                case VchType.ProduceSwitch://生产组装
                    GoodsBill.FormTitle = "商品拆装单";
                    GoodsBill.HelpItem = "生产组装";
                    Form.Etype.Label = "经 手 人";//经手人
                    Form.Ktype.Label = "发货仓库";
                    Form.Ktype2.Label = "入库仓库";
                    Form.Btype.IsVisible = false;//往来单位
                    Form.ChangeQty1.Label = "出库数量：";
                    Form.ChangeTotal1.Label = "出库金额：";
                    Form.ChangeQty2.Label = "入库数量：";
                    Form.ChangeTotal2.Label = "入库金额：";
                    // Assembly has no trading unit, so focus starts on the first warehouse.
                    Form.ActiveControl = "Ktype";
                    Form.Part.IsVisible = true;//收款金额
                    // Assembly reuses the Part control as a blank 202-wide field, with no label
                    // and no text.
                    Form.Part.Label = string.Empty;
                    Form.Part.Text = string.Empty;
                    Form.Part.Width = 202;
                    Form.ProductSelect.IsVisible = true;
                    Form.CollectionProcess.IsVisible = false;
                    Form.MoneyPanel.IsVisible = false;
                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.SaleOrder.IsVisible = false; //销售订单
                    break;
                case VchType.OutProSwitch://委外加工
                    GoodsBill.FormTitle = "委外加工完工单";
                    GoodsBill.HelpItem = "委外加工业务";
                    Form.Btype.Label = "加工单位";
                    Form.Ktype.Label = "入货仓库";
                    Form.Ktype2.Label = "发货仓库";
                    // Outsourced processing fixes the second warehouse's caption and clears its
                    // value, and SetBillControlVisible hides the control. RebuildBillIndex then
                    // sends an empty ktypeid2, and Grid2 rows take their warehouse from Ktype
                    // instead.
                    Form.Ktype2.Text = "委外加工库";
                    Form.Ktype2.Value = string.Empty;
                    Form.Atype.Label = "付款账户";
                    Form.GatherTotal.Label = "付款金额";
                    Form.ChangeQty1.Label = "委外数量:";
                    Form.ChangeTotal1.Label = "委外金额:";
                    Form.FeeTotal.Label = "加工费用合计";
                    Form.ChangePanel1.Margin = new Thickness(610, 0, 0, 0);
                    Form.ProcessingFeePanel.IsVisible = true;//加工费用合计
                    Form.GatherDate.IsVisible = false;
                    Form.BillType.IsVisible = false;
                    Form.VipCard.IsVisible = false;
                    Form.CollectionProcess.IsVisible = false;
                    Form.FeeBtype.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.PreferenedTotal.IsVisible = false;
                    Form.ProductSelect.IsVisible = true;
                    Form.Ktype2.IsVisible = false;
                    // For outsourced processing the order button is reused to pick material
                    // requisition bills.
                    Form.SaleOrder.Text = "领料单";//销售按钮转领料单按钮
                    Form.SaleOrder.IsVisible = true;
                    // Grid accepts expression input only when the 441 query-limit check passes.
                    Form.Grid.AllowExpression = LimitUtils.Limit(441, OperatorLimit.Query) ? true : false;
                    break;
                case VchType.ProdFin://入库
                    GoodsBill.FormTitle = "完工入库单";
                    GoodsBill.HelpItem = "生产组装业务";
                    Form.Btype.IsVisible = false;
                    Form.ChangeQty1.Label = "完工数量：";
                    Form.ChangeTotal1.Label = "入库金额：";
                    Form.ChangeQty2.Label = "加工数量：";
                    Form.ChangeTotal2.Label = "加工金额：";
                    // Completion receipts hide the first warehouse. Ktype2 is the receiving
                    // warehouse, and RebuildBillIndex and the Grid row rebuild send it as ktypeid.
                    Form.Ktype.IsVisible = false;
                    Form.Ktype2.IsVisible = true;
                    Form.Ktype2.Label = "入库仓库";
                    Form.Part.IsVisible = true;
                    Form.Part.Label = "金额总计";
                    Form.Summary.Width = 407;
                    // For ProdFin the order button is reused to pick dispatch work orders.
                    Form.SaleOrder.Text = "派工单";//订单
                    Form.SaleOrder.IsVisible = true;
                    Form.CollectionProcess.IsVisible = false;
                    Form.MoneyPanel.IsVisible = false;
                    Form.PtypeCodeSwith.IsVisible = false;
                    break;
            }
            base.InitTitle();
        }

        /// <summary>
        /// 初始化单据列
        /// </summary>
        public override void InitColumns()
        {
            // Grid2's base-info columns are added here, after the base columns. The ProdFin
            // material grid skips the warehouse, location and flavour base-info columns, and
            // SetRebuildBillDetailsGrid2 sends an empty ktypeid for its rows.
            base.InitColumns();
            AddColConGrid2(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2", true), "Grid2");
            if (VchModel.VchType != VchType.ProdFin)
                AddColConGrid2(BillColumn.KtypeXWBaseInfoColumn("", "kusercode,kfullname,unit2", true), "Grid2");
            if (SysCon.UseStockLocation && VchModel.VchType != VchType.ProdFin)
                AddColConGrid2(BillColumn.SltypeXWBaseInfoColumn("", "slusercode,slfullname", true), "Grid2");
            if (VchModel.VchType != VchType.ProdFin)
                AddColConGrid2(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname", true), "Grid2");


            // The voucher type is read again from PageParams (default 0) and drives the captions
            // below. Later checks use either this value or VchModel.VchType, depending on the
            // line.
            var vchType = (VchType)base.PageParams.GetValue("vchtype", 0);// 1：换入  2：换出
            var tagName = string.Empty;
            var tagName2 = string.Empty;
            // tagName prefixes Grid's product code and name captions, and tagName2 prefixes
            // Grid2's. For a sale exchange, Grid reads as incoming goods and Grid2 as outgoing
            // goods. A type not listed leaves both empty, so the captions show only the code or
            // name suffix.
            switch (vchType)
            {
                case VchType.SaleSwitch://销售换货
                    tagName = "换入商品";
                    tagName2 = "换出商品";
                    break;
                case VchType.BuySwitch://进货换货
                    tagName = "换出商品";
                    tagName2 = "换入商品";
                    break;
                case VchType.ProduceSwitch://商品拆装
                    tagName = "出库商品";
                    tagName2 = "入库商品";
                    break;
                case VchType.OutProSwitch://委外加工
                    tagName = "委外商品";
                    tagName2 = "入库商品";
                    break;
                case VchType.ProdFin:
                    tagName = "入库商品";
                    tagName2 = "物料";
                    break;

            }
            AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");//往来单位编号
            AddColConGrid2(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid2");
            // Only assembly passes true as the second argument of the product code column, for
            // both grids.
            if (VchModel.VchType == VchType.ProduceSwitch) //商品拆装、商品组装
            {
                Add(BillColumn.SelectPtypeColumnUserCode(tagName + "编号", true, "pusercode"), "Grid");
                AddGrid2(BillColumn.SelectPtypeColumnUserCode(tagName2 + "编号", true, "pusercode"), "Grid2");
            }
            else
            {
                Add(BillColumn.SelectPtypeColumnUserCode(tagName + "编号", false, "pusercode"), "Grid");
                AddGrid2(BillColumn.SelectPtypeColumnUserCode(tagName2 + "编号", false, "pusercode"), "Grid2");
            }
            Add(BillColumn.SelectPtypeColumnName(tagName + "全名", "pfullname"), "Grid");
            AddGrid2(BillColumn.SelectPtypeColumnName(tagName2 + "全名", "pfullname"), "Grid2");


            // Per-row warehouse columns appear in Grid only when multi-warehouse is on and the
            // bill is not outsourced processing. Grid2 gets them under the same option unless the
            // bill is ProdFin, whose materials carry no warehouse of their own.
            if (CheckMutiKtype() && VchModel.VchType != VchType.OutProSwitch)//多发货仓
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid");//仓库编号
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid");//仓库全名
            }
            // Per-row stock location columns also need the stock-location option and a voucher
            // type that VchTypeHelper lists as using locations.
            if (CheckMutiSLtype() && VchModel.VchType != VchType.OutProSwitch && SysCon.UseStockLocation
                && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid");//货位编号
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid");//货位全名
            }
            if (CheckMutiKtype() && VchModel.VchType != VchType.ProdFin)//多发货仓 
            {
                AddGrid2(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid2");//仓库编号
                AddGrid2(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid2");//仓库全名
            }
            if (CheckMutiSLtype() && VchModel.VchType != VchType.ProdFin && SysCon.UseStockLocation
                && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                AddGrid2(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid2");//货位编号
                AddGrid2(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid2");//货位全名
            }
            // Flavour columns appear only when TraDevVersion is 4. Grid omits them for outsourced
            // processing and Grid2 omits them for ProdFin.
            if (SysData.TraDevVersion == 4)
            {
                if (VchModel.VchType != VchType.OutProSwitch)
                {
                    Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid");//口味编号
                    Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid");//口味全名
                }
                if (VchModel.VchType != VchType.ProdFin)
                {
                    AddGrid2(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid2");//口味编号
                    AddGrid2(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid2");//口味全名
                }
            }
            Add(BillColumn.BillUNameColumn("单位", "uname"), "Grid");//单位
            var prodate = BillColumn.BillProdateColumn("生产日期", "prodate");
            var usefulenddate = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate");
            var blockno = BillColumn.BillBlocknoColumn("批号", "blockno");
            // Grid's production date, expiry date and batch number are read-only for purchase
            // exchange, assembly and outsourced processing, and editable for sale exchange and
            // ProdFin.
            if (vchType == VchType.BuySwitch)//进货订单特殊处理
            {
                prodate.IsReadOnly = true;
                usefulenddate.IsReadOnly = true;
                blockno.IsReadOnly = true;
            }
            else
            {
                var isReadOnly = VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch
                , VchType.OutProSwitch);
                prodate.IsReadOnly = usefulenddate.IsReadOnly = blockno.IsReadOnly = isReadOnly;
            }
            Add(prodate, "Grid");
            Add(usefulenddate, "Grid");
            Add(blockno, "Grid");

            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"), "Grid");//辅助数量
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"), "Grid");//基本单位数量
            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1"), "Grid");//辅助数量1
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2"), "Grid");//辅助数量2

            // ProdFin captions Grid's quantity as completed quantity. The version switch then
            // chooses the kind of quantity column: version 2 adds whole-piece, detail-code and
            // total-piece columns, version 3 uses serial-number entry for types that take serials,
            // and every other version gets a plain quantity column.
            var txt = VchModel.VchType == VchType.ProdFin ? "完工数量" : "数量";
            switch (SysData.TraDevVersion)
            {
                case 2://皮具版本
                    if (VchTypeHelper.CheckExists(vchType, VchType.SaleSwitch))
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid");
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail"), "Grid");
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty"), "Grid");
                        Add(BillColumn.PGQtyColumn(txt, "qty"), "Grid");
                    }
                    else if (VchTypeHelper.CheckExists(vchType, VchType.BuySwitch, VchType.ProduceSwitch))
                    {
                        Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty"), "Grid");
                        Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail"), "Grid");
                        Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty"), "Grid");
                        Add(BillColumn.PGSaleQtyColumn(txt, "qty"), "Grid");
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn(txt, "qty"), "Grid");
                    }
                    break;
                case 3://序列号版本
                    // Outsourced processing never gets serial-number entry in Grid, even when its
                    // type is listed for serial input.
                    if (VchTypeHelper.SNInPutVchtypes(vchType) && vchType != VchType.OutProSwitch)
                        Add(BillColumn.BillSnColumn(txt, "qty"), "Grid");
                    else
                        Add(BillColumn.QtyColumn("数量", "qty"), "Grid");
                    break;
                default:
                    Add(BillColumn.QtyColumn(txt, "qty"), "Grid");
                    break;
            }
            // The secondary-unit quantity is added only in version 1, and never for outsourced
            // processing.
            if (SysData.TraDevVersion == 1 && vchType != VchType.OutProSwitch)//委外加工不存在副单位数量
             Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid");
            var col = BillColumn.PriceColumn("单价", "price");
            // Assembly, outsourced processing, ProdFin and RetailBackDtl derive Grid prices from
            // cost in GetBillCostPrice. Their price column is made read-only and loses the
            // double-click price picker, and the amount column below is made read-only for the
            // same types.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch, VchType.RetailBackDtl, VchType.OutProSwitch, VchType.ProdFin))
            {
                col.IsReadOnly = true;
                col.DoubleClick -= BillColumn.DoPriceDoubleClick;
            }
            Add(col, "Grid");
            var col2 = BillColumn.TotalColumn("金额", "total");
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch, VchType.OutProSwitch, VchType.RetailBackDtl, VchType.ProdFin))
                col2.IsReadOnly = true;
            Add(col2, "Grid");
            // ProdFin adds direct material, direct labour and overhead columns. Labour and
            // overhead have a minimum of 0, and each change runs CalcProFinBillTotal, which
            // rebuilds total as materials + labour + overhead.
            if (VchModel.VchType == VchType.ProdFin)
            {
                Add(BillColumn.TotalColumn("直接材料", "stufftotal", true, true, false), "Grid");
                var col3 = BillColumn.TotalColumn("直接人工", "mentotal", true, false, false); ;
                (col3 as GraspExpressionTextColumn).MinValue = 0;
                col3.Change += new EventHandler<ColumnChangeEventArgs>(DoProdChange);
                Add(col3, "Grid");
                var col4 = BillColumn.TotalColumn("制造费用", "produretotal", true, false, false); ;
                (col4 as GraspExpressionTextColumn).MinValue = 0;
                col4.Change += new EventHandler<ColumnChangeEventArgs>(DoProdChange);
                Add(col4, "Grid");
            }
            Add(BillColumn.DiscountColumn("折扣", "discount"), "Grid");//折扣
            Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice"), "Grid");//折扣单价
            Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal"), "Grid");//折扣金额
            Add(BillColumn.TaxRateColumn("税率", "taxrate"), "Grid");//税率
            Add(BillColumn.TaxTotalColumn("税额", "taxtotal"), "Grid");//税额
            Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice"), "Grid");//含税单价
            Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal"), "Grid");//含税金额
            Add(BillColumn.BillRetailPriceColumnVis(), "Grid");//零售单价
            Add(BillColumn.BillRetailTotalColumnVis(), "Grid");//零售金额
            Add(BillColumn.MemoColumn("单据备注", "vchmemo"), "Grid");//单据备注
            Add(BillColumn.BillStateColumn("状态", "pstutas"), "Grid");//状态
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode"), "Grid");//条码
            // These columns hold the BOM quantities and units that ReLoadGridData copies into each
            // material row.
            if (VchModel.VchType == VchType.ProdFin)
            {
                AddColCon(BillColumn.QtyColumn("ndxqty", "ndxqty", false, false, true), "Grid2");//定额用量
                AddColCon(BillColumn.IntColumn("ndxunit", "ndxunit", false, true), "Grid2");
                AddColCon(BillColumn.QtyColumn("deqty", "deqty", false, false, true), "Grid2");
                AddColCon(BillColumn.IntColumn("deunit", "deunit", false, true), "Grid2");
            }

            // Hidden audit cost column on Grid; Grid2 gets the same column further down.
            AddColCon(BillColumn.TextColumnVis("审核售价成本", "auditcostprice"), "Grid"); //审核售价成本

            AddGrid2(BillColumn.BillUNameColumn("单位", "uname"), "Grid2");
            var prodate2 = BillColumn.BillProdateColumn("生产日期", "prodate");
            var usefulenddate2 = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate");
            var blockno2 = BillColumn.BillBlocknoColumn("批号", "blockno");

            // Grid2's production date, expiry and batch number are editable only for assembly,
            // purchase exchange and outsourced processing, where Grid2 holds goods coming into
            // stock.
            prodate2.IsReadOnly = !VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch,
                VchType.BuySwitch, VchType.OutProSwitch);
            AddGrid2(prodate2, "Grid2");
            usefulenddate2.IsReadOnly = !VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch,
                VchType.BuySwitch, VchType.OutProSwitch);
            AddGrid2(usefulenddate2, "Grid2");
            blockno2.IsReadOnly = VchModel.VchType == VchType.ProduceSwitch || vchType == VchType.BuySwitch || VchModel.VchType == VchType.OutProSwitch ? false : true;
            AddGrid2(blockno2, "Grid2");
            AddGrid2(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"), "Grid2");//辅助数量
            AddGrid2(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"), "Grid2");//基本单位数量
            AddGrid2(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1"), "Grid2");//辅助数量1
            AddGrid2(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2"), "Grid2");//辅助数量2

            // Outsourced processing captions Grid2's quantity as completed quantity.
            var txt2 = VchModel.VchType == VchType.OutProSwitch ? "完工数量" : "数量";
            switch (SysData.TraDevVersion)
            {
                case 2://皮具版本
                    if (VchTypeHelper.CheckExists(vchType, VchType.ProduceSwitch, VchType.BuySwitch, VchType.OutProSwitch))
                    {
                        AddGrid2(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid2");
                        AddGrid2(BillColumn.BillPGManCodeColumn("明细码", "pgdetail"), "Grid2");
                        AddGrid2(BillColumn.PGHolQtyColumn("总件数", "pgholinqty"), "Grid2");
                        AddGrid2(BillColumn.PGQtyColumn(txt2, "qty"), "Grid2");
                    }
                    else if (VchTypeHelper.CheckExists(vchType, VchType.SaleSwitch))
                    {
                        AddGrid2(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid2");
                        AddGrid2(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail"), "Grid2");
                        AddGrid2(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid2");
                        AddGrid2(BillColumn.PGSaleQtyColumn(txt2, "qty", true, false, true), "Grid2");
                    }
                    else
                    {
                        // In version 2, outsourced processing and ProdFin caption Grid2's quantity
                        // as completed quantity, and ProdFin also removes the quantity
                        // double-click handler.
                        var tempBillQty = VchModel.VchType == VchType.OutProSwitch || VchModel.VchType == VchType.ProdFin ? BillColumn.QtyColumn("完工数量", "qty") : BillColumn.QtyColumn("数量", "qty");
                        if(VchModel.VchType == VchType.ProdFin)
                        {
                            tempBillQty.DoubleClick -= BillColumn.DoQtyDoubleClick;
                        }
                        AddGrid2(tempBillQty, "Grid2");
                    }
                    break;
                case 3://序列号版本
                    if (VchTypeHelper.SNInPutVchtypes(vchType))
                        AddGrid2(BillColumn.BillSnColumn(txt2, "qty"), "Grid2");
                    else
                        AddGrid2(BillColumn.QtyColumn("数量", "qty"), "Grid2");
                    break;
                default:
                    AddGrid2(BillColumn.QtyColumn(txt2, "qty"), "Grid2");
                    break;
            }
            // ProdFin hides Grid2's secondary-unit quantity.
            if (VchModel.VchType != VchType.ProdFin)//完工入库单副单位数量隐藏
            AddColConGrid2(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid2");
            // Assembly removes the price picker but keeps Grid2 prices editable. ProdFin makes
            // material price and amount read-only because GetBillCostPriceProdFin fills them.
            var col1 = BillColumn.PriceColumn("单价", "price");
            if (VchModel.VchType == VchType.ProduceSwitch)
                col1.DoubleClick -= BillColumn.DoPriceDoubleClick;
            if (VchModel.VchType == VchType.ProdFin)
            {
                col1.IsReadOnly = true;
                col1.DoubleClick -= BillColumn.DoPriceDoubleClick;
            }
            AddGrid2(col1, "Grid2");
            var col5 = BillColumn.TotalColumn("金额", "total");
            if (VchModel.VchType == VchType.ProdFin)
            {
                col5.IsReadOnly = true;
            }
            AddGrid2(col5, "Grid2");
            // Outsourced processing adds processing fee, receipt price and receipt amount to
            // Grid2. GridSummaryChange shows their sums, and RebuildBillIndex sends the receipt
            // amount sum as the bill total.
            if (VchModel.VchType == VchType.OutProSwitch)
            {
                AddGrid2(BillColumn.FeeTotalColumn("加工费用", "feetotal"), "Grid2");
                AddGrid2(BillColumn.InPriceColumn("入库单价", "inprice", true, true), "Grid2");
                AddGrid2(BillColumn.InTotalColumn("入库金额", "intotal", true, true), "Grid2");
            }
            AddGrid2(BillColumn.DiscountColumn("折扣", "discount"), "Grid2");//折扣
            AddGrid2(BillColumn.DiscountPriceColumn("折后单价", "discountprice"), "Grid2");//折扣单价
            AddGrid2(BillColumn.DiscountTotalColumn("折后金额", "discounttotal"), "Grid2");//折扣金额
            AddGrid2(BillColumn.TaxRateColumn("税率", "taxrate"), "Grid2");//税率
            AddGrid2(BillColumn.TaxTotalColumn("税额", "taxtotal"), "Grid2");//税额
            AddGrid2(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice"), "Grid2");//含税单价
            AddGrid2(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal"), "Grid2");//含税金额
            AddGrid2(BillColumn.BillRetailPriceColumnVis(), "Grid2");//零售单价
            AddGrid2(BillColumn.BillRetailTotalColumnVis(), "Grid2");//零售金额
            AddGrid2(BillColumn.MemoColumn("单据备注", "vchmemo"), "Grid2");//单据备注
            AddGrid2(BillColumn.BillStateColumn("状态", "pstutas"), "Grid2");//状态
            AddGrid2(BillColumn.BillBarCodeColumn("条码", "ubarcode"), "Grid2");//条码
            // When IsDisUNIT2 is true, both grids get a second-unit column.
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2"), "Grid");
                AddGrid2(BillColumn.BillUNIT2Column("辅助单位", "unit2"), "Grid2");
            }
            // The columns added through AddColCon with a false flag carry cost, unit, batch,
            // red-reversal, order and product-type values on each row for the rebuild methods to
            // read.
            AddColCon(BillColumn.BillCostPriceColumnVis(false), "Grid");//成本价
            AddColCon(BillColumn.BillCostTotalColumnVis(false), "Grid");//成本金额
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false), "Grid");//商品单位
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false), "Grid");//单位关系
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false), "Grid");//零成本
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false), "Grid");//批次
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false), "Grid");//红冲
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false), "Grid");//单据DLYORDER
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false), "Grid");//商品属性


            AddColConGrid2(BillColumn.BillCostPriceColumnVis(false), "Grid2");//成本价
            AddColConGrid2(BillColumn.BillCostTotalColumnVis(false), "Grid2");//成本金额
            AddColConGrid2(BillColumn.BillUCodeColumn("商品单位", "unit", false), "Grid2");//商品单位
            AddColConGrid2(BillColumn.BillURateColumn("单位关系", "urate", false), "Grid2");//单位关系
            AddColConGrid2(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false), "Grid2");//零成本
            AddColConGrid2(BillColumn.BillGoodsNoColumn("批次", "goodsno", false), "Grid2");//批次
            AddColConGrid2(BillColumn.BillREDColumn("红冲", "rowfontcolor", false), "Grid2");//红冲
            AddColConGrid2(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false), "Grid2");//单据DLYORDER
            AddColConGrid2(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false), "Grid2");//商品属性
            AddColConGrid2(BillColumn.TextColumnVis("审核售价成本", "auditcostprice"), "Grid2"); //审核售价成本
            // Column limits are applied only after every column of both grids exists.
            SetColumnLimit();
            Form.DefDiscount.IsVisible = false;//默认整单折扣
        }

        protected override void InitOther()
        {
            base.InitOther();
            // Grid2 gets its own InitGrid call after the base setup.
            InitGrid(Form.Grid2);
        }

        /// <summary>
        /// 参照输入选项
        /// </summary>
        protected override void InitSelectorModel()
        {
            base.InitSelectorModel();
            // Assembly and ProdFin replace Grid's product selector with a clone of the
            // multi-select product selector, with no warehouse filter and with unit names shown.
            // If Grid has no pusercode column the method returns here, which also skips all of
            // Grid2's selector setup below.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch, VchType.ProdFin))
            {
                GoodsBillState.PtypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
                GoodsBillState.PtypeMode.KtypeId = string.Empty;
                GoodsBillState.PtypeMode.Units.Add(SelectorUnit.UnitName);
                if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
                    return;
                var ptypeMode_pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;//编码
                var ptypeMode_pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;//全名
                var ptypeMode_bcode = Form.Grid.Columns["bcode"] as GraspXWSelectorColumn;//条码
                // One clone is assigned through the chained assignment, so Grid's code, name and
                // barcode columns share that single mode object.
                ptypeMode_pusercode.Mode = ptypeMode_pfullname.Mode = ptypeMode_bcode.Mode = GoodsBillState.PtypeMode.Clone();
            }

            // PtypeMode2 is rebuilt on every call and always starts with no warehouse filter. Only
            // assembly and ProdFin add unit names.
            PtypeMode2 = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();

            PtypeMode2.KtypeId = string.Empty;
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProduceSwitch, VchType.ProdFin))
            {
                PtypeMode2.Units.Add(SelectorUnit.UnitName);
            }

            // Without a pusercode column in Grid2, Grid2's columns keep their existing modes.
            if (!ClientBillUtils.GridColumnIsExist(Form.Grid2, "pusercode"))
                return;
            var tempOne = Form.Grid2.Columns["pusercode"] as GraspXWSelectorColumn;//编码
            var tempTwo = Form.Grid2.Columns["pfullname"] as GraspXWSelectorColumn;//全名
            var tempThree = Form.Grid2.Columns["bcode"] as GraspXWSelectorColumn;//条码
            // As with Grid, the three Grid2 selector columns share one clone of PtypeMode2.
            tempOne.Mode = tempTwo.Mode = tempThree.Mode = PtypeMode2.Clone();
            // For buy-in-stock voucher types with SysData.MenType 1, mentype is set to 1 in the
            // mode parameters of the code, name and barcode columns.
            if (VchTypeHelper.BuyInStockVchtypes(VchModel.VchType) && SysData.MenType == 1)
            {
                tempOne.Mode.Param["mentype"] = 1;
                tempTwo.Mode.Param["mentype"] = 1;
                tempThree.Mode.Param["mentype"] = 1;
            }

        }

        /// <summary>
        /// 主界面控件显示
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            Form.GatherDate.IsVisible = false;
            Form.GatherBtype.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.DefDiscount.IsVisible = false;
            Form.VipCard.IsVisible = false;
            //委外多一个收转仓2
            Form.Ktype2.IsVisible = VchModel.VchType == VchType.OutProSwitch ? false : true;
            // Assembly, outsourced processing and ProdFin hide the switch-type choice and the
            // allowed-total box that GetBtypeCanHHTotal fills.
            var isShow = VchModel.VchType == VchType.ProduceSwitch
                         || VchModel.VchType == VchType.OutProSwitch
                         || VchModel.VchType == VchType.ProdFin;
            Form.SwitchType.IsVisible = !isShow;
            Form.AllowTotal.IsVisible = !isShow;

            // The trading-unit detail is hidden only for assembly and ProdFin, which have no
            // trading unit.
            Form.BtypeDetail.IsVisible = VchModel.VchType == VchType.ProduceSwitch || VchModel.VchType == VchType.ProdFin ? false : true;
            Form.Grid2.IsVisible = true;
            Form.ChangePanel1.IsVisible = true;
            Form.ChangePanel2.IsVisible = true;
            Form.VipPanelParent.Height = 10;
            // Bills opened for update also hide the allowed total.
            if (Action.GoodsBillState.BillOpenState == BillOpenState.Update)
            {
                Form.AllowTotal.IsVisible = false;
            }
            // Outsourced processing swaps the second totals panel for the third, which
            // GridSummaryChange fills with Grid2 quantity and receipt amount.
            if (VchModel.VchType == VchType.OutProSwitch)
            {
                Form.ChangePanel2.IsVisible = false;
                Form.ChangePanel3.IsVisible = true;
            }
            if (VchModel.VchType == VchType.ProdFin)
            {
                Form.PtypeMerger.IsVisible = false;
            }

            // The gather-unit selector hidden a few lines above comes back for gathering voucher
            // types when the system option is on, or when the bill already has a gather unit that
            // differs from its trading unit.
            if (VchTypeHelper.GatheringVchtypes(VchModel.VchType) && (SysCon.GatheringBtype ||
                !(CustomString.Empty(VchModel.GatherBtypeID) ||
                VchModel.GatherBtypeID == VchModel.BtypeID)) && Form.GatherBtype.IsVisible == false)
                Form.GatherBtype.IsVisible = true;
        }

        protected override void DisArAp()
        {
            // Only sale exchange bills show receivables. The request uses the gather unit when
            // that selector is shown with a value, and the trading unit otherwise.
            if (VchModel.VchType == VchType.SaleSwitch)
            {
                string btypeid = (Form.GatherBtype.IsVisible && Form.GatherBtype.Value != null) ? VchModel.GatherBtypeID : VchModel.BtypeID;
                BillService.GetDisArAp(btypeid, VchModel.VchCode, returnObj =>
                {
                    var tempOne = FormatData.FormatTotal(returnObj.GetValue("YpTotal", 0.0M));
                    // This bill's receivable is the Grid2 tax-inclusive sum minus the Grid sum,
                    // less the collected amount and the discount. Example: outgoing 500, incoming
                    // 200, collected 100 and discount 20 give 180.
                    var tempTwo = FormatData.FormatTotal(Form.Grid2.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) -
                                 FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue);
                    var tempThree = FormatData.FormatTotal(FormatData.FormatTotal(tempTwo) - FormatData.StringToTotal(Form.GatherTotal.Text, 0.0M)
                        - FormatData.StringToTotal(Form.PreferenTotal.Text, 0.0M));
                    Form.DisArApAndGoods.Text = "本次应收：";
                    // Without the 846 query limit, only this bill's figure is masked; the
                    // cumulative and advance figures are still written.
                    if (LimitUtils.Limit(846, OperatorLimit.Query))
                    {
                        Form.DisArApAndGoods.Text += tempThree.ToString();
                    }
                    else
                    {
                        Form.DisArApAndGoods.Text += "***";
                    }
                    var disArApAndGoods = FormatData.FormatTotal(returnObj.GetValue("@dar", 0.0M));
                    // Cumulative receivable adds the server's @dar to this bill's figure, so @dar
                    // 1,000 with 180 shows 1,180. YpTotal is shown as the advance balance.
                    Form.DisArApAndGoods.Text += "    累积应收：" + FormatData.FormatTotal(disArApAndGoods + tempThree).ToString();
                    Form.DisArApAndGoods.Text += "    预收余额：" + FormatData.FormatTotal(tempOne).ToString();
                    Form.DisArApAndGoods.IsVisible = true;
                    _timer.Start();
                });
            }
        }

        //表格创建之后调用,加载之后有些设置不生效，可以在创建之后调用的方法设置
        /// <summary>
        /// 调整表头控件位置
        /// </summary>
        public override void LoadBillDataInitForm()
        {
            base.LoadBillDataInitForm();
            Form.FocusNextControlDependOnTabIndex = true;
            // Layout moves happen only on first load, and only for sale exchange, purchase
            // exchange and assembly; outsourced processing and ProdFin keep the designed layout.
            // Each control is removed from its pane before it is added to another pane.
            if (!GoodsBill.isInitialized)
            {
                if (Action.VchModel.VchType == VchType.OutProSwitch || Action.VchModel.VchType == VchType.ProdFin)
                    return;
                if (Action.VchModel.VchType != VchType.ProduceSwitch)
                {
                    // Exchange bills move the second warehouse, summary and memo into TopPane3 and
                    // set the tab order trading unit, handler, first warehouse, second warehouse.
                    Form.TopPane1.Items.Remove(Form.Ktype2);//仓库2
                    Form.TopPane2.Items.Remove(Form.Summary);//摘要
                    Form.TopPane2.Items.Remove(Form.Mtype);//备注
                    Form.TopPane3.Items.Add(Form.Ktype2);//仓库2
                    Form.TopPane3.Items.Add(Form.Summary);//摘要
                    Form.TopPane3.Items.Add(Form.Mtype);//备注
                    Form.TopPane4Spacer.IsVisible = true;
                    Form.Btype.TabIndex = 1;
                    Form.Etype.TabIndex = 2;
                    Form.Ktype.TabIndex = 3;
                    Form.Ktype2.TabIndex = 4;

                }
                else
                {
                    // Assembly puts the first warehouse at the front of TopPane1 and the second at
                    // the front of TopPane2, then tabs first warehouse, handler, Dtype, second
                    // warehouse, summary.
                    Form.TopPane1.Items.Remove(Form.Ktype2);//仓库2
                    Form.TopPane2.Items.Remove(Form.Ktype);
                    Form.TopPane1.Items.Insert(0, Form.Ktype);//仓库
                    Form.TopPane2.Items.Insert(0, Form.Ktype2);
                    Form.Ktype.TabIndex = 1;
                    Form.Etype.TabIndex = 2;
                    Form.Dtype.TabIndex = 3;
                    Form.Ktype2.TabIndex = 4;
                    Form.Summary.TabIndex = 5;
                    
                }
            }

        }

        //可多表格绑定的时间或鼠标事件
        public override void BindControlEvents()
        {
            base.BindControlEvents();
            
            // Selection changes in Grid drive the ProdFin material swap in DoSelectionChanged.
            Form.Grid.SelectionChanged += new EventHandler(DoSelectionChanged);
            Form.Grid2.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            // Grid2 gets two summary handlers: the inherited GridSummaryChanged and
            // GridSummaryChangedProdFin, which recalculates the parent row.
            Form.Grid2.SummaryChanged += new EventHandler(GridSummaryChanged);
            Form.Grid2.SummaryChanged += new EventHandler(GridSummaryChangedProdFin);
            Form.Grid2.BeforeDataBind += new EventHandler(DoBeforeDataBind);
            // The discount box's DoChangeFreeTotal handler is replaced by ChangePreFerenTotal,
            // which runs CalcAfterPrefTotal.
            Form.PreferenTotal.Change -= new EventHandler(DoChangeFreeTotal);
            Form.PreferenTotal.Change += ChangePreFerenTotal;
            Form.Summary.EnterPress += SummaryEnterPress;
            Form.Btype.SelectorSelected += BtypeSelectorSelected;
            //加工费用
            Form.ProcessingFeeAutoAllot.Click += DoFeeAutoAllot;
        }
        /// <summary>
        /// 联查按钮显示
        /// </summary>
        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();

            // Upstream and downstream view buttons appear only on bills opened for update, and
            // only while the voucher view button is visible.
            if (GoodsBillState.BillOpenState != BillOpenState.Update)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            if (!Form.ViewCodeBill.IsVisible)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }

            // Sale exchange and ProdFin show both directions, purchase exchange shows only
            // downstream, and every other type shows neither.
            switch (VchModel.VchType)
            {
                case VchType.SaleSwitch:

                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = true;
                    break;
                case VchType.BuySwitch:

                    Form.ViewUpBill.IsVisible = false;
                    Form.ViewDownBill.IsVisible = true;
                    break;
                case VchType.ProdFin:
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = true;
                    break;
                default:
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                    break;
            }
        }

        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            // Grid2's read-only state follows the bill's read-only flag, not the readOnlyFlag
            // argument.
            Form.Grid2.IsReadOnly = GoodsBillState.BillReadOnlyFlag;
        }

        #endregion

        #region 本地变量

        /// <summary>
        /// Runs on every Grid2 summary change but recalculates only for ProdFin while noCalcFlag is
        /// false. DoSelectionChanged, NextAndForWardBill and CalcProFinBillTotal set the flag to
        /// true, so reloading another parent's materials does not recompute the current Grid row.
        /// </summary>
        internal void GridSummaryChangedProdFin(object sender, EventArgs e)
        {
            if (VchModel.VchType == VchType.ProdFin && !PageParams.GetValue("noCalcFlag", false))
            {
                CalcProFinBillTotal();
            }
        }

        internal override void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.GridCellBeginEdit(sender, e);
            // For ProdFin, an edit in Grid2 is cancelled while Grid has no selected row, because
            // every material needs a parent upnumber. Before that check, tmpUpIndex is refreshed
            // from the selected parent (0 when there is none). Edits in Grid pass through
            // unchanged.
            if (VchModel.VchType == VchType.ProdFin)
            {
                var grid = sender as XWGrid;
                if (grid.Name == "Grid")
                    return;
                var data = Form.Grid.SelectedRowData;
                tmpUpIndex = data == null || data.Count == 0 ? 0 : data.GetValue<int>("upnumber", 0);
                if (data == null || data.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Handles whichever grid raised the event; ReadFromProFinDetails subscribes this
            // handler on Grid2. Rows without data return at once.
            var grid = sender as DataGrid;
            var data = grid.SelectedRowData;
            if (data == null || data.Count == 0)
                return;
            if (VchModel.VchType == VchType.ProdFin)
            {
                var tmpPtypeid = data.GetValue("pusercode", string.Empty);
                var tmpPtypeid2 = data.GetValue("pfullname", string.Empty);

                // The row being left has no product code or no name.
                if (string.IsNullOrEmpty(tmpPtypeid) || string.IsNullOrEmpty(tmpPtypeid2))
                {
                    // An empty Grid row takes its stored materials with it: every proFinDetails
                    // entry with that row's upnumber is removed, searching backwards so removals
                    // do not skip entries, and the parent tracking is reset.
                    if (GoodsBillState.SelectGridName == "Grid")
                    {
                        for (int i = GoodsBill.proFinDetails.Count - 1; i >= 0; i--)
                        {
                            var detail = GoodsBill.proFinDetails[i] as HashObject;
                            if (detail.GetValue<int>("upnumber") == data.GetValue<int>("upnumber", 0))
                                GoodsBill.proFinDetails.Remove(detail);
                        }
                        tmpUpData = null;
                        tmpUpIndex = 0;
                    }
                    else
                    {
                        // An empty Grid2 row runs the base handler and then saves the current
                        // materials under tmpUpIndex, with recalculation re-enabled, and returns
                        // before the final base call.
                        PageParams["noCalcFlag"] = false;
                        base.DoSelectionBeforeChanged(sender, e);
                        SaveToProFinDetails();
                        return;
                    }
                }
                if (GoodsBillState.SelectGridName == "Grid2")
                {
                    var grid2QtyCol = Form.Grid2.FindColumn("qty");
                    // A quantity cell of Grid2 that is still being edited is handed to
                    // SalesCommon.SaveData along with this handler, before the base handler runs.
                    if (grid2QtyCol.IsEditing)
                    {
                        SalesCommon.SaveData(Form.Grid2, DoSelectionBeforeChanged);
                    }
                }
            }
            base.DoSelectionBeforeChanged(sender, e);
        }

        internal override void GridRowDeleted(object sender, EventArgs e)
        {
            // After the base removes the row, ProdFin re-enables recalculation and saves Grid2
            // again under tmpUpIndex, so a deleted material also leaves proFinDetails.
            base.GridRowDeleted(sender, e);
            if (VchModel.VchType != VchType.ProdFin)
                return;
            PageParams["noCalcFlag"] = false;
            SaveToProFinDetails();
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            if (VchModel.VchType != VchType.ProdFin)
                return;
            // The order matters. The flag first blocks recalculation during the reload. Grid's
            // edits are committed, and Grid2 is saved while tmpUpIndex still names the previous
            // parent. Only then does tmpUpIndex move to the new row and Grid2 get that row's
            // materials. Moving the index before saving would file the old materials under the new
            // parent.
            PageParams["noCalcFlag"] = true;
            Form.Grid.SaveData();
            isSaving = true;
            SaveToProFinDetails();
            tmpUpData = Form.Grid.SelectedRowData;
            tmpUpIndex = tmpUpData == null || tmpUpData.Count == 0 ? 0 : tmpUpData.GetValue<int>("upnumber", 0);
            ReadFromProFinDetails(tmpUpIndex);
        }

        private void RemoveFormProFinDetails()
        {
            // Iterates from the end because entries are removed while iterating. Every stored
            // material whose upnumber equals tmpUpIndex is dropped, and other parents' rows stay.
            for (int i = GoodsBill.proFinDetails.Count - 1; i >= 0; i--)
            {
                var detail = GoodsBill.proFinDetails[i] as HashObject;
                if (detail.GetValue<int>("upnumber") == tmpUpIndex)
                    GoodsBill.proFinDetails.Remove(detail);
            }
        }

        public override void SaveToProFinDetails()
        {
            // Replaces the stored materials of tmpUpIndex with Grid2's current rows: the old
            // entries go first, then each row is cloned, stamped and appended. With tmpUpIndex 0,
            // the entries of upnumber 0 are still removed, but nothing is added.
            RemoveFormProFinDetails();
            var list = Form.Grid2.SaveData();
            if (tmpUpIndex == 0)
            {
                isSaving = false;
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject detail = new HashObject();
                detail = ((IHashObject)list[i]).Clone();
                // Rows that are empty, or that have neither a code nor a name, are not stored.
                // Example: parent 3 with Grid2 rows A, a blank row and B leaves A and B tagged 3,
                // and other parents' rows are untouched.
                if (detail == null || detail.Count == 0)
                    continue;
                if (string.IsNullOrEmpty(detail.GetValue<string>("pusercode")) && string.IsNullOrEmpty(detail.GetValue<string>("pfullname")))
                    continue;
                detail["upnumber"] = tmpUpIndex;
                GoodsBill.proFinDetails.Add(detail);
            }
            isSaving = false;
        }

        /// <summary>
        /// Picks the parent row to show, or the first row if none is selected, and resets
        /// proFinUpNum to the highest upnumber in Grid + 1 so new rows get the next number.
        /// </summary>
        public override void ReLoadProFinDetails()
        {
            base.ReLoadProFinDetails();
            var upData = Form.Grid.SelectedRowData;
            if (upData == null && Form.Grid.SaveData().Count > 0)
            {
                upData = Form.Grid.FindRowData(0);
            }
            tmpUpIndex = upData == null || upData.Count == 0 ? 0 : upData.GetValue<int>("upnumber", 0);
            // Example: Grid rows with upnumbers 1, 4 and 2 give proFinUpNum 5, so the next row
            // that ToRowData creates in Grid gets 5 and cannot take over another row's stored
            // materials.
            var maxUpNum = tmpUpIndex;
            foreach (IHashObject row in Form.Grid.SaveData())
                maxUpNum = Math.Max(maxUpNum, row.GetValue("upnumber", 0));
            GoodsBill.proFinUpNum = maxUpNum + 1;
            // Grid2 is then filled with the chosen parent's materials.
            ReadFromProFinDetails(tmpUpIndex);
        }

        private void ReadFromProFinDetails(int upRowIndex)
        {
            // Grid2's source is built from clones of the stored materials whose upnumber matches
            // upRowIndex, so edits in the grid do not touch proFinDetails until the next save.
            var lstData = new HashObjectList();
            if (GoodsBill.proFinDetails.Count == 0)
            {
                // With an empty store the grid is cleared first; an empty list is then bound
                // below.
                Form.Grid2.SelectionBeforeChanged -= DoSelectionBeforeChanged;
                Form.Grid2.DataSource = null;
                Form.Grid2.SelectionBeforeChanged += DoSelectionBeforeChanged;
            }
            foreach (IHashObject detail in GoodsBill.proFinDetails)
            {
                if (detail.GetValue("upnumber", 0) == upRowIndex)
                    lstData.Add(detail.Clone());
            }
            // DoSelectionBeforeChanged is detached around each DataSource assignment, so that
            // replacing the rows cannot trigger it and save a half-loaded grid back into
            // proFinDetails. If the handler was not attached before, the += attaches it.
            Form.Grid2.SelectionBeforeChanged -= DoSelectionBeforeChanged;
            Form.Grid2.DataSource = lstData;
            Form.Grid2.SelectionBeforeChanged += DoSelectionBeforeChanged;
        }
        internal void DoFeeAutoAllot(object sender, EventArgs e)
        {
            // Spreads the header processing fee over Grid2 rows in proportion to quantity. The
            // quantity sum comes from the Grid2 footer.
            var total = Convert.ToDecimal(Form.ProcessingFeeTotal.Value);
            var qty = FormatData.FormatQty(Form.Grid2.Columns["qty"].SummaryValue);
            var j = 0.0M;
            var sum1 = 0.0M;
            var feetotal = 0.0M;
            var totalFeeTotal = 0.0M;
            var allotTotal = 0.0M;
            var tempFeetotal = 0.0;
            // A zero quantity sum stops allocation with a message; a null sum is not stopped by
            // this check.
            UIUtils.CheckError(qty == 0 && qty != null, "请输入数量，再进行自动分配。");
            var lstData = Form.Grid2.SaveData();
            // First pass: every row with a product has its fee reset to 0 and recomputed, and j
            // ends as one past the index of the last row with a nonzero quantity.
            for (int idataloop = 0; idataloop < lstData.Count; idataloop++)
            {
                var rowData = lstData[idataloop] as IHashObject;
                if (CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)))
                    continue;
                rowData["feetotal"] = 0;
                if (rowData.GetValue("qty", 0.00M) != 0)
                    j = idataloop + 1;
                GridRowCalculateHandler.ChangeCloumn("feetotal", rowData);
                Form.Grid2.ModifyRowData(rowData.GetValue("__rowIndex", 0), rowData, true);
            }

            // Second pass over rows 0 to j-1. Each share is row qty × fee / qty sum, truncated by
            // GettuncDit and then floored to DitTotal decimal places. Rows without a product are
            // skipped.
            for (int idataloop = 0; idataloop < j; idataloop++)
            {
                var rowData = lstData[idataloop] as IHashObject;
                if (CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)))
                    continue;
                sum1 = rowData.GetValue("qty", 0.00M);
                var totalFeeTotal1 = sum1 * total;
                tempFeetotal = Math.Floor(AppUtilsClient.GettuncDit(Convert.ToDouble(qty == null ? (decimal?)null : totalFeeTotal1 / (decimal)qty))
                    * Math.Pow(10, DitDefInfo.DitTotal)) / Math.Pow(10, DitDefInfo.DitTotal);
                // The last counted row gets the remainder, so the shares add up to the fee
                // exactly. Example: fee 100 with three rows of quantity 1 and two decimals gives
                // 33.33, 33.33 and 100 − 66.66 = 33.34.
                feetotal = (idataloop == j - 1) ? total - totalFeeTotal : FormatData.FormatTotal(Convert.ToDecimal(tempFeetotal));
                totalFeeTotal = totalFeeTotal + feetotal;
                // Once the allocated amount equals the fee, the remaining rows are left at the
                // zero set in the first pass.
                if (allotTotal == total)
                    break;
                rowData["feetotal"] = feetotal;
                allotTotal = allotTotal + feetotal;
                GridRowCalculateHandler.ChangeCloumn("feetotal", rowData);
                Form.Grid2.ModifyRowData(rowData.GetValue("__rowIndex", 0), rowData, true);
            }
        }

        /// <summary>
        /// The Grid row last read by DoSelectionChanged; cleared when an empty parent row is left.
        /// </summary>
        private IHashObject tmpUpData = new HashObject();

        public override void GridSummaryChange()
        {
            // The footer is cleared on each Grid2 column whose summary is null or exactly 0,
            // before the base recomputes the summaries.
            foreach (Column col in Form.Grid2.Columns)
            {
                if ((!(col.SummaryValue == 0.0M && col.SummaryValue != null) && col.SummaryValue != null))
                    continue;
                col.Footer = string.Empty;
            }
            base.GridSummaryChange();
            // For assembly and ProdFin, both grids' quantity sums are always shown. Total sums are
            // shown only with the 403 query limit and are masked as *** otherwise. ProdFin also
            // shows Grid's direct-material sum in Part.
            if (VchModel.VchType == VchType.ProduceSwitch || VchModel.VchType == VchType.ProdFin) //生产组装、完工入库
            {
                if (!LimitUtils.Limit(403, OperatorLimit.Query))
                {
                    Form.ChangeTotal1.ReplaceText = "***";
                    Form.ChangeTotal2.ReplaceText = "***";
                    Form.Part.ReplaceText = "***";
                }
                else
                {
                    Form.ChangeTotal1.ReplaceText = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue).ToString();
                    Form.ChangeTotal2.ReplaceText = FormatData.FormatTotal(Form.Grid2.Columns[VchColConGetFeild("total")].SummaryValue).ToString();
                    if (VchModel.VchType == VchType.ProdFin)
                        Form.Part.ReplaceText = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("stufftotal")].SummaryValue).ToString();
                }
                Form.ChangeQty1.Text = FormatData.FormatQty(Form.Grid.Columns[VchColConGetFeild("qty")].SummaryValue).ToString();
                Form.ChangeQty2.Text = FormatData.FormatQty(Form.Grid2.Columns[VchColConGetFeild("qty")].SummaryValue).ToString();
            }
            // Outsourced processing shows Grid quantity, Grid2 quantity and DivideTotal = Grid
            // total − Grid2 total, for example 800 − 650 = 150. The 403 limit governs the Grid
            // total and the Grid2 receipt amount, while the processing-fee sum is always shown.
            if (VchModel.VchType == VchType.OutProSwitch)
            {
                Form.ChangeQty1.Text = FormatData.FormatQty(Form.Grid.Columns[VchColConGetFeild("qty")].SummaryValue).ToString();
                Form.ChangeQty3.Text = FormatData.FormatQty(Form.Grid2.Columns[VchColConGetFeild("qty")].SummaryValue).ToString();
                Form.DivideTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) -
                     FormatData.FormatTotal(Form.Grid2.Columns[VchColConGetFeild("total")].SummaryValue));
                if (!LimitUtils.Limit(403, OperatorLimit.Query))
                {
                    Form.ChangeTotal1.Text = "***";
                    Form.ChangeTotal3.Text = "***";
                }
                else
                {
                    Form.ChangeTotal1.Text = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue).ToString();
                    Form.ChangeTotal3.Text = FormatData.FormatTotal(Form.Grid2.Columns[VchColConGetFeild("intotal")].SummaryValue).ToString();
                }
                Form.ProcessingFeeTotal.Text = FormatData.FormatTotal(Form.Grid2.Columns[VchColConGetFeild("feetotal")].SummaryValue).ToString();
            }
        }

        /// <summary>
        /// 设置成本价
        /// </summary>
        /// <param name="rowData">行数据</param>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            base.GetBillCostPrice(rowData);
            // Assembly rows, and outsourced Grid rows, take their price from
            // GetBillCostPriceProduce. ProdFin rows use GetBillCostPriceProdFin. Other types keep
            // the base result.
            if (VchModel.VchType == VchType.ProduceSwitch || (VchModel.VchType == VchType.OutProSwitch && GoodsBillState.SelectGridName.Equals("Grid")))
            {
                GetBillCostPriceProduce(rowData);
            }
            if (VchModel.VchType == VchType.ProdFin)
            {
                GetBillCostPriceProdFin(rowData);
            }
        }

        private void GetBillCostPriceProdFin(IHashObject rowData)
        {
            // The target grid comes from the row's databind_gridname and falls back to the
            // currently selected grid name. Rows without a product are left alone.
            var databindGridname = rowData.GetValue("databind_gridname", string.Empty);
            XWGrid grid;
            if (string.IsNullOrEmpty(databindGridname))
                grid = Form.FindControl<XWGrid>(GoodsBillState.SelectGridName);
            else
                grid = Form.FindControl<XWGrid>(databindGridname);
            var ptypeid = rowData.GetValue("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeid))
                return;
            var priceValue = 0.0M;
            // A material row takes its cost price from GetProduceInPutPrice.
            if (grid.Name == "Grid2")//物料
            {
                priceValue = CalculateData.GetProduceInPutPrice(rowData);//物料的总成本
            }
            else
            {
                // A finished-goods row first reruns CalcProFinBillTotal, so that total includes
                // the current materials, labour and overhead. Price is then total / qty, or 0 when
                // qty is 0; for example 1,200 over qty 8 gives 150.
                CalcProFinBillTotal();
                var total = rowData.GetValue("total", 0.0M);//商品的总成本
                var qty = rowData.GetValue<decimal>("qty");//商品的数量
                priceValue = qty == 0 ? 0 : total / qty;
            }
            ClientBillUtils.SetRowComput(rowData, "price", FormatData.FormatPrice((decimal?)priceValue));//得到的总成本 转成的商品的单价
            //改变折后单价
            var max = rowData.GetValue("maxerrorvalue", string.Empty);
            ClientBillUtils.SetRowComput(rowData, "discountprice", rowData.GetValue("price", 0.0M));
            if (CustomString.Empty(rowData.GetValue("maxerrorvalue", string.Empty)))
                rowData["maxerrorvalue"] = max;
        }

        private void GetBillCostPriceProduce(IHashObject rowData)
        {
            // The target grid is found the same way as in GetBillCostPriceProdFin.
            var databindGridname = rowData.GetValue("databind_gridname", string.Empty);
            XWGrid grid;
            if (string.IsNullOrEmpty(databindGridname))
                grid = Form.FindControl<XWGrid>(GoodsBillState.SelectGridName);
            else
                grid = Form.FindControl<XWGrid>(databindGridname);
            var ptypeid = rowData.GetValue("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeid))
                return;
            // Cost mode comes from the product's settings, and urate is the rate of the row's
            // unit.
            var costMode = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue("ptypeid", string.Empty));
            var priceValue = 0.0M;//成本
            var qty = 0.0M;
            var unit = rowData.GetValue("unit", 0);
            var urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, unit));
            string wareHouseId = string.Empty;
            if (grid.Name == "Grid")
            {
                // Grid rows already bound to a product (databind_ptyecons 1) that are not new keep
                // their price.
                if (rowData.GetValue<int>("databind_ptyecons", 0) == 1 && !rowData.GetValue("newtmp", false))
                    return;
                // A transferred bill uses the row's oldcostprice, scaled by the unit rate when the
                // unit is not the base unit; for example 2.50 per base unit with urate 12 gives
                // 30.00.
                if (GoodsBillState.BillOpenState == BillOpenState.Transfer)
                {
                    //转单
                    priceValue = rowData.GetValue<decimal>("oldcostprice", 0);
                    if (unit != 0)
                        priceValue = FormatData.FormatPrice(priceValue * urate);
                }
                else if (costMode == CostModel.FixedPrice)
                {
                    //固定价
                    priceValue = rowData.GetValue<decimal>("costprice", 0);
                    if (unit != 0)
                        priceValue = FormatData.FormatPrice(priceValue * urate);
                    //委外加工存在加工付款
                    if (VchModel.VchType == VchType.OutProSwitch)
                    {
                        var tempHashitem = new HashObject();
                        tempHashitem["btypeid"] = FormatData.ObjToString(Form.Btype.Value);
                        tempHashitem["total"] = 0;
                        tempHashitem["urate"] = urate;
                        tempHashitem["qty"] = rowData.GetValue("qty", 0.0M);
                        tempHashitem["ptypeid"] = rowData.GetValue("ptypeid", string.Empty);
                        GetCommissionTotal(tempHashitem, rowData);
                        return;
                    }
                }
                else
                {
                    // Other cost modes draw stock from the row's own warehouse when
                    // multi-warehouse is on and one is set, and from the header warehouse
                    // otherwise.
                    if (CheckMutiKtype() && rowData.GetValue("ktypeid", string.Empty) != String.Empty)
                        wareHouseId = rowData.GetValue("ktypeid", string.Empty);
                    else
                        wareHouseId = FormatData.ObjToString(Form.Ktype.Value);
                    //先进先出
                    qty = new decimal(-1) * FormatData.StringToQty(rowData.GetValue("qty", "0"), 0.0M);
                    if (rowData.GetValue("unit", 0.0M) != 0.0M)
                    {
                        qty = FormatData.FormatQty(qty * urate);
                    }

                    var tempHashitem = new HashObject();//创建传参对象
                    tempHashitem["ptypeid"] = ptypeid;
                    tempHashitem["ktypeid"] = wareHouseId;
                    tempHashitem["ucode"] = rowData.GetValue<decimal>("unit", 0.0M);
                    // Quantities below −1,000,000,000 are clamped to that value.
                    tempHashitem["qty"] = qty < -1000000000 ? -1000000000 : qty;
                    tempHashitem["costmode"] = (int)costMode;
                    tempHashitem["costtotal"] = priceValue;
                    tempHashitem["prodate"] = string.Empty;
                    tempHashitem["usefulenddate"] = string.Empty;
                    tempHashitem["jobnumber"] = string.Empty;
                    tempHashitem["kwtypeid"] = rowData.GetValue("kwtypeid", string.Empty);
                    tempHashitem["goodsbatchid"] = rowData.GetValue("goodsbatchid", string.Empty);
                    //委外加工存在加工付款
                    if (VchModel.VchType == VchType.OutProSwitch)
                    {
                        tempHashitem["total"] = 0;
                        tempHashitem["btypeid"] = FormatData.ObjToString(Form.Btype.Value);
                        tempHashitem["urate"] = urate;
                        tempHashitem["qty"] = FormatData.GetHashObject<decimal>(rowData, "qty");
                        GetCommissionTotal(tempHashitem, rowData);
                        return;
                    }
                    else
                    {
                        //取成本价
                        priceValue = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(tempHashitem));
                    }

                }
            }
            else
            {
                // Gift rows in Grid2 keep their price. Other rows ask GetInPutPrice for a receipt
                // price in the row's second warehouse or Ktype2.
                if (rowData.GetValue("pstutas", string.Empty).Equals("赠品"))
                    return;
                if (CheckMutiKtype() && rowData.GetValue<string>("ktypeid2", String.Empty) != string.Empty)
                    wareHouseId = rowData.GetValue("ktypeid2", string.Empty);
                else
                    wareHouseId = FormatData.ObjToString(Form.Ktype2.Value);
                var tempHashitem = new HashObject();//创建传参对象
                tempHashitem["ptypeid"] = ptypeid;
                tempHashitem["ktypeid"] = wareHouseId;
                tempHashitem["kwtypeid"] = rowData.GetValue("kwtypeid", string.Empty);
                tempHashitem["unit"] = rowData.GetValue<decimal>("unit", 0.0M);
                tempHashitem["costmode"] = (int)costMode;
                tempHashitem["price"] = priceValue;
                priceValue = CalculateData.GetInPutPrice(tempHashitem);
            }
            // The formatted price is written, then SetRowComput recomputes the dependent fields of
            // the row from priceValue.
            rowData["price"] = FormatData.FormatPrice((decimal?)priceValue);
            ClientBillUtils.SetRowComput(rowData, "price", priceValue);
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // Select-price appears only for the exchange types, and is enabled only in the price
            // column, with editing allowed and outside update mode.
            if (VchModel.VchType != VchType.ProduceSwitch && VchModel.VchType != VchType.ProdFin && VchModel.VchType != VchType.OutProSwitch)
            {
                menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, (grid.FocusedColumn.DataField == "price") && (isEnabled1 != false) && !(GoodsBillState.BillOpenState == BillOpenState.Update)));
            }
            // Version 3 adds serial-number entries for voucher types that take serials; Grid omits
            // them for outsourced processing.
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(VchModel.VchType))
            {
                if (grid.Name == "Grid" && VchModel.VchType != VchType.OutProSwitch)
                    menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, (!AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData)) ? false : isEnabled1));
                if (grid.Name == "Grid2")
                    menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, (!AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData)) ? false : isEnabled1));
            }
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.CtrlW, true, isEnabled));
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.CtrlF7, false, GoodsBillState.BillOpenState != BillOpenState.Update));
            // The gift entry is offered only on Grid2 for assembly, and on both grids for types
            // that are neither BillComFins nor ProdFin. It is disabled while a bill is in review.
            if (VchModel.VchType == VchType.ProduceSwitch)
            {
                if (grid.Name == "Grid2")
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.CtrlS, true, isEnabled1 && !(GoodsBillState.BillCurrentState == BillCurrentState.Review)));
            }
            else if (!VchTypeHelper.BillComFins(VchModel.VchType) && VchModel.VchType != VchType.ProdFin)
            {
                menus.Add(GridMenu.CreateMenu("赠品", Shortcut.CtrlS, true, isEnabled1 && !(GoodsBillState.BillCurrentState == BillCurrentState.Review)));
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.AltB, false, isEnabled1));
            // Purchase price history is offered only on Grid2 of purchase exchanges, and sale
            // price history only on Grid2 of sale exchanges.
            if (VchModel.VchType == VchType.BuySwitch && grid.Name == "Grid2")
                menus.Add(GridMenu.CreateMenu("历史进价", Shortcut.None, true, isEnabled1));
            if (VchModel.VchType == VchType.SaleSwitch && grid.Name == "Grid2")
                menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, true, isEnabled1));
        }
        public override void FormLoaded()
        {
            base.FormLoaded();
            // The switch-type choice is restored from the server bill's lsfull value, default 0.
            Form.SwitchType.SelectedIndex = (((IHashObject)ServerContext["_bill"]).GetValue("lsfull", 0));
            Form.PreferenedTotal.Width = 100;
            // Focus moves to the trading unit through the dispatcher, after the current load work
            // finishes.
            Form.Dispatcher.BeginInvoke(() => Form.Btype.Focus(true));
            // Bills not being added load the allowed total for their trading unit.
            if (GoodsBillState.BillOpenState != BillOpenState.Add)//修改状态取允赊账金额
                GetBtypeCanHHTotal(FormatData.ObjToString(Form.Btype.Value));
            if (GoodsBillState.BillOpenState == BillOpenState.Transfer || GoodsBillState.BillOpenState == BillOpenState.Draft)
            {
                GoodsBill.isTcChangeCell = true;
                // Assembly drafts recompute each Grid row's cost price and quantity-derived
                // values, then refresh Grid with the changed rows.
                if (GoodsBillState.BillOpenState == BillOpenState.Draft && VchModel.VchType == VchType.ProduceSwitch)
                {
                    var sData = Form.Grid.SaveData();
                    if (sData != null || sData.Count > 0)
                        foreach (IHashObject rowData in sData)
                        {
                            GetBillCostPriceProduce(rowData);
                            ClientBillUtils.RowComput(rowData, "qty");
                        }
                    Form.Grid.Refresh(sData);
                }
            }
        }


        internal void SummaryEnterPress(object sender, EventArgs e)
        {
            // Enter in the summary field jumps to Grid. Tab-order navigation is turned off, and it
            // is turned back on inside the dispatched callback after Grid has focus.
            Form.FocusNextControlDependOnTabIndex = false;
            Form.Dispatcher.BeginInvoke(() =>
            {
                Form.Grid.Focus();
                Form.FocusNextControlDependOnTabIndex = true;
            });
        }

        internal void Ktype2Change(object sender, EventArgs e)
        {
            // Keeps PtypeMode2's warehouse filter equal to the second warehouse.
            PtypeMode2.KtypeId = Convert.ToString(Form.Ktype2.Value);
        }

        internal void ChangePreFerenTotal(object sender, EventArgs e)
        {
            CalcAfterPrefTotal();
        }

        internal void DoProdChange(object sender, ColumnChangeEventArgs e)
        {
            CalcProFinBillTotal();
        }

        public override void CalcProFinBillTotal()
        {
            base.CalcProFinBillTotal();
            if (VchModel.VchType != VchType.ProdFin)
                return;
            // Works on the selected Grid row, or on row 0 when none is selected, and skips rows
            // without a product.
            var tmpRow = Form.Grid.SelectedRowIndex;
            if (tmpRow == -1)
                tmpRow = 0;
            var data = Form.Grid.FindRowData(tmpRow);
            if (data == null || data.Count == 0)
                return;
            if (CustomString.Empty(data.GetValue<string>("ptypeid", "")))
                return;
            var qty = CustomString.Empty(data.GetValue("qty", string.Empty)) ? 0 : data.GetValue("qty", 0.0M);
            decimal listTotal = 0;
            // With a nonzero quantity, stufftotal is the sum of Grid2 amounts and total is
            // stufftotal + mentotal + produretotal, capped at 1,000,000,000. For example, 600 +
            // 150 + 50 gives 800. A zero or empty quantity leaves the totals unchanged.
            if (qty != 0)
            {
                decimal tempTotal = 0;
                var items = Form.Grid2.SaveData();
                foreach (IHashObject item in items)
                {
                    tempTotal += item.GetValue("total", 0.0M);
                }
                data["stufftotal"] = FormatData.FormatTotal(tempTotal);

                data["total"] = tempTotal + data.GetValue<decimal>("mentotal", 0) + data.GetValue<decimal>("produretotal", 0);
                if (data.GetValue<decimal>("total", 0) > 1000000000.00M)
                    data["total"] = 1000000000.00M;
                ClientBillUtils.RowComput(data, "total");
                Form.Grid.ModifyRowData(tmpRow, data, true);
            }
            // Recalculation is then blocked. Unless a save is already running, the row's materials
            // are saved under its upnumber.
            PageParams["noCalcFlag"] = true;
            if (isSaving)
                return;
            tmpUpIndex = data.GetValue<int>("upnumber", 0);
            SaveToProFinDetails();
        }

        internal void BtypeSelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // Picking a trading unit reloads its allowed total.
            GetBtypeCanHHTotal(FormatData.ObjToString(e.Edit.Value));
            // For outsourced processing with Grid active, each Grid row's processing commission is
            // recomputed for the new unit through GetCommissionTotal and written back. One
            // parameter object is reused, and its fields are overwritten for every row.
            if (VchModel.VchType == VchType.OutProSwitch && GoodsBillState.SelectGridName.Equals("Grid"))
            {
                var data = Form.Grid.SaveData();
                var pageparams = new HashObject();
                pageparams["btypeid"] = FormatData.ObjToString(e.Edit.Value);
                foreach (HashObject row in data)
                {
                    var ptypeid = row.GetValue("ptypeid", string.Empty);
                    var unit = row.GetValue("unit", 0);
                    pageparams["qty"] = row.GetValue("qty", 0.0M);
                    pageparams["urate"] = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, unit));
                    pageparams["total"] = 0;
                    pageparams["ptypeid"] = ptypeid;
                    GetCommissionTotal(pageparams, row);
                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
                }

            }
        }

        private void GetBtypeCanHHTotal(string btypeid)
        {
            // Assembly has no trading unit, and an empty unit id skips the request. The callback
            // writes the formatted total once the server answers.
            if (VchModel.VchType == VchType.ProduceSwitch)
                return;
            if (CustomString.Empty(btypeid))
                return;
            BillService.GetBtypeCanHHTotal(btypeid,
                (int)VchModel.VchType,
                Form.BillDate.Value.ToString(),
                total => Form.AllowTotal.Text = FormatData.FormatTotal(total).ToString());
        }
        #endregion

        #region RebuildBill相关操作

        /// <summary>
        /// 入库单重建
        /// </summary>
        /// <param name="data">重建对象</param>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            var oldData = data.GetValue<IHashObject>("olddata");
            //重建单据的VchCode，如果当前单据是在修改状态，且为转单而来，则VchCode自动重建  
            data["vchcode"] = VchModel.VchCode;
            data["modino"] = UserInfo.UserID;
            data["isretail"] = 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["summary"] = data.GetValue<string>("summary", string.Empty);
            data["comment"] = Form.Mtype.Text;
            data["btypeid"] = VchModel.BtypeID;
            // Outsourced processing sends an empty gather unit. Gathering types send GatherBtypeID
            // when it is set and its selector is visible, and BtypeID otherwise. Other types leave
            // the incoming value.
            if (VchModel.VchType == VchType.OutProSwitch)
                data["gatherbtypeid"] = string.Empty;
            else if (VchTypeHelper.GatheringVchtypes(VchModel.VchType))
                data["gatherbtypeid"] = !CustomString.Empty(VchModel.GatherBtypeID) &&
                                        Form.GatherBtype.IsVisible
                                            ? VchModel.GatherBtypeID
                                            : VchModel.BtypeID;
            data["etypeid"] = VchModel.EtypeID;
            // ProdFin sends Ktype2 as ktypeid and no ktypeid2; outsourced processing also sends no
            // ktypeid2.
            data["ktypeid"] = ((VchModel.VchType == VchType.ProdFin) ? (object)Form.Ktype2.Value : VchModel.KtypeID);
            data["ktypeid2"] = ((VchModel.VchType == VchType.OutProSwitch)
                                    ? string.Empty
                                : ((VchModel.VchType == VchType.ProdFin) ? string.Empty : (object)Form.Ktype2.Value));
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;

            // A new bill records the current user as input no. An existing one keeps its own,
            // unless it is not stop-work, the ModInputNo option is on and it is saved with check;
            // the current user is then recorded.
            var xyhInputno = GoodsBillState.BillOpenState == BillOpenState.Add ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != (int)Draft.RecStopWork && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.SaveAndCheck)
            {
                xyhInputno = UserInfo.UserID;
            }
            data["inputno"] = xyhInputno;

            // 高级审核
            var af = new AuditFinishValidate(GoodsBill);
            // With high audit on and more than one level, each level from 2 to inputn is checked.
            // Levels that pass append "P" and the level number. Example: levels 2 and 4 pass and 3
            // fails, giving "P2P4" and HightAudit 0 because one level failed.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                var audit = "";
                var flag = true;
                for (var i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    var blter = af.GetCheckResult(VchModel, i, "asc");

                    if (blter)
                        audit = audit + "P" + i;
                    else
                        flag = false;
                }

                Form.HightAuditFlag.Value = audit;
                data["inputno1"] = audit;

                Form.HightAudit.Value = flag ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }

            // Drafts of type 1 post under the input no; others post under the current user.
            data["postno"] = VchModel.Draft == 1 ? xyhInputno : UserInfo.UserID;
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;
            data["projectid"] = VchModel.DtypeID;
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            data["defdiscount"] = (VchModel.VchType == VchType.OutProSwitch ? 0.0M : VchModel.DefDiscount);
            // Outsourced processing sends the Grid2 receipt amount sum as the total. Other types
            // send Part's text, with a masked *** sent as "0".
            data["total"] = VchModel.VchType == VchType.OutProSwitch
                ? Form.Grid2.Columns["intotal"].SummaryValue.ToString()
                : (Form.Part.Text.Trim() == "***" ? "0" : Form.Part.Text);
            data["invocetag"] = 0;
            // isfull comes from the switch-type choice, except for assembly and outsourced
            // processing, which send 0.
            data["isfull"] = (VchModel.VchType == VchType.ProduceSwitch ||
                              VchModel.VchType == VchType.OutProSwitch)
                ? 0
                : Form.SwitchType.SelectedIndex;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["macaddress"] = AppUtilsClient.MacAddress;
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// 入库单行重建
        /// </summary>
        /// <param name="detail">行重建对象</param>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            var oldData = detail.GetValue<IHashObject>("olddata");
            // The olddata grid2 flag decides which grid's extra fields are read and which builder
            // fills the record.
            var grid2 = oldData.GetValue("grid2", false);
            if (!grid2)
            {
                CustomHelper.GetDsfDetail(Form.Grid, detail, oldData);
                SetRebuildBillDetailsGrid1(oldData, detail);
            }
            else
            {
                CustomHelper.GetDsfDetail(Form.Grid2, detail, oldData);
                SetRebuildBillDetailsGrid2(oldData, detail);
            }
            return detail;
        }

        /// <summary>
        /// Builds a detail record from a Grid row and marks it with usedtype 1, while Grid2 rows
        /// get usedtype 2.
        /// </summary>
        private void SetRebuildBillDetailsGrid1(IHashObject data, IHashObject detail)
        {
            //重建行的VchCode，如果当前单据是在修改状态，且为转单而来，则VchCode自动重建  
            detail["vchcode"] = VchModel.VchCode;
            //单据行的ptypeid
            detail["ptypeid"] = data.GetValue<string>("ptypeid", String.Empty);
            detail["atypeid"] = "0000100001";
            // Assembly and ProdFin rows carry no trading unit.
            detail["btypeid"] = ((VchModel.VchType == VchType.ProduceSwitch
                                 || VchModel.VchType == VchType.ProdFin)
                               ? string.Empty
                               : VchModel.BtypeID);
            detail["etypeid"] = VchModel.EtypeID;
            // A row's own warehouse is used when multi-warehouse is on and one is set. Otherwise
            // ProdFin uses Ktype2 and the other types use the header warehouse.
            if (VchModel.VchType == VchType.ProdFin)
                detail["ktypeid"] = (CheckMutiKtype() && !CustomString.Empty(data.GetValue("ktypeid", string.Empty))) ?
                    data["ktypeid"] : Form.Ktype2.Value;
            else
                detail["ktypeid"] = (CheckMutiKtype() && !CustomString.Empty(data.GetValue("ktypeid", string.Empty))) ?
                    data["ktypeid"] : VchModel.KtypeID;
            detail["ktypeid2"] = string.Empty;
            detail["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
            detail["sltypeid"] = data.GetValue<string>("sltypeid", string.Empty);
            detail["prodate"] = FormatData.StringToDate(data.GetValue("prodate", string.Empty), "");
            detail["usefulenddate"] = data.GetValue("usefulenddate", string.Empty);
            // qty is the base-unit quantity from CalcBaseQty with the row's rate, and assqty keeps
            // the quantity as entered.
            detail["qty"] = CalcRunner.CalcBaseQty(data.GetValue("qty", 0.0M),
                                                   data.GetValue("urate", 0.0M));
            var isSide = string.IsNullOrEmpty(data.GetValue<string>("sideqty")) ? 0.00M : data.GetValue("sideqty", 0.00M);
            detail["sideqty"] = VchModel.VchType == VchType.OutProSwitch ? 0.00M : isSide;
            detail["assqty"] = data.GetValue("qty", 0.0M);
            // costtotal is costprice × base quantity. Outsourced processing sends 0 for both cost
            // fields.
            detail["costtotal"] = VchModel.VchType == VchType.OutProSwitch ? 0.00M : FormatData.FormatTotal((data.GetValue("costprice", 0.0M) *
                CalcRunner.CalcBaseQty(data.GetValue("qty", 0.0M),
                                                 data.GetValue("urate", 0.0M))));
            detail["costprice"] = VchModel.VchType == VchType.OutProSwitch ? 0.00M : data.GetValue("costprice", 0.0M);
            detail["blockno"] = data.GetValue("blockno", string.Empty);
            detail["goodsno"] = data.GetValue("goodsno", string.Empty);
            detail["price"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("price"), 0.0M),
                                                       data.GetValue("urate", 0.0M));
            detail["assprice"] = data.GetValue(VchColConGetFeild("price"), 0.0M);
            detail["total"] = data.GetValue(VchColConGetFeild("total"), 0.0M);
            // Assembly sends a full price with no discount or tax. Outsourced processing sends
            // intotal as the row total, inprice from price, and no tax. Other types take the
            // discount and tax columns, with the rate divided by 100, so 13 becomes 0.13.
            if (VchModel.VchType == VchType.ProduceSwitch)
            {
                detail["discount"] = 1;
                detail["discountprice"] = 0.00M;
                detail["assdiscountprice"] = 0.00M;
                detail["discounttotal"] = 0.00M;
                detail["tax"] = 0.00M;
                detail["taxprice"] = 0.00M;
                detail["asstaxprice"] = 0.00M;
                detail["taxtotal"] = 0.00M;
                detail["tax_total"] = 0.00M;
            }
            else if (VchModel.VchType == VchType.OutProSwitch)
            {
                detail["feetotal"] = 0;
                detail["intotal"] = data.GetValue("total", 0.0M);
                detail["inprice"] = CalcRunner.CalcBasePrice(data.GetValue("price", 0.0M),
                                                             data.GetValue("urate", 1.0M));
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("discountprice"), 0.0M),
                                                                   data.GetValue("urate", 0.0M));
                detail["assdiscountprice"] = data.GetValue(VchColConGetFeild("discountprice"), 0.0M);
                detail["discounttotal"] = data.GetValue(VchColConGetFeild("discounttotal"), 0.0M);
                detail["tax"] = 0.00M;
                detail["taxprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("price"), 0.0M),
                                                              data.GetValue("urate", 0.0M));
                detail["asstaxprice"] = data.GetValue(VchColConGetFeild("price"), 0.0M);
                detail["taxtotal"] = 0.00M;
                detail["tax_total"] = data.GetValue(VchColConGetFeild("total"), 0.0M);
                detail["vipcardid"] = 0;
                detail["promovchcode"] = 0;
            }
            else
            {
                detail["discount"] = (IsDisDiscount() ? data.GetValue("discount", 0.0M) : 1.00M);
                detail["discountprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("discountprice"), 0.0M),
                                                                   data.GetValue("urate", 0.0M));
                detail["assdiscountprice"] = data.GetValue(VchColConGetFeild("discountprice"), 0.0M);
                detail["discounttotal"] = data.GetValue(VchColConGetFeild("discounttotal"), 0.0M);
                detail["tax"] = FormatData.FormatTax(data.GetValue("taxrate", 0.0M)) / 100.00M;
                detail["taxprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("hantaxprice"), 0.0M),
                                                              data.GetValue("urate", 0.0M));
                detail["asstaxprice"] = data.GetValue(VchColConGetFeild("hantaxprice"), 0.0M);
                detail["taxtotal"] = data.GetValue("taxtotal", 0.0M);
                detail["tax_total"] = data.GetValue(VchColConGetFeild("hantaxtotal"), 0.0M);
            }
            detail["comment"] = data.GetValue("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;
            detail["unitrate"] = data.GetValue("urate", 0.00M);
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(data.GetValue("ptypeid", string.Empty));
            detail["unit"] = data.GetValue("unit", 0);


            // Order links are kept only for sale exchange, ProdFin and outsourced processing;
            // other types send 0.
            detail["ordercode"] = VchTypeHelper.CheckExists(VchModel.VchType, VchType.SaleSwitch, VchType.ProdFin, VchType.OutProSwitch)
                ? data.GetValue<int>("ordercode", 0) : 0;
            detail["orderdlycode"] = VchTypeHelper.CheckExists(VchModel.VchType, VchType.SaleSwitch, VchType.ProdFin, VchType.OutProSwitch)
                ? data.GetValue<int>("orderdlycode", 0) : 0;
            detail["ordervchtype"] = VchTypeHelper.CheckExists(VchModel.VchType, VchType.SaleSwitch, VchType.ProdFin, VchType.OutProSwitch)
                ? data.GetValue<int>("ordervchtype", 0) : 0;
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            detail["retailprice"] = (VchModel.VchType == VchType.ProduceSwitch || VchModel.VchType == VchType.ProdFin
                || VchModel.VchType == VchType.OutProSwitch) ? 0.0M : data.GetValue("retailprice", 0.0M);
            detail["goodsbatchid"] = data.GetValue("goodsbatchid", string.Empty);
            detail["ubarcode"] = data.GetValue("ubarcode", string.Empty);
            detail["handinputzero"] = data.GetValue("zerocostprice", 0.0M);
            detail["upnumber"] = data.GetValue<int>("upnumber", 0);
            // pstatus is 1 only for gift rows of largess voucher types, and is always 0 for
            // assembly and outsourced processing.
            if (VchModel.VchType == VchType.ProduceSwitch || VchModel.VchType == VchType.OutProSwitch)
            {
                detail["pstatus"] = 0;
            }
            else if (VchTypeHelper.LargessVchtypes(VchModel.VchType) && data.GetValue<string>("pstutas", string.Empty) == "赠品")
            {
                detail["pstatus"] = 1;
            }
            else
            {
                detail["pstatus"] = 0;
            }
            // ProdFin rows also send their material, labour and overhead split.
            if (VchModel.VchType == VchType.ProdFin)
            {
                detail["stufftotal"] = FormatData.FormatTotal(data.GetValue("stufftotal", 0.0M));
                detail["mentotal"] = FormatData.FormatTotal(data.GetValue("mentotal", 0.0M));
                detail["produretotal"] = FormatData.FormatTotal(data.GetValue("produretotal", 0.0M));
            }
            // Version 2 detail fields are copied, with the optional detail data and string only
            // when present.
            if (SysData.TraDevVersion == 2)//工艺版本
            {
                detail["pgdetail"] = FormatData.GetHashObject<object>(data, "pgdetail");
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholinqty"));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholqty"));
                detail["pgmancode"] = FormatData.GetHashObject<object>(data, "pgmancode");
                if (data.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = data["pgdetaildata"];
                }
                if (data.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = data["pgdetailstr"];
                }
            }
            if (SysData.TraDevVersion == 3)//序列号版本
            {
                detail["snmancode"] = FormatData.GetHashObject<object>(data, "snmancode");
                if (data.ContainsKey("sndetails"))
                {
                    detail["sndetails"] = data["sndetails"];
                }
            }
            // Outsourced processing sends no serial details, even in version 3.
            if (VchModel.VchType == VchType.OutProSwitch)//委外不需要成本序列号
            {
                detail["sndetails"] = null;
            }
            detail["dlyorder"] = data.GetValue("dlyorder", 0.0M);
            detail["olddata"] = null;
        }

        /// <summary>
        /// Builds a detail record from a Grid2 row, marked with usedtype 2.
        /// </summary>
        private void SetRebuildBillDetailsGrid2(IHashObject data, IHashObject detail)
        {
            //重建行的VchCode，如果当前单据是在修改状态，且为转单而来，则VchCode自动重建  
            detail["vchcode"] = VchModel.VchCode;
            //单据行的ptypeid
            detail["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
            detail["atypeid"] = "0000100001";
            detail["btypeid"] = ((VchModel.VchType == VchType.ProduceSwitch
                                 || VchModel.VchType == VchType.ProdFin)
                               ? string.Empty
                               : VchModel.BtypeID);
            detail["etypeid"] = VchModel.EtypeID;
            // ProdFin materials carry no warehouse. Other rows use their own warehouse under
            // multi-warehouse, and otherwise Ktype for outsourced processing or Ktype2 for the
            // other types.
            if (VchModel.VchType == VchType.ProdFin)
                detail["ktypeid"] = string.Empty;
            else
                detail["ktypeid"] = (CheckMutiKtype() && !CustomString.Empty(data.GetValue("ktypeid", string.Empty))) ?
                    data["ktypeid"] : (VchModel.VchType == VchType.OutProSwitch ? Form.Ktype.Value : Form.Ktype2.Value);
            detail["ktypeid2"] = string.Empty;
            detail["sltypeid"] = data.GetValue<string>("sltypeid", string.Empty);
            detail["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
            detail["prodate"] = FormatData.StringToDate(data.GetValue("prodate", string.Empty), "");
            detail["usefulenddate"] = data.GetValue("usefulenddate", string.Empty);
            detail["qty"] = CalcRunner.CalcBaseQty(data.GetValue("qty", 0.0M),
                                                   data.GetValue("urate", 0.0M));
            detail["sideqty"] = string.IsNullOrEmpty(data.GetValue<string>("sideqty")) ? 0.00M : data.GetValue("sideqty", 0.00M);
            detail["assqty"] = data.GetValue("qty", 0.0M);
            // Outsourced processing takes its cost from the receipt amount and the base-unit
            // receipt price, and sends goodsno "0".
            detail["costtotal"] = VchModel.VchType == VchType.OutProSwitch ? data.GetValue<decimal>("intotal", 0.00M) :
                FormatData.FormatTotal((data.GetValue("costprice", 0.0M) *
                CalcRunner.CalcBaseQty(data.GetValue("qty", 0.0M),
                                                 data.GetValue("urate", 0.0M))));
            detail["costprice"] = VchModel.VchType == VchType.OutProSwitch ? CalcRunner.CalcBasePrice(data.GetValue("inprice", 0.0M),
                                                                   data.GetValue("urate", 0.0M)) : data.GetValue("costprice", 0.0M);
            detail["blockno"] = data.GetValue("blockno", string.Empty);
            detail["goodsno"] = VchModel.VchType == VchType.OutProSwitch ? "0" : data.GetValue("goodsno", string.Empty);
            detail["price"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("price"), 0.0M),
                                                                   data.GetValue("urate", 0.0M));
            detail["assprice"] = data.GetValue(VchColConGetFeild("price"), 0.0M);
            detail["total"] = data.GetValue(VchColConGetFeild("total"), 0.0M);
            // Pricing follows the same three branches as Grid rows. Outsourced processing also
            // keeps the row's fee, receipt amount and receipt price.
            if (VchModel.VchType == VchType.ProduceSwitch)
            {
                detail["discount"] = 1;
                detail["discountprice"] = 0.00M;
                detail["assdiscountprice"] = 0.00M;
                detail["discounttotal"] = 0.00M;
                detail["tax"] = 0.00M;
                detail["taxprice"] = 0.00M;
                detail["asstaxprice"] = 0.00M;
                detail["taxtotal"] = 0.00M;
                detail["tax_total"] = 0.00M;
            }
            else if (VchModel.VchType == VchType.OutProSwitch)
            {
                detail["feetotal"] = data.GetValue("feetotal", 0.0M);
                detail["intotal"] = data.GetValue("intotal", 0.0M);
                detail["inprice"] = data.GetValue("inprice", 0.0M);
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("discountprice"), 0.0M),
                                                                   data.GetValue("urate", 0.0M));
                detail["assdiscountprice"] = data.GetValue(VchColConGetFeild("price"), 0.0M);
                detail["discounttotal"] = data.GetValue(VchColConGetFeild("discounttotal"), 0.0M);
                detail["tax"] = 0.00M;
                detail["taxprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("price"), 0.0M),
                                                              data.GetValue("urate", 0.0M));
                detail["asstaxprice"] = data.GetValue(VchColConGetFeild("price"), 0.0M);
                detail["taxtotal"] = 0.00M;
                detail["tax_total"] = data.GetValue(VchColConGetFeild("total"), 0.0M);
                detail["vipcardid"] = 0;
                detail["promovchcode"] = 0;
            }
            else
            {
                detail["discount"] = (IsDisDiscount() ? data.GetValue("discount", 0.0M) : 1.00M);
                detail["discountprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("discountprice"), 0.0M),
                                                                   data.GetValue("urate", 0.0M));
                detail["assdiscountprice"] = data.GetValue(VchColConGetFeild("discountprice"), 0.0M);
                detail["discounttotal"] = data.GetValue(VchColConGetFeild("discounttotal"), 0.0M);
                detail["tax"] = FormatData.FormatTax(data.GetValue("taxrate", 0.0M)) / 100.00M;
                detail["taxprice"] = CalcRunner.CalcBasePrice(data.GetValue(VchColConGetFeild("hantaxprice"), 0.0M),
                                                              data.GetValue("urate", 0.0M));
                detail["asstaxprice"] = data.GetValue(VchColConGetFeild("hantaxprice"), 0.0M);
                detail["taxtotal"] = data.GetValue("taxtotal", 0.0M);
                detail["tax_total"] = data.GetValue(VchColConGetFeild("hantaxtotal"), 0.0M);
            }
            detail["comment"] = data.GetValue("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 2;
            detail["period"] = 0;
            detail["unitrate"] = data.GetValue("urate", 0.00M);
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(data.GetValue("ptypeid", string.Empty));
            detail["unit"] = data.GetValue("unit", 0);
            // Order links are kept only for ProdFin materials.
            detail["ordercode"] = VchModel.VchType == VchType.ProdFin ? data.GetValue<int>("ordercode", 0) : 0;
            detail["orderdlycode"] = VchModel.VchType == VchType.ProdFin ? data.GetValue<int>("orderdlycode", 0) : 0;
            detail["ordervchtype"] = VchModel.VchType == VchType.ProdFin ? data.GetValue<int>("ordervchtype", 0) : 0;
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            detail["retailprice"] = (VchModel.VchType == VchType.ProduceSwitch
                 || VchModel.VchType == VchType.OutProSwitch) ? 0.0M : data.GetValue("retailprice", 0.0M);
            detail["handinputzero"] = data.GetValue("zerocostprice", 0.0M);
            detail["goodsbatchid"] = data.GetValue("goodsbatchid", string.Empty);
            detail["ubarcode"] = data.GetValue("ubarcode", string.Empty);
            detail["upnumber"] = data.GetValue<int>("upnumber", 0);
            detail["pstatus"] = (VchTypeHelper.LargessVchtypes(VchModel.VchType) && data.GetValue<string>("pstutas", string.Empty) == "赠品") ? 1 : 0;
            detail["dlyorder"] = data.GetValue("dlyorder", 0.0M);
            if (SysData.TraDevVersion == 2)//工艺版本
            {
                detail["pgdetail"] = FormatData.GetHashObject<object>(data, "pgdetail");
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholinqty"));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholqty"));
                detail["pgmancode"] = FormatData.GetHashObject<object>(data, "pgmancode");
                if (data.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = data["pgdetaildata"];
                }
                if (data.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = data["pgdetailstr"];
                }
            }
            if (SysData.TraDevVersion == 3)//序列号版本
            {
                detail["snmancode"] = FormatData.GetHashObject<object>(data, "snmancode");
                if (data.ContainsKey("sndetails"))
                {
                    detail["sndetails"] = data["sndetails"];
                }
            }
            detail["olddata"] = null;
        }

        #endregion

        #region 整单结算相关

        /// <summary>
        /// 重建方式（先算金额重建还是先算成本重建）
        /// </summary>
        /// <param name="billData">单据数据</param>
        /// <returns>重建后的单据付款资料</returns>
        public override IList BillAccounts(IHashObject billData)
        {
            // Assembly and ProdFin send no payment accounts.
            IList accounts = new List<IHashObject>();
            // 生产组装、入库单不存在付款资料
            if(VchModel.VchType == VchType.ProduceSwitch || VchModel.VchType == VchType.ProdFin)
                return accounts;
            var rebuildVchData = new CarpaClient.Bill.RebuildVchData(Action);

            var isFirst = false;
            var accountsTemp = billData["accountdetails"] as IList;
            if (accountsTemp == null)
            {
                accountsTemp = new List<IHashObject>();
            }
            // Each account detail with a nonzero total is rebuilt, using usedtype 9 for outsourced
            // processing and 3 otherwise.
            foreach (HashObject data in accountsTemp)
            {
                if (data.GetValue("total", 0.0M) == 0.0M)
                    continue;
                IHashObject account = new HashObject();
                isFirst = true;
                account = rebuildVchData.RebuildAccounts(data);
                account["usedtype"] = VchModel.VchType == VchType.OutProSwitch ? "9" : "3";
                accounts.Add(account);
            }
            IHashObject tmpaccount;
            // When no detail was used, a header account id and a nonzero gather total produce one
            // account line for that total.
            if (!isFirst && !CustomString.Empty(Data.GetValue<string>("atypeid", string.Empty)) && VchModel.GatherTotal != 0.0M)
            {
                tmpaccount = new HashObject();
                tmpaccount = rebuildVchData.RebuildAccounts(tmpaccount);
                tmpaccount["atypeid"] = VchModel.AtypeID;
                tmpaccount["total"] = VchModel.GatherTotal;
                tmpaccount["usedtype"] = VchModel.VchType == VchType.OutProSwitch ? "9" : "3";
                accounts.Add(tmpaccount);
            }
            // A nonzero discount adds its own line against a fixed account id, with usedtype 3.
            if (VchModel.PreferenTotal != 0.0M)
            {
                tmpaccount = new HashObject();
                tmpaccount = rebuildVchData.RebuildAccounts(tmpaccount);
                tmpaccount["atypeid"] = "000040000390000";
                tmpaccount["total"] = VchModel.PreferenTotal;
                tmpaccount["usedtype"] = "3";
                accounts.Add(tmpaccount);
            }

            return accounts;
        }

        #endregion

        #region 参照品种规格方法

        /// <summary>
        /// 设置表格参照模式
        /// </summary>
        /// <param name="column">参照列</param>
        /// <param name="isEnterPrice">是否录入单价</param>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            // Outsourced Grid selectors also list outsourced products with unit names, filtered by
            // the bill's trading unit.
            if (VchModel.VchType == VchType.OutProSwitch && column.OwningGrid.Name.Equals("Grid"))
            {
                column.Mode.Units.Add(SelectorUnit.OutProPtype);
                column.Mode.Units.Add(SelectorUnit.UnitName);
                column.Mode.BtypeId = VchModel.BtypeID;
            }
            // For ProdFin, Grid2 selectors drop the warehouse filter and list material products,
            // while Grid selectors pass KtypeID2 as ktypeid. Flavour columns of ProdFin, and of
            // outsourced Grid2, drop stock quantity, cost and amount.
            if (VchModel.VchType == VchType.ProdFin)
            {
                if (column.OwningGrid.Name.Equals("Grid2"))
                {
                    column.Mode.KtypeId = "";
                    column.Mode.Units.Add(SelectorUnit.ProdFinStuff);
                }
                else
                {
                    column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
                }
                if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
                {
                    column.Mode.Units.Remove(SelectorUnit.KtypeQty);
                    column.Mode.Units.Remove(SelectorUnit.KtypeCostPrice);
                    column.Mode.Units.Remove(SelectorUnit.KtypeTotal);
                }
            }
            if (VchModel.VchType == VchType.OutProSwitch && column.OwningGrid.Name.Equals("Grid2"))
            {
                column.Mode.Units.Add(SelectorUnit.UnitName);
                if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
                {
                    column.Mode.Units.Remove(SelectorUnit.KtypeQty);
                    column.Mode.Units.Remove(SelectorUnit.KtypeCostPrice);
                    column.Mode.Units.Remove(SelectorUnit.KtypeTotal);
                }
            }
        }

        /// <summary>
        /// 刷新表格行数据，内部方法
        /// </summary>
        /// <param name="gridList">当前表格数据集</param>
        /// <param name="index">正在操作的索引</param>
        public override void DealGridRowData(System.Collections.IList gridList, int index)
        {
            // Walks the Grid rows recursively from index. Past the end, tmpUpIndex returns to the
            // selected Grid row's upnumber, or stays as it is when nothing is selected.
            if (index >= gridList.Count)
            {//如果此时索引大于列表长度，重新获取表格内的列表GetSelectorSelected
                var upData2 = Form.Grid.SelectedRowData;
                if (upData2 == null || upData2.Count == 0)
                    return;
                tmpUpIndex = upData2.GetValue("upnumber", 0);
                return;
            }
            var rowData = gridList[index] as HashObject;
            // Rows not marked isnewrow are skipped.
            if (rowData.GetValue("isnewrow", false) == false)
            {
                DealGridRowData(gridList, index + 1);
                return;
            }
            // A new row is unmarked and its order link cleared. An empty quantity becomes 1 when
            // the Grid total sum is positive. The row is written back, and if it is the selected
            // row its stored materials are removed.
            rowData["isnewrow"] = false;
            rowData["ordercode"] = 0;
            rowData["orderdlycode"] = 0;
            if (rowData.GetValue("qty", 0.0M) == 0 && FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) > 0)
            {
                rowData["qty"] = 1;
                ClientBillUtils.RowComput(rowData, "qty");
            }
            Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData, true);
            if ((gridList[index] as HashObject).GetValue<int>("__rowIndex") == Form.Grid.SelectedRowIndex)
                RemoveFormProFinDetails();
            tmpUpIndex = rowData.GetValue("upnumber", 0);
            // SetBomChildDetail loads this row's BOM, and its callbacks resume the walk at index +
            // 1, so rows are handled one after another.
            SetBomChildDetail(rowData.GetValue<string>("ptypeid"), rowData.GetValue("unit", 0), gridList, index);
        }

        public override void RowDataToGrid(IList list, int index, DataGrid grid = null, bool isImport = false)
        {
            // Rows added to the ProdFin material grid re-enable recalculation of the parent row.
            if (VchModel.VchType == VchType.ProdFin && grid.Name == "Grid2")
                PageParams["noCalcFlag"] = false;
            base.RowDataToGrid(list, index, grid, isImport);
        }
        public override void AfterPtypeSelectorToRowData(DataGrid grid, IList list)
        {
            base.AfterPtypeSelectorToRowData(grid, list);
            // After products are picked, recalculation is re-enabled. ProdFin Grid picks walk all
            // Grid rows from 0 to load BOMs for the new ones. Grid2 picks get quantity 1 when the
            // QtyDefault option is on.
            PageParams["noCalcFlag"] = false;
            if (VchModel.VchType == VchType.ProdFin)
            {
                if (grid.Name == "Grid")
                {
                    var data = grid.SaveData();
                    DealGridRowData(data, 0);
                }
                else
                {
                    var itemObj = grid.SelectedRowData;
                    if (SysCon.QtyDefault)
                    {
                        itemObj["qty"] = 1;
                        ClientBillUtils.RowComput(itemObj, "qty");
                    }
                    grid.ModifySelectedRowData(itemObj);
                }
            }
            // An outsourced Grid2 pick is given the outsourced total not yet received, Grid total
            // − Grid2 total with a floor of 0, for example 1,000 − 600 = 400. Focus then returns
            // to the same column.
            if (VchModel.VchType == VchType.OutProSwitch && grid.Name == "Grid2")
            {
                IHashObject itemObj = grid.SelectedRowData;
                var curRow = grid.SelectedRowIndex;
                decimal? changetotal = Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue -
                    Form.Grid2.Columns[VchColConGetFeild("total")].SummaryValue; //换出总金额
                if (changetotal < 0)
                    changetotal = 0.0M;
                itemObj["total"] = FormatData.FormatTotal(changetotal).ToString();
                itemObj["discount"] = 1;
                ClientBillUtils.SetRowComput(itemObj, "total", itemObj.GetValue<decimal>("total"));
                grid.ModifyRowData(curRow, itemObj, true);
                grid.Dispatcher.BeginInvoke(() =>
                {
                    grid.FocusSelectedRowColumn(grid.FocusedColumn.DataField);
                });
            }
        }

        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            IHashObject upData = base.ToRowData(selectedData, isImport, isCZD);
            // Rows for Grid get the next proFinUpNum and are marked new, so proFinUpNum 5 gives
            // row 5 and the counter becomes 6. Every other row takes tmpUpIndex as its parent.
            if (((string)upData.GetValue("databind_gridname", string.Empty)) == "Grid")
            {
                upData["upnumber"] = (GoodsBill.proFinUpNum);
                upData["isnewrow"] = (true);
                GoodsBill.proFinUpNum++;
            }
            else
            {
                upData["upnumber"] = (tmpUpIndex);//根据修改的上层的行号进行重建下层物料表的数据
            }
            return upData;
        }
        #endregion

        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"] = null;
            return data;
        }

        protected override void DealRowDataAfter(IHashObject rowData)
        {
            base.DealRowDataAfter(rowData);
            // For new or draft assembly bills, a Grid2 row whose qty × price exceeds 1,000,000,000
            // shows a message and has its price reset to 0; for example 20,000 × 60,000 = 1.2e9.
            if (GoodsBillState.BillOpenState != BillOpenState.Update && GoodsBillState.BillOpenState != BillOpenState.Transfer
                && VchModel.VchType == VchType.ProduceSwitch)
            {
                var gridName = rowData.GetValue("databind_gridname", string.Empty);
                if (gridName == "Grid2")
                {
                    var qty = rowData.GetValue("qty", 0.0M);
                    var price = rowData.GetValue("price", 0.0M);
                    if (qty * price > 1000000000)
                    {
                        GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
                        rowData["price"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 下一张单、上一张单
        /// </summary>
        /// <param name="lastOrNext">上一张单、下一张单</param>
        public override void NextAndForWardBill(int lastOrNext)
        {
            // ProdFin blocks recalculation before moving to another bill.
            if(VchModel.VchType == VchType.ProdFin)
            PageParams["noCalcFlag"] = true;
            base.NextAndForWardBill(lastOrNext);
        }

        public override void loadDataAfted()
        {
            base.loadDataAfted();
            //出入库单加工费用加载
            if (VchModel.VchType == VchType.ProdFin) //入库
            {
                // ProdFin bills opened for update, draft or read rebuild proFinDetails from the
                // server's details2 list. An empty list returns before any recalculation;
                // otherwise Grid2 is reloaded before the parent total is recalculated.
                if (GoodsBillState.BillOpenState == BillOpenState.Update || GoodsBillState.BillOpenState == BillOpenState.Draft || GoodsBillState.BillOpenState == BillOpenState.Read)
                {
                    if (VchModel.VchCode > 0 && VchModel.VchType == VchType.ProdFin)
                    {
                        GoodsBill.proFinDetails = new List<HashObject>();

                        var Details = ((IHashObject)ServerContext["_bill"]).GetValue<IList>("details2");
                        foreach (HashObject item in Details)
                        {
                            GoodsBill.proFinDetails.Add(item);
                        }
                        if (GoodsBill.proFinDetails.Count == 0)
                        {
                            return;
                        }
                        ReLoadProFinDetails();
                    }
                    CalcProFinBillTotal();
                }
            }
        }

        private void SetBomChildDetail(string ptypeid, int unit, IList gridList, int index)
        {
            IList data = new HashObjectList();
            // When the row is the selected one, the materials already in Grid2 are cleared of
            // order link and memo, retagged with tmpUpIndex and saved first.
            if ((gridList[index] as HashObject).GetValue<int>("__rowIndex") == Form.Grid.SelectedRowIndex)
            {
                data = Form.Grid2.SaveData();
                foreach (HashObject item in data)
                {
                    item["ordercode"] = 0;
                    item["orderdlycode"] = 0;
                    item["vchmemo"] = string.Empty;
                    item["upnumber"] = tmpUpIndex;//修改的上级是单据的行号
                    Form.Grid2.ModifyRowData(item.GetValue<int>("__rowIndex"), item, true);
                }
                SaveToProFinDetails();
            }
            var param = new HashObject();
            param["ptypeid"] = ptypeid;
            param["unit"] = unit;
            param["operatorid"] = UserInfo.UserID;
            // Two server calls follow: BOM children, then the BOM object. With no BOM object, or
            // an rnet of 0, the walk moves on to the next row.
            SelfService.GetBomChildType(param, returnList =>
            {
                SelfService.GetBomObj(new WebServiceSucceedEventHandler<IHashObject>(bomObj =>
                {
                    if (bomObj == null || bomObj.GetValue<int>("rnet") == 0)
                    {
                        DealGridRowData(gridList, index + 1);
                        return;
                    }
                    IList newList = new HashObjectList();
                    var ndxqty = FormatData.FormatQty(bomObj.GetValue("ndxqty", 0.00M));
                    var tmpstufftotal = 0.00M;
                    // When the selected row already has materials, the user is asked whether to
                    // replace them. Declining keeps them and returns from the callback; accepting
                    // clears Grid2 before the reload.
                    if (data.Count > 0 && (gridList[index] as HashObject).GetValue<int>("__rowIndex") == Form.Grid.SelectedRowIndex)
                    {
                        GraspMessageBox.Confirm("商品重选，是否更新物料信息？", "提示", OK =>
                        {
                            if (!OK)
                                return;
                            Form.Grid2.Clear();
                            ReLoadGridData(0, ndxqty, returnList, newList, false, gridList, index, tmpstufftotal);
                        });
                    }
                    else
                    {
                        ReLoadGridData(0, ndxqty, returnList, newList, false, gridList, index, tmpstufftotal);
                    }
                }));
            });
        }

        private void ReLoadGridData(int i, decimal ndxqty, IList list, IList newList, bool isGridDone, IList gridList, int index, decimal tmpstufftotal)
        {
            // Processes the BOM children one at a time through recursion, and when the list is
            // done continues the Grid walk at index + 1.
            if (i >= list.Count)
            {
                DealGridRowData(gridList, index + 1);
                return;
            }
            var item = gridList[index] as HashObject;
            bool currRowIndex = (item.GetValue<int>("__rowIndex") == Form.Grid.SelectedRowIndex);
            var rowData = list[i] as IHashObject;
            var rowObj = new HashObject();
            var tmpPtypeid = rowData.GetValue("ptypeid", string.Empty);
            // Children without a product are skipped.
            if (string.IsNullOrEmpty(tmpPtypeid))
            {
                ReLoadGridData(i + 1, ndxqty, list, newList, isGridDone, gridList, index, tmpstufftotal);
                return;
            }
            rowObj["databind_gridname"] = "Grid2";
            rowObj["get_lastunit_flag"] = 1;
            rowObj["prodFining"] = true;
            rowObj["ptypeid"] = tmpPtypeid;
            // The first valid child sets the parent's quantity to the BOM's ndxqty and
            // recalculates its mixed quantities.
            if (!isGridDone)
            {
                item["qty"] = ndxqty;
                ClientBillUtils.SetMixQty(item, item.GetValue<string>("ptypeid"), Convert.ToDecimal(item.GetValue<decimal>("qty", 0.00M)), item.GetValue<int>("unit"), 0);
                Form.Grid.ModifyRowData(item.GetValue<int>("__rowIndex"), item, true);
                isGridDone = true;
            }
            // Each material row uses the child's deunit for unit name, barcode and rate. It passes
            // through ToRowData, which tags it with tmpUpIndex, and its quantity becomes deqty.
            var u = rowData.GetValue<int>("deunit", 0);
            rowObj["ucode"] = u;
            rowObj["ubarcode"] = ClientBillUtils.GetUnitBaseInfo("barcode", tmpPtypeid, u);
            rowObj["uname"] = ClientBillUtils.GetUnitBaseInfo("name", tmpPtypeid, u);
            rowObj["urate"] = ClientBillUtils.GetUnitBaseInfo("urate", tmpPtypeid, u);
            var baseInfoPtype = AppUtilsClient.GetbaseInfoCach("ptype", tmpPtypeid);
            rowObj["pgManCode"] = baseInfoPtype.GetValue<int>("capgmancode", 0);
            rowObj["SnManCode"] = baseInfoPtype.GetValue<int>("casnmancode", 0);
            rowObj["ptypetype"] = baseInfoPtype.GetValue("ptypetype", 0);
            rowObj["mixqty"] = ClientBillUtils.GetBillMixQty(tmpPtypeid, -1, rowObj.GetValue("qty", 0.00M));
            rowObj["baseqty"] = ClientBillUtils.GetBillMixQty(tmpPtypeid, 0, rowObj.GetValue("qty", 0.00M));
            rowObj["secqty1"] = ClientBillUtils.GetBillMixQty(tmpPtypeid, 1, rowObj.GetValue("qty", 0.00M));
            rowObj["secqty2"] = ClientBillUtils.GetBillMixQty(tmpPtypeid, 2, rowObj.GetValue("qty", 0.00M));
            rowObj["sideqty"] = 0.00M;
            rowObj["zerocostprice"] = 0.00M;
            rowObj["pstutas"] = string.Empty;
            var row = ToRowData(rowObj);
            row["qty"] = FormatData.FormatQty(rowData.GetValue("deqty", 0.00m));
            row["ndxqty"] = rowData.GetValue("ndxqty", 0.00m);
            row["ndxunit"] = rowData.GetValue("ndxunit", 0);
            row["deqty"] = rowData.GetValue("deqty", 0.00m);
            row["deunit"] = u;
            var falg = false;
            // An oversized amount sets the price to 0 and resumes the loop only after the message
            // box closes; falg stops the immediate recursion below.
            if (row.GetValue("maxerrorvalue", "").Contains("金额数据超大！") || (Math.Abs(row.GetValue("qty", 0.00m) * row.GetValue("price", 0.00m)) > 1000000000))
            {
                falg = true;
                row["price"] = 0;
                GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值！", () =>
                {
                    ReLoadGridData(i + 1, ndxqty, list, newList, isGridDone, gridList, index, tmpstufftotal);
                });
            }
            ClientBillUtils.RowComput(row, "qty");
            // tmpstufftotal gathers the material amounts for this parent.
            tmpstufftotal = tmpstufftotal + row.GetValue("total", 0.00M);
            PageParams["noCalcFlag"] = false;
            newList.Add(row);
            // The selected parent's materials go straight into Grid2. For any other parent, the
            // row is added to proFinDetails, and after the last child the parent's stufftotal and
            // total are set. Example: children 2 × 5.00 and 3 × 4.00 give 22, and labour 10 raises
            // the total to 32.
            if (currRowIndex == true)
            {
                Form.Grid2.DataSource = newList;
            }
            else
            {
                GoodsBill.proFinDetails.Add(row);
                if ((i + 1) >= list.Count)
                {
                    item["stufftotal"] = FormatData.FormatTotal(tmpstufftotal);
                    item["total"] = tmpstufftotal + item.GetValue<decimal>("mentotal", 0) + item.GetValue<decimal>("produretotal", 0);
                    if (rowObj.GetValue<decimal>("total", 0) > 1000000000.00M)
                        item["total"] = 1000000000.00M;
                    ClientBillUtils.RowComput(item, "total");
                    Form.Grid.ModifyRowData(item.GetValue<int>("__rowIndex"), item, true);
                }
            }
            if (!falg)
                ReLoadGridData(i + 1, ndxqty, list, newList, isGridDone, gridList, index, tmpstufftotal);
        }
    }
}

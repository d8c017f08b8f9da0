/*
 * Drives the entry page for production voucher types 生产领料 (titled 领料单) and 生产退料 (titled 退料单) on
 * top of the generic goods page. It sets the header labels and visibility, builds the grid
 * columns, and adds menus and selector options that vary by voucher type. When the user picks a
 * header warehouse, each grid row is re-priced from cost. On save, RebuildBillIndex fills the bill
 * header record and RebuildBillDetails fills one detail record per grid row, read from that row's
 * "olddata". Row prices come from GetBillCostPrice, which draws 生产领料 cost from stock using the
 * cost model and produces 生产退料 prices from the row itself.
 */
using System.Collections.Generic;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient;
using Carpa.Collections;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient.Bill;
using CarpaClient.Common;
using GraspControls.Tc;
using System.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ProdDrawBill
{
    /// <summary>
    /// Generic page specialized with the production draw service proxy; its business object comes
    /// from AdjectiveLogic, and most behaviour is a chain of overrides that call the base method
    /// first and then adjust.
    /// </summary>
    public class ProdDrawBillPage : GoodsPage<ProdDrawBillPageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// The switch covers only 生产领料 and 生产退料; any other voucher type leaves FormTitle and the
        /// Ktype2 label as they were. base.InitTitle runs after all of these assignments.
        /// </summary>
        protected override void InitTitle()
        {
            switch (VchModel.VchType)
            {
                //领料
                case VchType.生产领料:
                    GoodsBill.FormTitle = "领料单";
                    Form.Ktype2.Label = "出库仓库";
                    break;
                //退料
                case VchType.生产退料:
                    GoodsBill.FormTitle = "退料单";
                    Form.Ktype2.Label = "收货仓库";
                    break;
            }
            GoodsBill.HelpItem = "生产组装业务";
            Form.Summary.Width = 407;
            Form.Ktype2.IsVisible = true;
            Form.SaleOrder.Text = "派工单";
            Form.SaleOrder.IsVisible = true;

            base.InitTitle();
        }

        /// <summary>
        /// Columns passed to Add appear in the grid; columns passed to AddColCon are hidden control
        /// columns whose data (unit, urate, ordercode and so on) is read later by
        /// RebuildBillDetails, DealRowDataAfter and GetBillCostPrice. SetColumnLimit runs last,
        /// after every column exists.
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();
            // Read from PageParams rather than VchModel; a missing "vchtype" gives 0, which
            // matches neither type, so the batch columns keep the settings the factory gave them.
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            //开单界面
            Add(BillColumn.SelectPtypeColumnUserCode("物料编号", true, "pusercode"));
            Add(BillColumn.SelectPtypeColumnName("物料全名", "pfullname"));
            // Per-row warehouse columns exist only in multi-warehouse mode; in that mode a row's
            // ktypeid takes precedence over the header warehouse when saving and when pricing.
            if (CheckMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"));
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"));
            }
            // Location columns need all three conditions: multi-location mode, stock locations
            // switched on, and a voucher type that uses locations.
            if (CheckMutiSLtype()
                    && SysCon.UseStockLocation
                    && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false));
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"));
            }
            // The flavour columns are added only when TraDevVersion is exactly 4; their selector
            // gets the header warehouse in UpdateTcMode.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"));
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"));
            }
            Add(BillColumn.BillUNameColumn("单位", "uname", true, true));
            Galbenia.Windows.Controls.Column ProdateColumn = BillColumn.BillProdateColumn("生产日期", "prodate", true, true);
            Galbenia.Windows.Controls.Column UsefulEndDateColumn = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true);
            Galbenia.Windows.Controls.Column BlocknoColumn = BillColumn.BillBlocknoColumn("批号", "blockno", true, true);
            // Production date, expiry and batch number become editable only for 生产退料; for 生产领料
            // they keep whatever read-only state the factory set.
            if (vchType == VchType.生产退料)
            {
                ProdateColumn.IsReadOnly = false;
                UsefulEndDateColumn.IsReadOnly = false;
                BlocknoColumn.IsReadOnly = false;
            }
            Add(ProdateColumn);
            Add(UsefulEndDateColumn);
            Add(BlocknoColumn);
            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true));
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true));
            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false));
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false));
            Add(BillColumn.QtyColumn("数量", "qty"));
            Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false));
            // Price and total are forced read-only because GetBillCostPrice fills the price
            // through SetRowComput.
            Galbenia.Windows.Controls.Column PriceColumn = BillColumn.PriceColumn("单价", "price", true, false);
            PriceColumn.IsReadOnly = true;
            Add(PriceColumn);
            Galbenia.Windows.Controls.Column TotalColumn = BillColumn.TotalColumn("金额", "total", true, false);
            TotalColumn.IsReadOnly = true;
            Add(TotalColumn);
            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false));
            Add(BillColumn.BillStateColumn("状态", "pstutas", true, true));
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode"));
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true));
            }
            //控制界面
            AddColCon(BillColumn.BillCostPriceColumnVis(false, true));
            AddColCon(BillColumn.BillCostTotalColumnVis(false, true));
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true));
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true));
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true));
            AddColCon(BillColumn.BillOrderCodeColumn("定单号", "ordercode", false, true));
            AddColCon(BillColumn.BillOrderDlyCodeColumn("定单DLYORDER", "orderdlycode", false, true));
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false, true));
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true));
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true));
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true));
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true));
            SetColumnLimit();
        }

        public override void BindControlEvents()
        {
            base.BindControlEvents();
            XWSelectorEdit ktypeEdit = Form.Ktype2;
            CarpaClient.Tc.GraspSelector ktypeSelector = (CarpaClient.Tc.GraspSelector)ktypeEdit.Selector;
            // Runs DoKtypeSelectedOrEnter whenever the header warehouse selector binds a
            // selection, so that 生产领料 rows are re-priced against the new warehouse.
            ktypeSelector.bindDataSelf += DoKtypeSelectedOrEnter;
        }

        /// <summary>
        /// Only the first selected record is used. An empty list or a null first entry returns at
        /// once, leaving the edit and the grid rows unchanged.
        /// </summary>
        internal void DoKtypeSelectedOrEnter(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count == 0 || list[0] == null)
            {
                return;
            }
            SetSelectorEdit(edit, list[0].GetValue<string>("ktypeid", string.Empty), list[0].GetValue<string>("kfullname", string.Empty));
            //领料 重新计算成本价
            if (VchModel.VchType == VchType.生产领料)
            {
                // SaveData yields the current rows. Each row is re-priced with GetBillCostPrice
                // and written back at its "__rowIndex" (0 if the key is missing), so the new
                // warehouse shows up in every price.
                IList billDetailList = Form.Grid.SaveData();
                Carpa.Collections.IHashObject rowData;
                foreach (object obj in ((IEnumerable)billDetailList))
                {
                    rowData = obj as Carpa.Collections.IHashObject;
                    // Null or empty rows are placeholders and are skipped, so no blank grid line
                    // is priced.
                    if (rowData == null || rowData.Count == 0)
                    {
                        continue;
                    }
                    // The grid name is stored on the row before pricing, so GetBillCostPrice and
                    // ModifyRowData see it.
                    rowData["databind_gridname"] = Form.Grid.Name;
                    GetBillCostPrice(rowData);
                    Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex", 0), rowData, true);
                }
            }
        }

        /// <summary>
        /// Outside the 联查开方 state, or when the code-bill view button is hidden, both up and down
        /// view buttons are hidden. Otherwise both production types show only the upstream view,
        /// and other types keep the base settings.
        /// </summary>
        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();
            if (GoodsBillState.BillOpenState != BillOpenState.联查开方)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            if (!Form.ViewCodeBill.IsVisible)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            switch (VchModel.VchType)
            {
                //领料、退料
                case VchType.生产领料:
                case VchType.生产退料:
                    Form.ViewUpBill.IsVisible = true;
                    Form.ViewDownBill.IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Hides header controls that these production bills do not use: business unit, the first
        /// warehouse (Ktype2 is shown instead), money panel, membership card and similar.
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            Form.Btype.IsVisible = false;
            Form.Ktype.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            Form.GatherDate.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
        }

        /// <summary>
        /// Adds four entries after the base menus. Save as draft follows isEnabled, product info
        /// follows isEnabled1, and direct posting is enabled in every state except 联查开方, whatever
        /// the flags passed in.
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.Ctrl2, true, isEnabled));
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.Ctrl6, false, GoodsBillState.BillOpenState != BillOpenState.联查开方));
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.CtrlA, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.CtrlM, false, isEnabled1));
        }


        /// <summary>
        /// 设置物料选择器的选择单位
        /// </summary>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // For 生产退料 the selector may also offer the inbound price unit. For 生产领料, flavour
            // columns receive the header warehouse id KtypeID2 as their "ktypeid" parameter.
            base.UpdateTcMode(column, isEnterPrice);
            if (VchModel.VchType == VchType.生产退料)
            {
                //允许选择成本价
                column.Mode.Units.Add(SelectorUnit.入库价);
            }
            if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
            {
                if (VchModel.VchType == VchType.生产领料)
                {
                    column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
                }
            }
        }

        /// <summary>
        /// Writes the header fields into the bill record it is given and returns that same object.
        /// The date is reduced to a date, the warehouse is taken from the header Ktype2 edit, and
        /// fields these bills do not use are set to empty or zero.
        /// </summary>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            IHashObject oldData = data.GetValue<IHashObject>("olddata");

            data["vchcode"] = VchModel.VchCode;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["comment"] = Form.Mtype.Text;
            data["btypeid"] = string.Empty;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = Form.Ktype2.Value;
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // 正常开单 制单人
            // 参照开单 修改操作时  制单人不变
            // 参照开单 新单子	 制单人为当前操作者
            string inputNo = GoodsBillState.BillOpenState == BillOpenState.正常 ? UserInfo.UserID : VchModel.InputNo;
            // 是否允许修改制单人
            if (VchModel.VchCode != 0 && VchModel.Draft != DraftType.直接审核 && SysCon.ModInputNo
                && GoodsBillState.BillSaveState == BillSaveState.修改)
            {
                inputNo = UserInfo.UserID;
            }
            data["inputno"] = inputNo;

            //高级审核
            AuditFinishValidate auditFinished = new AuditFinishValidate(GoodsBill);
            // Multi-level audit applies only when "hightaudit" is 1 and "inputn" is above 1.
            // Levels 2 to inputn are checked in order, and each passed level appends "P" and its
            // number. Example: inputn 4 with levels 2 and 4 passed gives "P2P4", so isFullAudited
            // is false and HightAudit is 0.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string inputno1 = "";
                bool isFullAudited = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (auditFinished.GetCheckResult(VchModel, i, "asc"))
                    {
                        inputno1 += "P" + i;
                    }
                    else
                    {
                        isFullAudited = false;
                    }
                }
                Form.HightAuditFlag.Value = inputno1;
                data["inputno1"] = inputno1;
                Form.HightAudit.Value = isFullAudited ? 1 : 0;
            }
            else
            {
                // Without multi-level audit the flag is cleared and "inputno1" is not written to
                // the record.
                Form.HightAudit.Value = 0;
            }

            // A direct-post bill records the maker as poster; any other draft state records the
            // current user.
            data["postno"] = (VchModel.Draft == DraftType.直接过账 ? inputNo : UserInfo.UserID);
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;
            data["projectid"] = VchModel.DtypeID;
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            data["defdiscount"] = 0;
            data["total"] = 0;
            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["macaddress"] = AppUtilsClient.MacAddress;
            // The raw row snapshot is removed before the record is returned.
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// Maps one grid row, kept under "olddata" after base processing, into a saved detail
        /// record, and clears "olddata" at the end.
        /// </summary>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            detail = base.RebuildBillDetails(detail);
            IHashObject oldData = detail.GetValue<IHashObject>("olddata");

            detail["modivchcode"] = VchModel.VchCode;
            detail["vchcode"] = VchModel.VchCode;
            detail["ptypeid"] = oldData.GetValue<string>("ptypeid", string.Empty);
            detail["atypeid"] = "0000100001";
            detail["btypeid"] = string.Empty;
            detail["etypeid"] = VchModel.EtypeID;
            // Uses the row's own warehouse only in multi-warehouse mode when that row has one;
            // otherwise it uses the header Ktype2 value.
            detail["ktypeid"] = CheckMutiKtype() && !CustomString.Empty(oldData.GetValue<string>("ktypeid", string.Empty)) ? oldData["ktypeid"] : Form.Ktype2.Value;
            detail["sltypeid"] = oldData.GetValue<string>("sltypeid", string.Empty);
            detail["kwtypeid"] = oldData.GetValue<string>("kwtypeid", string.Empty);
            // "qty" is converted to the base unit with the row's urate, while "assqty" keeps the
            // quantity as entered. Prices follow the same split between "price" and "assprice".
            detail["qty"] = CalcRunner.CalcBaseQty(oldData.GetValue<decimal>("qty", 0), oldData.GetValue<decimal>("urate", 0));
            detail["sideqty"] = oldData.GetValue<decimal>("sideqty", 0);
            detail["assqty"] = oldData.GetValue<decimal>("qty", 0);
            detail["costtotal"] = oldData.GetValue<decimal>("costtotal", 0);
            detail["costprice"] = oldData.GetValue<decimal>("costprice", 0);
            detail["prodate"] = FormatData.StringToDate(oldData.GetValue<string>("prodate", string.Empty));
            detail["usefulenddate"] = oldData.GetValue<string>("usefulenddate", string.Empty);
            detail["blockno"] = oldData.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = oldData.GetValue<string>("goodsno", string.Empty);
            // The price and total source fields come from VchColConGetFeild rather than fixed
            // names; the same field feeds the price, discount price and tax price variants.
            detail["price"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price"), 0), oldData.GetValue<decimal>("urate", 0));
            detail["assprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["total"] = oldData.GetValue<decimal>(VchColConGetFeild("total"), 0);
            // These bills carry no discount and no tax: the discount is 1, tax is 0, and the
            // discount and tax prices repeat the base price.
            detail["discount"] = 1;
            detail["discountprice"] = detail["price"];
            detail["assdiscountprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["discounttotal"] = oldData.GetValue<decimal>(VchColConGetFeild("total"), 0);
            detail["tax"] = 0;
            detail["taxprice"] = detail["price"];
            detail["asstaxprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["taxtotal"] = 0;
            detail["tax_total"] = oldData.GetValue<decimal>(VchColConGetFeild("total"), 0);
            detail["comment"] = oldData.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;
            detail["unitrate"] = oldData.GetValue<decimal>("urate", 0);
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(oldData.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = oldData.GetValue<int>("unit", 0);
            detail["ordercode"] = oldData.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = oldData.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = oldData.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = oldData.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = oldData.GetValue<string>("ubarcode", string.Empty);
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            detail["retailprice"] = 0;
            detail["handinputzero"] = oldData.GetValue<decimal>("zerocostprice", 0);
            // A row is flagged 1 only if the voucher type accepts giveaways and the row status
            // text is "赠品"; every other row gets 0.
            detail["pstatus"] = VchTypeHelper.LargessVchtypes(VchModel.VchType) && oldData.GetValue<string>("pstutas", string.Empty) == "赠品" ? 1 : 0;
            detail["dlyorder"] = oldData.GetValue<decimal>("dlyorder", 0);
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Builds a new business object on every read, each with a fresh model.
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get
            {
                return new ProdDrawBill(this, new ProdDrawBillModel());
            }
        }

        /// <summary>
        /// Rows are priced only outside both 联查 states and only when the row has no "ordercode", so
        /// order-linked rows are not priced here.
        /// </summary>
        protected override void DealRowDataAfter(IHashObject rowData)
        {
            base.DealRowDataAfter(rowData);
            if (GoodsBillState.BillOpenState != BillOpenState.联查开方 && GoodsBillState.BillOpenState != BillOpenState.联查修改 && rowData.GetValue<int>("ordercode", 0) == 0)
            {
                GetBillCostPrice(rowData);
            }
        }

        /// <summary>
        /// 获取指定单位的成本价
        /// </summary>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            // The base pricing runs first. A row with no ptypeid has nothing to price, so the
            // method returns without setting a price.
            base.GetBillCostPrice(rowData);

            string ptypeId = rowData.GetValue<string>("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeId))
            {
                return;
            }

            string ktypeID = string.Empty;
            decimal qty = 0;
            decimal costTotal = 0;
            //单位
            int ucode = rowData.GetValue<int>("unit", 0);
            //换算关系
            decimal urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeId, ucode));
            //行仓库
            string inputGoodsNo = rowData.GetValue<string>("ktypeid", string.Empty);

            // The cost model of the product chooses the 生产领料 pricing path: batch costing reads the
            // row, and any other model queries stock.
            CostModel costModel = (CostModel)(int)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
            //同时根据提交的成本模式，设置默认的成本价
            //领料
            if (VchModel.VchType == VchType.生产领料)
            {
                //批次直接来自当前物料
                if (costModel == CostModel.批次)
                {
                    // Batch model: the row's cost price is per base unit and is scaled to the
                    // chosen unit when ucode is not 0. Example: costprice 2.5 with urate 12 gives
                    // 30, then FormatPrice.
                    costTotal = rowData.GetValue<decimal>("costprice", 0);
                    if (ucode != 0)
                    {
                        costTotal = FormatData.FormatPrice(costTotal * urate);
                    }
                }
                else
                {
                    //取出库仓的数据
                    ktypeID = CheckMutiKtype() && !CustomString.Empty(inputGoodsNo) ? inputGoodsNo : FormatData.ObjToString(Form.Ktype2.Value);
                    //数量为负数，按出库取成本
                    qty = -1 * FormatData.StringToQty(rowData.GetValue<string>("qty", "0"));
                    // The quantity is negated so that the stock query treats it as an outbound
                    // movement. Example: qty "5" in a unit with urate 12 becomes -5 and then -60
                    // base units.
                    if (ucode != 0)
                    {
                        qty = FormatData.FormatQty(qty * urate);
                    }

                    /***** 库存表中查询是否存在信息 *****/
                    IHashObject costData = new HashObject();
                    costData["ptypeid"] = ptypeId;
                    costData["ktypeid"] = ktypeID;
                    costData["ucode"] = ucode;
                    // Quantities below -1,000,000,000 are clamped to that value before the query.
                    // "costtotal" is still 0 on this path.
                    costData["qty"] = (qty < -1000000000m ? -1000000000m : qty);
                    costData["jobnumber"] = string.Empty;
                    costData["prodate"] = string.Empty;
                    costData["usefulenddate"] = string.Empty;
                    costData["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    costData["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);
                    costData["costmode"] = (int)costModel;
                    costData["costtotal"] = costTotal;

                    //获取单位信息并获取成本价
                    costTotal = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(costData));
                }
            }
            else
            {
                // 生产退料 takes its price from the whole row through GetProduceInPutPrice, with no
                // warehouse or unit conversion done here and no FormatPrice applied.
                costTotal = CalculateData.GetProduceInPutPrice(rowData);
            }
            // Both paths end by writing the result into the row's "price" through SetRowComput.
            ClientBillUtils.SetRowComput(rowData, "price", costTotal);
        }
    }
}

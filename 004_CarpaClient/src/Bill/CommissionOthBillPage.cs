/*
 * Drives the client page for two outsourced-processing vouchers: issuing material to a processing
 * unit (CommissionOthIn) and taking material back from it (CommissionOthOut). Both share one
 * GoodsPage and differ by voucher type in titles, visible fields, read-only columns, menu items
 * and cost lookup. When a bill is saved, RebuildBillIndex fills the header hash from VchModel and
 * the form. RebuildBillDetails turns each raw grid row, held under "olddata", into a detail hash.
 * While rows are edited, GetBillCostPrice runs the base cost logic first and then
 * GetBillCostPriceProduce, which sets the read-only row price.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using Control = Galbenia.Windows.Controls.Control;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Bill page for both outsourced-processing voucher types; the bill logic object comes from
    /// AdjectiveLogic and server calls go through CommissionOthBillServiceProxy.
    /// </summary>
    public class CommissionOthBillPage : GoodsPage<CommissionOthBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 设置需要修改的显示信息
        /// </summary>
        protected override void InitTitle()
        {
            // Only the two commission voucher types get custom labels; for any other type only the
            // expression permission and the base title setup below apply.
            if (VchModel.VchType == VchType.CommissionOthIn)
            {
                GoodsBill.FormTitle = "委外加工领料单";
                GoodsBill.HelpItem = "委外加工业务";
                Form.Btype.Label = "加工单位";
                Form.Ktype.Label = "发货仓库";

                // The issue bill hides the source-order picker, so it cannot be linked to another
                // bill from the header.
                Form.SaleOrder.IsVisible = false;
                Form.GatherDate.IsVisible = false;
                Form.BillType.IsVisible = false;
                Form.VipCard.IsVisible = false;
                Form.CollectionProcess.IsVisible = false;
                Form.Atype.IsVisible = false;
                Form.GatherTotal.IsVisible = false;
                Form.MultPay.IsVisible = false;
                Form.PreferenTotal.IsVisible = false;
                Form.PreferenedTotal.IsVisible = false;
                Form.ProductSelect.IsVisible = true;
            }
            else if (VchModel.VchType == VchType.CommissionOthOut)
            {
                GoodsBill.FormTitle = "委外加工退料单";
                GoodsBill.HelpItem = "委外加工业务";
                Form.Btype.Label = "加工单位";
                Form.Ktype.Label = "入货仓库";

                // The return bill reuses the SaleOrder control, relabelled with the issue bill's
                // name, as its link to an earlier issue bill.
                Form.SaleOrder.Text = "委外领料单";
                Form.SaleOrder.IsVisible = true;

                Form.GatherDate.IsVisible = false;
                Form.BillType.IsVisible = false;
                Form.VipCard.IsVisible = false;
                Form.CollectionProcess.IsVisible = false;
                Form.Atype.IsVisible = false;
                Form.GatherTotal.IsVisible = false;
                Form.MultPay.IsVisible = false;
                Form.PreferenTotal.IsVisible = false;
                Form.PreferenedTotal.IsVisible = false;
                Form.ProductSelect.IsVisible = true;
            }

            // Grid expression input depends on an operator permission check. It runs before
            // base.InitTitle, so the base call sees the labels and visibility already set above.
            Form.Grid.AllowExpression = LimitUtils.Limit(441, OperatorLimit.Normal, 0);

            base.InitTitle();
        }

        /// <summary>
        /// 设置控件事件
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();
        }

        /// <summary>
        /// 不同情况下显示不同的控制栏
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            // Set after the base call so the bill date stays visible whatever the base decided.
            Form.BillDate.IsVisible = true;
        }

        /// <summary>
        /// 设置不同情况下文本显示
        /// </summary>
        public override void SetBillControlText()
        {
            base.SetBillControlText();
        }

        /// <summary>
        /// 设置控件只读或可编辑状态
        /// </summary>
        /// <param name="readOnlyFlag"></param>
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            // Applied after the base read-only pass: when an existing return bill is modified, its
            // link to the issue bill is locked even if the other controls stay editable.
            if (GoodsBillState.BillOpenState == BillOpenState.ModBill && VchModel.VchType == VchType.CommissionOthOut)
            {
                Form.SaleOrder.IsEnabled = false;
            }
        }

        /// <summary>
        /// 定制化单据表体列信息
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();

            // The voucher type is taken from the page parameter "vchtype" (0 when absent), not
            // from VchModel; the read-only flags and quantity-column choices below depend on it.
            VchType lVchType = (VchType)PageParams.GetValue<int>("vchtype", 0);

            AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");
            Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);

            Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid", false);
            Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid", false);
            // Stock-location columns appear only when the system uses stock locations and the
            // helper accepts this voucher type.
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid", false);
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid", false);
            }
            // The kw-type columns are added only for TraDevVersion 4, which is also the only
            // version for which RebuildBillDetails copies kwmancode.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
            }

            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);
            Column prodate = BillColumn.BillProdateColumn("生产日期", "prodate", true, true);
            Column UsefulEndDate = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true);
            Column blockno = BillColumn.BillBlocknoColumn("批号", "blockno", true, true);
            // Production date, expiry date and batch number are read-only on issue bills and
            // editable on return bills; any other page type leaves them editable.
            prodate.IsReadOnly = lVchType == VchType.CommissionOthIn;
            UsefulEndDate.IsReadOnly = lVchType == VchType.CommissionOthIn;
            blockno.IsReadOnly = lVchType == VchType.CommissionOthIn;
            Add(prodate, "Grid", false);
            Add(UsefulEndDate, "Grid", false);
            Add(blockno, "Grid", false);
            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
            // Every branch adds a column bound to "qty". Version 2 picks the pg-detail set by
            // helper list, version 3 picks the serial-number column when the helper allows serial
            // input, and any other version gets the plain quantity column.
            switch (SysData.TraDevVersion)
            {
                case 2:
                    if (VchTypeHelper.MxmInputVchtypes(lVchType))
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty", true, false), "Grid", false);
                        Add(BillColumn.PGQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else if (VchTypeHelper.MxmMangeVchtypes(lVchType))
                    {
                        Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                        Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
                case 3:
                    if (VchTypeHelper.SNInPutVchtypes(lVchType))
                        Add(BillColumn.BillSnColumn("数量", "qty", true, false, true), "Grid", false);
                    else
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
                default:
                    Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
            }

            Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);

            // Price and total are not user-editable, because GetBillCostPriceProduce fills the row
            // price from a cost lookup.
            Column colPrice = BillColumn.PriceColumn("单价", "price", true, false);
            Column colTotal = BillColumn.TotalColumn("金额", "total", true, false, true);
            colPrice.IsReadOnly = colTotal.IsReadOnly = true;
            Add(colPrice, "Grid", false);
            Add(colTotal, "Grid", false);

            // A second "sideqty" column goes through AddColCon, apart from the one added with Add
            // above.
            AddColCon(BillColumn.QtyColumn("副单位数量", "sideqty", false, false, true), "Grid");
            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);

            // The status column is kept but hidden; the cost lookup for grids other than "Grid"
            // reads "pstutas" to skip gift rows.
            Column pstutas = BillColumn.BillStateColumn("状态", "pstutas", true, true);
            pstutas.IsVisible = false;
            Add(pstutas, "Grid", false);

            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
            // The auxiliary-unit column is added only when IsDisUNIT2 allows it.
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
            }

            // These AddColCon columns carry values RebuildBillDetails reads back from the raw row,
            // such as costprice, costtotal, zerocostprice, ordercode, orderdlycode, ordervchtype
            // and goodsno.
            AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
            AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
            AddColCon(BillColumn.BillOrderCodeColumn("定单号", "ordercode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderDlyCodeColumn("定单DLYORDER", "orderdlycode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false, true), "Grid");
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");

            // Column limits are applied only after every column has been added, so all of them are
            // covered.
            SetColumnLimit();
        }

        /// <summary>
        /// 需输出的表头信息
        /// </summary>
        /// <param name="billData"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            IHashObject oldData = billData.GetValue<IHashObject>("olddata");

            // Header identity, date, voucher type and party ids come straight from VchModel, and
            // the comment comes from the Mtype text box.
            billData["vchcode"] = VchModel.VchCode;
            billData["modino"] = UserInfo.UserID;
            billData["isretail"] = VchModel.IsRetail ? 1 : 0;
            billData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            billData["number"] = VchModel.BillNumber;
            billData["vchtype"] = VchModel.VchType;
            billData["comment"] = Form.Mtype.Text;
            //带入往来单位
            billData["btypeid"] = VchModel.BtypeID;
            billData["etypeid"] = VchModel.EtypeID;
            billData["ktypeid"] = VchModel.KtypeID;

            // Worked cases: a replace-bill opening uses the current user. Otherwise InputNo is
            // kept unless the bill already has a VchCode, Draft is not 3, SysCon.ModInputNo is on
            // and the save state is Save; when all four hold, the current user replaces it.
            string lOperatorID = GoodsBillState.BillOpenState == BillOpenState.ReplaceBill ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.Save)
            {
                lOperatorID = UserInfo.UserID;
            }
            billData["inputno"] = lOperatorID;

            //验证高级审核人
            AuditFinishValidate lAudit = new AuditFinishValidate(GoodsBill);
            // High-audit checks run only when "hightaudit" is 1 and more than one audit level
            // ("inputn") exists; otherwise the hidden flag is reset to 0 and inputno1 is not
            // written.
            if (HightAuditData.GetValue<int>("hightaudit") == 1 && HightAuditData.GetValue<int>("inputn") > 1)
            {
                //验证单据是否符合高级审核条件
                string lHightAuditFlag = "";
                bool lHightAudit = true;
                // Each level from 2 to inputn is checked in turn. For inputn 4, with levels 2 and
                // 4 passing and level 3 failing, the flag becomes "P2P4" and HightAudit ends as 0,
                // because a single failure clears it.
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn"); i++)
                {
                    if (lAudit.GetCheckResult(VchModel, i, "asc"))
                    {
                        lHightAuditFlag += "P" + i;
                    }
                    else
                    {
                        lHightAudit = false;
                    }
                }
                Form.HightAuditFlag.Value = lHightAuditFlag;
                billData["inputno1"] = lHightAuditFlag;
                Form.HightAudit.Value = lHightAudit ? 1 : 0; //验证通过，给高审隐藏域挂上PX
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            // For a bill with Draft 1, the poster is the operator chosen above; in every other
            // draft state it is the current user.
            billData["postno"] = VchModel.Draft == 1 ? lOperatorID : UserInfo.UserID;
            billData["draft"] = VchModel.Draft;

            billData["billtype"] = GoodsBill.BillType;
            billData["gatheringdate"] = string.Empty;

            billData["projectid"] = VchModel.DtypeID;

            // Retail and VIP header fields are fixed at zero and the gathering date is left empty
            // for these vouchers.
            billData["vipcardid"] = 0;
            billData["vipdiscount"] = 0;
            billData["defdiscount"] = 0;
            billData["total"] = 0;
            billData["savecardid"] = 0;
            billData["vchtypestate"] = 2;

            billData["macaddress"] = AppUtilsClient.MacAddress;
            // Clears the raw form snapshot so the returned header no longer carries it.
            billData["olddata"] = null;

            return billData;
        }

        /// <summary>
        /// 改单单据
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base builds the detail first; the fields below then overwrite it using the raw
            // grid row held under "olddata".
            detail = base.RebuildBillDetails(detail);

            IHashObject oldData = detail.GetValue<IHashObject>("olddata");
            decimal lBaseQty = 0;

            // Rows with an empty product id stop here, before any of the fields below are written.
            if (CustomString.Empty(oldData.GetValue<string>("ptypeid")))
            {
                return oldData;
            }

            //算出基本数量
            lBaseQty = CalcRunner.CalcBaseQty(oldData.GetValue<decimal>("qty"), oldData.GetValue<decimal>("urate"));

            detail["modivchcode"] = VchModel.VchCode;
            detail["vchcode"] = VchModel.VchCode;
            // 加入往、部门等信息
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            // With multiple warehouses enabled, a row's own non-blank warehouse wins; otherwise
            // the header warehouse is used.
            detail["ktypeid"] = CheckMutiKtype()
                && !CustomString.Empty(oldData.GetValue<string>("ktypeid", string.Empty).Trim())
                ? oldData.GetValue<string>("ktypeid")
                : VchModel.KtypeID;
            detail["ktypeid2"] = string.Empty;
            detail["sltypeid"] = oldData.GetValue<string>("sltypeid", string.Empty);
            detail["ptypeid"] = oldData.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = oldData.GetValue<string>("kwtypeid", string.Empty);

            // "qty" carries the base-unit quantity. Discount is fixed at 1 and tax at 0, so the
            // discount, tax and plain price fields all hold the same base-unit price. The "ass"
            // price fields keep the price in the entered unit, and totals are copied unchanged.
            detail["qty"] = lBaseQty;
            detail["discount"] = 1;
            detail["discountprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price")), oldData.GetValue<decimal>("urate"));
            detail["assdiscountprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"));
            detail["discounttotal"] = oldData.GetValue<decimal>(VchColConGetFeild("total"));

            detail["tax"] = 0;
            detail["taxprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price")), oldData.GetValue<decimal>("urate"));
            detail["asstaxprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"));
            detail["tax_total"] = oldData.GetValue<decimal>(VchColConGetFeild("total"));
            detail["taxtotal"] = 0;

            detail["blockno"] = oldData.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = oldData.GetValue<string>("goodsno", string.Empty);
            detail["price"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price")), oldData.GetValue<decimal>("urate"));
            detail["total"] = oldData.GetValue<decimal>(VchColConGetFeild("total"));
            detail["prodate"] = FormatData.StringToDate(oldData.GetValue<string>("prodate", string.Empty));
            detail["usefulenddate"] = oldData.GetValue<string>("usefulenddate", string.Empty);
            detail["comment"] = oldData.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;

            detail["assqty"] = oldData.GetValue<decimal>("qty");
            detail["assprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"));
            detail["unitrate"] = oldData.GetValue<decimal>("urate");
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(oldData.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = oldData.GetValue<int>("unit");
            detail["ordercode"] = oldData.GetValue<int>("ordercode");
            detail["orderdlycode"] = oldData.GetValue<int>("orderdlycode");
            detail["ordervchtype"] = oldData.GetValue<int>("ordervchtype");

            detail["goodsbatchid"] = oldData.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = oldData.GetValue<string>("ubarcode", string.Empty);
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;
            detail["retailprice"] = 0;
            // Return rows are always marked as hand-entered zero cost (1); issue rows take the
            // row's "zerocostprice" value.
            detail["handinputzero"] = VchModel.VchType == VchType.CommissionOthOut ? 1 : oldData.GetValue<decimal>("zerocostprice");

            detail["pstatus"] = ClientBillUtils.BillStateToInt(oldData);
            detail["vipcardid"] = 0;
            detail["promovchcode"] = 0;
            detail["feetotal"] = 0;

            detail["inprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price")), oldData.GetValue<decimal>("urate"));
            detail["intotal"] = oldData.GetValue<decimal>(VchColConGetFeild("total"));

            // Return rows send zero cost; issue rows keep the cost carried in the grid row.
            detail["costprice"] = VchModel.VchType == VchType.CommissionOthOut ? 0 : oldData.GetValue<decimal>("costprice");
            detail["costtotal"] = VchModel.VchType == VchType.CommissionOthOut ? 0 : oldData.GetValue<decimal>("costtotal");

            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(oldData, "sideqty"));//副单位数量

            // Version-specific payloads are copied only for the matching TraDevVersion: pg details
            // for 2, serial numbers for 3 and kwmancode for 4. The nested detail data is copied
            // only when the row has that key.
            if (SysData.TraDevVersion == 2)
            {
                detail["pgdetail"] = FormatData.GetHashObject<string>(oldData, "pgdetail");
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(oldData, "pgholinqty"));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(oldData, "pgholqty"));
                detail["pgmancode"] = FormatData.GetHashObject<int>(oldData, "pgmancode");
                if (oldData.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = oldData["pgdetaildata"];
                }
                if (oldData.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = oldData["pgdetailstr"];
                }
            }

            if (SysData.TraDevVersion == 3)
            {
                detail["snmancode"] = FormatData.GetHashObject<int>(oldData, "snmancode");
                if (oldData.ContainsKey("sndetails"))
                {
                    detail["sndetails"] = oldData["sndetails"];
                }
            }

            if (SysData.TraDevVersion == 4)
            {
                detail["kwmancode"] = oldData.GetValue<int>("kwmancode");
            }


            // Drops the raw row reference before the detail is returned.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// 扩展表格右键菜单
        /// </summary>
        /// <param name="menus"></param>
        /// <param name="isEnabled1"></param>
        /// <param name="isEnabled"></param>
        protected override void AddGridPopopMenu(System.Collections.Generic.IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // The serial-number menu item appears only under TraDevVersion 3 for voucher types the
            // helper does not exclude. It is enabled only when the selected row allows it and
            // isEnabled1 is true.
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(VchModel.VchType))
            {
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) && isEnabled1));
            }
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled));
            // Direct posting is disabled while an existing bill is being modified.
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, (GoodsBillState.BillOpenState != BillOpenState.ModBill)));
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
        }

        /// <summary>
        /// 将Grid的统计信息显示到窗体
        /// </summary>
        public override void GridSummaryChange()
        {
            base.GridSummaryChange();
        }

        /// <summary>
        /// 根据成本调用不同的成本单价计算
        /// </summary>
        /// <param name="rowData"></param>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            // Order matters: the base cost logic runs first, and the commission-specific lookup
            // then sets the row price.
            base.GetBillCostPrice(rowData);
            GetBillCostPriceProduce(rowData);
        }

        /// <summary>
        /// 查询商品委外成本
        /// </summary>
        /// <param name="lData"></param>
        private void GetBillCostPriceProduce(IHashObject lData)
        {
            // Rows bound to a named grid use that grid; otherwise the currently selected grid is
            // used.
            string lgridname = lData.GetValue<string>("databind_gridname", string.Empty);
            XWGrid lGrid = string.IsNullOrEmpty(lgridname) ? Form.FindControl<XWGrid>(GoodsBillState.SelectGridName) : Form.FindControl<XWGrid>(lgridname);

            string lCurrentPtypeId = lData.GetValue<string>("ptypeid", string.Empty);
            string lCurrentBtypeId = FormatData.ObjToString(Form.Btype.Value);//往来单位
            // Without a product there is nothing to price, so the row is left untouched.
            if (CustomString.Empty(lCurrentPtypeId))
            {
                return;
            }
            CostModel lCostMode = (CostModel)AppUtilsClient.GetCostModel(lData.GetValue<string>("ptypeid", string.Empty));
            decimal lCurrentStockNum = 0;
            decimal lCurrentPrice = 0;
            decimal customunit;
            int unit = lData.GetValue<int>("unit", 0);
            // Unit rate of the row's chosen unit; prices and quantities are scaled by it only when
            // the unit code is non-zero.
            customunit = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", lCurrentPtypeId, unit));
            string lCurrentKtypeId = string.Empty;
            // Same warehouse rule as the detail rebuild: the row warehouse when multi-warehouse is
            // on and the row has one, else the header warehouse.
            if (CheckMutiKtype() && lData.GetValue<string>("ktypeid", string.Empty) != string.Empty)
            {
                lCurrentKtypeId = lData.GetValue<string>("ktypeid", string.Empty);
            }
            else
                lCurrentKtypeId = FormatData.ObjToString(Form.Ktype.Value);
            if (lGrid.Name == "Grid")
            {
                // Main-grid rows flagged with databind_ptyecons 1 are skipped unless they are
                // marked as new ("newtmp").
                if (lData.GetValue<int>("databind_ptyecons") == 1
                    && !lData.GetValue<bool>("newtmp", false))
                    return;

                // Price source by case: order input uses "oldcostprice", InPrice cost mode on a
                // non-return bill uses the row "costprice", and everything else queries stock
                // cost. For example, a costprice of 2.5 on a unit with rate 12 gives 30.
                if (GoodsBillState.BillOpenState == BillOpenState.VchOrderInput)
                {
                    lCurrentPrice = lData.GetValue<decimal>("oldcostprice");
                    if (unit != 0)
                    {
                        lCurrentPrice = FormatData.FormatPrice(FormatData.GetHashObject<decimal>(lData, "oldcostprice") * customunit);
                    }
                }
                else if (lCostMode == CostModel.InPrice && VchModel.VchType != VchType.CommissionOthOut)
                {
                    lCurrentPrice = lData.GetValue<decimal>("costprice");
                    if (unit != 0)
                    {
                        lCurrentPrice = FormatData.FormatPrice(FormatData.GetHashObject<decimal>(lData, "costprice") * customunit);
                    }
                }
                else
                {
                    // Stock leaves the warehouse, so the quantity is negated and scaled to base
                    // units: 5 entered at rate 12 becomes -60, and values below -1,000,000,000 are
                    // clamped to that bound.
                    lCurrentStockNum = -1 * FormatData.StringToQty(lData.GetValue<string>("qty", "0"));
                    if (unit != 0)
                    {
                        lCurrentStockNum = FormatData.FormatQty(lCurrentStockNum * customunit);
                    }

                    //判断单据类型
                    IHashObject lCostCondition = new HashObject();
                    lCostCondition["ptypeid"] = lCurrentPtypeId;
                    lCostCondition["qty"] = (lCurrentStockNum < -1000000000 ? -1000000000 : lCurrentStockNum);
                    if (VchModel.VchType == VchType.CommissionOthIn)
                    {
                        lCostCondition["ktypeid"] = lCurrentKtypeId;
                    }
                    // For returns the query uses the processing unit instead of a warehouse and
                    // passes the positive entered quantity with the unit rate.
                    if (VchModel.VchType == VchType.CommissionOthOut)
                    {
                        lCostCondition["btypeid"] = lCurrentBtypeId;
                        lCostCondition["total"] = 0;
                        lCostCondition["urate"] = customunit;
                        lCostCondition["qty"] = FormatData.StringToQty(lData.GetValue<string>("qty", "0"));
                    }
                    if (VchModel.VchType == VchType.CommissionOthIn)
                    {
                        lCostCondition["ucode"] = lData.GetValue<decimal>("unit");
                        lCostCondition["costmode"] = (int)lCostMode;
                        lCostCondition["costtotal"] = lCurrentPrice;
                        lCostCondition["prodate"] = string.Empty;
                        lCostCondition["usefulenddate"] = string.Empty;
                        lCostCondition["jobnumber"] = string.Empty;
                    }

                    lCostCondition["kwtypeid"] = lData.GetValue<string>("kwtypeid", string.Empty);
                    lCostCondition["goodsbatchid"] = lData.GetValue<string>("goodsbatchid", string.Empty);
                    if (VchModel.VchType == VchType.CommissionOthIn)
                    {
                        // The issue-bill price comes from the one-product cost query built above.
                        lCurrentPrice = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(lCostCondition));
                    }
                    if (VchModel.VchType == VchType.CommissionOthOut)
                    {
                        // Return pricing is handed to GetCommissionTotal, and the method ends, so
                        // the price assignment at the bottom is not reached for returns.
                        GetCommissionTotal(lCostCondition, lData);
                        return;
                    }
                }

            }
            else
            {
                // Grids other than "Grid" use the second warehouse and skip rows whose status is
                // the gift label.
                if (lData.GetValue<string>("pstutas", string.Empty).Equals("赠品")) return;
                if (CheckMutiKtype() && lData.GetValue<string>("ktypeid2", string.Empty) != string.Empty)
                {
                    lCurrentKtypeId = lData.GetValue<string>("ktypeid2", string.Empty);
                }
                else
                    lCurrentKtypeId = FormatData.ObjToString(Form.Ktype2.Value);
                IHashObject lCostCondition = new HashObject();
                lCostCondition["ptypeid"] = lCurrentPtypeId;
                lCostCondition["ktypeid"] = lCurrentKtypeId;
                lCostCondition["kwtypeid"] = lData.GetValue<string>("kwtypeid", string.Empty);
                lCostCondition["unit"] = lData.GetValue<decimal>("unit");
                lCostCondition["costmode"] = (int)lCostMode;

                lCostCondition["price"] = lCurrentPrice;
                lCurrentPrice = CalculateData.GetInPutPrice(lCostCondition);
            }

            // The row gets the formatted price, while SetRowComput receives the unformatted value.
            lData["price"] = FormatData.FormatPrice(lCurrentPrice);
            ClientBillUtils.SetRowComput(lData, "price", lCurrentPrice);
        }

        /// <summary>
        /// 获取模型
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            // A new bill object and model are created on every read of this property.
            get { return new CommissionOthBill(this, new CommissionOthBillModel()); }
        }

        /// <summary>
        /// 货品方式设置
        /// </summary>
        /// <param name="column"></param>
        /// <param name="isEnterPrice"></param>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            // Return bills get two extra selector units and limit product selection to the
            // header's processing unit; issue bills get only Unit3 added.
            if (VchModel.VchType == VchType.CommissionOthOut)
            {
                column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Unit4);
                column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Unit3);
                column.Mode.BtypeId = VchModel.BtypeID;
            }
            if (VchModel.VchType == VchType.CommissionOthIn)
            {
                column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Unit3);
            }
        }
        /// <summary>
        /// 生产委外明悉表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectWWL_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while the bill is locked or being verified; otherwise the form's
            // bills are folded with the source tag "SWW".
            if (GoodsBillState.BillCurrentState == BillCurrentState.Lock || GoodsBillState.BillCurrentState == BillCurrentState.Verify)
            {
                return;
            }
            string lSouceSource = "SWW";
            BillFoldHelper.FoldBills(Form, Data, lSouceSource);
        }
    }
}

/*
 * Drives the bill page for order vouchers, with behaviour split between the SALEORDER and PURORDER
 * voucher types. During setup it sets titles and labels, builds the grid's column list, then sets
 * visibility, read-only state and the grid's context menu from the open state and permission
 * checks. On save, RebuildBillIndex fills the header hash, RebuildBillDetails maps each row's
 * "olddata" hash into a detail record, and BillAccounts yields payment records only when
 * GoodsBill.OrderModiDly is set. DoVchExpense and SaveDraftVchTypeDeal share state through
 * Form.VchExpense.Tag: the first sets it to "true" and calls BillPass, and the second opens a new
 * linked voucher and clears the tag. DoJhChange, wired in InitColumns, fills an empty row delivery
 * date from the header's GatheringDate.
 */
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using SelneFen;
using SelneFen.Common;
using CarpaClient.BillRunner;
using CarpaServer.Common;
using Newtonsoft.Json;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Binds GoodsPage to OrderBillPageServiceProxy. Most overrides below branch on
    /// VchModel.VchType being SALEORDER or PURORDER and on GoodsBillState.BillOpenState.
    /// </summary>
    public class OrderBillPage : GoodsPage<OrderBillPageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Each read builds a new OrderBill around a new OrderBillModel, so two reads give two
        /// separate instances.
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get { return new OrderBill(this, new OrderBillModel()); }
        }

        protected override void InitTitle()
        {
            var vchtype = VchModel.VchType;
            // Only SALEORDER and PURORDER assign titles and labels here; any other voucher type
            // goes straight to base.InitTitle with the labels untouched.
            switch (vchtype)
            {
                case VchType.SALEORDER:
                    { 
                        // The chained assignment gives FormTitle and HelpItem the same text.
                        GoodsBill.FormTitle = GoodsBill.HelpItem = "销售订单";
                        Form.Btype.Label = "购买单位";
                        Form.Ktype.Label = "发货仓库";
                        Form.GatherDate.Label = "交货日期";
                        break;
                    }
                case VchType.PURORDER:
                    {
                        // PURORDER relabels more controls than SALEORDER, including the account,
                        // the gather total and the two selection buttons.
                        GoodsBill.FormTitle = GoodsBill.HelpItem = "进货订单";
                        Form.Btype.Label = "供货单位";
                        Form.Ktype.Label = "收货仓库";
                        Form.Atype.Label = "付款账户";
                        Form.GatherTotal.Label = "付款金额";
                        Form.Quotation.Text = "选询价单";
                        Form.SelectDD.Text = "销售订单";
                        Form.GatherDate.Label = "交货日期";
                        break;
                    }
            }
            base.InitTitle();
        }

        public override void InitColumns()
        {
            base.InitColumns();

            // This type comes from the "vchtype" page parameter, defaulting to 0, and drives the
            // blockno and TraDevVersion branches below; the permission checks at the end of the
            // method read VchModel.VchType instead.
            var vchcode = (VchType)PageParams.GetValue<int>("vchtype", 0);
            AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"));
            #region 开始初始化报表列信息
            Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));

            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));

            // Warehouse code and name columns appear only when CheckMutiKtype is true;
            // RebuildBillDetails uses the same check to prefer the row's ktypeid over the
            // header's.
            if (CheckMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"));
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"));
            }
            if (CheckMutiSLtype())
            {
                // Location columns need three conditions together: the multi-location check, the
                // system stock-location switch, and the voucher type being listed by
                // StockLocationVchtypes.
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
                {
                    Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false));
                    Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"));
                }
            }

            // The kw columns are added only for TraDevVersion 4, but RebuildBillDetails copies
            // kwtypeid for every row regardless of this setting.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"));
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"));
            }

            Add(BillColumn.BillUNameColumn("单位", "uname"));
            var jhdateColumn = BillColumn.BillJHColumn("交货日期", "jhdate", true, false);
            // The Change handler fills an empty delivery date on the selected row with the
            // header's GatheringDate; see DoJhChange.
            jhdateColumn.Change += DoJhChange;
            Add(jhdateColumn);
            Add(BillColumn.BillProdateColumn("生产日期", "prodate"));
            Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate"));
            var blocknoColumn = BillColumn.BillBlocknoColumn("批号", "blockno");
            // The batch column is made editable only for PURORDER; for other types it keeps
            // whatever read-only state BillBlocknoColumn gives it.
            if (vchcode == VchType.PURORDER)
            {
                blocknoColumn.IsReadOnly = false;
            }
            Add(blocknoColumn);

            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"));

            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"));

            Add(BillColumn.BillSecQTY1Column("辅助数量1", datafield:"secqty1"));

            Add(BillColumn.BillSecQTY2Column("辅助数量2", datafield: "secqty2"));

            // The quantity column depends on TraDevVersion. Version 2 adds a four-column
            // detail-code group whose variant depends on MxmInputVchtypes or MxmMangeVchtypes,
            // with a plain quantity column as the fallback. Version 3 uses the serial-number
            // column when SNInPutVchtypes accepts the type. Every other version gets QtyColumn.
            // For example, version 3 with a type outside SNInPutVchtypes ends up with the plain
            // QtyColumn.
            switch (SysData.TraDevVersion)
            {
                case 2:
                    if (VchTypeHelper.MxmInputVchtypes(vchcode))
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true));
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail"));
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty"));
                        Add(BillColumn.PGQtyColumn("数量", "qty", true, false, true));
                    }
                    else if (VchTypeHelper.MxmMangeVchtypes(vchcode))
                    {
                        Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true));
                        Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail"));
                        Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true));
                        Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true));
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true));
                    }
                    break;
                case 3:
                    if(VchTypeHelper.SNInPutVchtypes(vchcode))
                        Add(BillColumn.BillSnColumn("数量", "qty", true, false, true));
                    else
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true));
                    break;
                default:
                    Add(BillColumn.QtyColumn("数量", "qty", true, false, true));
                    break;
            }
            
            Add(BillColumn.SideQtyColumn("副单位数量", "sideqty"));

            Add(BillColumn.PriceColumn("单价", "price"));

            Add(BillColumn.TotalColumn("金额", "total", true, false, true));

            Add(BillColumn.DiscountColumn("折扣", "discount"));

            Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice"));

            Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal"));

            Add(BillColumn.TaxRateColumn("税率", "taxrate"));

            Add(BillColumn.TaxTotalColumn("税额", "taxtotal"));

            Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice"));

            Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal"));

            Add(BillColumn.MemoColumn("单据备注", "vchmemo"));

            Add(BillColumn.BillStateColumn("状态", "pstutas"));

            Add(BillColumn.BillToQtyColumn("到货数量", "toqty"));

            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode"));

            // The second-unit column is added only when IsDisUNIT2 is true.
            if (IsDisUNIT2())
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2"));

            AddColCon(BillColumn.BillCostPriceColumnVis(false));
            AddColCon(BillColumn.BillCostTotalColumnVis(false));
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false));
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false));
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false));
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false));
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false));
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false));
            #endregion

            // Runs after every column exists so the limits can reach all of them; the SALEORDER
            // checks below then force price and discount fields read-only on top of it.
            SetColumnLimit();

            // For SALEORDER, lacking read permission 795 locks the price and total fields, and
            // lacking 796 locks the discount fields. SetControlsReadOnly reuses 796 for
            // DefDiscount, and AddGridPopopMenu reuses 795 for the price menu.
            if (VchModel.VchType == VchType.SALEORDER)
            {
                //权限控制列的可编辑性
                if (!CarpaClient.Common.LimitUtils.Limit(795,
                                                     OperatorLimit.读取权限))
                {
                    ClientBillUtils.SetBillFieldLimitReadOnly(Form.Grid, "price", "total", "hantaxprice", "hantaxtotal");
                }
                //权限控制列的可编辑性
                if (!CarpaClient.Common.LimitUtils.Limit(796,
                                                     OperatorLimit.读取权限))
                {
                    ClientBillUtils.SetBillFieldLimitReadOnly(Form.Grid, "discount", "discountprice", "discounttotal");
                }
            }
        }

        public override void SetBillControlVisible()
        {
            // The base runs first, and the fixed visibility values below then override it for
            // every order type alike.
            base.SetBillControlVisible();

            //控件显示设置
            Form.SelectDD.IsVisible = true;
            Form.Quotation.IsVisible = true;
            Form.CheckOver.IsVisible = true;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.AccountDetail.IsVisible = false;
            Form.BillType.IsVisible = false;
            // The VIP panel is shrunk to a fixed height of 15 while the VIP card control itself is
            // hidden.
            Form.VipPanelParent.Height = 15;
            Form.PreferenTotal.IsVisible = false;
            Form.PreferenedTotal.IsVisible = false;
        }

        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();
            // The up/down view buttons show only for a voucher opened in EDIT state that already
            // has a nonzero VchCode. A NEW bill hides them, and so does an EDIT bill whose VchCode
            // is still 0.
            if (GoodsBillState.BillOpenState != BillOpenState.EDIT)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
            }
            else
            {
                if (VchModel.VchCode == 0)
                {
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                }
                else
                {
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = true;
                }
            }
        }

        public override void SetGoodsBillState()
        {
            // A fresh Guid is assigned on every call, whatever the open state.
            GoodsBillState.Guid = Guid.NewGuid();
            // NEW and DRAFTTONEW are editable only if the user has modify permission on the
            // voucher type's numeric value. EDIT is always read-only. Any other open state keeps
            // its current state and flag, and only the Guid changes.
            switch (GoodsBillState.BillOpenState)
            {
                case BillOpenState.NEW:
                case BillOpenState.DRAFTTONEW:
                    {
                        if (CarpaClient.Common.LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.修改权限))
                        {
                            GoodsBillState.BillCurrentState = BillCurrentState.EDITING;
                            GoodsBillState.BillReadOnlyFlag = false;
                        }
                        else
                        {
                            GoodsBillState.BillCurrentState = BillCurrentState.PROHITT;
                            GoodsBillState.BillReadOnlyFlag = true;
                        }
                        break;
                    }
                case BillOpenState.EDIT:
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.PROHITT;
                        GoodsBillState.BillReadOnlyFlag = true;
                        break;
                    }
            }
        }

        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            // For DRAFTTONEW the read-only flag is recomputed from modify permission before
            // base.SetControlsReadOnly runs. The readOnlyFlag parameter is passed to the base
            // separately and does not take part in this decision.
            if (GoodsBillState.BillOpenState == BillOpenState.DRAFTTONEW)
            {
                if (CarpaClient.Common.LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.修改权限))
                    GoodsBillState.BillReadOnlyFlag = false;
                else
                    GoodsBillState.BillReadOnlyFlag = true;
            }
            // DefDiscount is locked only for SALEORDER users without read permission 796; in every
            // other case it is unlocked here.
            if (VchModel.VchType == VchType.SALEORDER && !CarpaClient.Common.LimitUtils.Limit(796,OperatorLimit.读取权限))
            {
                Form.DefDiscount.IsReadOnly = true;
            }
            else
            {
                Form.DefDiscount.IsReadOnly = false;
            }
            
            // The base call comes before the PURORDER column unlocks and the VchExpense disabling,
            // so those later assignments take effect over whatever the base set.
            base.SetControlsReadOnly(readOnlyFlag);
            SetOrderAtypeReadOnly();

            // For PURORDER, the production-date and expiry columns are made editable when present;
            // VchColConGetFeild maps the field name to the grid column key.
            if (VchModel.VchType == VchType.PURORDER)
            {
                if (IsContainsColumn("prodate"))
                    Form.Grid.Columns[VchColConGetFeild("prodate")].IsReadOnly = false;
                if (IsContainsColumn("usefulenddate"))
                    Form.Grid.Columns[VchColConGetFeild("usefulenddate")].IsReadOnly = false;
            }
            // VchExpense ends up disabled in three cases: a SALEORDER opened as CONTINUEDINGJIN, a
            // PURORDER opened as DRAFTTONEW, or any copied bill. In all other cases it keeps the
            // base's state.
            if (VchModel.VchType == VchType.SALEORDER && GoodsBillState.BillOpenState == BillOpenState.CONTINUEDINGJIN)
            {
                Form.VchExpense.IsEnabled = false;
            }
            if (VchModel.VchType == VchType.PURORDER && GoodsBillState.BillOpenState == BillOpenState.DRAFTTONEW)
            {
                Form.VchExpense.IsEnabled = false;
            }
            //复制的时候不能转订金
            if (PageParams.GetValue<bool>("iscopy"))
            {
                Form.VchExpense.IsEnabled = false;
            }
        }

        #region   定单转金

        /// <summary>
        /// First checks modify permission on the current type, then read permission on the target
        /// type. If the user has neither modify nor operate permission on the target, the limit
        /// message goes to UIUtils.CheckError. Only an unsaved voucher (VchCode 0) then sets the
        /// tag and calls BillPass; for a saved voucher the method does nothing further.
        /// </summary>
        internal void DoVchExpense(object sender, EventArgs e)
        {
            if (!CarpaClient.Common.LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.修改权限, 1))
                return;

            // This is the same type mapping that SaveDraftVchTypeDeal uses for the voucher it
            // opens: PURORDER maps to 66 and every other type to 4.
            var fromVchType = VchModel.VchType == VchType.PURORDER ? 66 : 4;

            if (!CarpaClient.Common.LimitUtils.Limit(fromVchType, OperatorLimit.读取权限, 1))
                return;

            if (!CarpaClient.Common.LimitUtils.Limit(fromVchType, OperatorLimit.修改权限) &&
                !CarpaClient.Common.LimitUtils.Limit(fromVchType, OperatorLimit.操作权限))
            {
                UIUtils.CheckError(true, CarpaClient.Common.LimitUtils.GetVchLimit(fromVchType));
            }

            if (VchModel.VchCode == 0)
            {
                // The "true" tag is the signal SaveDraftVchTypeDeal checks before it opens the
                // linked voucher.
                Form.VchExpense.Tag = "true";
                GoodsBill.BillPass();
            }
        }

        #endregion

        protected override void LoadBillDataBase()
        {
            base.LoadBillDataBase();
        }

        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // After the base conversion, every produced row gets the header's GatheringDate as its
            // delivery date, replacing any jhdate the base set.
            IHashObject rdata = base.ToRowData(selectedData, isImport, isCZD);
            rdata["jhdate"] = VchModel.GatheringDate;
            return rdata;
        }
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            var olddata = data.GetValue<IHashObject>("olddata");
            // The header fields come from VchModel and the form; ktypeid2, atypeid, ifcheck,
            // checke and accounte are blanked, and period is fixed at 0.
            data["vchcode"] = VchModel.VchCode;
            // BillDate goes through Convert.ToDateTime, so a value that cannot be parsed makes
            // this call fail.
            data["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber; 
            data["vchtype"] = VchModel.VchType;
            data["comment"] = Form.Mtype.Text;
            data["btypeid"] = VchModel.BtypeID;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = VchModel.KtypeID;
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // NEW bills record the current user and other open states keep the stored InputNo. A
            // saved, non-draft-3 bill saved in MODIFY mode switches to the current user when
            // ModInputNo is on. For example, editing saved voucher 120 with ModInputNo on records
            // UserInfo.UserID.
            var mdeinputno = GoodsBillState.BillOpenState == BillOpenState.NEW ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo &&
                GoodsBillState.BillSaveState == BillSaveState.MODIFY)
            {
                mdeinputno = UserInfo.UserID;
            }
            data["inputno"] = mdeinputno; //录入员
            var temp = new AuditFinishValidate(GoodsBill);
            // Multi-level audit applies only when hightaudit is 1 and inputn is greater than 1.
            // For each level from 2 to inputn, a passing GetCheckResult appends "P" plus the level
            // number. For example, with inputn 3, level 2 passing and level 3 failing, the result
            // is "P2" and HightAudit is 0.
            if ((HightAuditData.GetValue<int>("hightaudit", 0) == 1) && HightAuditData.GetValue<int>("inputn", 0) > 1) //多级审核
            {
                string inputno1 = "";
                var finalResult = true;
                for (var i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (temp.GetCheckResult(VchModel, i, "asc"))
                    {
                        inputno1 += "P" + i;
                    }
                    else
                    {
                        // A single failing level makes the overall audit flag 0, but the loop
                        // still checks the remaining levels and appends their markers.
                        finalResult = false;
                    }
                }
                // The marker string is written both to the form and to the header, and
                // hightauditstatus below copies the form's HightAudit value.
                Form.HightAuditFlag.Value = inputno1;
                data["inputno1"] = inputno1; //录入员1-
                Form.HightAudit.Value = finalResult ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0; //多级审核标志
            }
            data["draft"] = 0; //草稿标志
            data["defdiscount"] = FormatData.FormatDiscount(VchModel.DefDiscount);//整单折扣
            // The same OrderModiDly flag gates BillAccounts, so "T" here goes with payment records
            // being produced.
            data["redword"] = GoodsBill.OrderModiDly ? "T" : "F";//改期
            data["gatheringdate"] = VchModel.GatheringDate;
            data["projectid"] = VchModel.DtypeID;
            // The header total is the summary of the hantaxtotal column, that is the tax-inclusive
            // grid total, formatted by FormatTotal.
            data["total"] = FormatData.FormatTotal( Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue);
            // A YearPeriod of 0 on the model falls back to the system's current year period; the
            // detail rows apply the same rule.
            data["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            data["macaddress"] = AppUtilsClient.MacAddress; //MacAddress
            data["hightauditstatus"] = Form.HightAudit.Value;
            // The olddata entry is cleared before returning; RebuildBillDetails and
            // RebuildBillAccounts also null it on their records.
            data["olddata"] = null;
            return data;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base call must come first; the row's grid values are then read from the
            // "olddata" entry it leaves on the detail.
            detail = base.RebuildBillDetails(detail);//这一句话是必须的
            var data = detail.GetValue<IHashObject>("olddata");

            // A row without a ptypeid returns the olddata hash itself instead of the detail, so
            // none of the mapping below applies to it.
            if (string.IsNullOrEmpty(data.GetValue<string>("ptypeid", string.Empty)))
                return data;
            // Rows whose status text is the gift label "赠品" get status 1 for any type. For
            // SALEORDER, any other non-empty status goes through BillStateToInt. Everything else
            // stays 0.
            var pState = 0;
            if (data.GetValue<string>("pstutas") == "赠品")
                pState = 1;
            else if (VchModel.VchType == VchType.SALEORDER && data.GetValue<string>("pstutas") != "")
                pState = ClientBillUtils.BillStateToInt(data.GetValue<string>("pstutas"));

            // The stored qty is this base quantity, while assqty keeps the quantity as entered;
            // costtotal is costprice times baseqty, so costprice 5 with baseqty 24 gives 120
            // before formatting.
            var baseqty = Common.CalcRunner.CalcBaseQty(data.GetValue<decimal>("qty", 0), data.GetValue<decimal>("urate", 0));

            detail["atypeid"] = "0000100001";
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            // The row's own warehouse is used only when multi-warehouse columns are active and the
            // row has one; otherwise the header KtypeID applies.
            detail["ktypeid"] = CheckMutiKtype() && !CustomString.Empty(data.GetValue<string>("ktypeid",string.Empty)) ? data.GetValue<string>("ktypeid") : VchModel.KtypeID;
            detail["ktypeid2"] = string.Empty;
            detail["sltypeid"] = data.GetValue<string>("sltypeid", string.Empty);
            detail["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
            detail["prodate"] = CarpaClient.FormatData.StringToDate(data.GetValue<string>("prodate", string.Empty));
            // When the delivery-date column is in use, an empty row date falls back to the header
            // GatheringDate; otherwise every row takes the header date.
            if (IsDisJhDate())
                detail["jhdate"] = CustomString.Empty(data.GetValue<string>("jhdate", string.Empty)) ? CarpaClient.FormatData.StringToDate(VchModel.GatheringDate) : CarpaClient.FormatData.StringToDate(data.GetValue<string>("jhdate", string.Empty));
            else
                detail["jhdate"] = CarpaClient.FormatData.StringToDate(VchModel.GatheringDate);
            detail["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);
            detail["qty"] = FormatData.FormatQty(baseqty);
            detail["sideqty"] = FormatData.FormatQty(data.GetValue<decimal>("sideqty", 0));
            detail["assqty"] = FormatData.FormatQty(data.GetValue<decimal>("qty", 0));
            detail["costtotal"] = FormatData.FormatTotal(data.GetValue<decimal>("costprice", 0) * baseqty);
            detail["costprice"] = FormatData.FormatPrice(data.GetValue<decimal>("costprice", 0));
            detail["blockno"] = data.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = data.GetValue<string>("goodsno", string.Empty);
            // Stored prices are converted to base-unit prices with the row's urate, while the
            // ass-prefixed fields keep the price per entered unit.
            detail["price"] = FormatData.FormatPrice(Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("price"), 0), data.GetValue<decimal>("urate", 0)));
            detail["assprice"] = FormatData.FormatPrice(data.GetValue<decimal>(VchColConGetFeild("price"), 0));
            detail["total"] = FormatData.FormatTotal(data.GetValue<decimal>(VchColConGetFeild("total"), 0));
            // When the discount column is not displayed, the discount is forced to 1 whatever the
            // row holds.
            detail["discount"] = FormatData.FormatDiscount(IsDisDiscount() ? data.GetValue<decimal>("discount", 0) : 1) ;
            detail["discountprice"] = FormatData.FormatPrice(Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("discountprice"), 0), data.GetValue<decimal>("urate", 0)));
            detail["assdiscountprice"] = FormatData.FormatPrice(data.GetValue<decimal>(VchColConGetFeild("discountprice"), 0));
            detail["discounttotal"] = FormatData.FormatTotal(data.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0));
            // The percentage rate is divided by 100 after formatting; a taxrate of 13 gives 0.13
            // if FormatTax leaves it at 13.
            detail["tax"] = FormatData.FormatTax(data.GetValue<decimal>("taxrate", 0)) / 100;
            detail["taxprice"] = FormatData.FormatPrice(Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0), data.GetValue<decimal>("urate", 0)));
            detail["asstaxprice"] = FormatData.FormatPrice(data.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0));
            detail["taxtotal"] = FormatData.FormatTotal(data.GetValue<decimal>("taxtotal", 0));
            detail["tax_total"] = FormatData.FormatTotal(data.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0));
            detail["comment"] = data.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = 0;
            detail["unitrate"] = FormatData.FormatUnitRate(data.GetValue<decimal>("urate", 0)); ;
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = data.GetValue<decimal>("unit");
            detail["projectid"] = VchModel.DtypeID;
            detail["pstatus"] = pState;
            detail["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            // This second assignment of sideqty, read through FormatData.GetHashObject, replaces
            // the value written a few lines above.
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "sideqty", 0));
            // The links to a source order default to 0 when the row has none.
            detail["ordercode"]= data.GetValue<int>("ordercode",0);
            detail["ordervchtype"]= data.GetValue<int>("ordervchtype",0);
            detail["orderdlycode"]= data.GetValue<int>("orderdlycode", 0);
            detail["goodsbatchid"] = data.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = data.GetValue<string>("ubarcode", string.Empty);

            // Detail-code fields are copied only for TraDevVersion 2. The pgdetaildata and
            // pgdetailstr entries are copied only when present, so absent keys are left untouched
            // on the detail.
            if (SysData.TraDevVersion == 2) //明细码
            {
                detail["pgdetail"] = FormatData.GetHashObject<string>(data, "pgdetail", string.Empty);
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholinqty", 0));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholqty", 0));
                detail["pgmancode"] = FormatData.GetHashObject<int>(data, "pgmancode", 0);
                if (data.ContainsKey("pgdetaildata"))
                    detail["pgdetaildata"] = data["pgdetaildata"];
                if (data.ContainsKey("pgdetailstr"))
                    detail["pgdetailstr"] = data["pgdetailstr"];
            }
            // Serial-number data is copied only for TraDevVersion 3, with sndetails carried over
            // only when the row has it.
            if (SysData.TraDevVersion == 3) //序列号
            {
                detail["snmancode"] = FormatData.GetHashObject<int>(data, "snmancode", 0);
                if (data.ContainsKey("sndetails"))
                    detail["sndetails"] = data["sndetails"];
            }
            detail["promovchcode"] = FormatData.GetHashObject<int>(data, "promovchcode", 0);

            detail["olddata"] = null;
            return detail;
        }
        #region   自动添加交货日期
        
        internal void DoJhChange(object sender, EventArgs e)
        {
            // Works on the grid's selected row; with no selection nothing changes.
            var rowData = Form.Grid.SelectedRowData;
            if (rowData == null) return;

            // Only an empty delivery date is filled from the header, so a date the user has
            // already entered is kept; ModifySelectedRowData pushes the change back into the grid.
            if (CustomString.Empty(rowData.GetValue<string>("jhdate", string.Empty)))
            {
                rowData["jhdate"] = VchModel.GatheringDate;
                Form.Grid.ModifySelectedRowData(rowData);
            }
        }

        #endregion
        /// <summary>
        /// Account records need no extra mapping here beyond clearing olddata, matching the header
        /// and detail rebuilders.
        /// </summary>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"] = null;
            return data;
        }

        public  override IList BillAccounts(IHashObject billData)
        {
            // Without OrderModiDly, no payment records are produced and null is returned instead
            // of a list.
            if (!GoodsBill.OrderModiDly ) //确定是要付款
            {
                return null;
            }
            var rebuilder = new RebuildVchData(Action);
            IList temparr = new List<IHashObject>();
            // Totals are negated for PURORDER and kept positive for other types.
            var npn = VchModel.VchType == VchType.PURORDER ? -1 : 1; //不同单据类型时的正负值

            //获取付款项目列表，然后根据列表类型生成付款记录
            bool multipay = false; //是否为多项付款
            var accountnum = 0;
            IList details = billData["accountdetails"] as IList;
            // A missing or non-list accountdetails entry is treated as an empty list, which always
            // leads to the single-payment branch.
            if (details == null)
            {
                details = new List<IHashObject>();
            }
            //先查出明细实际是否为多项付款，依据是否有2项以上的金额不为0
            foreach (IHashObject acct in details)
            {
                if (acct.GetValue<decimal>("total", 0) == 0)
                {
                    
                }
                else
                {
                    accountnum = accountnum + 1;
                    if (accountnum > 1)
                    {
                        multipay = true;
                        break;
                    }
                }
                
            }
            // In the multi-line case each non-zero detail becomes its own record with usedtype
            // "3". For example, a PURORDER with detail totals 0, 100 and 50 yields two records of
            // -100 and -50.
            if (multipay)
            {
                foreach (IHashObject acct in details) //循环列表
                {

                    if (acct.GetValue<decimal>("total", 0) == 0)
                    {
                        
                    }
                    else
                    {
                        var accountdata = new HashObject();
                        accountdata = rebuilder.RebuildAccounts(acct);
                        accountdata["usedtype"] = "3";
                        accountdata["total"] = npn*accountdata.GetValue<decimal>("total", 0);
                        temparr.Add(accountdata);
                    }
                    
                }
            }
            else
            {
                // The single-payment record is built only when Data has a non-empty atypeid and
                // GatherTotal is non-zero. It takes VchModel.AtypeID and the sign-adjusted
                // GatherTotal, so a PURORDER total of 200 becomes -200. If the condition fails, an
                // empty list is returned.
                if (!CustomString.Empty(Data.GetValue<string>("atypeid", string.Empty)) && VchModel.GatherTotal != 0)
                {
                    var accountdata = new HashObject();
                    accountdata = rebuilder.RebuildAccounts(accountdata);
                    accountdata["atypeid"] = VchModel.AtypeID;
                    accountdata["total"] = npn*VchModel.GatherTotal;
                    accountdata["usedtype"] = "2";
                    temparr.Add(accountdata); //可执行的付款项目列表
                }

            }

            return temparr;
        }
        public override void SaveDraftVchTypeDeal(IHashObject data)
        {
            // Nothing happens unless DoVchExpense has set the tag to "true".
            if (Convert.ToString(Form.VchExpense.Tag) != "true") return;

            // The new voucher is unsaved (vchcode 0) and links back through ordervchcode to the
            // saved order's vchcode, carrying over its unit, employee and number.
            var rdata = new HashObject
            {
                {
                    "vchtype",
                    VchModel.VchType == VchType.PURORDER ? 66 : 4
                },
                {"vchcode", 0},
                {"ordervchcode", data.GetValue<int>("vchcode", 0)},
                {"btypeid", data.GetValue<string>("btypeid", string.Empty)},
                {"etypeid", data.GetValue<string>("etypeid", string.Empty)},
                {"number", data.GetValue<string>("number", string.Empty)}
            };

            ShowBillHelper.ShowBill(rdata, BillOpenState.NEW, null);
            // Clearing the tag means one DoVchExpense call opens at most one linked voucher.
            Form.VchExpense.Tag = null;
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled,
                                                 XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);

            // The serial-number menu is offered only for types outside NoSNVchtypes under
            // TraDevVersion 3, and it is enabled only when IsEnableSnMenu approves the selected
            // row and isEnabled1 is true.
            if (
                VchTypeHelper.NoSNVchtypes(VchModel.VchType))
            {
                
            }
            else
            {
                if (CarpaClient.SysData.TraDevVersion == 3)
                {
                    menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true,
                                                  !CarpaClient.AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? false : isEnabled1));
                }
            }

            // SALEORDER users with read permission 795 always get the price-picking menu. Without
            // it, the menu is added only when SysConUserPrice is on and a row is selected. Other
            // types always get it.
            if (VchModel.VchType == VchType.SALEORDER)
            {
                if (CarpaClient.Common.LimitUtils.Limit(795,OperatorLimit.读取权限))
                {
                    // Price picking is enabled only while the focused column is "price" and the
                    // bill is not in EDIT state.
                    menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true,
                                                  grid.FocusedColumn.DataField == "price" && GoodsBillState.BillOpenState != BillOpenState.EDIT ? isEnabled1 : false));
                }
                else
                {
                    if (SysCon.SysConUserPrice && grid.SelectedRowData != null)
                    {
                        menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true,
                                                      grid.FocusedColumn.DataField == "price" && GoodsBillState.BillOpenState != BillOpenState.EDIT ? isEnabled1 : false));
                    }
                }
            }
            else
            {
                menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true,
                                                  grid.FocusedColumn.DataField == "price" && GoodsBillState.BillOpenState != BillOpenState.EDIT ? isEnabled1 : false));
            }
            // Saving is enabled in every open state except EDIT, which SetGoodsBillState makes
            // read-only.
            menus.Add(GridMenu.CreateMenu("保存数据", Shortcut.F12, true, GoodsBillState.BillOpenState != BillOpenState.EDIT));
            // The gift entry needs both isEnabled and isEnabled1 to be enabled.
            menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, isEnabled ? isEnabled1 : false));
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
            // SALEORDER shows the sales-price history entry, and every other type shows the
            // purchase-price history entry.
            if (VchModel.VchType == VchType.SALEORDER)
            {
                menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, false, isEnabled1));
            }
            else
            {
                menus.Add(GridMenu.CreateMenu("历史进价", Shortcut.None, false, isEnabled1));
            }
        }
    }
}

/*
 * Sets up and saves the stock bill page for warehouse in, out, opening-adjustment and transfer
 * vouchers. The voucher type decides most branches: the header title and which controls show, the
 * detail grid columns, and which warehouse fields are filled. Before editing, SetGoodsBillState
 * decides whether an opened bill can be edited, and loadDataAfted adjusts the page after a load, a
 * copy or an incoming detail list. On save, RebuildBillIndex fills the header record and
 * RebuildBillDetails fills each detail record from the grid row stored under "olddata". Both
 * methods null that key before returning.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using GraspControls.Tc;


namespace CarpaClient.Bill.StockBill
{
    /// <summary>
    /// Stock bill page built on the goods-bill page for the StockBillPageServiceProxy service.
    /// AdjectiveLogic supplies its bill logic.
    /// </summary>
    public class StockBillPage : GoodsPage<StockBillPageServiceProxy>
    {
        public override void Initialize()
        {
            // The base runs first. Then only the CopyNew and ModNoAudit open states turn on
            // isTcChangeCell, and other states leave it as the base set it.
            base.Initialize();
            if (GoodsBillState.BillOpenState == BillOpenState.CopyNew||GoodsBillState.BillOpenState == BillOpenState.ModNoAudit)
            {
                GoodsBill.isTcChangeCell = true;
            }
        }

        protected override void InitTitle()
        {
            // Both detail grids use the CtrlC add type.
            Form.Grid.addType = XWGrid.AddType.CtrlC;
            Form.Grid2.addType = XWGrid.AddType.CtrlC;
            // These defaults are set before the voucher-type switch, so each case only overrides
            // what differs. Ktype2 is the single visible warehouse, Ktype is hidden, and the type
            // selector and source-document picker are shown.
            Form.Ktype2.Label = "仓  　 库";
            Form.Ktype2.IsVisible = true;
            Form.Ktype.IsVisible = false;
            Form.LXtype.IsVisible = true;
            Form.SaleOrder.Text = "选原单据";
            Form.SaleOrder.IsVisible = true;
            // Voucher types not listed keep the defaults above and get no title here.
            switch (((IBillModel)VchModel).VchType)
            {
                case VchType.StockIn:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "仓库入库单";
                    Form.LXtype.Label = "入库类型";
                    break;
                case VchType.StockOut:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "仓库出库单";
                    Form.LXtype.Label = "出库类型";
                    break;
                // Opening adjustment has no in/out type and no source document, so both controls
                // are hidden.
                case VchType.SToNStock:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "期初调整单";
                    Form.LXtype.IsVisible = false;
                    Form.SaleOrder.IsVisible = false;
                    break;
                // A transfer shows both warehouse controls: Ktype2 is labelled as the sending
                // warehouse and Ktype as the receiving one. It has no in/out type.
                case VchType.StockModi:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "仓库调拨单";
                    Form.Ktype2.Label = "发货仓库";
                    Form.Ktype.Label = "收货仓库";
                    Form.Ktype.IsVisible = true;
                    Form.LXtype.IsVisible = false;   
                    break;
            }

            // The base title setup runs only after the voucher-specific labels and visibility are
            // in place.
            base.InitTitle();

            Form.ActiveControl = "Ktype2";

            //加载入出类型
            if (Form.LXtype.IsVisible)
            {
                // The in/out types come from ServerContext["LXtypeData"]. When the list has more
                // than two entries, the entry at index 2 becomes the default. For example, with
                // three entries the third is preselected; with two or fewer the selection is left
                // as is.
                Form.LXtype.DataSource = ServerContext["LXtypeData"] as System.Collections.IEnumerable;
                if ((ServerContext["LXtypeData"] as IList).Count > 2)
                {
                    Form.LXtype.SelectedIndex = 2;
                }
            }
        }

        public override void InitColumns()
        {
            base.InitColumns();

            // The columns follow the "vchtype" page parameter, which defaults to 0, and not
            // VchModel. A page opened without that parameter therefore takes the non-transfer
            // branch below.
            VchType vchtype = (VchType)PageParams.GetValue<int>("vchtype", 0);

            Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);

            // A transfer gets separate sending and receiving warehouse and location columns. The
            // non-transfer branch gets one set.
            if (vchtype == VchType.StockModi)//调拨显示仓库名
            {
                //调出仓库
                if (GridAddMutiKtype())
                {
                    // The sending-warehouse columns bind the ktypeid2 fields and set ColumnName to
                    // the same name. The "ktypeid2" column carries the per-row value that
                    // RebuildBillDetails reads when several warehouses are allowed.
                    var ktype_user = BillColumn.SelectKtypeColumnUserCode("发货仓库编号", "ktypeid2usercode");
                    ktype_user.ColumnName = "ktypeid2usercode";
                    Add(ktype_user, "Grid", false);
                    var ktype_name = BillColumn.SelectKtypeColumnName("发货仓库全名", "ktypeid2name");
                    ktype_name.ColumnName = "ktypeid2name";
                    Add(ktype_name, "Grid", false);
                    var ktypeid2 = BillColumn.TextColumn("发货仓库ID", "ktypeid2");
                    ktypeid2.ColumnName = "ktypeid2";
                    AddColCon(ktypeid2, "Grid");
                }
                //发货货位
                if (SysCon.UseStockLocation&&CheckMutiSLtype())
                {
                    var sltype_user = BillColumn.SelectSLtypeColumnUserCode("发货货位编号", "sl2usercode");
                    sltype_user.ColumnName = "sl2usercode";
                    Add(sltype_user, "Grid", false);
                    var sltype_name = BillColumn.SelectSLtypeColumnName("发货货位全名", "sl2fullname");
                    sltype_name.ColumnName = "sl2fullname";
                    Add(sltype_name, "Grid", false);
                    var sltypeid2 = BillColumn.TextColumn("发货货位ID", "sltypeid2");
                    sltypeid2.ColumnName = "sltypeid2";
                    Add(sltypeid2, "Grid", false);
                }
               
                //收货仓库
                if (GridAddMutiKtype())
                {
                    // The receiving warehouse binds kusercode/kfullname, the same fields the
                    // non-transfer warehouse columns use.
                    Add(BillColumn.SelectKtypeColumnUserCode("收货仓库编号", "kusercode"), "Grid", false);
                    Add(BillColumn.SelectKtypeColumnName("收货仓库全名", "kfullname"), "Grid", false);
                   
                }
                //收货货位
                if (SysCon.UseStockLocation&& CheckMutiSLtype())
                {
                    Add(BillColumn.SelectSLtypeColumnUserCode("收货货位编号", "slusercode"), "Grid", false);
                    Add(BillColumn.SelectSLtypeColumnName("收货货位全名", "slfullname"), "Grid", false);
                    // This column binds "sltypeid", the receiving-location ID that
                    // RebuildBillDetails copies into detail["sltypeid"].
                    var sltypeid2 = BillColumn.TextColumn("收货货位ID", "sltypeid");
                    sltypeid2.ColumnName = "sltypeid";
                    Add(sltypeid2, "Grid", false);
                }

               
                
            }
            else
            {
                // Non-transfer vouchers test CheckMutiKtype here, while the transfer branch tests
                // GridAddMutiKtype.
                if (CheckMutiKtype())
                {
                    Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid", false);
                    Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid", false);
                }
               
                if (SysCon.UseStockLocation&& CheckMutiSLtype())
                {
                    var sltypeid = BillColumn.TextColumn("收入货位ID", "sltypeid");
                    sltypeid.ColumnName = "sltypeid";
                    Add(sltypeid, "Grid", false);
                    Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode"), "Grid", false);
                    Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid", false);
                }
               
            }



            // The two kw columns are added only when SysData.TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
            }

            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);
          
            Column prodate = BillColumn.BillProdateColumn("生产日期", "prodate", true, true);
            Column usefulenddate = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true);
            Column blockno = BillColumn.BillBlocknoColumn("批号", "blockno", true, true);

            // The production-date, expiry and batch-number columns become editable only for
            // stock-in and opening-adjustment vouchers. Other types keep the read-only setting the
            // factory gave them. Editing any of the three runs DoProDateChange.
            if (vchtype == VchType.StockIn || vchtype == VchType.SToNStock)
            {
                prodate.IsReadOnly = false;
                usefulenddate.IsReadOnly = false;
                blockno.IsReadOnly = false;

                prodate.Change += DoProDateChange;
                usefulenddate.Change += DoProDateChange;
                blockno.Change += DoProDateChange;
            }
            Add(prodate, "Grid", false);
            Add(usefulenddate, "Grid", false);
            Add(blockno, "Grid", false);

            Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
            Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);


            Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
            Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);

            // Under TraDevVersion 3, voucher types that take serial-number input get the
            // serial-number quantity column. Every other case gets the plain quantity column.
            switch (SysData.TraDevVersion)
            {
                case 3:
                    if (VchTypeHelper.SNInPutVchtypes(vchtype))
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

            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);

          
          

            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);//商品条码


            // The second-unit column is shown only when IsDisUNIT2 allows it.
            if (IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
            }


            // These AddColCon columns carry per-row unit, rate, source-order links, batch,
            // red-reversal colour, line order and goods type. RebuildBillDetails reads several of
            // these fields back from "olddata".
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");

            AddColCon(BillColumn.BillOrderCodeColumn("定单号", "ordercode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderDlyCodeColumn("定单DLYORDER", "orderdlycode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false, true), "Grid");
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
            AddColCon(BillColumn.BillOrderColumn("单据BillOrder", "billorder", false, true), "Grid");
            // Column limits are applied after every column has been added, so all of them are
            // covered.
            SetColumnLimit();

        }

        /// <summary>
        /// Clears the row's goodsbatchid whenever its production date, expiry or batch number is
        /// edited. The row then no longer carries the old batch ID, and RebuildBillDetails sends
        /// the empty value. A row that is not a HashObject, or that is empty, is ignored.
        /// </summary>
        internal void DoProDateChange(object sender, ColumnChangeEventArgs e)
        {
            HashObject row = e.RowData as HashObject;
            if (row == null || row.Count == 0) return;
            row["goodsbatchid"] = string.Empty;
        }



        /// <summary>
        /// 显示单据头区控件
        /// </summary>
        public override void SetBillControlVisible()
        {
            // The base sets visibility first, and then the party, money, card, account and similar
            // controls are hidden because stock bills do not use them.
            base.SetBillControlVisible();
            Form.Btype.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            Form.GatherDate.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.Mtype.IsVisible = false;
            Form.AccountDetail.IsVisible = false;

            // Only the opening-adjustment voucher also hides the goods-merge control.
            if (((IBillModel)VchModel).VchType == VchType.SToNStock)
            {
                Form.PtypeMerger.IsVisible = false;
            }
        }
        /// <summary>
        /// 打开单据
        /// </summary>
        public override void SetGoodsBillState()
        {
            // Each call gives the bill a new Guid, whatever the open state.
            GoodsBillState.Guid = Guid.NewGuid();

            switch (GoodsBillState.BillOpenState)
            {
                case BillOpenState.New:
                case BillOpenState.ModNoAudit:
                    // New and ModNoAudit bills are editable only if the operator holds the NEW
                    // right for this voucher type; otherwise they open read-only. ModCheck is
                    // always read-only. Any other open state leaves the current state and flag as
                    // they were.
                    if (LimitUtils.Limit((int)((IBillModel)VchModel).VchType, OperatorLimit.NEW, 0))
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.New;
                        GoodsBillState.BillReadOnlyFlag = false;
                    }
                    else
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.ReadOnly;
                        GoodsBillState.BillReadOnlyFlag = true;
                    }
                    break;
                case BillOpenState.ModCheck:
                    GoodsBillState.BillCurrentState = BillCurrentState.ReadOnly;
                    GoodsBillState.BillReadOnlyFlag = true;
                    break;
                default:
                    break;
            }
        }




        protected override void LoadBillDataBase()
        {
            // Loading is left entirely to the base page.
            base.LoadBillDataBase();
        }

        public override void loadDataAfted()
        {
            base.loadDataAfted();

            // For an unsaved bill (VchCode 0), the index-2 in/out type default is applied again
            // after loading, in case the load replaced it. This uses the same
            // more-than-two-entries rule as InitTitle.
            if (VchModel.VchCode == 0 && Form.LXtype.IsVisible && ((ServerContext["LXtypeData"]) as IList).Count > 2)
            {
                Form.LXtype.SelectedIndex = 2;
            }
            // For a copy, the bill is reset to an unsaved New bill. It gets a server-issued number
            // when auto-numbering is on, or an empty number otherwise. The model is then rebound
            // to the page data. The "iscopy" flag is cleared so that a later load does not copy
            // again.
            if (PageParams.GetValue<bool>("iscopy", false))
            {
                Form.VchCode.Value = 0;
                GoodsBill.isCopyPhysical = true;
                GoodsBillState.BillOpenState = BillOpenState.New;
                Form.BillNumber.Value = SysCon.BillAutoNumber ? SelfService.GetBillNumber((int)((IBillModel)VchModel).VchType, "", AppUtilsClient.MacAddress) : string.Empty;
                VchModel.BindData(this.Data);
                PageParams["iscopy"] = false;
                Form.NextBill.IsVisible = true;
                Form.ForwardBill.IsVisible = true;
            }

            // A non-empty "details" list passed in the page parameters becomes the grid content.
            // The summary and in/out type (index 1) are then set for a difference adjustment.
            if (PageParams.GetValue<IHashObjectList>("details", new HashObjectList()).Count > 0)
            {
                Form.Grid.DataSource = PageParams.GetValue<IHashObjectList>("details", new HashObjectList());
                Form.Summary.Text = "差异调整数量";
                Form.LXtype.SelectedIndex = 1;//差异调整
            }

            // Removing "details" after use stops a later load from filling the grid with the same
            // rows again.
            if (PageParams.ContainsKey("details")) PageParams.Remove("details");
        }
        /// <summary>
        /// 重写,处理grid右击菜单
        /// </summary>
        /// <param name="menus"></param>
        /// <param name="isEnabled1">grid是否可编辑</param>
        /// <param name="isEnabled">订单状态可编辑</param>
        /// <param name="grid"></param>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            // The stock items are appended after the base menu entries.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // The serial-number item exists only under TraDevVersion 3 and for voucher types
            // outside the no-serial-number list. It is enabled only when the selected row allows
            // serial numbers and the grid is editable.
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(((IBillModel)VchModel).VchType))
            {
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? isEnabled1 : false));
            }
            // Direct posting (F12) is disabled only for bills opened in the ModCheck state.
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, GoodsBillState.BillOpenState == BillOpenState.ModCheck ? false : true));
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("实物仓库分布", Shortcut.F6, false, isEnabled1));
        }



        /// <summary>
        /// The selector column shows stock quantity for every voucher type except opening
        /// adjustment, which shows the current stock instead.
        /// </summary>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            if (((IBillModel)VchModel).VchType != VchType.SToNStock)
            {
                column.Mode.Units.Add(SelectorUnit.StockQTY);//库存量
            }
            else
            {
                column.Mode.Units.Add(SelectorUnit.StockIndex);//当前库存
            }
        }

        /// <summary>
        /// 设置单据主表projectid值
        /// </summary>
        /// <returns></returns>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // Fills the header record for saving from the model and header controls, and
            // overwrites the fields the server reads.
            IHashObject olddata = data.GetValue<IHashObject>("olddata");
            data["vchcode"] = VchModel.VchCode;//外部传进来的值
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = ((IBillModel)VchModel).VchType;
            // in/out type is empty whenever the selector is hidden, which is the case for opening
            // adjustment and transfer.
            data["inouttype"] = Form.LXtype.IsVisible ? FormatData.ObjToString(Form.LXtype.Value) : string.Empty;
            data["etypeid"] = VchModel.EtypeID;
            // For a transfer, ktypeid takes VchModel.KtypeID and ktypeid2 takes the Ktype2
            // control, which InitTitle labels as the sending warehouse. Other types store Ktype2
            // as ktypeid and leave ktypeid2 empty.
            data["ktypeid"] = ((IBillModel)VchModel).VchType == VchType.StockModi ? VchModel.KtypeID : Form.Ktype2.Value;
            data["ktypeid2"] = ((IBillModel)VchModel).VchType == VchType.StockModi ? Form.Ktype2.Value : string.Empty;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = SysData.Period;
            // A new bill records the current user as the input operator; otherwise the stored
            // InputNo is kept. The current user replaces it when a saved bill that is not draft 3
            // is saved for checking and ModInputNo is on.
            string tmp = GoodsBillState.BillOpenState == BillOpenState.New ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.Check)
            {
                tmp = UserInfo.UserID;
            }
            data["inputno"] = tmp;
            AuditFinishValidate FinishValidate = new AuditFinishValidate(this.GoodsBill);
            // Multi-level audit checks audit levels 2 through inputn and appends "P" plus the
            // level number for each one that passes. For example, with inputn 3, level 2 passing
            // and level 3 failing, the flag is "P2" and HightAudit is 0. HightAudit is 1 only when
            // every level passes.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string flag = "";
                bool isHightAudited = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (FinishValidate.GetCheckResult(VchModel, i, "asc"))
                    {
                        flag += "P" + i;
                    }
                    else
                    {
                        isHightAudited = false;
                    }
                }
                Form.HightAuditFlag.Value = flag;
                data["inputno1"] = flag;
                Form.HightAudit.Value = (isHightAudited == true) ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }

            data["draft"] = 0;
            data["projectid"] = VchModel.DtypeID;
            data["selectvchtype"] = Form.SelectVchType.Value;
            data["selectnumer"] = Form.SelectNumber.Value;
            // A zero year period on the model falls back to the system year period.
            data["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            data["macaddress"] = AppUtilsClient.MacAddress;

            // The header quantity is the summary value of the grid's qty column, formatted as a
            // quantity.
            data["qty"] = FormatData.FormatQty(Form.Grid.Columns[this.VchColConGetFeild("qty")].SummaryValue);
            data["hightauditstatus"] = Form.HightAudit.Value;

            // The source row is dropped so it is not saved with the header.
            data["olddata"] = null;
            return data;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base builds the detail first, and the stock-specific fields below overwrite it.
            // All of them are read from the grid row kept under "olddata".
            detail = base.RebuildBillDetails(detail);

            IHashObject olddata = detail.GetValue<IHashObject>("olddata");
            detail["vchcode"] = VchModel.VchCode;
            detail["ptypeid"] = olddata.GetValue<string>("ptypeid", string.Empty);
            detail["etypeid"] = VchModel.EtypeID;
            // A row's own warehouse is used when multiple warehouses are allowed and the row has
            // one. Otherwise the header warehouse is used: VchModel.KtypeID for a transfer, Ktype2
            // for other types.
            detail["ktypeid"] = CheckMutiKtype() && !olddata.GetValue<string>("ktypeid", string.Empty).Empty() ? olddata["ktypeid"] : ((IBillModel)VchModel).VchType == VchType.StockModi ? VchModel.KtypeID : Form.Ktype2.Value;
            // ktypeid2 is filled only for transfers, from the row when allowed and present, else
            // from the Ktype2 control.
            detail["ktypeid2"] = ((IBillModel)VchModel).VchType == VchType.StockModi ? (CheckMutiKtype() && !olddata.GetValue<string>("ktypeid2", string.Empty).Empty() ? olddata["ktypeid2"] : Form.Ktype2.Value) : string.Empty;
            detail["kwtypeid"] = olddata.GetValue<string>("kwtypeid", string.Empty);
            // qty is the base quantity worked out by CalcBaseQty from the entered quantity and the
            // unit rate. assqty keeps the entered quantity itself.
            detail["qty"] = CalcRunner.CalcBaseQty(olddata.GetValue<decimal>("qty", 0), olddata.GetValue<decimal>("urate", 0));
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "sideqty", 0));
            detail["assqty"] = FormatData.FormatQty(olddata.GetValue<decimal>("qty", 0));
            detail["prodate"] = FormatData.StringToDate(olddata.GetValue<string>("prodate", string.Empty), "");
            detail["usefulenddate"] = olddata.GetValue<string>("usefulenddate", string.Empty);
            detail["blockno"] = olddata.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = olddata.GetValue<string>("goodsno", string.Empty);
            detail["comment"] = olddata.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 1;
            detail["period"] = SysData.Period;
            detail["unitrate"] = olddata.GetValue<decimal>("urate", 0);
            detail["vchtype"] = ((IBillModel)VchModel).VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(olddata.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = olddata.GetValue<int>("unit", 0);
            detail["ordercode"] = olddata.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = olddata.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = olddata.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = olddata.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = olddata.GetValue<string>("ubarcode", string.Empty);
            // pstatus is 1 only when the voucher type is in the largess list and the row's pstutas
            // text equals the gift label; otherwise it is 0.
            detail["pstatus"] = (VchTypeHelper.LargessVchtypes(((IBillModel)VchModel).VchType) && (olddata.GetValue<string>("pstutas", string.Empty) == "赠品")) ? 1 : 0;
            detail["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            
            detail["sltypeid"] = olddata.GetValue<string>("sltypeid", string.Empty);
            // The sending location is kept only for transfers; other types send an empty
            // sltypeid2.
            detail["sltypeid2"] = ((IBillModel)VchModel).VchType == VchType.StockModi ? olddata.GetValue<string>("sltypeid2", string.Empty) : string.Empty;
            // The line order is taken from the row's billorder field.
            detail["dlyorder"] = olddata.GetValue<decimal>("billorder", 0);

            // Serial-number data goes with the row only under TraDevVersion 3, and sndetails only
            // when the row has it.
            if (SysData.TraDevVersion == 3)
            {
                detail["snmancode"] = FormatData.GetHashObject<int>(olddata, "snmancode", 0);
                if (olddata.ContainsKey("sndetails"))
                {
                    detail["sndetails"] = olddata["sndetails"];
                }
            }

            // The source row is dropped so it is not saved with the detail.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Each read creates a new StockBill with a new StockBillModel, so callers do not share one
        /// instance.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get
            {
                return new StockBill(this, new StockBillModel());
            }
        }
    }
}

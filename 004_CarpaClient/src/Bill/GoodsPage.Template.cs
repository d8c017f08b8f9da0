/*
 * Sets up a goods bill page when it opens and configures the selector modes for its header fields
 * and grid columns. Initialize first binds the model data when the bill has not been set up yet,
 * sets the page state and loads data. It then takes one of two paths: a first pass that creates
 * the hot-key and bill runners, binds control events and builds display headers, or a re-entry
 * pass that reapplies grid templates, restores form data and reads flags from
 * ServerContext["_bill"]. Both paths then call InitSelectorModel, which clones named modes from
 * GraspSelectorManager and assigns them to form fields and grid code/name column pairs, adding or
 * removing units per bill type. GoodsBillState.PtypeMode is shared state: InitSelectorPModel
 * creates it and TcSelectorModelGripPtype extends it, so the call order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Custom;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using GraspControls;
using GraspControls.Tc;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;


namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        /// <summary>
        /// Typed views over the shared GoodsBill; each cast throws InvalidCastException if the bill
        /// holds a form, action or service of another type.
        /// </summary>
        protected GoodsBasePageForm Form {
            get { return (GoodsBasePageForm)base.GoodsBill.Form; }
        }

        protected GoodsBasePageAction Action {
            get { return (GoodsBasePageAction)base.GoodsBill.Action; }
        }

        /// <summary>
        /// Service
        /// </summary>
        protected GoodsBasePageServiceProxy Service {
            get { return (GoodsBasePageServiceProxy)(base.GoodsBill.Action).Service; }
        }

        /// <summary>
        /// 界面状态
        /// </summary>
        protected GoodsBillState GoodsBillState { get { return (base.GoodsBill.Action).GoodsBillState; } }

        /// <summary>
        /// 市场单据服务接口
        /// </summary>
        protected BillWebServiceProxy BillService { get { return base.GoodsBill.BillWebService; } }

        /// <summary>
        /// 单据列字段
        /// </summary>
        protected BillColumns BillColumn { get; set; }

        /// <summary>
        /// 热键
        /// </summary>
        internal HotKeyRunner HotKey { get; set; }

        /// <summary>
        /// 热键业务逻辑
        /// </summary>
        internal GoodsBillRunner GoodsBillRunner { get; set; }

        /// <summary>
        /// 费用进入表格
        /// </summary>
        internal bool IsFeeEdit { get; set; }

        /// <summary>
        /// 高审数据
        /// </summary>
        internal IHashObject HightAuditData { get; set; }

        /// <summary>
        /// lastUnit
        /// </summary>
        public IList lastUnit;

        /// <summary>
        /// Set when the receipt account text equals the multi-account entry; at the end of
        /// Initialize it disables GatherTotal, Money and Atype.
        /// </summary>
        bool bMulti;
        /// <summary>
        /// Fee-side counterpart of bMulti, driven by FeeAccount; at the end of Initialize it
        /// disables FeePayTotal and FeeAccount.
        /// </summary>
        bool bFeeMulti;
        bool isViewCodeBill;
        bool isAddAllColumn;

        public IBillClientModel VchModel {
            get { return base.GoodsBill.BillModel; }
        }

        public string OldGatheringDate { get; set; }
        #region Status 虚方法

        /// <summary>
        /// 初始化，重写方法
        /// </summary>
        public override void Initialize() {
            // Base initialization runs first, so Data, ServerContext and GoodsBill are available
            // to every step below.
            base.Initialize();

            //没有初始化数据
            if (!base.GoodsBill.isInitialized) {
                // Model binding happens only on the first pass; re-entry keeps the model's current
                // contents instead of rebinding from Data.
                VchModel.BindData(Data);
            }

            // 设定界面状态
            SetGoodsBillState();

            // 界面设定
            SetControlsReadOnly(false);

            // InitData runs on both paths, before the branch on isInitialized.
            InitData();

            if (!base.GoodsBill.isInitialized) {
                // A system BalanceMode of 1 always wins; otherwise the bill's own mode is used,
                // with -1 falling back to the system mode. Example: system 0 and bill -1 gives 0;
                // system 0 and bill 2 gives 2; system 1 and bill 2 gives 1.
                if (SysData.BalanceMode == 1)
                    base.GoodsBill.initBalance = SysData.BalanceMode;
                else
                    base.GoodsBill.initBalance = VchModel.BillBalanceMode == -1 ? SysData.BalanceMode : VchModel.BillBalanceMode;
                // Runners and control events are set up only on the first pass; the re-entry
                // branch does not call BindControlEvents.
                HotKey = new HotKeyRunner(this);
                GoodsBillRunner = new GoodsBillRunner(Form);
                BindControlEvents();
                bMulti = Form.Atype.Text == "现金银行多账户";
                bFeeMulti = Form.FeeAccount.Text == "现金银行多账户";
                // Custom display headers are fetched from the service for every bill type except
                // the four expense and supplier-settlement types listed here.
                if (VchModel.VchType != VchType.费用报销单 && VchModel.VchType != VchType.费用申请单
                    && VchModel.VchType != VchType.供应商退货结算单 && VchModel.VchType != VchType.供应商返利结算单) {
                    IList list = Service.GetDisplayCustomList((int)VchModel.VchType);
                    CustomHelper.SetDisplayHeader(list, (int)VchModel.VchType, Form, Data);
                }
            }
            else {
                // On re-entry only bMulti is recomputed from the text; bFeeMulti keeps its earlier
                // value unless the stored bill's fee flag sets it below.
                bMulti = Form.Atype.Text == "现金银行多账户";

                // Templates are reapplied before FormData is restored; Grid2 is only refreshed
                // when it is visible.
                Form.Grid.OnApplyTemplate();
                if (Form.Grid2.IsVisible)
                    Form.Grid2.OnApplyTemplate();
                Form.DataSource = base.GoodsBill.FormData;

                // For any opened bill state other than NULL_VALUE, the comment, check-over flag
                // and the two multi-account flags are taken from the "_bill" entry in
                // ServerContext. A true gather or fee flag forces the multi-account text and sets
                // the matching field.
                if (GoodsBillState.BillOpenState != BillOpenState.NULL_VALUE) {
                    IHashObject vch = ServerContext["_bill"] as IHashObject;
                    Form.Mtype.Text = vch.GetValue("comment", string.Empty);
                    Form.CheckOver.IsChecked = vch.GetValue("checkover", false);
                    if (vch.GetValue("gather", false)) {
                        Form.Atype.Text = "现金银行多账户";
                        bMulti = true;
                    }
                    if (vch.GetValue("fee", false)) {
                        Form.FeeAccount.Text = "现金银行多账户";
                        bFeeMulti = true;
                    }
                }

                // Account info is reloaded only for new or stateless bills, so an opened existing
                // bill keeps the accounts restored above.
                if (GoodsBillState.BillOpenState == BillOpenState.NULL_VALUE || GoodsBillState.BillOpenState == BillOpenState.ADD)
                    LoadBillAtypeInfo();

                loadDataAfted();
                RebuildDisplayHeader();
            }

            // Selectors are configured after data and state are set, because several of them
            // depend on VchModel.VchType and the grid columns that exist at that point.
            InitSelectorModel();

            // 界面展现
            SetBillControlVisible();

            //单据审核
            BillAudit();

            // 标识为己初始化数据
            base.GoodsBill.isInitialized = true;
            // These per-open flags are cleared on every Initialize, whichever path ran.
            base.GoodsBill.isDateChecked = false;
            base.GoodsBill.IsSelectBillType = false;

            // Chained assignment: all three controls get the same value, so all are disabled when
            // multi-account mode is on.
            Form.GatherTotal.IsEnabled = Form.Money.IsEnabled = Form.Atype.IsEnabled = !bMulti;
            Form.FeePayTotal.IsEnabled = Form.FeeAccount.IsEnabled = !bFeeMulti;
            Form.IsKeyPressed.Value = false;
            IsFeeEdit = false;

            // After this step HightAuditData is never null; a missing server result becomes an
            // empty HashObject.
            HightAuditData = Service.GetHightAuditData((int)VchModel.VchType);
            if (HightAuditData == null)
                HightAuditData = new HashObject();

            // The QR code is shown only for READ or ADD; other states leave its visibility
            // unchanged rather than hiding it.
            if (GoodsBillState.BillOpenState == BillOpenState.READ || GoodsBillState.BillOpenState == BillOpenState.ADD)
                Form.QRCode.IsVisible = true;

            // Without the formula-adjustment function right, expression entry is turned off in
            // both grids.
            if (!LimitUtils.Limit((int)OperateLimitCode.进销存公式调整, OperatorLimit.功能, 0)) {
                Form.Grid.AllowExpression = false;
                Form.Grid2.AllowExpression = false;
            }

        }
        #endregion
        #region 选择器模式

        /// <summary>
        /// 初始化选择器
        /// </summary>
        protected virtual void InitSelectorModel() {
            // Order matters: InitSelectorPModel creates GoodsBillState.PtypeMode, and
            // TcSelectorModelGripPtype, called last, adds units to that same mode and copies it
            // into the columns.
            InitSelectorBaseAllModel();
            InitSelectorPModel();
            InitSelectorKModel();
            InitSelectorAModel();
            InitSelectorKWModel();
            TcSelectorModelGripPtype();
        }

        /// <summary>
        /// 初始化字选择器,商品目录
        /// </summary>
        protected virtual void InitSelectorPModel() {
            // The gating column depends on bill type: the production output and raw-material input
            // bills need "isusercode", all other types need "ptypeid". Without it the method
            // returns and PtypeMode is not rebuilt.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.商品产出单, VchType.原料投入单)) {
                if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "isusercode"))
                    return;
            }
            else if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "ptypeid"))
                return;

            // Cloned so later unit and parameter changes stay on this page rather than on the
            // selector registered in the manager.
            GoodsBillState.PtypeMode = GraspSelectorManager.FindSelector("ptype", "vchgridptype").Clone();

            // Warehouse and unit filters start empty on every initialization.
            GoodsBillState.PtypeMode.KtypeId = string.Empty; // 初始重置为空
            GoodsBillState.PtypeMode.BtypeId = string.Empty;

            // 商品编号、商品名称列
            GraspXWSelectorColumn pcodeColumn = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn pnameColumn = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;


            // The barcode column gets its own clone and its own mentype parameter, under the same
            // bill-type and MenType condition used for PtypeMode below.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "bcode")) {
                GraspXWSelectorColumn bcodeColumn = Form.Grid.Columns["bcode"] as GraspXWSelectorColumn;
                bcodeColumn.Mode = GoodsBillState.PtypeMode.Clone();
                if (VchTypeHelper.BuyInStockVchtypes(VchModel.VchType) && SysData.MenType == 1) {
                    bcodeColumn.Mode.Param["mentype"] = 1;
                }
            }

            // The mentype parameter is set only for buy-in stock bill types when SysData.MenType
            // is 1; otherwise Param keeps what the clone carried.
            if (VchTypeHelper.BuyInStockVchtypes(VchModel.VchType) && SysData.MenType == 1) {
                GoodsBillState.PtypeMode.Param["mentype"] = 1;
            }

            // Chained assignment gives both columns the same cloned instance, so a later change to
            // one column's Mode also shows in the other.
            if (pcodeColumn != null && pnameColumn != null)
                pcodeColumn.Mode = pnameColumn.Mode = GoodsBillState.PtypeMode.Clone();
        }

        /// <summary>
        /// 初始化选择器,仓库
        /// </summary>
        protected virtual void InitSelectorKModel() {
            // Storage-location selectors are set up whenever the system uses locations, before the
            // BillType check, so they apply to every bill type.
            if (SysCon.UseStockLocation) {
                InitSelectorSLModel();
            }

            // Warehouse column selectors are configured only when BillType is 0.
            if (base.GoodsBill.BillType != 0) return;

            InitSelectorK1Model();
            InitSelectorK2Model();
        }

        /// <summary>
        /// 初始化选择器,第一个仓库
        /// </summary>
        protected virtual void InitSelectorK1Model() {
            // Grid one qualifies through a ktypeid column or a special kfullname field. Franchise
            // and raw-material units are added according to bill type, and the code and name
            // columns then share one clone.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "ktypeid") || IsDisSpecialDataField("kfullname")) {
                SelectorMode gridKtypeColMod = GraspSelectorManager.FindSelector("ktype", "vchgridktype").Clone();
                if (VchTypeHelper.GoodsVchtypes(VchModel.VchType)) gridKtypeColMod.Units.Add(SelectorUnit.加盟虚仓);
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.生产领料单, VchType.生产退料单))
                    gridKtypeColMod.Units.Add(SelectorUnit.原料);
                GraspXWSelectorColumn gridKtypeCodeColumn = Form.Grid.FindColumn("kusercode") as GraspXWSelectorColumn;
                GraspXWSelectorColumn gridKtypeColumn = Form.Grid.FindColumn("kfullname") as GraspXWSelectorColumn;
                if (gridKtypeCodeColumn != null && gridKtypeColumn != null)
                    gridKtypeCodeColumn.Mode = gridKtypeColumn.Mode = gridKtypeColMod.Clone();
            }
            // Grid2 repeats the same setup from a fresh selector, so its mode is independent of
            // grid one.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "ktypeid")) {
                SelectorMode gridKtype2ColMod = GraspSelectorManager.FindSelector("ktype", "vchgridktype").Clone();
                if (VchTypeHelper.GoodsVchtypes(VchModel.VchType)) gridKtype2ColMod.Units.Add(SelectorUnit.加盟虚仓);
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.生产领料单, VchType.生产退料单))
                    gridKtype2ColMod.Units.Add(SelectorUnit.原料);
                GraspXWSelectorColumn grid2KtypeCodeColumn = Form.Grid2.FindColumn("kusercode") as GraspXWSelectorColumn;
                GraspXWSelectorColumn grid2KtypeColumn = Form.Grid2.FindColumn("kfullname") as GraspXWSelectorColumn;
                if (grid2KtypeCodeColumn != null && grid2KtypeColumn != null)
                    grid2KtypeCodeColumn.Mode = grid2KtypeColumn.Mode = gridKtype2ColMod.Clone();
            }
        }

        /// <summary>
        /// 初始化选择器,第二个仓库（调拨用）
        /// </summary>
        protected virtual void InitSelectorK2Model() {
            // The second-warehouse setup needs both the code and name columns; if either is
            // missing the method returns before changing anything.
            if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "ktypeid2usercode")) return;
            SelectorMode gridKtype2ColMod = GraspSelectorManager.FindSelector("ktype", "vchgridktype").Clone();
            if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "ktypeid2name")) return;
            if (VchTypeHelper.GoodsVchtypes(VchModel.VchType)) gridKtype2ColMod.Units.Add(SelectorUnit.加盟虚仓);
            GraspXWSelectorColumn grid2KtypeCodeColumn = Form.Grid.FindColumn("ktypeid2usercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn grid2KtypeColumn = Form.Grid.FindColumn("ktypeid2name") as GraspXWSelectorColumn;
            if (grid2KtypeCodeColumn != null && grid2KtypeColumn != null)
                grid2KtypeCodeColumn.Mode = grid2KtypeColumn.Mode = gridKtype2ColMod.Clone();
        }

        /// <summary>
        /// 初始化选择器,商品明细库位
        /// </summary>
        protected virtual void InitSelectorSLModel() {
            // The system unit is removed once, and each location column then gets its own clone,
            // so these columns never share a mode instance.
            SelectorMode gridSlColMode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            gridSlColMode.Units.Remove(SelectorUnit.系统);
            GraspXWSelectorColumn slUserCodeColumn = Form.Grid.FindColumn("slusercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn slFullNameColumn = Form.Grid.FindColumn("slfullname") as GraspXWSelectorColumn;

            if (slUserCodeColumn != null)
                slUserCodeColumn.Mode = gridSlColMode.Clone();
            if (slFullNameColumn != null)
                slFullNameColumn.Mode = gridSlColMode.Clone();

            GraspXWSelectorColumn sl2UserCodeColumn = Form.Grid2.FindColumn("slusercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn sl2FullNameColumn = Form.Grid2.FindColumn("slfullname") as GraspXWSelectorColumn;
            if (sl2UserCodeColumn != null)
                sl2UserCodeColumn.Mode = gridSlColMode.Clone();
            if (sl2FullNameColumn != null)
                sl2FullNameColumn.Mode = gridSlColMode.Clone();

            //调拨
            GraspXWSelectorColumn sltypeidcodeColumn = Form.Grid.FindColumn("sl2usercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn sltypeidnameColumn = Form.Grid.FindColumn("sl2fullname") as GraspXWSelectorColumn;

            if (sltypeidcodeColumn != null)
                sltypeidcodeColumn.Mode = gridSlColMode.Clone();
            if (sltypeidnameColumn != null)
                sltypeidnameColumn.Mode = gridSlColMode.Clone();
        }

        /// <summary>
        /// 初始化选择器,通用公共模式
        /// </summary>
        protected virtual void InitSelectorBaseAllModel() {
            SelectorMode selectorMode = null;

            // Each header field gets a separate clone. Units added after an assignment, such as
            // the raw-material unit below, change only that field's Mode.
            selectorMode = GraspSelectorManager.FindSelector("ktype", "vchktype").Clone();
            Form.Ktype.Mode = selectorMode.Clone();

            selectorMode = GraspSelectorManager.FindSelector("zctype", "vchzctype").Clone();
            Form.Zctype.Mode = selectorMode.Clone();
            Form.Zctype.Mode.Units.Add(SelectorUnit.服务仓);

            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.生产领料单, VchType.生产退料单)) {
                Form.Ktype.Mode.Units.Add(SelectorUnit.原料);
            }

            // Ktype2 starts from a fresh selector, so the raw-material unit added to Ktype does
            // not carry over; price-adjustment bills add the system unit instead.
            selectorMode = GraspSelectorManager.FindSelector("ktype", "vchktype").Clone();
            if (VchModel.VchType == VchType.调价单) {
                selectorMode.Units.Add(SelectorUnit.系统);
            }
            Form.Ktype2.Mode = selectorMode.Clone();

            // Btype allows the system unit, but the two supplier settlement bills remove two units
            // from Btype's own clone. GatherBtype, built next, is not affected.
            selectorMode = GraspSelectorManager.FindSelector("btype", "vchbtype").Clone();
            selectorMode.Units.Add(SelectorUnit.系统);
            Form.Btype.Mode = selectorMode.Clone();
            if (VchModel.VchType == VchType.供应商退货结算单 || VchModel.VchType == VchType.供应商返利结算单) {
                Form.Btype.Mode.Units.Remove(SelectorUnit.加盟虚仓);
                Form.Btype.Mode.Units.Remove(SelectorUnit.本部门或往来单位);
            }

            selectorMode = GraspSelectorManager.FindSelector("btype", "vchbtype").Clone();
            selectorMode.Units.Add(SelectorUnit.系统);
            Form.GatherBtype.Mode = selectorMode.Clone();

            selectorMode = GraspSelectorManager.FindSelector("btype", "vchbtype").Clone();
            Form.FeeBtype.Mode = selectorMode.Clone();

            selectorMode = GraspSelectorManager.FindSelector("etype", "vchetype").Clone();
            Form.Etype.Mode = selectorMode.Clone();
            if (VchModel.VchType == VchType.供应商退货结算单 || VchModel.VchType == VchType.供应商返利结算单) {
                Form.Etype.Mode.Units.Remove(SelectorUnit.本部门或往来单位);
            }

            selectorMode = GraspSelectorManager.FindSelector("dtype", "vchdtype").Clone();
            Form.Dtype.Mode = selectorMode.Clone();

            selectorMode = GraspSelectorManager.FindSelector("mtype", "vchmtype").Clone();
            selectorMode.Units.Add(SelectorUnit.系统);
            Form.Mtype.Mode = selectorMode.Clone();
            if (VchModel.VchType == VchType.供应商退货结算单 || VchModel.VchType == VchType.供应商返利结算单) {
                Form.Mtype.Mode.Units.Remove(SelectorUnit.本部门或往来单位);
            }

            selectorMode = GraspSelectorManager.FindSelector("atype", "vchatype").Clone();
            Form.LendAtype.Mode = selectorMode.Clone();

            selectorMode = GraspSelectorManager.FindSelector("ztype", "vchztype").Clone();
            Form.Ztype.Mode = selectorMode.Clone();

            //账户
            selectorMode = GraspSelectorManager.FindSelector("atype", "vchatype").Clone();
            Form.Atype.Mode = selectorMode.Clone();

            //账户
            selectorMode = GraspSelectorManager.FindSelector("atype", "vchatype").Clone();
            Form.FeeAtype.Mode = selectorMode.Clone();

            //账户
            selectorMode = GraspSelectorManager.FindSelector("atype", "vchatype").Clone();
            Form.FeeAccount.Mode = selectorMode.Clone();
        }

        /// <summary>
        /// 初始化账户
        /// </summary>
        protected virtual void InitSelectorAModel() {
            // The grid account columns drop the adjustment unit and share one clone, and only when
            // grid one has an atypeid column.
            if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "atypeid")) return;
            SelectorMode gridAtypeColMode = GraspSelectorManager.FindSelector("atype", "vchgridatype").Clone();
            gridAtypeColMode.Units.Remove(SelectorUnit.调整);

            GraspXWSelectorColumn gridAtypeCodeColumn = Form.Grid.FindColumn("ausercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn gridAtypeColumn = Form.Grid.FindColumn("afullname") as GraspXWSelectorColumn;
            if (gridAtypeCodeColumn != null && gridAtypeColumn != null)
                gridAtypeCodeColumn.Mode = gridAtypeColumn.Mode = gridAtypeColMode.Clone();
        }

        /// <summary>
        /// 初始化选择器,会计科目
        /// </summary>
        protected virtual void InitSelectorKWModel() {
            // Each grid that has a kwtypeid column gets its own mode with the adjustment and
            // system units added.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwtypeid")) {
                SelectorMode gridKwtypeColMode = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
                gridKwtypeColMode.Units.Add(SelectorUnit.调整);
                gridKwtypeColMode.Units.Add(SelectorUnit.系统);
                GraspXWSelectorColumn gridKwtypeCodeColumn = Form.Grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
                GraspXWSelectorColumn gridKwtypeColumn = Form.Grid.FindColumn("kwfullname") as GraspXWSelectorColumn;
                if (gridKwtypeCodeColumn != null && gridKwtypeColumn != null)
                    gridKwtypeCodeColumn.Mode = gridKwtypeColumn.Mode = gridKwtypeColMode.Clone();
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "kwtypeid")) {
                SelectorMode gridKwtypeColMode = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
                gridKwtypeColMode.Units.Add(SelectorUnit.调整);
                gridKwtypeColMode.Units.Add(SelectorUnit.系统);
                GraspXWSelectorColumn grid2KwtypeCodeColumn = Form.Grid2.FindColumn("kwusercode") as GraspXWSelectorColumn;
                GraspXWSelectorColumn grid2KwtypeColumn = Form.Grid2.FindColumn("kwfullname") as GraspXWSelectorColumn;
                if (grid2KwtypeCodeColumn != null && grid2KwtypeColumn != null)
                    grid2KwtypeCodeColumn.Mode = grid2KwtypeColumn.Mode = gridKwtypeColMode.Clone();
            }
        }

        /// <summary>
        /// 表格商品选择器
        /// </summary>
        protected virtual void TcSelectorModelGripPtype() {
            // Same gate as InitSelectorPModel, so PtypeMode has been created for this page
            // whenever the code below runs.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.商品产出单, VchType.原料投入单)) {
                if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "isusercode"))
                    return;
            }
            else if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "ptypeid"))
                return;
            // Each listed bill type adds its own unit filter; types not listed leave PtypeMode's
            // units as they are.
            switch (VchModel.VchType) {
                case VchType.采购订货单:
                case VchType.采购单:
                case VchType.采购退货单:
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.零售经销逻辑非禁用);
                    break;

                case VchType.采购换货单:
                case VchType.采购换货补差价单:
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.零售存销逻辑非禁用);
                    break;

                case VchType.销售报价单:
                case VchType.销售合同单:
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.税价均大于零);
                    break;

                case VchType.商品组装单:
                case VchType.商品拆分单:
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.组合商品);
                    break;

                case VchType.销售订货单:
                case VchType.销售单:
                case VchType.销售退货单:
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.门店销售无调拨无进仓);
                    break;

                // Production output and raw-material input bills add the adjustment and
                // fixed-asset units and remove the department/partner unit.
                case VchType.商品产出单:
                case VchType.原料投入单:
                    //暂时定为不能选，只能制单
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.调整);
                    GoodsBillState.PtypeMode.Units.Add(SelectorUnit.固定资产);
                    GoodsBillState.PtypeMode.Units.Remove(SelectorUnit.本部门或往来单位);
                    break;
            }

            // The service-warehouse unit is added for every bill type outside PtypeTypeVchtypes.
            if (!VchTypeHelper.PtypeTypeVchtypes(VchModel.VchType)) {
                GoodsBillState.PtypeMode.Units.Add(SelectorUnit.服务仓);
            }

            // The warehouse filter is cleared again before the mode is copied into the columns.
            GoodsBillState.PtypeMode.KtypeId = string.Empty;
            if (!ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
                return;
            GraspXWSelectorColumn pcodeColumn = Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn pnameColumn = Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn;

            // Both columns share one cloned Mode, then also share one cloned Param, so a parameter
            // set through either column is seen by both but not by PtypeMode.
            if (pcodeColumn != null && pnameColumn != null) {
                pcodeColumn.Mode = pnameColumn.Mode = GoodsBillState.PtypeMode.Clone();
                pcodeColumn.Mode.Param = pnameColumn.Mode.Param = GoodsBillState.PtypeMode.Param.Clone();
            }
        }
        #endregion
    }
}

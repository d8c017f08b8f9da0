/*
 * Runs the page that exchanges a membership card's points for goods. It loads and checks the card,
 * builds the goods grid, fills a new bill's defaults or an opened bill's header and lines, and
 * turns form and grid into one save request. Setup happens in Initialize (limits and handlers),
 * DoLoading (columns and selector modes) and DoLoaded (IniForm, then LoadData). Picked goods pass
 * one at a time through CheckOneStockWarn and CheckOneStockNegt, which may ask about negative
 * stock, before LoadOnePtype builds their rows. Shared fields such as vchType, billOpenState,
 * billCurrState, Vchcode and CardID steer edit rules, read-only mode and the save path.
 */
using CarpaServer.Other.VipCard.Proxy;
using CarpaClient.Tc;
using CarpaClient.Vch;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using SelneFen.Other.VipCard;

namespace CarpaClient.Other.VipCard
{
    using Carpa.Collections;
    using Carpa.Net;
    using Common;
    using System.Windows;
    using Tc;
    using BillRunner;
    using CarpaClient.Base;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using CarpaClient.Report;
    using GraspControls;
    using GraspControls.Tc;
    using DataGridLength = System.Windows.Controls.DataGridLength;

    public class VipCardIntegrationChangePtypeAction : PageAction<VipCardIntegrationChangePtypeForm, VipCardIntegrationChangePtypeServiceProxy>
    {
        /// <summary>
        /// Passed unchanged as the second argument of Service.GetDefaultAtypeLimit in LoadBillData;
        /// the account id it returns becomes a new bill's default account in Form.Atype.
        /// </summary>
        private const string CN_ATYPEID_INTEGRAL_PTYPE = "000040000300004";
        /// <summary>
        /// 当前应用的单据数据
        /// </summary>
        public IHashObject result;
        /// <summary>
        /// Card being served. IniForm seeds it from the "CardID" page parameter, then
        /// SetFormVipInfo overwrites it with the server's "cardid". SaveData refuses to save while
        /// it is 0, and SaveToDlyNdx and the save callback send it with the bill.
        /// </summary>
        private int CardID;
        /// <summary>
        /// 保存标记
        /// </summary>
        public int CurBtnFlag;
        private BillSaveState billSaveState;
        /// <summary>
        /// How the page was opened, read from the "bosState" page parameter. New forces Vchcode to
        /// 0; New and Modify leave the bill editable in LoadBillData; Browse and Cancel choose the
        /// "DLY" detail source; Cancel also switches SaveToDlyNdx to the modify procedure, sets
        /// "isModi" and makes GetBillCostPrice reuse the old cost price.
        /// </summary>
        public BillOpenState billOpenState;
        /// <summary>
        /// Editing state set in LoadBillData: WaitForSave for New and Modify, WaitForCheck
        /// otherwise. WaitForCheck lets DoClosing close without asking and blocks unit changes in
        /// DoKtypeDoubleClick and GetUnitInfo; the value is also handed to the serial and
        /// piece-detail runners.
        /// </summary>
        private BillCurrentState billCurrState;
        /// <summary>
        /// Selector mode shared by the product code and product name columns. DoLoading creates it,
        /// and DoKtypeChange writes the header warehouse into its KtypeId, so DoLoading must have
        /// run before a warehouse change reaches that handler.
        /// </summary>
        private SelectorMode ptypeMode;
        /// <summary>
        /// Bill type. IniForm sets it to IntegralProductTrade; code that runs before that sees the
        /// enum's default value. Almost every VchTypeHelper check in this class (serial, piece,
        /// side-quantity and default-warehouse rules) reads it.
        /// </summary>
        public VchType vchType;
        /// <summary>
        /// Bill code; 0 means a new bill. It picks the new-bill branch in LoadBillData and the log
        /// text in IniForm, keys the line, piece and serial loads, and is sent with the save
        /// request.
        /// </summary>
        private int Vchcode;
        private int Draft;
        private bool BillNew;
        private bool ReadOnlyFlag;
        /// <summary>
        /// Operator id, assigned in this class only in LoadBillData's new-bill branch; SaveToDlyNdx
        /// writes it to the header as "inputno".
        /// </summary>
        private string InputID;
        /// <summary>
        /// Bill number fetched in LoadBillData only for a new bill with SysCon.BillAutoNumber on;
        /// SaveToDlyNdx sends whatever it holds as "number".
        /// </summary>
        private string BillNumber;

        /// <summary>
        /// Each read of this property builds a new proxy, so two reads give two instances.
        /// CheckOneStockNegt, EtypeSelected and GetVchDefaultKtype each read it at most once per
        /// call.
        /// </summary>
        protected CarpaServer.Bill.Proxy.BillWebServiceProxy BillService
        {
            get
            {
                return new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            }
        }

        /// <summary>
        /// Built fresh on each read as well; SaveData reads it twice, once for each check on the
        /// handling employee.
        /// </summary>
        protected CarpaServer.Other.Proxy.GoodsMultiCodeSetServiceProxy GoodsService
        {
            get
            {
                return new CarpaServer.Other.Proxy.GoodsMultiCodeSetServiceProxy();
            }
        }

        public VipCardIntegrationChangePtypeAction(VipCardIntegrationChangePtypeForm form)
            : base(form)
        {
        }

        public VipCardIntegrationChangePtypeAction()
        {
        }

        /// <summary>
        /// Called by the base class when it needs a form instance; the page's controls come from
        /// the named layout file.
        /// </summary>
        protected override VipCardIntegrationChangePtypeForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardIntegrationChangePtypeForm>("Other/VipCard/VipCardIntegrationChangePtype.gaml");
        }

        /// <summary>
        /// Wires limits, grid options and event handlers for the page. Two CellBeginEdit handlers
        /// are attached, DoBeginEdit and GridCellBeginEdit. Neither ever sets Cancel back to false,
        /// so a cell stays locked if either rule refuses it.
        /// </summary>
        public override void Initialize()
        {
            // The public result field gets a fresh empty hash each time the page initializes.
            result = new HashObject();
            base.Initialize();
            Form.limit.Value = CarpaServer.Common.Proxy.OperatorLimit.DnvipBill1;
            Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.GoodsBill;
            // Caps the grid at 500 rows; SetReadOnly uses the same figure as the default row count
            // of an editable bill.
            Form.Grid.MaxRowCount = 500;
            // Expression entry in cells is allowed only when the operator passes the hand-input
            // limit check; mapping to 1 or 0 and comparing with 0 reduces to that check's result.
            Form.Grid.AllowExpression = (LimitUtils.Limit(441, OperatorLimit.HandInput, 0) ? 1 : 0) != 0;
            GraspSelector etypeselector = Form.Etype.Selector as GraspSelector;
            // Choosing a handling employee runs EtypeSelected, which also fills the department.
            etypeselector.bindDataSelf += EtypeSelected;
            // RegisterModeEvent looks up columns by name, so only columns that already exist at
            // this point get their selector hooks.
            RegisterModeEvent();
            CarpaClient.Common.ReportCommon.GridRowDeleted(Form.Grid);
            // The context menu can gain the serial item, every cell edit is screened by
            // DoBeginEdit, and in version 2 a row double-click opens piece-detail entry.
            Form.Grid.PopopMenuLoaded += new System.EventHandler<Galbenia.Windows.Controls.XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            Form.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(DoBeginEdit);
            Form.Grid.RowDoubleClick += new System.EventHandler(DoRowDoubleClick);
            GraspSelector Btypeselector = Form.Btype.Selector as GraspSelector;
            // Choosing a trading unit copies its default employee, and that employee's department,
            // into the header through DoBtypeSelected.
            Btypeselector.bindDataSelf += new GraspSelector.BindDataSelf(DoBtypeSelected);
            Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(GridCellBeginEdit);
            // Picking a warehouse from its list and pressing Enter in it both clear grid locations
            // that do not fit the new warehouse (SetSlTypeToEmpty).
            Form.Ktype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TCSelected);
            Form.Ktype.EnterPress += new EventHandler<EnterPressEventArgs>(KtypeEnterPress);
            // Location selector modes are prepared only when stock locations are in use; otherwise
            // the location columns keep the modes they were built with.
            if (SysCon.UseStockLocation)
            {
                InitSelectorSLModel();
            }
            // Location column visibility is set when the grid loads and again after its
            // configuration is reset; location fields are refreshed before every data bind.
            Form.Grid.Loaded += new RoutedEventHandler(DoBindGridChangeEvents);
            Form.Grid.OnAfterResetConfig += new EventHandler(DoGridRefrice);
            Form.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
        }

        /// <summary>
        /// Gives the header warehouse selector its own mode. It clones the mode registered for the
        /// control's TypeName and ModeName, clears ModeName, removes three units, adds
        /// KTYPENOTWORKSHOP and assigns the clone as the control's Mode. The edits are made on the
        /// clone, not on the object FindSelector returns.
        /// </summary>
        private void InitSelectorModel()
        {
            SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ktype.TypeName, Form.Ktype.ModeName).Clone();
            Form.Ktype.ModeName = string.Empty;
            mode.Units.Remove(SelectorUnit.KTYPE_MATERIAL_CENTER);
            mode.Units.Remove(SelectorUnit.NOCONTEXT);
            mode.Units.Remove(SelectorUnit.KTYPEIMM);
            mode.Units.Add(SelectorUnit.KTYPENOTWORKSHOP);
            Form.Ktype.Mode = mode;
        }

        /// <summary>
        /// Checks the card and loads the page. It returns false, after a message, when the service
        /// finds no row for the card or the row's "cardstate" is not 0; DoLoaded then closes the
        /// form. On success it logs entry (Vchcode 0) or viewing and fills the form from the first
        /// returned row.
        /// </summary>
        private bool IniForm()
        {
            CardID = PageParams.GetValue<int>("CardID", 0);
            billSaveState = BillSaveState.BillSaveStateNo;

            // billOpenState must be set before LoadData runs, because SetFormDataBill and
            // LoadBillData branch on it.
            billOpenState = PageParams.GetValue<BillOpenState>("bosState");
            vchType = VchType.IntegralProductTrade;
            // A new bill always starts with Vchcode 0, even when a "Vchcode" parameter was passed;
            // other open states read the parameter, and a missing one gives 0, which LoadBillData
            // also treats as new.
            if (billOpenState == BillOpenState.BillOpenStateNew)
            {
                Vchcode = 0;
            }
            else
            {
                Vchcode = PageParams.GetValue<int>("Vchcode", 0);
            }
            // Only the first row of the card lookup is used, both for the state check and for
            // LoadData.
            IList list = Service.VipInfo(CardID);
            if (list == null || list.Count == 0)
            {
                CarpaClient.GraspMessageBox.Show("会员卡不存在。");
                return false;
            }
            if (((IHashObject)list[0]).GetValue<int>("cardstate", 0) != 0)
            {
                CarpaClient.GraspMessageBox.Show("会员卡状态不是‘使用’，不能使用。");
                return false;
            }

            if (Vchcode == 0)
            {
                BusinessComm.WriteLog("积分换商品", "进入","",0);
            }
            else
            {
                BusinessComm.WriteLog("积分换商品", "查看","",0);
            }
            LoadData(((IHashObject)list[0]));

            return true;
        }


        /// <summary>
        /// Fills header defaults after a trading unit is chosen. With exactly one selected row its
        /// id is written to Form.Btype; with none or several the current value stays. The cached
        /// record of the current unit then supplies "definput", the default employee: if it is
        /// empty nothing else changes; otherwise Etype is set, and the department the service
        /// returns for that employee is written to Dtype when it is not empty.
        /// </summary>
        public void DoBtypeSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count == 1)
            {
                string btypeId = list[0].GetValue<string>("btypeid", string.Empty);
                AppUtilsClient.SetXWSelectorValue(Form.Btype, btypeId);
            }
            IHashObject btype = AppUtilsClient.GetbaseInfoCach("btype", FormatData.ObjToString(Form.Btype.Value));
            string definput =btype.GetValue<string>("definput",string.Empty);
            if (string.IsNullOrEmpty(definput))
            {
                return;
            }
            AppUtilsClient.SetXWSelectorValue(Form.Etype, definput);
            AppUtilsClient.GetbaseInfoCach("etype", definput);
            string defDeptID = Service.GetDeptID(Form.Etype.Value.ToString());
            if (string.IsNullOrEmpty(defDeptID))
            {
                return;
            }

            AppUtilsClient.SetXWSelectorValue(Form.Dtype, defDeptID);
        }

        /// <summary>
        /// Handles rows returned by the product selector of either product column; the picked rows
        /// come from the selector page's action, not from the event arguments. With locations in
        /// use and the warehouse visible, the location name column is a tab stop only when the
        /// warehouse's cached "usesl" is "1"; an empty warehouse leaves it a tab stop. The rows
        /// then enter the stock-check chain.
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            DataGrid grid = ((SelectorColumn)sender).OwningGrid;
            IHashObjectList data = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (SysCon.UseStockLocation && Form.Ktype.IsVisible)
            {
                bool usesl = true;
                string ktypeID = Form.Ktype.Value == null ? "" : Form.Ktype.Value.ToString();
                if (!string.IsNullOrEmpty(ktypeID))
                {
                    usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString() == "1";
                }
                Column column = grid.FindColumn("slfullname");
                if (column != null && column.IsVisible)
                {
                    column.IsTabStop = usesl;
                }
            }
            AfterPtypeSelectorToRowData(grid, data);
        }

        /// <summary>
        /// Starts the stock-check chain at index 0 with an empty list that collects the rows
        /// accepted for the grid.
        /// </summary>
        public void AfterPtypeSelectorToRowData(DataGrid grid, IList list)
        {
            CheckOneStockWarn(list, 0, new List<IHashObject>(), grid); 
        }

        /// <summary>
        /// One step of a loop over picked rows that advances through calls, not a for loop. It ends
        /// when index passes the picked list or the selected row plus index reaches the grid's row
        /// count; the accepted rows are then added in one batch and the list cleared. Example:
        /// selected row 498, RowCount 500, five picks: indices 0 and 1 are checked, index 2 stops
        /// because 498 + 2 = 500, so the last three are not added. grid must be non-null.
        /// </summary>
        private void CheckOneStockWarn(IList data, int index, IList Goodslist, DataGrid grid = null)
        {
            if (index >= data.Count || grid.SelectedRowIndex + index >= grid.RowCount)
            {
                AfterPTypeSelector(Goodslist, grid);
                Goodslist.Clear();
                return;
            }
            int i = index;
            IHashObject obj = (IHashObject)data[i];
            #region 可负库存
            // CheckOneStockNegt decides about this row and then calls back into this method with
            // index + 1, so rows are handled strictly in order.
            CheckOneStockNegt(data, obj, i, Goodslist, grid);
            #endregion
        }

        /// <summary>
        /// Turns the accepted rows into grid rows and hands them to LoopGoodsNumberRunner.Run,
        /// which places them on Form.Grid. Rows whose "sonnum" is not 0 are left out, and a null or
        /// empty list does nothing.
        /// </summary>
        internal void AfterPTypeSelector(IList data, DataGrid grid = null)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            HashObjectList listPtype = new HashObjectList();
            foreach (IHashObject obj in data)
            {
                if (obj.GetValue<int>("sonnum") == 0)
                {
                    IHashObject Ptype = LoadOnePtype(obj);
                    listPtype.Add(Ptype);
                }
            }
            LoopGoodsNumberRunner.Run(Form.Grid, listPtype, Form, false);
        }

        /// <summary>
        /// Appends rows one at a time while the form is temporarily disabled. If CheckCanAppend
        /// throws, the form is re-enabled before the exception is rethrown, so a failure does not
        /// leave it disabled; rows appended before the failure stay in the grid.
        /// </summary>
        internal void AddGridData(IList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            Form.IsTemporaryDisabled = true;
            foreach (IHashObject data in list)
            {
                try
                {
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                Form.Grid.AppendRowData(data);
            }
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// Builds a fresh grid row from a selector row, copying only the listed fields. It applies
        /// the tracking-version rules (piece data cleared in version 2 for piece-managed goods on
        /// detail bill types, serial data cleared in version 3 on serial bill types), the default
        /// quantity, the retail price from "preprice4", the unit from "ucode", and the header
        /// warehouse.
        /// </summary>
        private IHashObject LoadOnePtype(IHashObject row)
        {
            IHashObject newRow = new HashObject();
            newRow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            newRow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            newRow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vchType))
            {
                // Piece detail is cleared for any row whose "pgmancode" passes IspgManCode(…, 0)
                // or equals 1 or 2, so such rows start with quantity 0 and no piece breakdown.
                if (ClientBillUtils.IspgManCode(row.GetValue<int>("pgmancode", 0), 0) || row.GetValue<int>("pgmancode", 0) == 1 || row.GetValue<int>("pgmancode", 0) == 2)
                {
                    ClearpgDetailData(newRow);
                }
            }

            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(vchType))
            {
                ClearSnData(newRow);
            }

            // When SetSYSDEFAULTQTY agrees, the row starts at quantity 1; kits (ptypetype "1")
            // start at 1 in every case, even after a clearing step set 0.
            if (SetSYSDEFAULTQTY(row, newRow.GetValue<decimal>("qty")))
            {
                newRow["qty"] = 1;
            }
            if (row.GetValue<string>("ptypetype", string.Empty) == "1")
            {
                newRow["qty"] = 1;
            }

            newRow["retailprice"] = row.GetValue<decimal>("preprice4");
            // Retail total is quantity times "preprice4", with the quantity read as an int; e.g.
            // qty 1 and preprice4 12.50 give 12.50.
            newRow["retailtotal"] = newRow.GetValue<int>("qty", 0) * row.GetValue<decimal>("preprice4", 0);
          
            newRow["unit"] = row.GetValue<int>("ucode", 0);
            // The unit's display name is looked up from the product's unit data by product id and
            // unit code.
            newRow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newRow.GetValue<string>("ptypeid"), row.GetValue<int>("ucode"));
            newRow["urate"] = row.GetValue<decimal>("urate", 0);
            
            newRow["pgmancode"] = row.GetValue<int>("pgmancode", 0); //整件管理
            newRow["pgholinqty"] = 0;
            newRow["snmancode"] = row.GetValue<int>("snmancode", 0);
            newRow["kwmancode"] = row.GetValue<int>("kwmancode", 0);
            newRow["ptypetype"] = row.GetValue<int>("ptypetype", 0);
            newRow["costmode"] = row.GetValue<int>("costmode", 0);
            // Every new row takes the warehouse currently in the header, not one from the selector
            // row.
            newRow["ktypeid"] = FormatData.ObjToString(Form.Ktype.Value);
            newRow["ubarcode"] = row.GetValue<string>("ubarcode", string.Empty);
            newRow["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            newRow["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
            newRow["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
            return newRow;
        }

        /// <summary>
        /// Resets quantity and piece fields of a row; it changes nothing unless piece tracking
        /// (version 2) is active.
        /// </summary>
        private void ClearpgDetailData(IHashObject nrow)
        {
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            // 清除数据
            nrow["qty"] = 0;
            nrow["pgholqty"] = 0;
            nrow["pgholinqty"] = 0;
            nrow["pgdetailstr"] = string.Empty;
        }

        /// <summary>
        /// Resets quantity and the serial list of a row; it changes nothing unless serial tracking
        /// (version 3) is active.
        /// </summary>
        private void ClearSnData(IHashObject nrow)
        {
            if (SysData.TraDevVersion != 3)
            {
                return;
            }
            // 清除数据
            nrow["qty"] = 0;
            nrow["sndetails"] = null;
        }

        /// <summary>
        /// Decides whether a row with no quantity gets the default quantity. It returns false when
        /// qty is non-zero, when the default-quantity setting is off, for piece-managed goods
        /// (pgmancode 1) in version 2 on detail bill types, and for serial-managed goods (snmancode
        /// 1) in version 3 on serial bill types. Version 3 bill types that turn serial goods into
        /// non-serial return true before the serial test. Example: qty 0, setting on, version 1 →
        /// true.
        /// </summary>
        private bool SetSYSDEFAULTQTY(IHashObject row, decimal qty)
        {
            if (qty != 0)
            {
                return false;
            }
            if (!SysCon.QtyDefault)
            {
                return false;
            }
            if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vchType)
                && row.GetValue<int>("pgmancode") == 1)
            {
                return false;
            }
            if (SysData.TraDevVersion == 3)
            {
                // 非手工指定法设置数量默认值功能
                if (VchTypeHelper.SntoNosn(vchType))
                {
                    return true;
                }
                if (!VchTypeHelper.NoSNVchtypes(vchType) && row.GetValue<int>("snmancode") == 1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Locks cells the row's tracking mode forbids by setting e.Cancel. Quantity: locked in
        /// version 2 for piece modes 1 and 2 on piece-sale bill types, and in version 3 for
        /// serial-managed goods unless the bill type is purchase stock-in or purchase return. Piece
        /// count (version 2): locked for non-piece goods, manual mode, and recommended mode on sale
        /// types. Side quantity: locked for kits. Version 4 storage-place cells: locked unless
        /// "kwmancode" is 1.
        /// </summary>
        internal void DoBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // 获取当前行数据
            IHashObject rowData = Form.Grid.SelectedRowData;
            // With no selected row there is nothing to judge, so the edit goes ahead unchecked.
            if (rowData == null)
            {
                return;
            }
            if (e.Column.DataField == "qty")
            {
                // 整件
                if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vchType))
                {
                    if (ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 1)
                        || ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 2))
                    {
                        if (VchTypeHelper.PGSaleVchtypes(vchType))
                        {
                            e.Cancel = true;
                        }

                    }
                }
                // 序列号
                if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(vchType) && rowData.GetValue<int>("snmancode") == 1)
                {
                    if (!VchTypeHelper.CheckExists(vchType, new VchType[] { VchType.ProcurementStock, VchType.PurchaseRefund }))
                    {
                        e.Cancel = true;
                    }
                }
            }
            // 整件
            if (SysData.TraDevVersion == 2 && e.Column.DataField == "pgholinqty")
            {
                // 非整件
                if (!ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 0))
                {
                    e.Cancel = true;
                }
                // 手工指定
                if (ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 1))
                {
                    e.Cancel = true;
                }
                // 智能化推荐
                if (ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 2) && VchTypeHelper.PGSaleVchtypes(vchType))
                {
                    e.Cancel = true;
                }
            }
            //套件的总量不能录入
            if (e.Column.DataField == "sideqty" && rowData.GetValue<int>("ptypetype") == 1)
            {
                e.Cancel = true;
            }
            //货位
            if (SysData.TraDevVersion == 4)
            {
                if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
                {
                    if (rowData.GetValue<int>("kwmancode") != 1)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// In version 2, opens piece-detail entry for the selected row; other versions ignore the
        /// double-click. Bill types in SelectJobVchtypes use mode "O" and all others "I"; internal
        /// sales of recommended-mode goods (IspgManCode(…, 2)) are skipped.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (SysData.TraDevVersion == 2)
            {
                // 获取当前行数据
                IHashObject rowData = Form.Grid.SelectedRowData;
                if (rowData == null)
                {
                    return;
                }
                FormatData.ObjToString(Form.Ktype.Value);
                Boolean bDBClick = true;
                if (VchTypeHelper.SelectJobVchtypes(vchType))
                {
                    if (vchType == VchType.InternalSale && ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 2))
                    {
                        return;
                    }
                    if (DealpgDetailData(Form.Grid, Form.Grid.SelectedRowIndex, "O", bDBClick, true))
                    {
                        return;
                    }
                }
                else
                {
                    DealpgDetailData(Form.Grid, Form.Grid.SelectedRowIndex, "I", bDBClick, true);
                }
            }
        }

        /// <summary>
        /// Checks one picked row for negative stock and then continues the chain at index + 1. The
        /// row is accepted without a server call when negative-stock warnings are off, the bill
        /// type isn't checked for the grid, its cost mode is not 0, or it has no product id.
        /// Otherwise the server is asked for the row's product and the header warehouse; any
        /// returnValue other than -1 accepts the row.
        /// </summary>
        private void CheckOneStockNegt(IList data, IHashObject obj, int index, IList Goodslist, DataGrid grid = null)
        {
            if (!SysCon.NegGoodsInfo || !VchTypeHelper.CheckStockNegtVchtypes(vchType, "Grid"))
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }

            if (obj.GetValue<int>("costmode", 0) != 0)
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }
            string ktypeID = string.Empty;
            ktypeID = FormatData.ObjToString(Form.Ktype.Value);

            IHashObject balanceParams = new HashObject();
            balanceParams["ptypeid"] = obj["ptypeid"];
            balanceParams["kwtypeid"] = "";
            balanceParams["ktypeid"] = ktypeID;
            balanceParams["costtotal"] = 0;

            if (CustomString.Empty(obj.GetValue<string>("ptypeid", string.Empty))
                || CustomString.Empty(obj.GetValue<string>("ptypeid", string.Empty)))
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }

            // The chain continues only inside this callback, so the next row is not checked until
            // this answer, and any prompt it raises, has finished; at most one prompt is open at a
            // time.
            BillService.CheckPtypeNegativeStocks(balanceParams, stockObj =>
            {
                if (stockObj.GetValue<int>("returnValue", 0) != -1)
                {
                    Goodslist.Add(obj);
                    CheckOneStockWarn(data, index + 1, Goodslist, grid);
                }
                else
                {
                    //返回-1说明库存小于要录入的数量了，弹出提示框，是/否
                    string text = string.Format("商品已经出现负库存，请确定操作是否继续进行？\n商品编号：{0}；商品全名：{1}；\n"
                                 + "库存数量：{2}"
                                 , obj["pusercode"], obj["pfullname"],
                                 FormatData.FormatQty(stockObj.GetValue<decimal>("@dcosttotal", 0)));

                    // Yes keeps the row and No drops it; both send focus to the quantity column
                    // through the dispatcher and move on to the next row, so one refusal does not
                    // cancel the remaining picks.
                    GraspMessageBox.Confirm(text, isTrue =>
                    {
                        if (isTrue)
                        {
                            Goodslist.Add(obj);
                            Form.Dispatcher.BeginInvoke((Action)(() =>
                            {
                                grid.Focus();
                                // 光标要定位到这个表格的数量列
                                grid.Columns["qty"].Focus();
                            }));
                        }
                        if (!isTrue)
                        {
                            Form.Dispatcher.BeginInvoke((Action)(() =>
                            {
                                grid.Focus();
                                // 光标要定位到这个表格的数量列
                                grid.Columns["qty"].Focus();
                            }));
                        }

                        CheckOneStockWarn(data, index + 1, Goodslist, grid);
                    });
                }
            });
        }

        /// <summary>
        /// Sets the header employee from the first selected row, then the department the current
        /// user is authorised for with that employee. An empty selection changes nothing; an empty
        /// department id leaves Dtype as it was, though the employee is already set.
        /// </summary>
        internal void EtypeSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count == 0)
            {
                return;
            }
            string etypeID = list[0].GetValue<string>("etypeid", string.Empty);
            AppUtilsClient.SetXWSelectorValue(Form.Etype, etypeID);

            string defDeptID = BillService.GetAuthorisedDtypeID(UserInfo.UserID, etypeID);
            if (CustomString.Empty(defDeptID))
            {
                return;
            }

            AppUtilsClient.SetXWSelectorValue(Form.Dtype, defDeptID);
        }


        /// <summary>
        /// Order matters: SetFormVipInfo stores the server's card id in CardID, SetFormDataBill
        /// seeds the trading unit of a new bill, and LoadBillData then fills defaults or the saved
        /// bill, whose header brings its own trading unit.
        /// </summary>
        private void LoadData(IHashObject data)
        {
            SetFormVipInfo(data);
            SetFormDataBill(data);
            LoadBillData();
        }

        /// <summary>
        /// Shows card and holder fields. Available points are current points minus used points,
        /// e.g. nowintegralqty 500 and usedintegral 120 show 380; SaveData recomputes the same
        /// figure from fresh server data before comparing. The photo URL is looked up by card id,
        /// so CardID is assigned first.
        /// </summary>
        private void SetFormVipInfo(IHashObject data)
        {
            Form.CardNo.Text = data.GetValue<string>("cardno", string.Empty);
            Form.CardType.Text = data.GetValue<string>("cardtypename", string.Empty);
            Form.HolderName.Text = data.GetValue<string>("holdername", string.Empty);
            Form.HolderID.Text = data.GetValue<string>("holderid", string.Empty);
            Form.HolderTel.Text = data.GetValue<string>("holdertel", string.Empty);
            Form.NowIntegralQTY.Text = data.GetValue<string>("nowintegralqty", string.Empty);
            Form.CanUsed.Text = (data.GetValue<decimal>("nowintegralqty", 0) - data.GetValue<decimal>("usedintegral", 0)).ToString();
            CardID = data.GetValue<int>("cardid");
            Form.ImagePhoto.Url = UpLoadImage.GetImageUrl("T_VIPGlyph", "cardid", CardID.ToString());
        }

        /// <summary>
        /// Only a new bill takes the card's trading unit; an opened bill gets its own from
        /// LoadBillNdx.
        /// </summary>
        private void SetFormDataBill(IHashObject data)
        {
            if (billOpenState == BillOpenState.BillOpenStateNew)
            {
                string btypeID = data.GetValue<string>("btypeid", string.Empty);
                AppUtilsClient.SetXWSelectorValue(Form.Btype, btypeID);
            }
        }

        /// <summary>
        /// 向表格增加列
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="gridName">表格名称</param>
        public void Add(Column column, string gridName = "Grid")
        {
            // Looks the grid up by control name, "Grid" by default; a missing grid raises an
            // exception rather than dropping the column. Columns are appended in call order.
            var grid = Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "保存在！");
            }
            grid.Columns.Add(column);
        }

        /// <summary>
        /// 货位
        /// </summary>
        /// <param name="displayFields"></param>
        /// <param name="disableFields"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        public Column SltypeXWBaseInfoColumn(string displayFields = "", string disableFields = "slusercode,slfullname", bool isReadOnly = true)
        {
            // Read-only base-info column bound to "sltypeid"; by default the location code and
            // name are its disabled fields and OnlyExpandVisible is set. InitColumns adds it first
            // when locations are in use.
            var column = new XWBaseInfoColumn()
            {
                TypeName = "sltype",
                DataField = "sltypeid",
                DisplayFields = displayFields,
                DisableFields = disableFields,
                IsReadOnly = isReadOnly,
                OnlyExpandVisible = true
            };
            return column;
        }

        /// <summary>
        /// 货位全名列
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="dataField"></param>
        /// <returns></returns>
        public Column SelectSLtypeColumnName(string caption = "货位全名", string dataField = "slfullname")
        {
            // The name column reports value changes to OnSltypeColumnChange and moves focus after
            // a pick or Enter through DoSltypeSelected and OnSltypeEnterPress; the code column is
            // wired the same way.
            var column = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slfullname",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = new DataGridLength(120)
            };
            column.Change += OnSltypeColumnChange;
            column.SelectorSelected += DoSltypeSelected;
            var selector = column.Selector as GraspSelector;
            selector.AfterEnterPress += OnSltypeEnterPress;
            return column;
        }

        /// <summary>
        /// 货位编号列
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="dataField"></param>
        /// <param name="defVisible"></param>
        /// <returns></returns>
        public Column SelectSLtypeColumnUserCode(string caption = "货位编号", string dataField = "slusercode", bool defVisible = false)
        {
            // The code column is not a tab stop. Unless defVisible is true it starts hidden but
            // stays available in the column designer, with SaveInitConfig set.
            var column = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slusercode",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = new DataGridLength(120),
                IsTabStop = false
            };
            if (!defVisible)
            {
                column.IsVisible = false;
                column.DesignVisible = true;
                column.SaveInitConfig = true;
            }
            column.Change += OnSltypeColumnChange;
            column.SelectorSelected += DoSltypeSelected;
            var selector = column.Selector as GraspSelector;
            selector.AfterEnterPress += OnSltypeEnterPress;
            return column;
        }

        /// <summary>
        /// After a location is picked, focus moves to the next field that still needs input (see
        /// SetGridRowFocus).
        /// </summary>
        internal void DoSltypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            SetGridRowFocus(Form.Grid);
        }

        /// <summary>
        /// Enter in a location selector uses the same focus rule as a pick.
        /// </summary>
        internal void OnSltypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
        {
            SetGridRowFocus(Form.Grid);
        }

        /// <summary>
        /// When a location code or name is cleared, its partner field and id are cleared too, so no
        /// row keeps an id without visible text. Three field families are handled:
        /// slusercode/slfullname clear sltypeid, while slusercode2/slfullname2 and
        /// sl2usercode/sl2fullname both clear sltypeid2. Non-empty values are left to the selector.
        /// </summary>
        internal void OnSltypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                IHashObject rowData = grid.SelectedRowData;
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname")
                {
                    rowData["slfullname"] = string.Empty;
                    rowData["slusercode"] = string.Empty;
                    rowData["sltypeid"] = string.Empty;
                }

                if (e.Column.DataField == "slusercode2" || e.Column.DataField == "slfullname2")
                {
                    rowData["slfullname2"] = string.Empty;
                    rowData["slusercode2"] = string.Empty;
                    rowData["sltypeid2"] = string.Empty;
                }
                if (e.Column.DataField == "sl2usercode" || e.Column.DataField == "sl2fullname")
                {
                    rowData["sl2fullname"] = string.Empty;
                    rowData["sl2usercode"] = string.Empty;
                    rowData["sltypeid2"] = string.Empty;
                }
                grid.ModifySelectedRowData(rowData);
            }
        }

        /// <summary>
        /// 单据仓库下拉框选择清空表格货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TCSelected(object sender, EventArgs e)
        {
            SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
        }

        /// <summary>
        /// 单据仓库输入清空表格货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void KtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
        }

        /// <summary>
        /// 仓库改变清空货位操作
        /// </summary>
        /// <param name="edit"></param>
        public void SetSlTypeToEmpty(GraspXWSelectorEdit edit)
        {
            // edit.Value must be non-null because it is converted with ToString; an empty
            // warehouse id leaves the grid untouched.
            string ktypeID = edit.Value.ToString();
            if (string.IsNullOrEmpty(ktypeID))
            {
                return;
            }
            if (CarpaClient.SysCon.UseStockLocation)
            {
                bool usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString() == "1";
                // Rows from SaveData are edited and then assigned back as the DataSource, so the
                // grid rebinds with the cleared locations. A row keeps its location only when the
                // warehouse uses locations and the location belongs to it; rows without a location
                // stay empty. Example: new warehouse A uses locations; a row location owned by B
                // is cleared, one owned by A is kept.
                IList listGridData = Form.Grid.SaveData();
                foreach (IHashObject row in listGridData)
                {
                    if (!usesl || (!KisAutoSl(row, "sltypeid", ktypeID)))// 仓库支持货位，根据这来清空货位,不同仓库下货位一样的不用清空
                    {
                        row["slfullname"] = string.Empty;
                        row["slusercode"] = string.Empty;
                        row["sltypeid"] = string.Empty;
                    }
                }
                (Form.Grid.DataSource) = listGridData;
            }
        }

        /// <summary>
        /// 货位是否属于该仓库
        /// </summary>
        /// <param name="row"></param>
        /// <param name="sltypeidn"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        public bool KisAutoSl(IHashObject row, string sltypeidn, string ktypeid)
        {
            // Returns true when the row's location field is empty, so no location counts as
            // fitting any warehouse; otherwise compares the location's cached owner warehouse with
            // ktypeid by exact string match.
            string sltypeid = row.GetValue(sltypeidn, "");
            if (string.IsNullOrEmpty(sltypeid))
            {
                return true;
            }
            string ksltypeid = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid").ToString();
            return ktypeid == ksltypeid;
        }

        /// <summary>
        /// 设置货位列的选择器模式
        /// </summary>
        protected virtual void InitSelectorSLModel()
        {
            // Builds one location mode with the INVALID unit removed and gives each existing
            // location column its own clone of it; columns added after this runs are not affected.
            var modeSltype = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            modeSltype.Units.Remove(SelectorUnit.INVALID);

            GraspXWSelectorColumn slUserCodeColumn = Form.Grid.FindColumn("slusercode") as GraspXWSelectorColumn;
            GraspXWSelectorColumn slFullNameColumn = Form.Grid.FindColumn("slfullname") as GraspXWSelectorColumn;

            if (slUserCodeColumn != null)
            {
                slUserCodeColumn.Mode = modeSltype.Clone();
            }
            if (slFullNameColumn != null)
            {
                slFullNameColumn.Mode = modeSltype.Clone();
            }
        }

        /// <summary>
        /// With locations in use, makes both location code columns available in the designer and
        /// shows each only when its ConfigVisible has no value: a value gives 0, converted to
        /// false, and no value gives 1, converted to true.
        /// </summary>
        private void DoBindGridChangeEvents(object sender, EventArgs e)
        {
            GraspGrid grid = (GraspGrid)sender;
            if (SysCon.UseStockLocation)
            {
                Column slColumn = grid.FindColumn("slusercode");
                if (slColumn != null)
                {
                    slColumn.DesignVisible = true;
                    slColumn.IsVisible = Convert.ToBoolean(slColumn.ConfigVisible.HasValue ? 0 : 1);
                }
                Column sl2Column = grid.FindColumn("sl2usercode");
                if (sl2Column != null)
                {
                    sl2Column.DesignVisible = true;
                    sl2Column.IsVisible = Convert.ToBoolean(sl2Column.ConfigVisible.HasValue ? 0 : 1);
                }
            }
        }

        /// <summary>
        /// After the grid's configuration is reset, both location code columns are hidden again but
        /// stay available in the designer.
        /// </summary>
        private void DoGridRefrice(object sender, EventArgs e)
        {
            GraspGrid grid = (GraspGrid)sender;
            if (SysCon.UseStockLocation)
            {
                Column slColumn = grid.FindColumn("slusercode");
                if (slColumn != null)
                {
                    slColumn.DesignVisible = true;
                    slColumn.IsVisible = false;
                }
                Column sl2Column = grid.FindColumn("sl2usercode");
                if (sl2Column != null)
                {
                    sl2Column.DesignVisible = true;
                    sl2Column.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// 返回数据后，仓库和货位浮动
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="result"></param>
        public void SetKAndSltype(IHashObject rowData, IHashObject result)
        {
            // A null result means there is nothing to merge, so the row is left as it is.
            if (result == null)
            {
                return;
            }
            //是否启用货位
            if (SysCon.UseStockLocation)
            {
                #region 仓库
                // Form.Ktype.Value must be non-null here. When the header warehouse does not use
                // locations, the location id is cleared in both the row and the returned data and
                // the method stops; an empty warehouse skips this check.
                string ktypeID = (Form.Ktype.Value).ToString();
                bool usesl;
                if (!string.IsNullOrEmpty(ktypeID))
                {
                    usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString() == "1";
                    if (!usesl)
                    {
                        rowData["sltypeid"] = "";
                        result["sltypeid"] = "";
                        return;
                    }
                }
                #endregion

                // A location already on the row wins; only an empty one is filled from the
                // returned data. SetSLtypeValue is then called with the chosen id even when it is
                // empty.
                string sltypeID = rowData.GetValue<string>("sltypeid", string.Empty);

                if (string.IsNullOrEmpty(sltypeID))
                {
                    sltypeID = result.GetValue<string>("sltypeid", string.Empty);
                    rowData["sltypeid"] = sltypeID;
                }
                ClientBillUtils.SetSLtypeValue(rowData, sltypeID);
            }
        }

        /// <summary>
        /// Before each bind with locations in use, every row in the data source is passed to
        /// SetSLtypeValue with its own "sltypeid", so loaded rows have their location values set
        /// before the grid shows them.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            if (SysCon.UseStockLocation)
            {
                var list = ((XWGrid)sender).DataSource;
                foreach (IHashObject data in list)
                {
                    ClientBillUtils.SetSLtypeValue(data, data.GetValue<string>("sltypeid", string.Empty));
                }
            }
        }

        /// <summary>
        /// Chooses where the cursor goes next, on a dispatcher pass: the location column first if
        /// SetSltypeFocus takes it, then the storage-place code when the product is storage-managed
        /// and has none, otherwise quantity. The last two focus calls are queued through the
        /// dispatcher once more.
        /// </summary>
        public void SetGridRowFocus(DataGrid grid)
        {
            (grid.Dispatcher).BeginInvoke((Action)(() =>
            {
                // 光标首先定位货位
                if (SetSltypeFocus(grid))
                {
                    return;
                }
                IHashObject rowData = grid.SelectedRowData;
                if (rowData != null && ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", string.Empty))
                    && CustomString.Empty(rowData.GetValue<string>("kwusercode", string.Empty)))
                {
                    (grid.Dispatcher).BeginInvoke((Action)(() => grid.FocusSelectedRowColumn("kwusercode")));
                    return;
                }
                (grid.Dispatcher).BeginInvoke((Action)(() => grid.FocusSelectedRowColumn("qty")));
            }));
        }

        /// <summary>
        /// Returns true when it moved focus to the location name column. That needs locations in
        /// use, a selected row, an empty "sltypeid" and a visible name column; if the header
        /// warehouse is set, its cached "usesl" must also be "1". Only the first location pair
        /// (sltypeid, slfullname) is checked, and Form.Ktype.Value must be non-null.
        /// </summary>
        public bool SetSltypeFocus(DataGrid grid)
        {
            if (CarpaClient.SysCon.UseStockLocation)
            {
                //   获取当前行数据
                IHashObject rowData = grid.SelectedRowData;
                if (rowData == null)
                {
                    return false;
                }

                // 检查货位
                bool flag = false;
                string columnName = "slfullname";
                flag = true;
                if (flag)
                {
                    string ktypeID = "";
                    ktypeID = Form.Ktype.Value.ToString();
                    string sltypeID = rowData.GetValue<string>(
                        columnName == "slfullname" ? "sltypeid" : "sltypeid2",
                        string.Empty);
                    if (!String.IsNullOrEmpty(ktypeID))
                    {
                        bool usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString() == "1";
                        if (usesl && string.IsNullOrEmpty(sltypeID)
                            && ClientBillUtils.GirdColumnIsVisible(grid, columnName))
                        {
                                grid.FocusSelectedRowColumn(columnName);
                                return true;
                        }
                    }
                    else if (string.IsNullOrEmpty(sltypeID)
                        && ClientBillUtils.GirdColumnIsVisible(grid, columnName))
                    {
                            grid.FocusSelectedRowColumn(columnName);
                            return true;
                    }

                }

            }
            return false;
        }

        #region 商品列
        /// <summary>
        /// 商品编号列
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private Column SelectPtypeColumnUserCode(string caption = "商品编号")
        {
            // Product code column with no mode name; DoLoading later finds it by field name and
            // assigns ptypeMode to it.
            var column = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ColumnName = "pusercode",
                ModeName = "",
                Caption = caption,
                DataField = "pusercode",
                Width = new DataGridLength(120),
                DisplayField = "pusercode"
            };
            return column;
        }


        /// <summary>
        /// 商品全名列
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private Column SelectPtypeColumnName(string caption = "商品全名")
        {
            // Product name column; unlike the code column it is skipped when tabbing.
            var column = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ColumnName = "pfullname",
                IsTabStop = false,
                ModeName = "",
                Caption = caption,
                DataField = "pfullname",
                Width = new DataGridLength(120),
                DisplayField = "pfullname"
            };
            return column;
        }

        /// <summary>
        /// 单位
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="datafield"></param>
        /// <param name="isVisible"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        private Column BillUNameColumn(string caption = "单位", string datafield = "uname", bool isVisible = true, bool isReadOnly = true)
        {
            // Unit name column, read-only by default; InitColumns attaches the unit-change
            // double-click to it.
            var column = new TextColumn
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(120),
                MaxLength = 100,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible
            };
            return column;
        }

        /// <summary>
        /// 生产日期
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="datafield"></param>
        /// <param name="isVisible"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        private Column BillProdateColumn(string caption = "生产日期", string datafield = "prodate", bool isVisible = true, bool isReadOnly = true)
        {
            // Production date column, hidden, accepting dates from 1900-01-01 to 2500-12-31.
            var column = new DateColumn
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(120),
                IsReadOnly = isReadOnly,
                IsVisible = false,
                MaxValue = Convert.ToDateTime("2500-12-31"),
                MinValue = Convert.ToDateTime("1900-01-01"),
            };
            return column;
        }

        /// <summary>
        /// 批号
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="datafield"></param>
        /// <param name="isVisible"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        private Column BillBlocknoColumn(string caption = "批号", string datafield = "blockno", bool isVisible = true, bool isReadOnly = true)
        {
            // Batch number column, hidden, at most 20 characters.
            var column = new TextColumn
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(120),
                MaxLength = 20,
                IsReadOnly = isReadOnly,
                IsVisible = false,
            };
            return column;
        }
        /// <summary>
        /// 表格数量相关默认属性设定 （不含最大最小值）
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="datafield"></param>
        /// <param name="isVisible"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        private Column QtyColumn(string caption = "数量", string datafield = "qty", bool isVisible = true, bool isReadOnly = false)
        {
            // Quantity columns accept −1,000,000,000 to 1,000,000,000 with the system's quantity
            // decimal places, show blank for 0 and sum in the footer; DoQtyChange uses the same
            // magnitude as its amount limit.
            var column = new GraspExpressionTextColumn
            {
                Caption = caption,
                DataField = datafield,
                DecimalScale = DitDefInfo.DitQty,
                TextAlign = HorizontalAlignment.Left,
                SummaryKind = ColumnSummaryKind.Sum,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = "qty",
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                DisplayEmptyForZero = true
            };
            return column;
        }

        /// <summary>
        /// 商品选择后，进行处理，也进行计算
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public void DealSelectPtypeInfo(IHashObject rowData, IHashObject selectedData)
        {
            // Rows without a product id are ignored.
            string ptypeID = rowData.GetValue<string>("ptypeid", string.Empty);
            if (ptypeID == string.Empty)
            {
                return;
            }
            // Warehouse and location merging runs before batch handling, so the selection's
            // location can fill an empty row location.
            SetKAndSltype(rowData, selectedData);
            //批号生产日期计算成本价
            CarpaServer.Common.Proxy.CostModel costmode = (CostModel)AppUtilsClient.GetCostModel(ptypeID);

            #region 批号生产日期处理
            // Only batch-priced products take batch data from the selection: dates, batch number,
            // batch ids and "goodsorder" as "goodsno". The cost price is copied and the row price
            // becomes cost price times unit rate, with RowComput run before and after; e.g.
            // costprice 2.5 and urate 12 give price 30.
            if (costmode == CostModel.BlockPrice)
            {
                rowData["prodate"] = selectedData.GetValue<string>("prodate", string.Empty);
                rowData["usefulenddate"] = selectedData.GetValue<string>("usefulenddate", string.Empty);
                rowData["blockno"] = selectedData.GetValue<string>("blockno", string.Empty);
                rowData["goodsbatchid"] = selectedData.GetValue<string>("goodsbatchid", string.Empty);
                rowData["goodsno"] = selectedData.GetValue<int>("goodsorder", 0);
                rowData["goodsorderid"] = selectedData.GetValue<string>("goodsorderid", string.Empty);

                //批号成本价
                rowData["costprice"] = selectedData.GetValue<decimal>("costprice", 0);


                //计算价格
                ClientBillUtils.RowComput(rowData, "costprice");
                rowData["price"] = FormatData.FormatPrice(selectedData.GetValue<decimal>("costprice", 0) * rowData.GetValue<decimal>("urate", 0));
                ClientBillUtils.RowComput(rowData, "costprice");
            }
            #endregion
        }

        /// <summary>
        /// 零成本价列
        /// </summary>
        /// <param name="datafield"></param>
        /// <param name="caption"></param>
        /// <param name="isVisible"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        public Column ZeroPriceColumn(string caption = "零成本", string datafield = "zerocostprice", bool isVisible = false, bool isReadOnly = true)
        {
            // Holds the hand-entered zero cost; SaveToDly sends it as "handinputzero".
            var column = new NumberColumn
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(120),
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
            };
            return column;
        }
        #endregion

        /// <summary>
        /// 初始化表格列
        /// </summary>
        public void InitColumns()
        {
            // Columns are appended in the order below, which is their collection order; the
            // optional location base-info column comes first.
            if (SysCon.UseStockLocation) //货位
            {
                this.Add(this.SltypeXWBaseInfoColumn("", "slusercode,slfullname", true));
            }

            this.Add(this.SelectPtypeColumnUserCode("商品编号"));
            this.Add(this.SelectPtypeColumnName("商品全名"));
            if (SysCon.UseStockLocation) //货位
            {
                this.Add(this.SelectSLtypeColumnUserCode("货位编号", "slusercode"));
                this.Add(this.SelectSLtypeColumnName());
            }

            Column cuname = this.BillUNameColumn();
            // Double-clicking a unit cell opens the unit list handled by DoKtypeDoubleClick.
            cuname.DoubleClick += DoKtypeDoubleClick;
            this.Add(cuname);

            this.Add(this.BillProdateColumn());
            this.Add(this.BillBlocknoColumn());
            #region 整件数量
            // Piece-tracking columns (piece quantity, detail code, piece count) appear only in
            // version 2.
            if (SysData.TraDevVersion == 2)
            {
                this.Add(HHColumn.ReportPGholQtyWithSummaryKindColumn("整件数量", "pgholqty", true, true));
                this.Add(HHColumn.ReportPGManCodeColumn("明细码", "pgdetail", true, true));
                this.Add(HHColumn.ReportPGholInQtyWithSummaryKindColumn("总件数", "pgholinqty", true, false));
            }
            #endregion
            //货位
            if (SysData.TraDevVersion == 4)
            {
                // Version 4 adds storage-place code and name columns. Their mode is a clone of the
                // registered one with the INVALID unit added, while the location columns remove
                // it; both columns are assigned that same modeKwtype, and a pick or Enter in
                // either runs TcKwSelectedOrEnter.
                var modeKwtype = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
                modeKwtype.Units.Add(SelectorUnit.INVALID);

                GraspXWSelectorColumn slUserCodeColumn = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ModeName = "",
                    Caption = CarpaClient.SysData.KwTypeName + "编号",
                    DataField = "kwusercode",
                    Width = new DataGridLength(120)
                };
                GraspXWSelectorColumn slFullNameColumn = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ModeName = "",
                    Caption = CarpaClient.SysData.KwTypeName + "全名",
                    DataField = "kwfullname",
                    Width = new DataGridLength(150)
                };
                slUserCodeColumn.Mode = modeKwtype;
                slFullNameColumn.Mode = modeKwtype;

                var selectorkusercode = slUserCodeColumn.Selector as GraspSelector;
                selectorkusercode.bindDataSelf += TcKwSelectedOrEnter;
                Form.Grid.Columns.Add(slUserCodeColumn);
                var selectorkfullname = slFullNameColumn.Selector as GraspSelector;
                selectorkfullname.bindDataSelf += TcKwSelectedOrEnter;
                Form.Grid.Columns.Add(slFullNameColumn);
            }
            //列： 数量
            Column qtyColumn = this.QtyColumn();
            // Quantity edits go through DoQtyChange for the amount limit and recalculation; a
            // double-click opens serial entry.
            qtyColumn.Change += DoQtyChange;
            qtyColumn.DoubleClick += DoQtyDoubleClick;
            this.Add(qtyColumn);
            // 辅数量
            Column sideQtyColumn = this.QtyColumn("数量", "qty", true, false);
            sideQtyColumn.DataField = "sideqty";
            sideQtyColumn.Caption = "副单位数量";
            sideQtyColumn.IsVisible =
                (SysData.TraDevVersion == 1 && !VchTypeHelper.NoSideQtyVchtypes(vchType)) ? true : false;
            this.Add(sideQtyColumn);

            // 零售价
            Column retailpriceColumn = HHColumn.PriceColumn("零售价", "retailprice");
            this.Add(retailpriceColumn);
            // 零售金额
            Column retailtotalColumn = HHColumn.TotalColumn("零售金额", "retailtotal");
            retailtotalColumn.SummaryKind = ColumnSummaryKind.Sum;
            this.Add(retailtotalColumn);

            #region 隐藏的默认数据列
            // Hidden columns that keep fields such as unit code, unit rate, batch order and line
            // order ("dlyorder") with each row; SaveToDly and the detail loaders read several of
            // them.
            this.Add(HHColumn.IntColumn("商品单位ID", "unit", false));
            this.Add(HHColumn.UnitRateColumn("单位关系", "urate", false));
            this.Add(HHColumn.IntColumn("批次", "goodsno", false));
            this.Add(HHColumn.TextColumn("单据DLYORDER", "dlyorder", false));
            this.Add(HHColumn.IntColumn("商品属性", "ptypetype", false));
            this.Add(HHColumn.PriceColumn("原成本价", "oldcostprice", false));
            this.Add(HHColumn.BarCodeColumn("条码", "ubarcode", false));
            this.Add(this.ZeroPriceColumn("零成本","zerocostprice",false));
            #endregion
        }

        /// <summary>
        /// 读取并处理单据相关数据，完成单据的建立或者还原过程
        /// </summary>
        private void LoadBillData()
        {
            // Draft is reset; a new bill then gets defaults, an opened bill is read from the
            // server, and in both cases the open state decides the editing state.
            Draft = 0;

            if (Vchcode== 0)
            {//新建单据
                // A new bill proposes exchanging 1 point; the account comes from the service
                // default for the class constant.
                Form.DealIntegral.Text = "1";
                string atypeid = Service.GetDefaultAtypeLimit(0, CN_ATYPEID_INTEGRAL_PTYPE);
                AppUtilsClient.SetXWSelectorValue(Form.Atype, atypeid);

                //单据默认ktype
                string ktypeid =Form.Ktype.Value.ToString();
                // Form.Ktype.Value must be non-null for the ToString above; GetVchDefaultKtype
                // changes the warehouse only when this id is empty.
                GetVchDefaultKtype((int)vchType, ktypeid);

                //单据操作员 
                InputID = UserInfo.UserID;
                // The operator becomes the handling employee except for the fixed id compared
                // here; the department is then looked up for whatever employee the control holds.
                if (UserInfo.UserID != ("00000"))
                {
                    AppUtilsClient.SetXWSelectorValue(Form.Etype, UserInfo.UserID);
                }
          
                //dept
                AppUtilsClient.SetXWSelectorValue(Form.Dtype, Service.GetDeptID(Form.Etype.Value.ToString()));

                if (SysCon.BillAutoNumber)
                {
                    BillNumber = Service.GetBillNumber((int)vchType, AppUtilsClient.MacAddress);
                }
            }
            else
            {//修改、审核、作废、查看单据
                // The header is loaded by the "dealid" page parameter and the lines by Vchcode, so
                // the two come from different sources.
                LoadBillNdx((int)vchType, (PageParams.GetValue<int>("dealid",0)));
                LoadBillDetail((int)vchType, Vchcode);
            }

            BillNew = Vchcode == 0;

            // New and Modify leave the bill editable and waiting for save; Browse and every other
            // state, Cancel included, make it read-only and waiting for check.
            switch (this.billOpenState)
            {
                case BillOpenState.BillOpenStateNew: //新增
                    this.billCurrState = BillCurrentState.BillIsWaitForSave;
                    ReadOnlyFlag = false;
                    break;
                case BillOpenState.BillOpenStateModify: //修改
                    this.billCurrState = BillCurrentState.BillIsWaitForSave;
                    ReadOnlyFlag = false;
                    break;
                case BillOpenState.BillOpenStateBrowse: //查看
                    this.billCurrState = BillCurrentState.BillIsWaitForCheck;
                    ReadOnlyFlag = true;
                    break;
                default:
                    this.billCurrState = BillCurrentState.BillIsWaitForCheck;
                    ReadOnlyFlag = true;
                    break;
            }

            // Piece and serial details are loaded after the lines so they can be matched to grid
            // rows by "dlyorder"; each loader returns at once unless its tracking version is
            // active.
            ReadpgDetailData(Form.Grid); // 整件
            ReadSnDetailData(Form.Grid); // 序列号
            SetReadOnly(ReadOnlyFlag);

            // With the lock-employee setting on, the employee field is read-only for every user
            // except the fixed id, even on an editable bill.
            if (SysCon.NotAllowEtype && UserInfo.UserID != "00000")//开启在录入了操作人之后不允许更改经手人帐号
            {
                Form.Etype.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Applies one flag to every header input, the grid and the save button; a read-only bill
        /// gets a default of one grid row instead of 500.
        /// </summary>
        private void SetReadOnly(bool ReadOnlyFlag)
        {
            Form.ImagePhoto.IsEnabled = !(ReadOnlyFlag);
            // 界面控制
            Form.DealIntegral.IsReadOnly = ReadOnlyFlag;
            Form.Btype.IsReadOnly = ReadOnlyFlag;
            Form.Atype.IsReadOnly = ReadOnlyFlag;
            Form.Ktype.IsReadOnly = ReadOnlyFlag;
            Form.Etype.IsReadOnly = ReadOnlyFlag;
            Form.Dtype.IsReadOnly = ReadOnlyFlag;
            Form.Mtype.IsReadOnly = ReadOnlyFlag;
            Form.Grid.IsReadOnly = ReadOnlyFlag;
            Form.Suer.IsEnabled = !(ReadOnlyFlag);
            Form.Grid.DefaultRowCount = ReadOnlyFlag ? 1 : 500;
        }


       private void LoadBillNdx(int Vchtype, int dealid)
        {
            // A reply "value" of 0 means success; the first row of "result" then fills points,
            // comment and the five header selectors. Any other value, or a null list, leaves the
            // fields as they were.
            IHashObject result = Service.LoadBillNdx(dealid);
            if (result.GetValue<int>("value", 0) == 0)
            {
                IList list = result.GetValue<IList>("result", null);
                if (list != null)
                {
                    IHashObject data = ((IHashObject)list[0]);
                    Form.DealIntegral.Text = data.GetValue<string>("dealintegral", string.Empty);
                    Form.Mtype.Text = data.GetValue<string>("comment", string.Empty);
                    string atypeID = data.GetValue<string>("atypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Atype, atypeID);
                    string etypeID = data.GetValue<string>("etypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Etype, etypeID);
                    string btypeID = data.GetValue<string>("btypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Btype, btypeID);
                    string deptID = data.GetValue<string>("deptid");
                    AppUtilsClient.SetXWSelectorValue(Form.Dtype, deptID);
                    string ktypeID = data.GetValue<string>("ktypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Ktype, ktypeID);
                }
            }
        }

        private void LoadBillDetail(int Vchtype, int Vchcode)
        {
            // On success each line gets product and storage-place code and name from the client
            // cache before the list becomes the grid's data source; a failed or empty reply leaves
            // the grid as it is.
            IHashObject result = Service.LoadBillDetail(Vchcode);
            if (result.GetValue<int>("value", 0) == 0)
            {
                IList list = result.GetValue<IList>("result", null);
                if (list == null || list.Count == 0)
                {
                    return;
                }
                foreach (IHashObject row in list)
                {
                    row.Add("pfullname", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid"), "pfullname"));
                    row.Add("pusercode", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid"), "pusercode"));
                    row.Add("kwfullname", AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", row.GetValue<string>("kwtypeid"), "kwfullname"));
                    row.Add("kwusercode", AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", row.GetValue<string>("kwtypeid"), "kwusercode"));
                }
                Form.Grid.DataSource = list;
            }
        }

        /// <summary>
        /// Sets a default warehouse from BillService only when no warehouse id was given and the
        /// bill type is one that takes a default; a given warehouse is left alone.
        /// </summary>
        private void GetVchDefaultKtype(int vchtype,string ktypeid)
        {
            string ktypeID = ktypeid;
            if (string.IsNullOrEmpty(ktypeid) && VchTypeHelper.DefKtypeVchtypes((VchType)vchtype))
            {
                if (vchtype == 100 && vchtype == 101)
                {
                    ktypeID = BillService.GetVchDefaultComKtype();
                }
                else
                {
                    ktypeID = BillService.GetVchDefaultBillKtype();
                }
                AppUtilsClient.SetXWSelectorValue(Form.Ktype, ktypeID);
            }
        }


        /// <summary>
        /// Opens the card photo viewer with the "filename" page parameter and the URL set in
        /// SetFormVipInfo.
        /// </summary>
        internal void OnImageClick(object sender, EventArgs e)
        {
            UpLoadImage.ViewImage(PageParams.GetValue<string>("filename", string.Empty), Form.ImagePhoto.Url);
        }

        /// <summary>
        /// When the card cannot be used, IniForm has already shown why and the page closes.
        /// </summary>
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            // 获取单据相关数据失败，回退出去 
            if (!IniForm())
            {
                Form.Close(true);
            }
        }

        /// <summary>
        /// Keeps the shared product selector mode pointed at the current header warehouse;
        /// Form.Ktype.Value and ptypeMode must both be non-null.
        /// </summary>
        internal void DoKtypeChange(object sender, EventArgs e)
        {
            string ktypeid = Form.Ktype.Value.ToString();
            ptypeMode.KtypeId = ktypeid;
        }

        /// <summary>
        /// Builds the columns and then the selector modes. InitColumns must run first because the
        /// code below finds the product columns by name and casts them. Both product columns get
        /// ptypeMode, a clone of the multi-product mode with one unit swapped for another, and both
        /// send picks to TcSelectorSelected and serial picks to TcSnSelectorSelected; the grid then
        /// gets ConfigID 951 and BusinessColumn.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {

            InitColumns();
            InitSelectorModel();
            #region 复制表格原来的选择器模式
            ptypeMode=GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.Units.Remove(SelectorUnit.MULTIDLYNDXALLINGOODDAY);
            ptypeMode.Units.Add(SelectorUnit.YOUZANMULTIPTYPE);
            ptypeMode.KtypeId = "";
            ((GraspXWSelectorColumn)Form.Grid.FindColumn("pusercode")).Mode = ptypeMode;
            ((GraspXWSelectorColumn)Form.Grid.FindColumn("pfullname")).Mode = ptypeMode;

            #endregion
            var pusercode = Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn;
            var pfullname = Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn;
            pusercode.SelectorSelected += TcSelectorSelected;
            pfullname.SelectorSelected += TcSelectorSelected;

            GraspSelector pusercodeselector = pusercode.Selector as GraspSelector;
            pusercodeselector.bindSnSelf += TcSnSelectorSelected;
            GraspSelector pfullnameselector = pfullname.Selector as GraspSelector;
            pfullnameselector.bindSnSelf += TcSnSelectorSelected;

            Form.Grid.ConfigID = 951;
            CarpaClient.Common.ReportCommon.BusinessColumn(Form.Grid);
        }

        /// <summary>
        /// Turns a serial-number pick into row values. Only the first picked row is used, so list
        /// must not be empty. Fields are mapped (outfactorydate→prodate, jobnumber→blockno,
        /// goodsorder→goodsno, price→costprice), default and mixed quantities applied, retail total
        /// set to qty × preprice4 and the row recomputed. The row is passed as both arguments of
        /// SetKAndSltype, so its own "sltypeid" is kept or cleared by the warehouse rule.
        /// </summary>
        internal void TcSnSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            IHashObject data = list[0];
            data["costmode"] = data.GetValue<int>("costmode", 0);
            data["prodate"] = data.GetValue<string>("outfactorydate", string.Empty);
            data["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);
            data["blockno"] = data.GetValue<string>("jobnumber", string.Empty);
            data["goodsno"] = data.GetValue<int>("goodsorder", 0);
            data["costprice"] = data.GetValue<decimal>("price", 0);
            ClientBillUtils.SetSysDefaultQty(data);
            ClientBillUtils.SetMixQty(data, "", 0, -1, 1);
            ClientBillUtils.SetPtypeValue(data);
            data["retailprice"] = data.GetValue<decimal>("preprice4");
            data["retailtotal"] = data.GetValue<int>("qty", 0) * data.GetValue<decimal>("preprice4", 0);
            ClientBillUtils.RowComput(data, "qty");
            SetKAndSltype(data, data);
            edit.Grid.ModifySelectedRowData(data);
        }

        /// <summary>
        /// Before the selection leaves a row, a row missing the product code or name is deleted; a
        /// row with no data at all is left alone. In version 4 a storage place whose code or name
        /// is blank is cleared completely.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            //选择商品后出现整行空的情况，删除该行
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return ;
            }
            string ptypeid = rowData.GetValue<string>("pusercode");
            string ptypename = rowData.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(ptypeid) || string.IsNullOrEmpty(ptypename))
            {
                Form.Grid.DeleteSelectedRow();
                return ;
            }

            if (SysData.TraDevVersion == 4)
            {
                string kwusercode = rowData.GetValue<string>("kwusercode", "");
                string kwname = rowData.GetValue<string>("kwfullname", "");
                if (string.IsNullOrEmpty(kwusercode) || string.IsNullOrEmpty(kwname))
                {
                    rowData["kwtypeid"] = "";
                    rowData["kwusercode"] = "";
                    rowData["kwfullname"] = "";
                    Form.Grid.ModifySelectedRowData(rowData);
                }
            }
        }

        /// <summary>
        /// Checks a quantity edit against the amount limit and recalculates the row. The row price
        /// is set to the retail price first, so both checks measure qty × retail price against
        /// 1,000,000,000. Example: qty 200,000 at 6,000 gives 1,200,000,000, so the old value is
        /// put back and a message shown. Rows without a product are not recalculated.
        /// </summary>
        internal void DoQtyChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            //当前行
            int rowIndex = grid.SelectedRowIndex;
            //行数据
            IHashObject data = grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            //改变的 数量和单价
            string changedColumn = ((Column)sender).DataField;
            data["price"] = data.GetValue<decimal>("retailprice", 0);
            // Blank price or quantity text counts as 0.
            decimal price = string.IsNullOrEmpty(data.GetValue<string>("price", string.Empty))
                ? 0
                : data.GetValue<decimal>("price", 0);
            decimal qty = string.IsNullOrEmpty(data.GetValue<string>("qty", string.Empty))
                                 ? 0
                                 : data.GetValue<decimal>("qty", 0);

            //商品编号为空的情况下
            string ptypeID = data.GetValue<string>("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeID))
            {
                return;
            }
            //根据数量和单价计算发生金额是否超限
            decimal amount = qty * price;
            // e.RowData is the row the change belongs to; if it is missing when a value is over
            // the limit, nothing is reverted.
            IHashObject assRowData = e.RowData as IHashObject;
            if (System.Math.Abs(amount) > 1000000000m){
                if (assRowData == null)
                {
                    return;
                }
                assRowData[changedColumn] = e.OldValue;
                grid.ModifySelectedRowData(assRowData);
                GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                return;
            }
            //根据数量和零售价的值计算零售金额
            decimal retailamount = qty * FormatData.GetHashObject<decimal>(assRowData, "retailprice", 0);
            if (System.Math.Abs(retailamount) > 1000000000m)
            {
                if (assRowData == null)
                {
                    return;
                }
                assRowData[changedColumn] = e.OldValue;
                grid.ModifySelectedRowData(assRowData);
                GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                return;
            }

            //计算金额
            GridRowCalculateHandler.ChangeCloumn(changedColumn, data);

            //计算之后，更新行数据
            grid.ModifyRowData(rowIndex, data, true);
        }

        //双击数量列进行序列号处理
        internal void DoQtyDoubleClick(object sender, EventArgs e)
        {
            //是否普通单据序列号智能化推荐
            bool isRowClick = true;
            // Flag 1 is the quantity double-click path of SnInput; the −9999999999 cost price
            // tells SnInput to read cost, batch and dates from the row.
            SnInput(1,Form.Grid,Form.Grid.SelectedRowData,Form.Grid.SelectedRowIndex,-9999999999,"","","",isRowClick);
        }

        /// <summary>
        /// Lets the user pick another unit for a plain product row (ptypetype, pgmancode and
        /// snmancode all 0) from a modal unit list; bills waiting for audit or check are not
        /// changed. On Ok the row takes the chosen unit's name, code and rate. A rate of 0 or less
        /// shows a message and closes the list; otherwise cost and retail prices are refreshed and
        /// the row written back. If "maxerrorvalue" is set by the recomputation, the list closes
        /// and the limit error is reported.
        /// </summary>
        internal void DoKtypeDoubleClick(object sender, EventArgs e)
        {
            // 单据不能修改的开始，双击退出，不执行后面的代码
            if (billCurrState == BillCurrentState.BillIsWaitForAudit | billCurrState == BillCurrentState.BillIsWaitForCheck)
            {
                return;
            }

            // 获取当前行数据
            var rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            //商品类型是0，普通 才允许进行单价双击变更
            if (rowdata.GetValue<int>("ptypetype", 0) == 0 && rowdata.GetValue <int>("pgmancode",0) == 0 && rowdata.GetValue<int>("snmancode",0) ==0)
            {
                BillPtypeUnitAction action = new BillPtypeUnitAction();
                if (!rowdata.ContainsKey("ptypeid"))
                {
                    return;
                }
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                // The Ok handler uses the rowdata captured at double-click time and writes it into
                // whichever row is selected when it runs.
                action.Form.Ok += (sender1, e1) =>
                {
                    // 获取底层选择器数据
                    IHashObject retdata = ((DataGrid)action.Form.Grid).SelectedRowData;
                    int unitcode = retdata.GetValue<int>("ucode", 0);

                    //设置单位和价格
                    rowdata["uname"] = retdata["unit1"];
                    rowdata["unit"] = unitcode;
                    rowdata["urate"] = retdata["urate"];
                    ClientBillUtils.SetUcodeValue(rowdata, retdata.GetValue<int>("ucode", 0), true);

                    if (retdata.GetValue<decimal>("urate", 0) <= 0)
                    {
                        GraspMessageBox.Show("所选的商品辅助单位不存在或单位关系为0,请重新选择！", () =>
                        {
                            action.Form.Close();
                        });
                        return;
                    }

                    GetBillCostPrice(rowdata);
                    ClientBillUtils.SetRowComput(rowdata, "retailprice", retdata.GetValue<decimal>("preprice4", 0));

                    if (rowdata.GetValue<string>("maxerrorvalue",string.Empty)!=string.Empty)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true,"运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
                    }

                    Form.Grid.ModifySelectedRowData(rowdata);
                };

            }
        }

        /// <summary>
        /// The unit command and Ctrl+U switch the selected row's unit through GetUnitInfo; kits,
        /// piece-managed and serial-managed goods are ignored.
        /// </summary>
        internal void DoChangeUnit(object sender, EventArgs e)
        {
            // 判断当前行是否为空
            var data = Form.FindControl<XWGrid>("Grid").SelectedRowData;
            if (data == null)
            {
                return;
            }
            //商品类型是0，普通的才可以修改辅助单位
            if (data.GetValue<int>("ptypetype",0)==0 && data.GetValue<int>("pgmancode",0) ==0 && data.GetValue<int>("snmancode",0) ==0)
            {
                GetUnitInfo(data, "C");
            }
        }

        internal void DoKeyCtrlU(object sender, EventArgs e)
        {
            DoChangeUnit(sender, e);
        }

        /// <summary>
        /// 切换行的辅助单位
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="type"></param>
        public void GetUnitInfo(IHashObject _data,string  type)
        {
            // No unit switch happens without a product or a unit name, on a bill waiting for check
            // or already checked, or for a kit.
            string ptypeid= _data.GetValue<string>("ptypeid" ,string.Empty);
            if (string.IsNullOrEmpty(ptypeid))
            {
                return;
            }
            if (string.IsNullOrEmpty( _data.GetValue<string>("uname", string.Empty)))
            {
                return;
            }
            if (billCurrState == BillCurrentState.BillIsWaitForCheck
                || billCurrState == BillCurrentState.BillIsChecked)
            {
                return;
            }

            if (_data.GetValue<int>("ptypetype") == 1)
            {
                return;
            }
            bool result = false;
            int unit = 0;
            decimal urate = 0, retailprice = 0;
            unit = _data.GetValue<int>("unit", 0);

            // The current unit, barcode, rate and prices go to SwitchMultiUnit, whose reply
            // carries "result" and, on success, the new unit code, rate and retail price.
            IHashObject parmateters = new HashObject();
            parmateters["ptypeid"] = _data.GetValue<string>("ptypeid", string.Empty);
            parmateters["ucode"] = _data.GetValue<int>("unit", 0);
            parmateters["uname"] = _data.GetValue<string>("uname", string.Empty);
            parmateters["barcode"] =ClientBillUtils.GetUnitBaseInfo("barcode", ptypeid,_data.GetValue<int>("unit", 0));
            parmateters["urate"] = _data.GetValue<decimal>("urate", 0);
            parmateters["retailprice"] = _data.GetValue<decimal>("retailprice", 0);
            parmateters["preprice1"] = _data.GetValue<decimal>("preprice1", 0);
            parmateters = ClientBillUtils.SwitchMultiUnit(parmateters);
             result = parmateters.GetValue<bool>("result", false);
            
            if (result)
            {
                unit = parmateters.GetValue<int>("ucode", 0);
                urate = parmateters.GetValue<decimal>("urate", 0);
                retailprice = parmateters.GetValue<decimal >("retailprice", 0);
            }
            if (!result)
                return;
            // A new rate of 0 or less is refused with a message and the row is left unchanged.
            if (urate <= 0)
            {
                GraspMessageBox.Show("所选的商品辅助单位不存在或单位关系为0,请重新选择！", () =>
                {
                });
                return;
            }

            //数量*零售价产生金额超限：
            if (System.Math.Abs(_data.GetValue<decimal>("qty")*retailprice) > 1000000000m)
            {
                UIUtils.CheckError(true,"运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
            }

            // Retail price, unit code and mixed quantity are applied in that order before
            // UnitPriceChange refreshes cost and totals.
            ClientBillUtils.SetRowComput(_data, "retailprice", retailprice);
            ClientBillUtils.SetUcodeValue(_data, unit, true);
            ClientBillUtils.SetMixQty(_data, "", 0, -1, 1);
            UnitPriceChange(_data, parmateters);
        }

        //更新单价
        public virtual void UnitPriceChange(IHashObject _data, IHashObject unitData)
        {   
            // Cost price is refreshed unless BillStateToInt returns 1 or 3 for the row; the row is
            // then recomputed from quantity and written back to the selected grid row. The method
            // is virtual, so a derived page may replace this step.
            if(ClientBillUtils.BillStateToInt(_data)!= 1 && ClientBillUtils.BillStateToInt(_data) != 3)
            GetBillCostPrice(_data);
            //计算金额
            ClientBillUtils.RowComput(_data, "qty");
            //重新更新行数据并返回数据
            Form.Grid.ModifySelectedRowData(_data);
        }

        /// <summary>
        /// 获取行的成本价
        /// </summary>
        /// <param name="rowData"></param>
        protected void GetBillCostPrice(IHashObject rowData)
        {
            // Sets the row price from its cost. Cancelled bills use "oldcostprice" and
            // batch-priced products use the row's "costprice"; both are scaled by the unit rate
            // when the unit code is non-zero, e.g. 2.5 × 12 = 30. Other products get their cost
            // from CalculateData.GetOnePCostTotal. Rows without a product, and rows marked "赠品" on
            // largess bill types, are left alone.
            string ktypeID = string.Empty;
            decimal qty = 0, costprice = 0;
            int unit = rowData.GetValue<int>("unit", 0);
            string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
            // The rate comes from the product's unit data for the row's unit code, not from the
            // row's "urate".
            decimal urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, unit));
            {
                if (CustomString.Empty(ptypeid))
                {
                    return;
                }
                if (VchTypeHelper.LargessVchtypes(vchType) && rowData.GetValue<string>("pstutas") == "赠品")
                {
                    return;
                }
                if (billOpenState == BillOpenState.BillOpenStateCancel)  //作废单，原价赋原值；
                {
                    costprice = rowData.GetValue<decimal>("oldcostprice", 0);
                    //计算价格
                    if (unit != 0)
                    {
                        costprice = FormatData.FormatPrice(costprice * urate);
                    }
                    // The cancelled-bill branch writes price directly and returns without the
                    // SetRowComput used at the end.
                    rowData["price"] = costprice;
                    return;
                }
                CostModel costmode = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
                //批号生产日期模式，成本价默认为选择的批号对应的成本价
                if (costmode == CostModel.BlockPrice)
                {
                    costprice = rowData.GetValue<decimal>("costprice", 0);
                    //计算价格
                    if (unit != 0)
                    {
                        costprice = FormatData.FormatPrice(costprice * urate);
                    }
                }
                else
                {
                    // Quantity is negated and then converted to base units when a unit code is
                    // set; e.g. qty 3 at urate 12 becomes −36, and anything below −1,000,000,000
                    // is sent as that bound.
                    qty = -1*FormatData.StringToQty(rowData.GetValue<string>("qty", "0"), 0);
                    //由数量算出换算前的数量
                    if (unit != 0)
                        qty = FormatData.FormatQty(qty * urate);

                    IHashObject parameters = new HashObject();
                    parameters["ptypeid"] = ptypeid;
                    // ktypeid is sent as the empty string set at the top, and costtotal is 0
                    // because costprice is still 0 on this path.
                    parameters["ktypeid"] = ktypeID;
                    parameters["ucode"] = unit;
                    parameters["qty"] = qty < -1000000000 ? -1000000000 : qty;
                    parameters["jobnumber"] = string.Empty;
                    parameters["prodate"] = string.Empty;
                    parameters["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    parameters["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);

                    parameters["costmode"] = (int)costmode;
                    parameters["costtotal"] = costprice;
                    costprice = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(parameters));
                }
                //设置当前商品成本价
                ClientBillUtils.SetRowComput(rowData, "price", costprice);
            }
        }


        #region 点击新增时新增一行相关代码

        /// <summary>
        /// 调用表格的插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoKeyIns(object sender, EventArgs e)
        {
            // Inserts an empty row above the selected one, except in browse mode. Focus is first
            // moved to the Cancel button; the insertion, reselection and grid focus then run later
            // on the dispatcher.
            if (billOpenState == BillOpenState.BillOpenStateBrowse)
            {
                return;
            }
            (Form.Cancel).Focus();
            Form.Dispatcher.BeginInvoke((Action)(() =>
            {
                int iIndex = Form.Grid.SelectedRowIndex;
                Form.Grid.InsertRowData(iIndex, new HashObject());
                Form.Grid.SelectedRowIndex = iIndex;
                Form.Grid.Focus();
            }));
        }
        #endregion

        /// <summary>
        /// The window's own close is always cancelled, and the page closes itself with
        /// Form.Close(true). It closes at once for a bill waiting for check or when EmptyGrid is
        /// true; otherwise the user picks save (SaveData with flag 1) or discard (close), and ESC
        /// or any other answer keeps the page open.
        /// </summary>
        internal void DoClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = true; 
            if (billCurrState == BillCurrentState.BillIsWaitForCheck || EmptyGrid())
            {
                Form.Close(true);
            }
            else
            {
              
                string text = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
                string[] labels = new string[] { "保存单据(S)", "废弃退出(C)" };
                GraspMessageBox.Ask(text, "单据提示", labels, MsgBoxTypeEnum.CustomOption, 0, true, result =>
                    {
                        if (result == 0)
                        {
                            //保存
                            SaveData(1, false);
                        }
                        if (result == 1)
                        {
                            Form.Close(true);
                        }
                    });
               
                e.Cancel = true;
            }
        }

        #region 保存
        /// <summary>
        /// 校验并保存单据
        /// </summary>
        /// <param name="btnFlag"></param>
        /// <param name="isDone"></param>
        public void SaveData(int btnFlag, bool isDone = false)
        {
            // Validation stops at the first failure, resetting CurBtnFlag to 0 and focusing the
            // field at fault. Order: employee deleted or turned into a class, card missing or not
            // enabled for points, account, warehouse, card id, points ≤ 0, points above the
            // available balance, then grid rows, then the trading-unit prompt.
            CurBtnFlag = btnFlag;
            if (GoodsService.Ischeckdel("E", Form.Etype.Value.ToString()))
            {
                CurBtnFlag = 0;
                Form.Etype.Focus();
                UIUtils.CheckAlert(true, "经手人所用职员已经被删除,不能存盘！");
                return;
            }
            if (GoodsService.Ischeckcalss("E", Form.Etype.Value.ToString()))
            {
                CurBtnFlag = 0;
                Form.Etype.Focus();
                UIUtils.CheckAlert(true, "经手人所用职员已经被分类,不能存盘！");
                return;
            }
            // The card is read again so the balance shown and compared is the server's current
            // one, not the one loaded with the page.
            IList vipList = Service.VipInfo(CardID);
            if (vipList == null || vipList.Count == 0)
            {
                CurBtnFlag = 0;
                UIUtils.CheckAlert(true, "操作失败，该卡可能已经被删除！");
                return;
            }
            IHashObject vipInfo = (IHashObject)vipList[0];
            // A card whose "lsintegral" is not 1 is refused with the same message as a missing
            // card.
            if (vipInfo.GetValue<int>("lsintegral", 0) != 1)
            {
                CurBtnFlag = 0;
                UIUtils.CheckAlert(true, "操作失败，该卡可能已经被删除！");
                return;
            }
            Form.NowIntegralQTY.Text = vipInfo.GetValue<decimal>("nowintegralqty", 0).ToString();
            Form.CanUsed.Text = (vipInfo.GetValue<decimal>("nowintegralqty", 0) - vipInfo.GetValue<decimal>("usedintegral", 0)).ToString();
            // Both values are parsed from the text boxes; e.g. with 380 available, 400 fails the
            // balance check and 380 passes.
            decimal canUsed = Convert.ToDecimal(Form.CanUsed.Text);
            decimal dealIntegral = Convert.ToDecimal(Form.DealIntegral.Text);
            if (string.IsNullOrEmpty(Form.Atype.Text))
            {
                CurBtnFlag = 0;
                Form.Atype.Focus();
                UIUtils.CheckAlert(true, "会计科目不能为空！");
                return;
            }
            if (string.IsNullOrEmpty(Form.Ktype.Text))
            {
                CurBtnFlag = 0;
                Form.Ktype.Focus();
                UIUtils.CheckAlert(true, "发货仓库不能为空！");
                return;
            }
            if (CardID == 0)
            {
                CurBtnFlag = 0;
                Form.CardNo.Focus();
                UIUtils.CheckAlert(true, "会员卡号不能为空！");
                return;
            }
            if (dealIntegral <= 0)
            {
                CurBtnFlag = 0;
                Form.DealIntegral.Focus();
                UIUtils.CheckAlert(true, "不能录入负数和零。");
                return;
            }
            if (dealIntegral > canUsed)
            {
                CurBtnFlag = 0;
                Form.DealIntegral.Focus();
                UIUtils.CheckAlert(true, "本次兑换积分大于可用积分，请重新录入。");
                return;
            }

            // 货位出错时定位到货位列
            Action<int> focusSltype = index =>
            {
                // Selects the failing row and focuses its location code column if visible, else
                // the location name column; the column focus is queued on the dispatcher.
                Form.Grid.Focus();
                Form.Grid.SetSelectedRowIndex(index, false);
                Column slusercode = Form.Grid.FindColumn("slusercode");
                if (slusercode != null && slusercode.IsVisible)
                {
                    Form.Grid.Dispatcher.BeginInvoke((Action)(() => Form.Grid.FocusSelectedRowColumn("slusercode")));
                }
                else
                {
                    Column slfullname = Form.Grid.FindColumn("slfullname");
                    if (slfullname != null && slfullname.IsVisible)
                    {
                        Form.Grid.Dispatcher.BeginInvoke((Action)(() => Form.Grid.FocusSelectedRowColumn("slfullname")));
                    }
                }
            };

            bool hasData = false;
            // Rows without a product are skipped. Every other row needs a positive quantity, a
            // storage place in version 4 when storage-managed, a non-negative side quantity in
            // version 1 and, with locations in use, a location that fits the warehouse.
            // "__rowIndex" is zero-based, so messages add 1.
            IList listGridData = Form.Grid.SaveData();
            foreach (IHashObject row in listGridData)
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty)))
                {
                    continue;
                }
                int rowIndex = row.GetValue<int>("__rowIndex", 0);
                if (row.GetValue<decimal>("qty", 0) <= 0)
                {
                    UIUtils.CheckAlert(true, "数量不能为零或负数！");
                    CurBtnFlag = 0;
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = rowIndex;
                    Form.Grid.FocusSelectedRowColumn("qty");
                    return;
                }
                // The message names the storage place with the configurable name from
                // SysData.KwTypeName.
                if (SysData.TraDevVersion == 4 && row.GetValue<int>("kwmancode", 0) == 1
                    && CustomString.Empty(row.GetValue<string>("kwtypeid", string.Empty)))
                {
                    UIUtils.CheckAlert(true, string.Format("第{0}行{1}录入错误！", rowIndex + 1, SysData.KwTypeName));
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = rowIndex;
                    return;
                }
                // A blank side quantity passes; only a negative value is reported.
                if (SysData.TraDevVersion == 1 && !string.IsNullOrEmpty(row.GetValue<string>("sideqty"))
                    && row.GetValue<decimal>("sideqty", 0) < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = rowIndex;
                    CurBtnFlag = 0;
                    UIUtils.CheckError(true, string.Format("第{0}行副单位数量录入错误！", rowIndex + 1));
                }
                if (SysCon.UseStockLocation)
                {
                    // Location rules are checked with the server, using a new proxy and up to two
                    // calls per row: a warehouse that uses locations needs a location it owns, and
                    // any other warehouse must have none.
                    var commService = new CarpaServer.Other.Proxy.BusinessCommServiceProxy();
                    string ktypeID = Form.Ktype.Value.ToString();
                    int rowNo = rowIndex + 1;
                    bool usesl = commService.IsKtypeUseSL(ktypeID) == 1;
                    string sltypeID = row.GetValue<string>("sltypeid", string.Empty);
                    if (usesl)
                    {
                        if (string.IsNullOrEmpty(sltypeID))
                        {
                            focusSltype(rowNo - 1);
                            UIUtils.CheckError(true, string.Format("第{0}行数据必须录入货位！", rowNo));
                        }
                        else if (ktypeID != commService.GetSlsKtypeid(sltypeID))
                        {
                            focusSltype(rowNo - 1);
                            UIUtils.CheckError(true, string.Format("第{0}行数据货位与仓库不对应！", rowNo));
                        }
                    }
                    else if (!string.IsNullOrEmpty(sltypeID))
                    {
                        focusSltype(rowNo - 1);
                        UIUtils.CheckError(true, string.Format("第{0}行数据不支持货位！", rowNo));
                    }
                }
                hasData = true;
            }
            // If no row has a product the save stops and the first row gets focus.
            if (!hasData)
            {
                UIUtils.CheckAlert(true, "表格无有效数据！");
                CurBtnFlag = 0;
                Form.Grid.SelectedRowIndex = 0;
                Form.Grid.Focus();
                return;
            }

            // An empty trading unit needs confirmation unless isDone is set; Yes saves and No
            // focuses the field. Both this path and the direct one save with draft value 3.
            if (string.IsNullOrEmpty(Form.Btype.Text) && !isDone)
            {
                GraspMessageBox.Confirm("往来单位为空，是否继续？", OnOk =>
                {
                    if (OnOk)
                    {
                        SaveDraftData(3);
                        return;
                    }
                    Form.Btype.Focus();
                });
                return;
            }
            SaveDraftData(3);
        }

        /// <summary>
        /// Builds the header summary from the card number and points; e.g. card "A01" and 100
        /// points give "A01号会员卡，100积分兑换商品。".
        /// </summary>
        public string GetSummery()
        {
            return Form.CardNo.Text + "号会员卡，" + Form.DealIntegral.Text + "积分兑换商品。";
        }

        /// <summary>
        /// Resets CurBtnFlag only when the condition holds, then always passes the condition on to
        /// UIUtils.CheckError.
        /// </summary>
        private void CheckErrorFlag(bool condition, string message)
        {
            if (condition)
            {
                CurBtnFlag = 0;
            }
            UIUtils.CheckError(condition, message);
        }

        /// <summary>
        /// Assembles the save request: keys and flags first, then header fields (SaveToDlyNdx) and
        /// line details (SaveToDly) into the same hash, with account details set to null. The
        /// server's reply is handled in the callback.
        /// </summary>
        private int SaveDraftData(int Draft)
        {
            int ret = -1;
            IHashObject billData = new HashObject();
            billData["PRODUCTTRADE"] = 0;
            billData["Draft"] = Draft;
            billData["vchCode"] = Vchcode;
            billData["vchType"] = (int)vchType;
            billData["isModi"] = billOpenState == BillOpenState.BillOpenStateCancel;
            SaveToDlyNdx(billData);
            SaveToDly(billData);
            billData["accountdetails"] = null;
            Service.SaveBillData(billData, newData =>
            {
                // Reply keys are lower-cased first so the lookups below can use lower-case names.
                // Negative "ndxreturn", "dlyreturn" or "dlyaccreturn" mark failures; "dlyreturn"
                // −2 names the product whose detail-code rule changed, and any negative
                // "dlyreturn" also passes the generic failure to CheckErrorFlag.
                IHashObject saveResult = new CarpaServer.Common.ObjectHashMapper().FromHashToLower(newData as IHashObject);
                int newVchcode = saveResult.GetValue<int>("vchcode");
                CheckErrorFlag(saveResult.GetValue<int>("ndxreturn") < 0, "保存失败，单据可能已经被过账或删除！");
                int dlyReturn = saveResult.GetValue<int>("dlyreturn");
                if (dlyReturn < 0)
                {
                    CheckErrorFlag(dlyReturn == -2, string.Format("保存失败，商品{0}的明细码规则发生变化了。",
                        AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", saveResult.GetValue<string>("detailptype"), "pfullname")));
                    CheckErrorFlag(true, "保存失败，请稍后重试。");
                }
                CheckErrorFlag(saveResult.GetValue<int>("dlyaccreturn") < 0, "保存失败，请稍后重试。");
                // Card id, bill type and new bill code are added to the reply before the client
                // object takes over the after-save steps.
                saveResult["save_cardid"] = CardID;
                saveResult["save_vchtype"] = (int)vchType;
                saveResult["save_newvchcode"] = newVchcode;
                VipCardIntegrationChangePtypeClient client = new VipCardIntegrationChangePtypeClient(this);
                client.CheckSaveAfterBill(saveResult);
            });
            return ret;
        }

        /// <summary>
        /// Builds one detail per grid row that has a product. Entered quantity and price stay in
        /// "assqty" and "assprice"; base-unit values come from CalcRunner with the row's unit rate.
        /// Discount is fixed at 1 and tax at 0, so the discount and tax totals equal the total. The
        /// account id is a fixed literal and the line date is the login date.
        /// </summary>
        private void SaveToDly(IHashObject billData)
        {
            IList details = new List<IHashObject>();
            IList listGridData = Form.Grid.SaveData();
            foreach (IHashObject row in listGridData)
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("ptypeid")))
                {
                    continue;
                }
                int pstatus = 0;
                decimal urate = row.GetValue<decimal>("urate", 0);
                decimal price = row.GetValue<decimal>("price", 0);
                IHashObject detail = new HashObject();
                // Line numbers are one-based from the grid's zero-based "__rowIndex", so a skipped
                // row leaves a gap in the numbering.
                detail["colrowno"] = row.GetValue<int>("__rowIndex", 0) + 1;
                detail["atypeid"] = "0000100001";
                detail["btypeid"] = Form.Btype.Value.ToString();
                detail["etypeid"] = Form.Etype.Value.ToString();
                detail["ktypeid"] = Form.Ktype.Value.ToString();
                detail["sltypeid"] = row.GetValue<string>("sltypeid", "");
                detail["ktypeid2"] = "";
                detail["ptypeid"] = row["ptypeid"];
                detail["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
                detail["prodate"] = FormatData.StringToDate(row.GetValue<string>("prodate", string.Empty), "");
                detail["usefulenddate"] = FormatData.StringToDate(row.GetValue<string>("usefulenddate", string.Empty), "");
                detail["qty"] = CalcRunner.CalcBaseQty(row.GetValue<decimal>("qty", 0), urate);
                detail["sideqty"] = string.IsNullOrEmpty(row.GetValue<string>("sideqty")) ? 0m : row.GetValue<decimal>("sideqty", 0);
                detail["assqty"] = row.GetValue<decimal>("qty", 0);
                // Cost total uses the base quantity stored just above, so "qty" must be set before
                // this line; e.g. cost 2 per base unit and base qty 24 give 48.
                detail["costtotal"] = FormatData.FormatTotal(row.GetValue<decimal>("costprice", 0) * detail.GetValue<decimal>("qty", 0));
                detail["costprice"] = row.GetValue<decimal>("costprice", 0);
                detail["blockno"] = row.GetValue<string>("blockno", string.Empty);
                detail["goodsno"] = row.GetValue<string>("goodsno", string.Empty);
                // Base price from the entered price and rate; the discount and tax prices repeat
                // the same calculation.
                detail["price"] = CalcRunner.CalcBasePrice(price, urate);
                detail["assprice"] = price;
                // total is the base price times the base-unit quantity.
                detail["total"] = FormatData.FormatTotal(detail.GetValue<decimal>("price", 0) * detail.GetValue<decimal>("qty", 0));
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(price, urate);
                // The "ass" discount and tax prices copy the base price rather than the entered
                // price.
                detail["assdiscountprice"] = detail["price"];
                detail["discounttotal"] = detail["total"];
                detail["tax"] = 0;
                detail["taxprice"] = CalcRunner.CalcBasePrice(price, urate);
                detail["asstaxprice"] = detail["price"];
                detail["taxtotal"] = 0;
                detail["tax_total"] = detail["total"];
                detail["comment"] = row.GetValue<string>("comment", string.Empty);
                detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(UserInfo.LoginDate));
                detail["usedtype"] = 1;
                detail["period"] = 0;
                detail["unitrate"] = urate;
                detail["vchtype"] = (int)vchType;
                detail["costmode"] = AppUtilsClient.GetCostModel(row.GetValue<string>("ptypeid", string.Empty));
                detail["unit"] = row.GetValue<int>("unit", 0);
                detail["ordercode"] = 0;
                detail["orderdlycode"] = 0;
                detail["goodsbatchid"] = row.GetValue<string>("goodsbatchid", string.Empty);
                detail["invocetotal"] = 0;
                detail["projectid"] = Form.Dtype.Value.ToString();
                detail["retailprice"] = row.GetValue<decimal>("retailprice", 0);
                detail["handinputzero"] = row.GetValue<decimal>("zerocostprice", 0);
                detail["pstatus"] = pstatus;
                detail["pgmancode"] = row.GetValue<int>("pgmancode");
                detail["pgholqty"] = 0;
                detail["pgholinqty"] = 0;
                detail["feetotal"] = 0;
                detail["stufftotal"] = 0;
                detail["mentotal"] = 0;
                detail["produretotal"] = 0;
                detail["inprice"] = 0;
                detail["intotal"] = 0;
                detail["snmancode"] = row.GetValue<int>("snmancode");
                detail["kwmancode"] = row.GetValue<int>("kwmancode");
                detail["ubarcode"] = row.GetValue<string>("ubarcode", string.Empty);
                // Serial lists are sent only in version 3; in version 2 the row's piece fields
                // replace the zero defaults set above.
                if (SysData.TraDevVersion == 3)
                {
                    detail["sndetails"] = row.GetValue<IList>("sndetails");
                }
                // Saving a cancelled bill ties each line to the existing bill code.
                if (billOpenState == BillOpenState.BillOpenStateCancel)
                {
                    detail["vchcode"] = Vchcode;
                }
                if (SysData.TraDevVersion == 2)
                {
                    detail["pgdetail"] = FormatData.GetHashObject<string>(row, "pgdetail", string.Empty);
                    detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(row, "pgholinqty", 0));
                    detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(row, "pgholqty", 0));
                    detail["pgmancode"] = FormatData.GetHashObject<int>(row, "pgmancode", 0);
                    if (row.ContainsKey("pgdetaildata"))
                    {
                        detail["pgdetaildata"] = row["pgdetaildata"];
                    }
                    if (row.ContainsKey("pgdetailstr"))
                    {
                        detail["pgdetailstr"] = row["pgdetailstr"];
                    }
                }
                detail["dlyorder"] = row.GetValue<decimal>("dlyorder", 0);
                detail["olddata"] = null;
                details.Add(detail);
            }
            billData["details"] = details;
        }

        /// <summary>
        /// Fills the header part of the request. A cancelled bill uses the modify procedure with
        /// the existing code and the current user as modifier; all others use the insert procedure.
        /// Summary, comment, trading unit, employee, warehouse, account, department and card come
        /// from the form; totals, discounts, flags and links are fixed values.
        /// </summary>
        private void SaveToDlyNdx(IHashObject billData)
        {
            string inputNo = InputID;
            billData["ProcName"] = billOpenState == BillOpenState.BillOpenStateCancel ? "P_HH_ModiDlyNdx" : "Z_Insertdlyndx";
            billData["None_Audit_Flow"] = 1;
            billData["nlsRetail"] = 0;
            if (billOpenState == BillOpenState.BillOpenStateCancel)
            {
                billData["vchcode"] = Vchcode;
                billData["modino"] = UserInfo.UserID;
            }
            // The header date, like each line date, comes from the login date.
            billData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(UserInfo.LoginDate));
            billData["number"] = BillNumber;
            billData["vchtype"] = (int)vchType;
            billData["summary"] = GetSummery();
            billData["comment"] = Form.Mtype.Text;
            billData["btypeid"] = Form.Btype.Value.ToString();
            billData["etypeid"] = Form.Etype.Value.ToString();
            billData["ktypeid"] = Form.Ktype.Value.ToString();
            billData["ktypeid2"] = string.Empty;
            billData["atypeid"] = Form.Atype.Value.ToString();
            billData["ifcheck"] = string.Empty;
            billData["checke"] = string.Empty;
            billData["period"] = 0;
            billData["accounte"] = string.Empty;
            billData["inputno"] = inputNo;
            billData["postno"] = UserInfo.UserID;
            billData["draft"] = 3;
            billData["redword"] = "F";
            billData["attach"] = 0;
            billData["billtype"] = 0;
            billData["gatheringdate"] = "";
            billData["projectid"] = Form.Dtype.Value.ToString();
            billData["dtypeid"] = Form.Dtype.Value.ToString();
            billData["vipcardid"] = CardID;
            billData["vipdiscount"] = 0;
            billData["defdiscount"] = 0;
            billData["total"] = 0;
            billData["invocetag"] = 0;
            billData["isfull"] = 0;
            billData["fromordercode"] = 0;
            billData["feebtypeid"] = "";
            billData["savecardid"] = 0;
            billData["vchtypestate"] = -1;
        }

        /// <summary>
        /// Returns true only when SaveData yields no non-null row; the content of the rows is not
        /// looked at.
        /// </summary>
        private bool EmptyGrid()
        {
            IList listGridData = Form.Grid.SaveData();
            foreach (IHashObject row in listGridData)
            {
                if (row != null)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Tc
        /// <summary>
        /// Opens help for the topic named by the form title.
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx ocx = new HelpOcx();
            ocx.UseHelpChm(Form.Title);
        }

        /// <summary>
        /// The save button saves with flag 1 and asks before saving with an empty trading unit.
        /// </summary>
        internal void DoSuer(object sender, EventArgs e)
        {
            SaveData(1, false);
        }
        #endregion


        #region SetAction
        /// <summary>
        /// Hooks each selector column that exists so UpdateTcMode rebuilds its mode just before the
        /// selector is used. The product columns also get TcSearch for Enter, assigned with = so it
        /// replaces any earlier AfterEnterPress handler. Location columns are hooked only when
        /// locations are in use.
        /// </summary>
        private void RegisterModeEvent()
        {
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                var pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercode.Selector as GraspSelector).AfterEnterPress = TcSearch;
                GraspSelector pusercodeselector = pusercode.Selector as GraspSelector;
                pusercodeselector.selectorCollForTc += isEnterPrice => 
                {
                    UpdateTcMode(pusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                var pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as GraspSelector).AfterEnterPress = TcSearch;
                GraspSelector pfullnameselector = pfullname.Selector as GraspSelector;
                pfullnameselector.selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(pfullname, isEnterPrice); 
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
            {
                var kwusercode = Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
                GraspSelector kwusercodeselector = kwusercode.Selector as GraspSelector;
                kwusercodeselector.selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(kwusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
            {
                var kwfullname = Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
                GraspSelector kwfullnameselector = kwfullname.Selector as GraspSelector;
                kwfullnameselector.selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(kwfullname, isEnterPrice);
                };
            }
            if (CarpaClient.SysCon.UseStockLocation)
            {
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slusercode"))
                {
                    var slusercode = Form.Grid.Columns["slusercode"] as GraspXWSelectorColumn;
                    GraspSelector slusercodeselector = slusercode.Selector as GraspSelector;
                    slusercodeselector.selectorCollForTc += isEnterPrice =>
                    {
                        UpdateTcMode(slusercode, isEnterPrice);
                    };
                }
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slfullname"))
                {
                    var slfullname = Form.Grid.Columns["slfullname"] as GraspXWSelectorColumn;
                    GraspSelector slfullnameselector = slfullname.Selector as GraspSelector;
                    slfullnameselector.selectorCollForTc += isEnterPrice =>
                    {
                        UpdateTcMode(slfullname, isEnterPrice);
                    };
                }
            }
        }

        /// <summary>
        /// 添加自动匹配方法
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Enter on a product code or name sends the single matched row through the same
            // stock-check chain as a selector pick.
            IList list = new List<IHashObject>();
            list.Add(data);
            Galbenia.Windows.Controls.DataGrid grid = edit.Grid;

            CheckOneStockWarn(list, 0, new List<IHashObject>(), grid);
            return;
        }

        /// <summary>
        /// Rebuilds a column's selector mode from the current row before each search; parameters
        /// are cleared first so nothing carries over from the last row. Product columns: with no
        /// product yet the search widens (no context, all products, no single-warehouse filter),
        /// otherwise those units are removed; Enter-search uses search type 10 with base unit 2 for
        /// code or 20 for name. The header warehouse is always set, and a location only when
        /// product and location are both entered.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column,bool isEnterPrice)
        {
            column.Mode.Param["sltypeid"] = "";
            column.Mode.Param["ptypeid"] = "";
            column.Mode.Param["kwtypeid"] = "";

            column.Mode.Param.Remove("goodsorderid");
            //获取当前行数据
            IHashObject rowData = ClientBillUtils.GetRowFoTcMode(column);
            string ptypeid = rowData == null ? string.Empty : rowData.GetValue<string>("ptypeid", string.Empty);

            //判断pfullname、pusercode列存在值
            bool noinput = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");

            //货位
            string sltypeid = "";
            bool slnoinput = false;
            string kwtypeid = "";
            bool kwnoinput = false;
            if (SysData.TraDevVersion == 4)
            {
                kwtypeid = rowData == null ? string.Empty : rowData.GetValue<string>("kwtypeid", string.Empty);
                kwnoinput = ClientBillUtils.GetRowIsNull(column, "kwfullname", "kwusercode");
            }
            if (CarpaClient.SysCon.UseStockLocation)
            {
                sltypeid = rowData == null ? string.Empty : rowData.GetValue<string>("sltypeid", string.Empty);
                slnoinput = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
            }

            //根据当前输入的商品编码或者商品全名，进行模式的设置
            if (((column).DataField) == "pfullname" || ((column).DataField) == "pusercode")
            {

                column.SearchType = 0;
                if ((noinput))
                {
                    //不上下文查询
                    column.Mode.Units.Add(SelectorUnit.NOCONTEXT);
                    //不屏蔽服务商品
                    column.Mode.Units.Add(SelectorUnit.SEARCHALLPTYPE);
                    //不过滤单仓经营商品
                    column.Mode.Units.Add(SelectorUnit.UNFILTERSINGLEKTYPESALEABLEPTYPE);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.NOCONTEXT);
                    column.Mode.Units.Remove(SelectorUnit.SEARCHALLPTYPE);
                    column.Mode.Units.Remove(SelectorUnit.UNFILTERSINGLEKTYPESALEABLEPTYPE);
                }

                if (isEnterPrice)
                {
                    if (((column).DataField) == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
                //这里进行设置仓库，取当前单据录入的值
                column.Mode.KtypeId = FormatData.ObjToString(Form.Ktype.Value);
                if (!noinput && !slnoinput)
                {
                    column.Mode.Param["sltypeid"] = sltypeid;
                }
            }
            // Storage-place columns search in "KW" mode for the current product and warehouse;
            // "sltypeid" is passed when a product and a location are entered, and stays empty when
            // locations are off.
            if ((((column).DataField) == "kwfullname" || ((column).DataField) == "kwusercode")) //货位
            {
                column.Mode.Param["ptypeid"] = ptypeid;
                column.Mode.Param["ktypeid"] = FormatData.ObjToString(Form.Ktype.Value);
                if (!noinput&&!slnoinput)
                {
                    column.Mode.Param["sltypeid"] = sltypeid;
                }
                column.Mode.Param["smode"] = "KW";
            }
            // Location columns search for the current product, its "goodsorderid" (−1 without a
            // row) and the header warehouse; in version 4 the row's storage place is added when
            // product and storage place are both entered.
            if ((((column).DataField) == "slusercode" || ((column).DataField) == "slfullname")) //货位
            {
                int goodsorderid = rowData == null ? -1 : rowData.GetValue<int>("goodsorderid", -1);
                column.Mode.Param["goodsorderid"] = goodsorderid;
                column.Mode.Param["ptypeid"] = ptypeid;
                column.Mode.KtypeId = FormatData.ObjToString(Form.Ktype.Value);
                if (SysData.TraDevVersion == 4)
                {
                    if (!noinput && !kwnoinput)
                    {
                        column.Mode.Param["kwtypeid"] = kwtypeid;
                    }
                    column.Mode.Param["smode"] = "KW";
                }
            }
        }
        #endregion 

        #region 单据货位
        /// <summary>
        /// 表格对货位名称和货位编号统一对应一个标识
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal virtual void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {

            // Guards the location cells: a row without a product cannot take a location, and a
            // header warehouse whose cached "usesl" is exactly "0" blocks it. An empty warehouse
            // or a missing flag leaves editing allowed, and a completely empty row is not
            // cancelled here.
            if (CarpaClient.SysCon.UseStockLocation) //货位
            {
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname")
                {
                    //获取当前行数据
                    IHashObject rowData = e.RowData as IHashObject;
                    if (rowData == null || rowData.Count == 0)
                    {
                        return;
                    }

                    string ptypeID = rowData.GetValue<string>("ptypeid", "");
                    if (string.IsNullOrEmpty(ptypeID))
                    {
                        e.Cancel = true;
                        return;
                    }

                    string ktypeID = CarpaClient.FormatData.ObjToString(Form.Ktype.Value);
                    //不启用货位的仓库不允许选择货位
                    if (!string.IsNullOrEmpty(ktypeID)
                        && AppUtilsClient.GetbaseInfoCach("ktype", ktypeID).GetValue<string>("usesl", string.Empty) == "0")
                    {
                        e.Cancel = true;
                    }
                    return;
                }
            }

        }
        #endregion
        /// <summary>
        /// 表格右键菜单加载时增加序列号菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // In version 3 on serial bill types, adds a "序列号" item that starts a menu group. It is
            // disabled with no row, for kits, and for cost modes 1 and 2, and it is added only
            // when CheckContainsMenuItem reports no match in the menu.
            if (CarpaClient.SysData.TraDevVersion == 3
            && !VchTypeHelper.NoSNVchtypes(vchType))
            {
                IList<IHashObject> items = new List<IHashObject>();
                #region 序列号
                bool enable = true;
                IHashObject rowData = Form.Grid.SelectedRowData;
                if (rowData == null)
                {
                    enable = false;
                }
                else
                {
                    int ptype = rowData.GetValue<int>("ptypetype");
                    int costmode = Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)));
                    //costmode costprice计算方式 0-移动平均价,1-入库单成本价,2-标准成本价,3-批次价
                    if (ptype == 1 || costmode == 1 || costmode == 2)
                    {
                        enable = false;
                    }
                   
                }
                items.Add(new HashObject(new string[] { "text", "begingroup", "IsEnabled" },
                    new object[] { "序列号", true, enable }));
                var popmenu = e.PopupMenu; // 获取原来的右击菜单
                // 往右键菜单里增加一个菜单项
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    MenuItem menuItem = new MenuItem();
                    menuItem.BeginGroup = item.GetValue<bool>("begingroup");
                    menuItem.Text = item.GetValue<string>("text");
                    menuItem.IsEnabled = item.GetValue<bool>("IsEnabled");
                    menuItem.Click += new EventHandler(GridPopopMenuClick);
                    if (!ClientBillUtils.CheckContainsMenuItem(popmenu, menuItem))
                    {
                        popmenu.Items.Add(menuItem);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Clicks are dispatched on the item text, which must match the text added in
        /// DoPopopMenuLoaded; flag 0 is the menu path of SnInput.
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            switch (menuItem.Text)
            {
                case "序列号":
                    //是否普通单据序列号智能化推荐
                    bool isRowClick = true;
                    SnInput(0, Form.Grid, Form.Grid.SelectedRowData, Form.Grid.SelectedRowIndex, -9999999999, "", "", "",isRowClick);
                    break;
            }
        }

        #region 整件明细
        /// <summary>
        /// Loads piece details for the current bill in version 2 on detail bill types. The source
        /// is "DLYORDER" for purchase and sales orders, "DLY" when browsing or cancelling, else
        /// "BAK"; ndraft 1 or above 3 forces "BAK". LoadBillData calls it with ndraft 0.
        /// </summary>
        public void ReadpgDetailData(Galbenia.Windows.Controls.DataGrid grid, int ndraft = 0)
        {
            if (SysData.TraDevVersion != 2) // 整件
            {
                return;
            }
            if (VchTypeHelper.NoDetailVchtypes(vchType))
            {
                return;
            }
            // 获取数据
            string state = string.Empty;
            if (vchType == VchType.PurchaseOrder || vchType == VchType.SalesOrder)
            {
                state = "DLYORDER";
            }
            else
            {
                state = (billOpenState == BillOpenState.BillOpenStateBrowse
                            || billOpenState == BillOpenState.BillOpenStateCancel) ? "DLY" : "BAK";
            }
            if (ndraft == 1 || ndraft > 3)
            {
                state = "BAK";
            }
            LoadBillpgDetailData(grid, state, Vchcode, (int)vchType);
        }

        /// <summary>
        /// Merges server piece-detail rows into grid rows by "dlyorder", reading them in sequence.
        /// When dlyorder changes, the text built for the previous group goes to its grid row as
        /// "pgdetailstr", with its display form in "pgdetail", and a new group starts; the last
        /// group is written after the loop. Example: server rows 5, 5, 7 write group 5 when 7
        /// arrives and group 7 at the end. Groups with no matching grid row are not written.
        /// </summary>
        public void LoadBillpgDetailData(Galbenia.Windows.Controls.DataGrid grid, string state, int AVchcode, int AVchtype, bool bInput = false)
        {
            int nRow = -1;
            int Adlyorder = 0;
            string Adetail = string.Empty;
            IList ds = Service.LoadBillpgDetailData(state, AVchcode, AVchtype);

            if (ds.Count <= 0)
            {
                return;
            }
            foreach (IHashObject data in ds)
            {
                if (Adlyorder != data.GetValue<int>("dlyorder"))
                {
                    if (nRow != -1)
                    {
                        grid.FindRowData(nRow)["pgdetailstr"] = Adetail;
                        grid.FindRowData(nRow)["pgdetail"] =
                            ClientBillUtils.GetDisplaypgDetail(Adetail, 3, "");
                        grid.ModifyRowData(nRow, grid.FindRowData(nRow), true);
                    }
                    Adetail = string.Empty;
                    Adlyorder = data.GetValue<int>("dlyorder");
                    nRow = GetDlyorderRow(grid, Adlyorder);
                    if (nRow == -1)
                    {
                        continue;
                    }
                }
                ClientBillUtils.detailDisplay(ref Adetail,
                    data.GetValue<decimal>("pgdetail"),
                    data.GetValue<decimal>("qty"),
                    data.GetValue<int>("iscut"));
            }

            if (nRow != -1)
            {
                grid.FindRowData(nRow)["pgdetailstr"] = Adetail;
                grid.FindRowData(nRow)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(Adetail, 3, "");
                grid.ModifyRowData(nRow, grid.FindRowData(nRow), true);
            }
        }

        /// <summary>
        /// Linear search for the first grid row with the given "dlyorder"; returns its index or −1.
        /// SaveData is called again at every loop test.
        /// </summary>
        public int GetDlyorderRow(Galbenia.Windows.Controls.DataGrid grid, int APgDlyorder)
        {
            int nRow = -1;
            for (int nrow = 0; nrow < grid.SaveData().Count; nrow++)
            {
                if (grid.FindRowData(nrow).GetValue<int>("dlyorder") == APgDlyorder)
                {
                    nRow = nrow;
                    return nRow;
                }
            }

            return nRow;
        }
        #endregion

        #region 序列号
        /// <summary>
        /// Serial counterpart of ReadpgDetailData with the same source rules, active only in
        /// version 3 on serial bill types.
        /// </summary>
        public void ReadSnDetailData(Galbenia.Windows.Controls.DataGrid grid, int ndraft = 0)
        {
            if (CarpaClient.SysData.TraDevVersion != 3) //序列号
            {
                return;
            }
            //获取数据
            string state = string.Empty;
            if (CarpaClient.VchTypeHelper.NoSNVchtypes(vchType))
            {
                return;
            }
            if (vchType == VchType.PurchaseOrder || vchType == VchType.SalesOrder)
            {
            state = "DLYORDER";
            }else{
             state=(billOpenState == BillOpenState.BillOpenStateBrowse
                        || billOpenState == BillOpenState.BillOpenStateCancel)? "DLY" : "BAK";
            }
            if (ndraft == 1 || ndraft > 3)
            {
                state = "BAK";
            }
            LoadBillSNDetailData(grid, state, Vchcode, (int)vchType);
        }

        /// <summary>
        /// For each grid row, collects every server serial row with the same "dlyorder" and passes
        /// them to ReportCommon.setsn for that row; the whole server list is scanned once per grid
        /// row.
        /// </summary>
        public void LoadBillSNDetailData(Galbenia.Windows.Controls.DataGrid grid, string state, int AVchcode, int AVchtype)
        {
            int nRow = -1;
            int Adlyorder = 0;
            IList ds = Service.LoadBillSNDetailData(state, AVchcode, AVchtype);

            if (ds.Count <= 0)
            {
                return;
            }
            IList listsn;
            IList data = grid.SaveData();
            for (int i = 0; i < data.Count; i++)
            {
                listsn = new ArrayList();
                Adlyorder = ((IHashObject)data[i]).GetValue<int>("dlyorder");
                for (int j = 0; j < ds.Count; j++)
                {
                    if (((IHashObject)ds[j]).GetValue<int>("dlyorder") == Adlyorder)
                    {
                        nRow = i;
                        listsn.Add((IHashObject)ds[j]);
                    }
                }
                if (nRow != -1 && listsn.Count != 0)
                {
                    CarpaClient.Common.ReportCommon.setsn(grid, nRow, listsn);
                }
            }


        }
        #endregion
        /// <summary>
        /// 序列号录入
        /// </summary>
        /// <param name="Flag"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>     
        /// <param name="CurrRow"></param>
        /// <param name="costprice"></param>
        /// <param name="blockNo"></param>
        /// <param name="prodate"></param>
        /// <param name="enddate"></param>
        /// <param name="isRowClick"></param>
        /// <returns></returns>
        public bool SnInput(int Flag, Galbenia.Windows.Controls.DataGrid grid, IHashObject rowData, int CurrRow = -1, decimal costprice = -9999999999, string blockNo = "", string prodate = "", string enddate = "",
            bool isRowClick = false)
        {
            // Returns false without doing anything unless a row is given, version 3 is active, the
            // bill type uses serials, the row index is not negative and the product is not a kit.
            // Only cost modes 0 and 3 open serial entry; other modes leave the switch and return
            // false.
            bool ret = false;
            if (rowData == null)
            {
                return ret;
            }
            if (CarpaClient.SysData.TraDevVersion != 3)
            {
                return ret;
            }
            if (CarpaClient.VchTypeHelper.NoSNVchtypes(vchType))
            {
                return ret;
            }
            if (CurrRow < 0)
            {
                return ret;
            }
            if (rowData.GetValue<int>("ptypetype") == 1)
            {
                return ret;
            }
            int costmode= Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)));

            //costmode costprice计算方式 0-移动平均价,1-入库单成本价,2-标准成本价,3-批次价
            switch (costmode)
            {
                case 0:
                case 3:
                    string ktypeID = CarpaClient.FormatData.ObjToString(Form.Ktype.Value);
                    // The sentinel −9999999999 means no batch values were passed, so cost, batch
                    // number and dates are read from the row.
                    if (costprice == -9999999999)
                    {
                        costprice = rowData.GetValue<decimal>("costprice", 0);
                        blockNo = rowData.GetValue<string>("blockno", string.Empty);
                        prodate = rowData.GetValue<string>("prodate", string.Empty);
                        enddate = rowData.GetValue<string>("usefulenddate", string.Empty);
                    }
                    #region 入库单的仓库使用单据出入库仓库
                    // Purchase return and purchase stock-in pass a fixed warehouse id instead of
                    // the header warehouse.
                    if (vchType == VchType.PurchaseRefund || vchType == VchType.ProcurementStock)
                    {
                        ktypeID = "00000";
                    }

                    #endregion
                    // Direction is "S" for SelectJobVchtypes bill types and purchase returns, "I"
                    // otherwise.
                    string pubmode = VchTypeHelper.SelectJobVchtypes(vchType)
                        || vchType == CarpaServer.Common.Proxy.VchType.PurchaseRefund ? "S" : "I";
                    // Flag 1 (quantity double-click) opens entry only for serial-managed goods on
                    // bill types that don't turn serial goods into non-serial; flag 0 (menu) and
                    // flag 2 (recommendation) always call DealSnData.
                    if (Flag == 1)
                    {
                        if (rowData.GetValue<int>("snmancode") ==  1  &&  !CarpaClient.VchTypeHelper.SntoNosn(vchType))
                        {
                           if ((costmode == 0 || costmode == 3))
                            {
                                bool is_RowClick = isRowClick;
                                if (DealSnData(costmode, grid, CurrRow, pubmode, rowData.GetValue<int>("dlyorder"), ktypeID, 0, costprice, blockNo, prodate, enddate,is_RowClick))
                                {
                                    return ret = true;
                                }
                            }
                            break;
                            
                        }
                        else
                        {
                            return ret;
                        }

                    }
                    else if (Flag == 0)
                    {
                        UIUtils.CheckError(!(costmode == 0 || costmode == 3), "非手工指定法，不能进行序列号操作！");

                        //双击录入
                        bool is_RowClick = isRowClick;
                        if (DealSnData(costmode, grid, CurrRow, pubmode, rowData.GetValue<int>("dlyorder"), ktypeID, 0, costprice, blockNo, prodate, enddate,is_RowClick))
                        {
                            return ret = true;
                        }

                    }
                    else if (Flag == 2) //智能化推荐
                    {
                        bool is_RowClick = isRowClick;
                        if (DealSnData(costmode, grid, CurrRow, pubmode, rowData.GetValue<int>("dlyorder"), ktypeID, 0, costprice, blockNo, prodate, enddate, is_RowClick))
                        {
                            return ret = true;
                        }
                    }
                    break;
            }

            return ret;
        }
        /// <summary>
        /// 序列号数据处理
        /// </summary>
        /// <returns></returns> 
        public bool DealSnData(int costmode, Galbenia.Windows.Controls.DataGrid grid, int ARow, string cmode, int Adlyorder, string AKtypeID, int ndraft, decimal costprice,
            string blockNo, string prodate, string enddate, bool isRowClick = false)
        {
            // The state string follows the same rules as in ReadSnDetailData.
            bool result;
            string state = "";
            if (CarpaClient.VchTypeHelper.NoSNVchtypes(vchType))
            {
                result = true;
            }
            if (string.IsNullOrEmpty(grid.FindRowData(ARow).GetValue<string>("ptypeid")))
            {
                result = true;
            }
            if (vchType == VchType.PurchaseOrder || vchType == VchType.SalesOrder)
            {
                state = "DLYORDER";
            }
            else
            {
                state = (billOpenState == BillOpenState.BillOpenStateBrowse
                            || billOpenState == BillOpenState.BillOpenStateCancel) ? "DLY" : "BAK";
            }
            if (ndraft == 1 || ndraft > 3)
            {
                state = "BAK";
            }
            // Moving-average goods (cost mode 0) on bill types other than orders are handed over
            // without cost or batch values; every other case passes the given cost price, batch
            // number and dates.
            if (costmode == 0)
            {
                if (!VchTypeHelper.CheckExists(vchType, new VchType[]{ 
                   VchType.PurchaseOrder, VchType.SalesOrder
                }))
                {
                    bool is_RowClick = isRowClick;
                    result = LoopGoodsNumberRunner.DealBillSnData(grid,ARow,state,cmode, billCurrState,Vchcode,
                             (int)vchType,Adlyorder,AKtypeID,0, 0, "", "", "", "","",is_RowClick);
                    return result;
                }
            }

            bool is_RowClick1 = isRowClick;
            result = LoopGoodsNumberRunner.DealBillSnData(grid, ARow, state, cmode, billCurrState, Vchcode,
                  (int)vchType, Adlyorder, AKtypeID, 0, costprice, blockNo, prodate, enddate, "", "", is_RowClick1);
        
            return result;
        }
        #region 整件
        /// <summary>
        /// Returns false for bill types without piece detail and for kits; otherwise
        /// LoopGoodsNumberRunner handles the row with the header warehouse and its result is
        /// returned. DoRowDoubleClick supplies mode "O" or "I".
        /// </summary>
        public bool DealpgDetailData(Galbenia.Windows.Controls.DataGrid grid, int ARow, string cMode, bool bDBClick, bool isRowClick = false)
        {
            if (VchTypeHelper.NoDetailVchtypes(vchType))
            {
                return false;
            }

            if (grid.FindRowData(ARow).GetValue<int>("ptypetype") == 1)
            {
                return false;
            }

            string ktypeid = FormatData.ObjToString(Form.Ktype.Value);

            bool is_RowClick = isRowClick;
            return LoopGoodsNumberRunner.DealBillpgDetailData(grid, ARow, cMode, bDBClick, billCurrState, ktypeid, 0, is_RowClick);
        }
        #endregion

        #region 货位选择
        /// <summary>
        /// Storage-place picks are handled only in version 4 and only when something was chosen;
        /// each chosen place is applied in turn by LoopKwtypeList.
        /// </summary>
        internal void TcKwSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (SysData.TraDevVersion != 4)
            {
                return;
            }
            if (list.Count < 1)
            {
                return;
            }
            LoopKwtypeList(list, 0);
        }

        //选择多个货位递归
        private void LoopKwtypeList(IHashObjectList selectKwtypeList, int index)
        {
            // One step of a loop over chosen storage places; it stops when index reaches the count
            // or the selected row has no product. Each place gets a copy of the selected row: the
            // first overwrites the target row, later ones are inserted below it. Selection goes
            // back to the original row after every step but the last, so each copy comes from that
            // row. Example: row 2 selected, three places → row 2 updated, rows 3 and 4 inserted,
            // row 4 selected at the end.
            if (index == selectKwtypeList.Count)
            {
                return;
            }

            int rowIndex = Form.Grid.SelectedRowIndex;
            IHashObject newRow = Form.Grid.SelectedRowData == null ? new HashObject() : Form.Grid.SelectedRowData.Clone();
            if (string.IsNullOrEmpty(newRow.GetValue<string>("ptypeid", string.Empty)))
            {
                return;
            }
            AppUtilsClient.GetCostModel(newRow.GetValue<string>("ptypeid", string.Empty));
            IHashObject currKwtype = selectKwtypeList[index];

            newRow["kwusercode"] = currKwtype.GetValue<string>("kwusercode", string.Empty);
            newRow["kwfullname"] = currKwtype.GetValue<string>("kwfullname", string.Empty);
            newRow["kwtypeid"] = currKwtype.GetValue<string>("kwtypeid", string.Empty);

            //GRID新增行加大默认行数
            bool defaultRowCountFlag = false;
            int FindRowNumber = rowIndex + index;
            // A target index past the grid's rows gets a row added first, but only when the grid's
            // default row count is above 1.
            if ((FindRowNumber >= Form.Grid.RowCount) && Form.Grid.DefaultRowCount > 1)
            {
                defaultRowCountFlag = true;
            }
            IHashObject rd = Form.Grid.FindRowData(FindRowNumber);
            //首行先绑定数据
            if (index == 0 || rd == null)
            {
                //数据不足，执行新增（带默认行数）
                if (defaultRowCountFlag)
                {
                    Form.Grid.GridInsertRowAt(FindRowNumber);
                }
                //绑定行数据
                Form.Grid.ModifyRowData(FindRowNumber, newRow , true);
            }
            else
            {
                // Later places are inserted, not overwritten, so existing rows below move down.
                Form.Grid.InsertRowData(FindRowNumber, newRow);
            }


            if ((index + 1) == selectKwtypeList.Count)
            {
                Form.Grid.SelectedRowIndex = FindRowNumber;
            }
            else
            {
                Form.Grid.SelectedRowIndex = rowIndex;
            }

            //批次价商品选择批次
            if (newRow.GetValue<int>("costmode", 0) == 3)
            {
                ShowBathPtype(selectKwtypeList, index, Form.Grid, newRow, FindRowNumber);
                return;
            }
            //递归执行下一个货位
            LoopKwtypeList(selectKwtypeList, index + 1);
        }

        /// <summary>
        /// Asks for a batch for one row, then continues LoopKwtypeList. In version 4
        /// GetShowBatchFlag decides first: above 0 applies GoodsTemp without a dialog, 0 skips
        /// batch choice, and below 0 falls through to the modal batch list. In the dialog, Ok
        /// applies the batch, rebinds the row and continues; Cancel continues without changing the
        /// row.
        /// </summary>
        private void ShowBathPtype(IHashObjectList selectKwtypeList, int index, Galbenia.Windows.Controls.DataGrid grid, IHashObject rowData,int mIndex)
        {
            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
            IHashObject param = new HashObject();
            param["vchtype"] = this.vchType;
            if (vchType == VchType.PurchaseRefund)
            {
                param["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ztype") == null ? string.Empty
                            : Form.FindControl<GraspXWSelectorEdit>("Ztype").Value;
            }
            else
            {
                param["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ktype") == null ? string.Empty
                            : Form.FindControl<GraspXWSelectorEdit>("Ktype").Value;
            }
            param["ktypeid2"] = Form.FindControl<GraspXWSelectorEdit>("Ktype2") == null ? string.Empty
                        : Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value;
            param["billtype"] = (Form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType")) == null ? 0
                       : Form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType").Value;
            goodsBathAction.PageParams["ptypeid"] = rowData["ptypeid"];       
            goodsBathAction.PageParams["ktypeid"] = FormatData.ObjToString(Form.Ktype.Value);
            goodsBathAction.PageParams["sltypeid"] = rowData.GetValue<string>("sltypeid", string.Empty);

            goodsBathAction.PageParams["btypeid"] = Form.FindControl<GraspXWSelectorEdit>("Btype") == null ? string.Empty
                        : Form.FindControl<GraspXWSelectorEdit>("Btype").Value;

            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
            goodsBathAction.PageParams["pubmode"] = ClientBillUtils.GetBatchPubMode(vchType);
            goodsBathAction.PageParams["vchtype"] = (int)vchType;
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0);


            // Sale serial returns take the warehouse from the "Ktype2" control; when no such
            // control is found, an empty id is sent.
            if (vchType == VchType.SaleSNReturn)
            {
                goodsBathAction.PageParams["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ktype2") == null ? string.Empty
                            : Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value;
                goodsBathAction.PageParams["ktypeid2"] = "";
            }
            if (SysData.TraDevVersion == 4)
            {
                int falg = goodsBathAction.GetShowBatchFlag();
                if (falg > 0)
                {
                    // The loop continues before focus is set, so focus is placed once the
                    // remaining places have been handled, unless a later step waits on a dialog.
                    DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                    // 绑定一行数据
                    grid.ModifyRowData(mIndex, rowData, true);
                    //递归执行
                    LoopKwtypeList(selectKwtypeList, index + 1);
                    SetGridRowFocus(Form.Grid);
                    return;
                }
                else  if (falg == 0)
                {
                    //递归执行
                    LoopKwtypeList(selectKwtypeList, index + 1);
                    return;
                }
            }           
            goodsBathAction.ExecuteModal();
            goodsBathAction.Form.Ok += (sender1, e) =>
            {
                DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                // 绑定一行数据
                grid.ModifyRowData(mIndex, rowData, true);
                //递归执行
                LoopKwtypeList(selectKwtypeList, index + 1);
                SetGridRowFocus(Form.Grid);
               
            };
            goodsBathAction.Form.Cancel += (sender2, e2) =>
            {
                LoopKwtypeList(selectKwtypeList, index + 1);
            };
        }
        #endregion
    }
}

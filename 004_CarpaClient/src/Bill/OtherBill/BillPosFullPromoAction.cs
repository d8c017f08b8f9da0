using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using PrintAndExportLimit = SelneFen.Utils.PrintAndExportLimit;
using BillPromoServiceProxy = CarpaServer.Bill.OtherBill.Proxy.BillPromoServiceProxy;
namespace CarpaClient.Bill.OtherBill
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Common;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Bill.OtherBill.Proxy;
    using CarpaServer.Other.Proxy;
    using GraspControls;
    using GraspControls.Tc;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    public class BillPosFullPromoAction : PageAction<BillPosFullPromoForm, BillPosFullPromoServiceProxy>
    {
        /// <summary>
        /// Operator id fields filled from the loaded header row in LoadBillDataBase; RefFrom clears
        /// auditid when the page is reset for a new bill.
        /// </summary>
        private string auditid = "";
        /// <summary>
        /// Opening mode taken from the bosstate page parameter: 0 when no parameters are given, 1
        /// after loading a bill by its number, 2 while browsing with next or previous. Mode 2
        /// forces read-only in SetReadOnly, and mode 5 clears vchcode in Initialize and the grid in
        /// LoadBillDataBase.
        /// </summary>
        private int billOpenState;
        /// <summary>
        /// Opening means the bill is editable; AlreadyOpen blocks the unit pickers and Ctrl+U, and
        /// makes closing and navigation skip the unsaved-changes checks.
        /// </summary>
        private BillCurrentState billCurrentState;
        private BillSaveState billSaveState;
        private string unAuditid = "";
        private string stopID = "";
        private string unStopID = "";
        /// <summary>
        /// Maps each pattern key to its display name; filled by LoadPromoPatterns and read by
        /// InitPromoPatterns to rebuild the PromoPattern list. Dictionary.Add throws on a duplicate
        /// key, so LoadPromoPatterns must run only once per instance.
        /// </summary>
        private IDictionary<int, string> PROMO_PATTERNS = new Dictionary<int, string>();
        /// <summary>
        /// Casts the combo box Value straight to int, which holds because InitPromoPatterns and
        /// LoadBillDataBase both store a boxed int there; a Value of any other type would throw
        /// here.
        /// </summary>
        public int PromoPattern
        {
            get { return (int)base.Form.PromoPattern.Value; }
        }
        /// <summary>
        /// Sent with audit, stop, navigation and conflict requests; BeforeFormShow overwrites it
        /// from the promotype page parameter, keeping 4 when the parameter is absent.
        /// </summary>
        public int PromoType = 4;
        private bool isSaveUpIndex = true;
        public BillPosFullPromoAction(BillPosFullPromoForm form)
            : base(form)
        {
        }
        public BillPosFullPromoAction()
        {
        }
        /// <summary>
        /// The form is built from its gaml resource path rather than constructed in code.
        /// </summary>
        protected override BillPosFullPromoForm CreateForm()
        {
            return GamlReader
                .LoadForm<BillPosFullPromoForm>("Bill/OtherBill/BillPosFullPromo.gaml");
        }
        /// <summary>
        /// Each access builds a new proxy instance, so no proxy state is shared between calls; the
        /// same holds for GoodsService and BillService below.
        /// </summary>
        protected BillPromoServiceProxy BillPromoService
        {
            get
            {
                return new BillPromoServiceProxy();
            }
        }
        /// <summary>
        /// Used only by BaseBeforeSaveBill to test whether the chosen employee has been
        /// reclassified or deleted.
        /// </summary>
        protected GoodsMultiCodeSetServiceProxy GoodsService
        {
            get
            {
                return new GoodsMultiCodeSetServiceProxy();
            }
        }
        /// <summary>
        /// Used by DoKeyCtrlU for the unit lookup.
        /// </summary>
        public CarpaServer.Bill.Proxy.BillWebServiceProxy BillService
        {
            get
            {
                return new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            }
        }
        /// <summary>
        /// Operator limit ids chosen per PromoType in BeforeFormShow: PPROMO is written to the
        /// form's limit field and checked by ReportPrintLimit, PPROMOAUDIO is checked before audit
        /// or unaudit, and PPROMOSTOP before stop or resume. Types other than 2, 3 and 4 leave all
        /// three at 0.
        /// </summary>
        private int PPROMO;
        private int PPROMOAUDIO;
        private int PPROMOSTOP;
        /// <summary>
        /// Server key of the bill; 0 means the bill has not been saved yet, which LoadBillDataBase
        /// treats as a new blank bill and SaveToSettle replaces with the key returned by the header
        /// save.
        /// </summary>
        private int vchcode;
        /// <summary>
        /// Dirty flag: set by the edit handlers, cleared after loading, navigating or a successful
        /// save. Closing, navigation, loading by number and audit read it to ask for a save first.
        /// </summary>
        private bool saveTag;
        /// <summary>
        /// Header row as last returned by LoadPromoNdx in LoadBillDataBase.
        /// </summary>
        private IHashObject formDate;
        /// <summary>
        /// Pattern of the loaded bill, held until InitPromoPatterns has rebuilt the combo box items
        /// and can select it; InitPromoPatterns resets it to 0 after use so later rebuilds keep the
        /// user's current choice.
        /// </summary>
        private int PromoPatternInitValue;
        private Carpa.Collections.IHashObjectList resultList = new HashObjectList();
        /// <summary>
        /// Promotion scope: 0 for whole-bill tiers in Grid, 1 for goods or bind rows in Grid2.
        /// rbAllClick derives it from the Bill radio button and LoadBillDataBase reads it from the
        /// stored header.
        /// </summary>
        private int PromoCount;
        /// <summary>
        /// Blocks a second next or previous press while one is being handled; NextAndForwardBill
        /// clears it on each way out, including inside the message-box callbacks when no further
        /// bill exists.
        /// </summary>
        private bool hasPressNextOrForward;
        /// <summary>
        /// Blocks re-entry into DoAuditClick; it is cleared before each CheckError call and inside
        /// each callback, so a refused or failed audit does not leave the button unusable.
        /// </summary>
        private bool isKeyPressed;
        private bool isent;
        /// <summary>
        /// Bill state from the header, read from the captions it drives: 0 not audited (button
        /// offers audit), 1 audited (button offers unaudit, stop offers stop), 2 audited and
        /// stopped (stop offers resume).
        /// </summary>
        private int status;
        /// <summary>
        /// Product selector mode given to both the pusercode and pfullname columns of Grid2;
        /// DoInitGridFields sets it from a clone of the registered ptypemult selector with KtypeId
        /// cleared.
        /// </summary>
        private GraspControls.Tc.SelectorMode ptypeMode = new SelectorMode();
        /// <summary>
        /// Cycle mode written to the header: 0 daily, 1 weekly, 2 a day of the month, 3 a weekday
        /// in a chosen week of the month. DayWeek offers only three choices, so SaveToSettle turns
        /// 2 into 3 when the month-week option is checked.
        /// </summary>
        private int PromoMode;
        private bool GoodsFlag;
        private bool BillFlag;
        private int tmpGridUpindex;
        private bool multFlag;
        private bool multUpFlag;
        private IHashObjectList UpGridDataSet = new HashObjectList();
        private IHashObjectList GridDataSet = new HashObjectList();
        private IHashObject tmpGridData = new HashObject();
        private bool isWillDelete = true;
        private string columnsDataFiled = string.Empty;
        /// <summary>
        /// A row counts as blank when it is null or has neither a pusercode nor a pfullname key; a
        /// key holding an empty value still counts as present. GetList, CheckPtypeType,
        /// ShowBaisicInfo and the unit handlers use it to skip blank grid rows.
        /// </summary>
        public bool isNull(IHashObject obj)
        {
            if (obj == null)
            {
                return true;
            }
            return !obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname");
        }
        public bool isUpNull(IHashObject obj)
        {
            if (obj == null)
            {
                return true;
            }
            if (PromoCount == 0)
            {
                return !obj.ContainsKey("qty") || obj.GetValue<double>("qty", 0) == 0;
            }
            return !obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname");
        }
        /// <summary>
        /// Wires grid, print and form events after the base setup. The stored detail rows are
        /// loaded only when a vchcode is already known; for billOpenState 5 the key is then cleared
        /// and the bill marked dirty, so the next save sends vchcode 0 and the server returns a new
        /// key for these rows.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // LoadBillDataGrid must run before vchcode is cleared below, since it loads rows by
            // that key.
            if (vchcode != 0)
            {
                LoadBillDataGrid();
            }
            if (billOpenState == 5)
            {
                vchcode = 0;
                saveTag = true;
            }
            // Both detail grids share the key, popup-menu and reset handlers; the handlers act on
            // the Grid property or the sender, so the same code serves either scope.
            base.Form.Grid.KeyDown += new KeyEventHandler(DoGridKeyDown);
            base.Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            base.Form.Grid2.KeyDown += new KeyEventHandler(DoGridKeyDown);
            base.Form.Grid2.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            // Deleting a row from Grid2 clears the tier grid as well once GridIsEmpty reports no
            // meaningful row, i.e. no row with a ptypeid in scope 1 or no positive value in scope
            // 0.
            base.Form.Grid2.RowDeleted += (s, e) =>
            {
                if (GridIsEmpty())
                {
                    base.Form.Grid_MESZ.Clear();
                }
            };
            // The print component asks for header fields through DoPrintReportGetMasterData when a
            // report is built.
            base.Form.PrintReport.GetMasterData += DoPrintReportGetMasterData;
            base.Form.PrintReport.InitDetailList += doInitDetailList;
            base.Form.Loaded += new EventHandler(Form_Loaded);
            // After any reset the detail grids rebuild their pattern columns and the tier grid
            // rebuilds its tier columns, so each reset ends with the column set the current
            // pattern needs.
            base.Form.Grid.AfterReset += new EventHandler(DoAfterReset);
            base.Form.Grid2.AfterReset += new EventHandler(DoAfterReset);
            base.Form.Grid_MESZ.AfterReset += (s, e) =>
            {
                ChangeGridMESZColumn();
            };
            // Printing starts from the whole-bill grid; rbAllClick switches this to Grid2 for
            // scope 1.
            base.Form.PrintReport.Grid = "Grid";
            base.Form.PrintReport.ReportName = base.Form.Title + base.Form.PromoPattern.Text;
            base.Form.PromoName.Focus(true);
            // Stores the page limit id chosen by BeforeFormShow in the form, together with the web
            // limit type.
            base.Form.limit.Value = PPROMO;
            base.Form.limittype.Value = OperatorLimit.LimitWeb;
            // Row-delete handling from ReportCommon is attached to every grid of the page,
            // including the role and tier grids.
            ReportCommon.GridRowDeleted(base.Form.Grid);
            ReportCommon.GridRowDeleted(base.Form.Grid2);
            ReportCommon.GridRowDeleted(base.Form.Grid_KT);
            ReportCommon.GridRowDeleted(base.Form.Grid_VT);
            ReportCommon.GridRowDeleted(base.Form.Grid_MESZ);
            // The employee selector takes its mode from the selector registry and has its Option
            // unit removed.
            base.Form.Etype.Mode = GraspSelectorManager.FindSelector(base.Form.Etype.TypeName, base.Form.Etype.ModeName);
            base.Form.Etype.Mode.Units.Remove(SelectorUnit.Option);
        }
        /// <summary>
        /// Adjusts a product selector column before a search; only pfullname and pusercode columns
        /// are touched. On an empty row the Enter-related units are added so Enter opens the price
        /// and grid flow and moves on; on a filled row those units are removed. With isEnterPrice
        /// set, pusercode searches with type 10 and base unit 2, and pfullname with type 20.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            bool isTcSelectorNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.Mode.Units.Remove(SelectorUnit.Option);
                column.Mode.Units.Remove(SelectorUnit.HoldKey);
                column.SearchType = 0;
                // isTcSelectorNull comes from ClientBillUtils.GetRowIsNull on the pfullname and
                // pusercode fields of the column's row.
                if (isTcSelectorNull)
                {
                    column.Mode.Units.Add(SelectorUnit.EnterPrice);
                    column.Mode.Units.Add(SelectorUnit.EnterGrid);
                    column.Mode.Units.Add(SelectorUnit.EnterToNext);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.EnterPrice);
                    column.Mode.Units.Remove(SelectorUnit.EnterGrid);
                    column.Mode.Units.Remove(SelectorUnit.EnterToNext);
                }
                // Without isEnterPrice the search type stays at the 0 set above.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
            }
        }
        /// <summary>
        /// Enter-key result of the product selector: the single returned row is added exactly like
        /// a dialog pick, through AfterPTypeSelector. isWillDelete is false only while the row is
        /// added. Focus then moves to the first visible column among presetvalue, usevalue and
        /// comment, queued on the dispatcher so it runs after the current key handling completes.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Cleared for the duration of the add and set back to true right after
            // AfterPTypeSelector returns.
            isWillDelete = false;
            XWGrid xwGrid = (XWGrid)edit.Grid;
            HashObjectList list = new HashObjectList();
            list.Add(data);
            AfterPTypeSelector(list, xwGrid);
            saveTag = true;
            isWillDelete = true;
            // The column lookups run against the selector's grid, while the focus call uses the
            // Grid property, i.e. the active detail grid.
            if (xwGrid.FindColumn("presetvalue") != null && xwGrid.FindColumn("presetvalue").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("presetvalue");
                });
            }
            else if (xwGrid.FindColumn("usevalue") != null
                && xwGrid.FindColumn("usevalue").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("usevalue");
                });
            }
            else if (xwGrid.FindColumn("comment") != null
                && xwGrid.FindColumn("comment").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("comment");
                });
            }
            isent = true;
        }
        /// <summary>
        /// Handles a pick from the product selector dialog: the dialog's returned rows are reduced
        /// with SalesCommon.GetOnlyChiled, added through AfterPTypeSelector, and focus moves to the
        /// first visible value column as in TcSearch. The bill is marked dirty afterwards.
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            XWGrid grid = (XWGrid)((GraspXWSelectorEdit)e.Edit).Grid;
            IHashObjectList rows = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            // The filtered list replaces the dialog's list before any row is converted.
            rows = SalesCommon.GetOnlyChiled(rows);
            AfterPTypeSelector(rows, grid);
            if (grid.FindColumn("presetvalue") != null && grid.FindColumn("presetvalue").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("presetvalue");
                });
            }
            else if (grid.FindColumn("usevalue") != null
                && grid.FindColumn("usevalue").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("usevalue");
                });
            }
            else if (grid.FindColumn("comment") != null
                && grid.FindColumn("comment").IsVisible)
            {
                Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid.FocusSelectedRowColumn("comment");
                });
            }
            saveTag = true;
        }
        /// <summary>
        /// Turns selector rows into grid rows. GetList first removes rows with neither code from
        /// the caller's list in place; then only rows whose sonnum is 0 are converted by ToNewRow.
        /// The new rows are written from the selected row onward by AddGridData, and DoGridChange
        /// refreshes saveTag and the condition controls.
        /// </summary>
        internal void AfterPTypeSelector(System.Collections.IList data, XWGrid grid)
        {
            // A null list or one that ends up empty after removing blank rows returns without
            // touching the grid.
            data = GetList(data);
            if (data == null || data.Count == 0)
            {
                return;
            }
            HashObjectList list = new HashObjectList();
            foreach (IHashObject row in data)
            {
                // Rows with a non-zero sonnum are dropped here and never reach the grid.
                if (row.GetValue<int>("sonnum") == 0)
                {
                    IHashObject newRow = ToNewRow(row);
                    // Pattern 7 rows start with presetvalue 2 instead of an empty threshold.
                    if (PromoPattern == 7)
                    {
                        newRow["presetvalue"] = 2;
                    }
                    list.Add(newRow);
                }
            }
            // DoGridChange is called directly because rows written through ModifyRowData do not
            // pass through the grid's own change event path here.
            AddGridData(list, grid);
            DoGridChange(grid, new EventArgs());
        }
        private void ShowError(IHashObjectList errorList, int rowCount)
        {
            if (errorList.Count - 1 >= rowCount)
            {
                Galbenia.Windows.Common.MessageBox.Show(
                    String.Format(
                    "商品【{0}】是非移动加权平均成本算法的商品！\nPOS促销单不支持非移动加权平均成本算法的商品！",
                    errorList[rowCount].GetValue<string>("pfullname", string.Empty)),
                    () =>
                    {
                        ShowError(errorList, rowCount + 1);
                    }
                );
            }
        }
        /// <summary>
        /// Copies a selector row into a fresh grid row. A row without ptypeid yields an empty
        /// object, which PtypeDataLoop later cannot use. unitrate is copied from the row's urate,
        /// standard and type come from the ptype base-info cache, and costmode is read from
        /// costmode or else ptypeid_costmode so PtypeDataLoop can reject other cost methods. Unless
        /// modifyFlag is set, the row gets the next upnumber.
        /// </summary>
        private IHashObject ToNewRow(IHashObject row, bool modifyFlag = false)
        {
            string ptypeId = row.GetValue<string>("ptypeid", string.Empty);
            IHashObject ret = new HashObject();
            // The empty result has no pusercode key; PtypeDataLoop reads row["pusercode"]
            // directly, so only rows with a ptypeid are expected to reach it.
            if (string.IsNullOrEmpty(ptypeId))
            {
                return ret;
            }
            ret["ptypeid"] = ptypeId;
            ret["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            ret["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            ret["ptypetype"] = row.GetValue<string>("ptypetype");
            ret["unitrate"] = row.GetValue<string>("urate");
            ret["pgmancode"] = row.GetValue<string>("pgmancode");
            ret["snmancode"] = row.GetValue<string>("snmancode");
            // An empty or missing ucode gives unit "0"; otherwise unit holds the ucode text, while
            // ucode itself is stored as an int and used to look up uname.
            ret["unit"] = row.GetValue<string>("ucode", "")
                == ""
                ? "0"
                : row.GetValue<string>("ucode", "");
            ret["dlyorder"] = 0;
            ret["ucode"] = row.GetValue<int>("ucode");
            ret["uname"] = ClientBillUtils.GetUnitBaseInfo("name", ret.GetValue<string>("ptypeid"),
                ret.GetValue<int>("ucode"));
            ret["standard"] = String.IsNullOrEmpty(ptypeId)
                ? String.Empty
                : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "standard");
            ret["type"] = String.IsNullOrEmpty(ptypeId)
                ? String.Empty
                : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "type");
            // Example: a row carrying costmode 1 keeps 1 here, and PtypeDataLoop then shows the
            // cost-method message and skips it.
            ret["costmode"] = row.ContainsKey("costmode") ? row.GetValue<int>("costmode")
                                : row.GetValue<int>("ptypeid_costmode");
            if (!modifyFlag)
            {
                // upNumber is a running counter for the page instance: rows added in one pick get
                // 1, 2, 3 and the next pick continues from 4; nothing in this class resets it.
                ret["upnumber"] = upNumber;
                upNumber++;
            }
            // SalesCommon.GetRetailPrice is given the row for patterns 6 and 7, the same patterns
            // for which DoInitGridFields shows the retailprice column.
            if (PromoPattern == 6 || PromoPattern == 7)
            {
                SalesCommon.GetRetailPrice(ret);
            }
            return ret;
        }
        private int upNumber = 1;
        /// <summary>
        /// Empty lists return at once. The form is marked temporarily disabled while PtypeDataLoop
        /// writes the rows, starting at the selected row, or at row 0 when nothing is selected
        /// (index -1).
        /// </summary>
        internal void AddGridData(System.Collections.IList list, XWGrid grid)
        {
            if (list.Count == 0)
            {
                return;
            }
            // Re-enabled after PtypeDataLoop returns; if CheckCanAppend throws, PtypeDataLoop
            // re-enables the form itself before rethrowing.
            Form.IsTemporaryDisabled = true;
            int rowIndex = grid.SelectedRowIndex;
            // Example: no selection gives index -1, which becomes 0 so the rows are written from
            // the top.
            rowIndex = rowIndex == -1 ? 0 : rowIndex;
            PtypeDataLoop(list, grid, 0, rowIndex);
            Form.IsTemporaryDisabled = false;
        }
        /// <summary>
        /// Writes list items into consecutive grid rows by recursion: each call handles item
        /// listIndex and calls itself with the next index. Items with pgmancode, snmancode or
        /// costmode other than 0 are not written; a message is shown and the loop continues from
        /// the message box's callback with the same rowIndex, so the next item takes the refused
        /// item's row. Example: items A (accepted), B (serial numbered), C (accepted) starting at
        /// row 0 put A in row 0, report B, then put C in row 1.
        /// </summary>
        public void PtypeDataLoop(IList list, XWGrid grid, int listIndex, int rowIndex = 0)
        {
            if (listIndex >= list.Count)
            {
                return;
            }
            // A list entry that is not an IHashObject ends the loop, so later entries are not
            // written either.
            IHashObject row = list[listIndex] as IHashObject;
            if (row == null || listIndex == list.Count)
            {
                return;
            }
            // CheckCanAppend may throw; the form is re-enabled first so the exception does not
            // leave the page disabled, and the exception is passed on unchanged.
            try
            {
                grid.CheckCanAppend();
            }
            catch (Exception)
            {
                Form.IsTemporaryDisabled = false;
                throw;
            }
            // Records whether the code was blank at the moment the row was written.
            row["pusercodeempty"] = row["pusercode"].ToString() == string.Empty;
            int pgMode = row.GetValue<int>("pgmancode", 0);
            int snMode = row.GetValue<int>("snmancode", 0);
            int costMode = row.GetValue<int>("costmode", 0);
            string pfullName = row.GetValue<string>("pfullname", "");
            // The three refusals are checked in order detail code, serial number, cost method; an
            // item failing more than one shows only the first message.
            if (pgMode != 0)
            {
                string msg = string.Format("商品【{0}】是明细码商品！", pfullName)
                    + "\r\nPOS促销单不支持录入明细码商品！";
                GraspMessageBox.Show(msg,
                   () =>
                   {
                       listIndex++;
                       PtypeDataLoop(list, grid, listIndex, rowIndex);
                   });
                return;
            }
            if (snMode != 0)
            {
                string msg = string.Format("商品【{0}】是序列号商品！", pfullName)
                    + "\r\nPOS促销单不支持录入序列号商品！";
                GraspMessageBox.Show(msg,
                    () =>
                {
                    listIndex++;
                    PtypeDataLoop(list, grid, listIndex, rowIndex);
                });
                return;
            }
            if (costMode != 0)
            {
                string msg = string.Format("商品【{0}】是非移动加权平均成本算法的商品！", pfullName)
                    + "\r\nPOS促销单不支持非移动加权平均成本算法的商品！";
                GraspMessageBox.Show(msg,
                    () =>
                {
                    listIndex++;
                    PtypeDataLoop(list, grid, listIndex, rowIndex);
                });
                return;
            }
            // Only rows below DefaultRowCount are filled; once rowIndex reaches it, the remaining
            // items are dropped without a message.
            int defCount = grid.DefaultRowCount;
            if (rowIndex >= defCount)//只加载前几行的数据
            {
                return;
            }
            // A row is written when it lies before the grid's last row, or when it is both the
            // last default row and the last grid row. Example: with DefaultRowCount 500 and 500
            // grid rows, indexes 0 to 498 take the first branch and 499 the second; an index equal
            // to the last grid row that is not the last default row writes nothing but still
            // advances rowIndex.
            if (rowIndex < defCount && rowIndex < grid.RowCount - 1)
            {
                grid.ModifyRowData(rowIndex, row, true);
            }
            else if (rowIndex == defCount - 1 && rowIndex == grid.RowCount - 1)
            {
                grid.ModifyRowData(rowIndex, row, true);
            }
            rowIndex++;
            listIndex++;
            saveTag = true;
            PtypeDataLoop(list, grid, listIndex, rowIndex);
        }
        /// <summary>
        /// Rebuilds the pattern-dependent columns of the active grid. Both detail grids use config
        /// 1170 and are first stripped to their product identity columns by RemoveColumn; new
        /// columns are then added to the Grid property, i.e. Grid or Grid2 depending on the Bill
        /// radio. Scope 0 gets a threshold and a benefit column; scope 1 gets unit, retail price,
        /// threshold, benefit, spec, model and comment columns depending on pattern and bind. It
        /// runs on load, on pattern change, after every grid reset and from rbAllClick.
        /// </summary>
        public void DoInitGridFields()
        {
            // Both grids get the same config id, so any stored layout for that id applies to
            // either scope.
            base.Form.Grid.ConfigID = 1170;
            base.Form.Grid2.ConfigID = 1170;
            base.Form.Grid.AllowSort = true;
            // Both grids are stripped on every call, including the inactive one, so only the
            // active grid has value columns afterwards.
            RemoveColumn(base.Form.Grid);
            RemoveColumn(base.Form.Grid2);
            // Whole-bill scope: the threshold column is an amount for patterns 3 and 4 and a
            // quantity for 5 and 6; any other pattern gets a generic PresetValue total column.
            if (PromoCount == 0)
            {
                switch (PromoPattern)
                {
                    case 3:
                    case 4:
                        // Amount columns allow 0 to 1000000000 with DitTotal decimals; precision
                        // is 10 integer digits plus the scale, e.g. DitTotal 2 gives precision 12
                        // and scale 2. The quantity column below follows the same rule with
                        // DitQty.
                        XWNumberColumn TotalColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("买满金额", "presetvalue", true, false));
                        TotalColumn.SummaryKind = ColumnSummaryKind.Sum;
                        TotalColumn.MinValue = 0;
                        TotalColumn.MaxValue = 1000000000;
                        TotalColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitTotal;
                        TotalColumn.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
                        Grid.Columns.Add(TotalColumn);
                        break;
                    case 5:
                    case 6:
                        XWNumberColumn nQtyColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("买满数量", "presetvalue", true, false));
                        nQtyColumn.SummaryKind = ColumnSummaryKind.Sum;
                        nQtyColumn.MinValue = 0;
                        nQtyColumn.MaxValue = 1000000000;
                        nQtyColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitQty;
                        nQtyColumn.DecimalScale = CarpaClient.DitDefInfo.DitQty;
                        Grid.Columns.Add(nQtyColumn);
                        break;
                    default:
                        Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("PresetValue", "presetvalue", false, true));
                        break;
                }
                // Benefit column: a reduction amount for pattern 3, a discount for patterns 4 and
                // 5, a special price for 6 and 7, and a generic UseValue total for any other
                // pattern.
                switch (PromoPattern)
                {
                    case 3:
                        XWNumberColumn NTotalColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("减免金额", "usevalue", true, false));
                        NTotalColumn.SummaryKind = ColumnSummaryKind.Sum;
                        NTotalColumn.MinValue = 0;
                        NTotalColumn.MaxValue = 1000000000;
                        NTotalColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitTotal;
                        NTotalColumn.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
                        Grid.Columns.Add(NTotalColumn);
                        break;
                    case 4:
                    case 5:
                        XWNumberColumn NDiscountColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillDiscountColumn("折扣", "usevalue", true, false));
                        NDiscountColumn.SummaryKind = ColumnSummaryKind.Sum;
                        // Discounts are capped at 10; no minimum is set on this column, and
                        // CheckBill rejects a discount of 0 or less.
                        NDiscountColumn.MaxValue = 10;
                        Grid.Columns.Add(NDiscountColumn);
                        break;
                    case 6:
                    case 7:
                        XWNumberColumn NPriceColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillPriceColumn("特价", "usevalue", true, false));
                        NPriceColumn.MaxValue = 1000000000;
                        NPriceColumn.MinValue = 0;
                        NPriceColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitPrice;
                        Grid.Columns.Add(NPriceColumn);
                        break;
                    default:
                        Column NColumn = CarpaClient.Common.HHColumn.BillTotalColumn("UseValue", "usevalue", true, false);
                        NColumn.SummaryKind = ColumnSummaryKind.Sum;
                        Grid.Columns.Add(NColumn);
                        break;
                }
            }
            // Grid2's product columns are created only the first time no ptypeid column exists;
            // RemoveColumn keeps ptypeid, pusercode and pfullname, so later rebuilds skip this
            // block.
            if (base.Form.Grid2.FindColumn("ptypeid") == null)
            {
                // Both the code and the name column are given this one ptypeMode instance, with
                // KtypeId cleared.
                ptypeMode = GraspSelectorManager
                    .FindSelector("ptype", "ptypemult").Clone();
                ptypeMode.KtypeId = "";
                XWBaseInfoColumn ptypeid = new XWBaseInfoColumn
                {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayFields = "",
                    DisableFields = "pusercode,pfullname,unit2",
                    IsReadOnly = true,
                    OnlyExpandVisible = true,
                };
                base.Form.Grid2.Columns.Add(ptypeid);
                GraspXWSelectorColumn pusercode = new GraspXWSelectorColumn
                {
                    TypeName = "ptype",
                    ModeName = "",
                    Caption = "商品编号",
                    DataField = "pusercode",
                    Width = 120,
                };
                // Dialog picks go to TcSelectorSelected, Enter searches to TcSearch, and before a
                // search selectorCollForTc lets UpdateTcMode adjust the selector units for the
                // current row.
                pusercode.SelectorSelected
                    += new EventHandler<SelectorSelectedEventArgs>(this.TcSelectorSelected);
                pusercode.Mode = ptypeMode;
                ((GraspSelector)pusercode.Selector).AfterEnterPress = TcSearch;
                ((GraspSelector)pusercode.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pusercode, isEnterPrice);
                };
                base.Form.Grid2.Columns.Add(pusercode);
                GraspXWSelectorColumn pfullname = new GraspXWSelectorColumn
                {
                    TypeName = "ptype",
                    ModeName = "",
                    Caption = "商品名称",
                    DataField = "pfullname",
                    Width = 150,
                };
                pfullname.SelectorSelected
                    += new EventHandler<SelectorSelectedEventArgs>(this.TcSelectorSelected);
                pfullname.Mode = ptypeMode;
                ((GraspSelector)pfullname.Selector).AfterEnterPress = TcSearch;
                ((GraspSelector)pfullname.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pfullname, isEnterPrice);
                };
                base.Form.Grid2.Columns.Add(pfullname);
                base.Form.Grid2.Columns.Add(CarpaClient.Common.HHColumn.PtypeColumn(
                    "standard", "商品规格",
                    "ptypeid", true, true, "*@#$%8", false));
                base.Form.Grid2.Columns.Add(CarpaClient.Common.HHColumn.PtypeColumn(
                    "type", "商品型号",
                    "ptypeid", true, true, "*@#$%8", false));
            }
            // Goods scope: a unit column (double-click opens DoUnameClick) for patterns 5 to 7 and
            // a retail price column for 6 and 7. The threshold column appears only without bind,
            // and the benefit column without bind or for pattern 6, because bind rows take their
            // shared threshold from the tier grid (patterns 3 to 5) or the Total field (pattern
            // 6).
            if (PromoCount == 1)
            {
                // Patterns 3 and 4 work on amounts, so they get no unit column.
                if (PromoPattern == 5
                    || PromoPattern == 6
                    || PromoPattern == 7)
                {
                    Column unameColumn = CarpaClient.Common.HHColumn
                        .TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0);
                    unameColumn.DoubleClick += new EventHandler(DoUnameClick);
                    Grid.Columns.Add(unameColumn);
                }
                // Retail price columns are filled by SalesCommon.GetRetailPrice in ToNewRow and
                // the unit handlers for the same two patterns.
                if (PromoPattern == 6
                    || PromoPattern == 7)
                {
                    XWNumberColumn retailPriceColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillPriceColumn("零售价", "retailprice", true, true));
                    retailPriceColumn.MaxValue = 1000000000;
                    retailPriceColumn.MinValue = 0;
                    retailPriceColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitPrice;
                    Grid.Columns.Add(retailPriceColumn);
                }
                // Threshold rules match the whole-bill block above: amount for 3 and 4, quantity
                // for 5 and 6, generic otherwise.
                if (!base.Form.RbBind.IsChecked)
                {
                    switch (PromoPattern)
                    {
                        case 3:
                        case 4:
                            XWNumberColumn nTotalColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("买满金额", "presetvalue", true, false));
                            nTotalColumn.SummaryKind = ColumnSummaryKind.Sum;
                            nTotalColumn.MinValue = 0;
                            nTotalColumn.MaxValue = 1000000000;
                            nTotalColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitTotal;
                            nTotalColumn.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
                            Grid.Columns.Add(nTotalColumn);
                            break;
                        case 5:
                        case 6:
                            XWNumberColumn nQtyColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("买满数量", "presetvalue", true, false));
                            nQtyColumn.SummaryKind = ColumnSummaryKind.Sum;
                            nQtyColumn.MinValue = 0;
                            nQtyColumn.MaxValue = 1000000000;
                            nQtyColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitQty;
                            nQtyColumn.DecimalScale = CarpaClient.DitDefInfo.DitQty;
                            Grid.Columns.Add(nQtyColumn);
                            break;
                        default:
                            Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("PresetValue", "presetvalue", false, true));
                            break;
                    }
                }
                // Pattern 6 keeps its per-row special price in bind mode; SaveDetail and CheckBill
                // read usevalue from each row in that case.
                if (!base.Form.RbBind.IsChecked || PromoPattern == 6)
                {
                    switch (PromoPattern)
                    {
                        case 3:
                            XWNumberColumn NTotalColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("减免金额", "usevalue", true, false));
                            NTotalColumn.SummaryKind = ColumnSummaryKind.Sum;
                            NTotalColumn.MinValue = 0;
                            NTotalColumn.MaxValue = 1000000000;
                            NTotalColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitTotal;
                            NTotalColumn.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
                            Grid.Columns.Add(NTotalColumn);
                            break;
                        case 4:
                        case 5:
                            XWNumberColumn NDiscountColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillDiscountColumn("折扣", "usevalue", true, false));
                            NDiscountColumn.SummaryKind = ColumnSummaryKind.Sum;
                            NDiscountColumn.MaxValue = 10;
                            Grid.Columns.Add(NDiscountColumn);
                            break;
                        case 6:
                        case 7:
                            XWNumberColumn NPriceColumn = ((XWNumberColumn)CarpaClient.Common.HHColumn.BillPriceColumn("特价", "usevalue", true, false));
                            NPriceColumn.MaxValue = 1000000000;
                            NPriceColumn.MinValue = 0;
                            NPriceColumn.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitPrice;
                            Grid.Columns.Add(NPriceColumn);
                            break;
                        default:
                            Column NColumn = CarpaClient.Common.HHColumn.BillTotalColumn("UseValue", "usevalue", true, false);
                            NColumn.SummaryKind = ColumnSummaryKind.Sum;
                            Grid.Columns.Add(NColumn);
                            break;
                    }
                }
                // Spec and model text columns are added only when Grid2 has no ptypeid_standard
                // column.
                if (base.Form.Grid2.FindColumn("ptypeid_standard") == null)
                {
                    Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("standard", "商品规格", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("type", "商品型号", true, true, System.Windows.HorizontalAlignment.Left, 0));
                }
                // Bind rows get a comment column limited to 250 characters; SaveDetail sends
                // comment for every row, empty when absent.
                if (base.Form.RbBind.IsChecked)
                    Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumnWithLength("备注", "comment", true, false, 250));
            }
            CarpaClient.Common.ReportCommon.BusinessColumn(base.Form.Grid2, base.Form.GridUp);
        }
        /// <summary>
        /// Rebuilds the tier grid used by bind promotions. It sets config 1519, adds an anchor
        /// column when missing, removes every column after the first, then adds a threshold and a
        /// benefit column chosen by pattern. Pattern 4 takes amount threshold and discount (kinds 0
        /// and 3), pattern 5 quantity threshold and discount (2 and 3), any other pattern amount
        /// threshold and reduction amount (0 and 1). Each added column reports edits to
        /// DoMESZColumnChange.
        /// </summary>
        public void ChangeGridMESZColumn()
        {
            base.Form.Grid_MESZ.ConfigID = 1519;
            // The anchor column is added before the removal loop, so it survives only when it ends
            // up as the first column.
            if (base.Form.Grid_MESZ.FindColumn("anchor") == null)
            {
                base.Form.Grid_MESZ.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("anchor", false, true));
            }
            // Walking from the last index down to 1 keeps removals from shifting the indexes still
            // to be visited, and leaves column 0 in place.
            for (int a = base.Form.Grid_MESZ.Columns.Count - 1; a > 0; a--)
            {
                base.Form.Grid_MESZ.Columns.RemoveAt(a);
            }
            // rowArry lists the column kinds to add, in display order: threshold first, benefit
            // second.
            int[] rowArry;
            switch (PromoPattern)
            {
                case 4:
                    rowArry = new int[] {
						0,
						3
					};
                    break;
                case 5:
                    rowArry = new int[] {
						2,
						3
					};
                    break;
                default:
                    rowArry = new int[] { 0, 1 };
                    break;
            }
            // Kinds 0 to 2 are thresholds or reductions with a minimum of 0; kind 3, the discount,
            // gets no minimum here.
            foreach (int a in rowArry)
            {
                switch (a)
                {
                    case 0:
                        Column NTotalColumn = CarpaClient.Common.HHColumn.TotalColumn("买满金额", "presetvalue", true, false);
                        (NTotalColumn as XWNumberColumn).MinValue = 0;
                        NTotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoMESZColumnChange);
                        base.Form.Grid_MESZ.Columns.Add(NTotalColumn);
                        break;
                    case 1:
                        Column TotalColumnX = CarpaClient.Common.HHColumn.TotalColumn("减免金额", "usevalue", true, false);
                        (TotalColumnX as XWNumberColumn).MinValue = 0;
                        TotalColumnX.Change += new EventHandler<ColumnChangeEventArgs>(DoMESZColumnChange);
                        base.Form.Grid_MESZ.Columns.Add(TotalColumnX);
                        break;
                    case 2:
                        Column nQtyColumn = CarpaClient.Common.HHColumn.QtyColumn("买满数量", "presetvalue", true, false);
                        (nQtyColumn as XWNumberColumn).MinValue = 0;
                        nQtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoMESZColumnChange);
                        base.Form.Grid_MESZ.Columns.Add(nQtyColumn);
                        break;
                    case 3:
                        Column DiscountColumn = CarpaClient.Common.HHColumn.DiscountColumn("折扣", "usevalue", true, false);
                        DiscountColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoMESZColumnChange);
                        base.Form.Grid_MESZ.Columns.Add(DiscountColumn);
                        break;
                }
            }
        }
        /// <summary>
        /// Guards tier edits. While the pattern box is enabled (SetCondEnabled enables it only
        /// while the detail grid is empty and the bill is new or opened in mode 5), every tier edit
        /// is cancelled with a message. A tier whose stored threshold is 0 cannot keep a benefit:
        /// editing the threshold zeroes usevalue, and typing a benefit forces the typed value to 0.
        /// Example: threshold 0 and a typed discount of 8 is stored as 0.
        /// </summary>
        internal void DoMESZColumnChange(object sender, ColumnChangeEventArgs e)
        {
            // Cancelling before any other check means no tier can be entered until the detail grid
            // has content.
            if (base.Form.PromoPattern.IsEnabled)
            {
                GraspMessageBox.Show("商品信息为空，阶梯促销中不能添加数据！");
                e.Cancel = true;
                return;
            }
            IHashObject rowData = base.Form.Grid_MESZ.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            // The check reads the threshold held in the row before this edit is applied.
            if (rowData.GetValue<double>("presetvalue", 0) == 0)
            {
                if (e.Column.DataField == "presetvalue")
                {
                    rowData["usevalue"] = 0;
                    base.Form.Grid_MESZ.ModifySelectedRowData(rowData);
                    return;
                }
                else if (e.Column.DataField == "usevalue")
                {
                    e.Value = 0;
                }
            }
        }
        /// <summary>
        /// Order matters: SetIsBindExplain may switch the scope radio and call rbAllClick, then the
        /// columns are rebuilt for the resulting scope, the condition controls refreshed and the
        /// report name renamed with the new pattern text.
        /// </summary>
        internal void DoPromoPatternChange(object sender, EventArgs e)
        {
            SetIsBindExplain();
            DoInitGridFields();
            SetCondEnabled();
            base.Form.PrintReport.ReportName = base.Form.Title + base.Form.PromoPattern.Text;
        }
        /// <summary>
        /// Reads the active grid's saved data. In scope 0 a row counts when presetvalue or usevalue
        /// is non-blank and above 0; in scope 1 a row counts when it has a ptypeid. Returns false
        /// at the first such row and true when none is found. Example: scope 0 rows holding
        /// presetvalue 0 and usevalue -1 leave the grid empty.
        /// </summary>
        public bool GridIsEmpty()
        {
            IList list = Grid.SaveData();
            foreach (IHashObject row in list)
            {
                if (PromoCount == 0)
                {
                    // The string test runs first so blank cells are not read as numbers.
                    if ((row.GetValue<string>("presetvalue", "") != ""
                            && row.GetValue<double>("presetvalue", 0) > 0)
                        || (row.GetValue<string>("usevalue", "") != ""
                            && row.GetValue<double>("usevalue", 0) > 0))
                    {
                        return false;
                    }
                }
                if (PromoCount == 1)
                {
                    if (row.GetValue<string>("ptypeid", "") != "")
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Locks the scope radios and the pattern once the bill has content. Without bind the first
        /// test passes; with bind it passes only while Total is blank or 0 and UseValueTotal is
        /// blank or 0 (or the pattern is 6). The grid must also be empty and billOpenState 0 or 5.
        /// Example: bind with Total blank but one grid row holding a product makes GridIsEmpty
        /// false, so all four controls are disabled.
        /// </summary>
        public void SetCondEnabled()
        {
            var flag = !base.Form.RbBind.IsChecked
                     || ((base.Form.Total.Text == ""
                           || double.Parse(base.Form.Total.Value.ToString()) == 0)
                         && (base.Form.UseValueTotal.Text == ""
                               || double.Parse(base.Form.UseValueTotal.Value.ToString()) == 0
                               || PromoPattern == 6));
            // A bill opened by number (1) or browsed (2) never gets these controls back, whatever
            // its content.
            flag = flag
                && GridIsEmpty()
                && (billOpenState == 0 || billOpenState == 5);

            base.Form.Bill.IsEnabled = flag;
            base.Form.Goods.IsEnabled = flag;
            base.Form.RbBind.IsEnabled = flag;
            base.Form.PromoPattern.IsEnabled = flag;
        }
        /// <summary>
        /// Marks the bill dirty and refreshes the condition controls. In Grid2 when RwoWillDelete
        /// reports the current row will be deleted, and in Grid when the row holds a benefit but no
        /// threshold, the update is queued on the dispatcher so it runs after the current change
        /// finishes; otherwise it runs at once.
        /// </summary>
        internal void DoGridChange(object sender, EventArgs e)
        {
            // The branch follows the active grid's name, not the sender, so a change from the
            // hidden grid is handled as if it came from the visible one.
            if (Grid.Name == "Grid2")
            {
                if (ClientBillUtils.RwoWillDelete(Grid, "pfullname", "pusercode"))
                {
                    Grid.Dispatcher.BeginInvoke(() =>
                    {
                        saveTag = true;
                        SetCondEnabled();
                    });
                }
                else
                {
                    saveTag = true;
                    SetCondEnabled();
                }
            }
            else if (Grid.Name == "Grid")
            {
                // Example: a whole-bill row with threshold 0 and reduction 5 takes the deferred
                // path.
                var data = Grid.SelectedRowData;
                if (data != null && data.GetValue<double>("presetvalue", 0) == 0
                    && data.GetValue<double>("usevalue", 0) != 0)
                {
                    Grid.Dispatcher.BeginInvoke(() =>
                        {
                            saveTag = true;
                            SetCondEnabled();
                        });
                }
                else
                {
                    saveTag = true;
                    SetCondEnabled();
                }
            }
        }
        /// <summary>
        /// Header totals changed: mark dirty and re-evaluate, since non-zero totals lock the
        /// pattern and scope in bind mode.
        /// </summary>
        internal void DoTotalChange(object sender, EventArgs e)
        {
            saveTag = true;
            SetCondEnabled();
        }
        /// <summary>
        /// After the form is shown, the condition controls are refreshed when rows are already
        /// present, then rbAllClick applies the scope from the radio buttons, which also rebuilds
        /// the pattern list, visibility and columns. Both detail grids then allow added columns.
        /// </summary>
        private void Form_Loaded(object sender, EventArgs e)
        {
            if (!GridIsEmpty())
            {
                SetCondEnabled();
            }
            rbAllClick(new object(), new EventArgs());
            base.Form.Grid.AllowAddColumn = true;
            base.Form.Grid2.AllowAddColumn = true;
        }

        /// <summary>
        /// Writes the detail rows for header key returnvalue. Each active-grid row becomes one
        /// record with ptypeid, unit, presetvalue, usevalue, comment and its grid row index; scope
        /// 0 skips rows with threshold 0 and scope 1 rows without ptypeid. All records go in one
        /// SavePosFullPromoDlyMulti call; then each non-empty tier row is saved with its own call,
        /// and the KT and VT role grids are saved under dealGUID when their selector is at index 1.
        /// SaveToSettle's callback is the caller and passes the same dealGUID to
        /// CheckPosPromoConflict afterwards.
        /// </summary>
        public void SaveDetail(int returnvalue, string dealGUID)
        {
            IList list = Grid.SaveData();
            double dQty = 0;
            double dValue = 0;
            // ptypeId and unit live outside the loop, so in scope 0 they stay "" and 0 for every
            // record, and in scope 1 with patterns 3 and 4 unit stays 0.
            string ptypeId = "";
            int unit = 0;
            Carpa.Collections.HashObjectList returnList = new HashObjectList();
            foreach (IHashObject row in list)
            {
                dValue = row.GetValue<double>("usevalue", 0);
                // Bind pattern 6 stores the shared Total field as every row's threshold; other
                // cases use the row's own presetvalue. Example: Total 3 with rows A and B saves
                // presetvalue 3 for both.
                if (PromoPattern == 6 && base.Form.RbBind.IsChecked)
                {
                    dQty = double.Parse(base.Form.Total.Value.ToString());
                }
                else
                {
                    dQty = row.GetValue<double>("presetvalue", 0);
                }
                // Only patterns 5 to 7 carry a unit, matching the unit column added in
                // DoInitGridFields.
                if (PromoCount == 1)
                {
                    ptypeId = row.GetValue<string>("ptypeid", "");
                    if (PromoPattern == 5
                        || PromoPattern == 6
                        || PromoPattern == 7)
                    {
                        unit = row.GetValue<int>("unit", 0);
                    }
                }
                // Scope 0 skips by threshold only, so a row with a benefit but threshold 0 is not
                // saved.
                if (PromoCount == 0 && dQty == 0)
                {
                    continue;
                }
                if (PromoCount == 1 && ptypeId == "")
                {
                    continue;
                }
                // Keys here are the field names the save service reads; ri carries the grid's
                // internal row index.
                IHashObject UpInfo = new HashObject();
                UpInfo["ptypeid"] = ptypeId;
                UpInfo["unit"] = unit;
                UpInfo["presetvalue"] = dQty;
                UpInfo["usevalue"] = dValue;
                UpInfo["comment"] = row.GetValue<string>("comment", "");
                // __rowIndex is the grid's 0-based row position carried in saved data.
                UpInfo["ri"] = row.GetValue<int>("__rowIndex");
                returnList.Add(UpInfo);
            }
            IHashObject obj = new HashObject();
            obj["vchcode"] = returnvalue;
            obj["promo"] = PromoCount;
            obj["promopattern"] = PromoPattern;
            obj["datalist"] = returnList;
            // A non-empty message returned by the service is raised through CheckError before the
            // tier and role rows are written.
            string msg = Service.SavePosFullPromoDlyMulti(obj);
            UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);

            // Tier rows with threshold 0 are skipped; ColRowNo is the 1-based position in the tier
            // grid, so skipped rows leave gaps. Example: tiers at positions 1 and 3 filled and
            // position 2 empty save ColRowNo 1 and 3.
            if (base.Form.Grid_MESZ.IsVisible)
            {
                IList Linelist = base.Form.Grid_MESZ.SaveData();
                double dPresetValue;
                double dUseValue;
                for (int i = 0; i < Linelist.Count; i++)
                {
                    IHashObject rowobj = Linelist[i] as IHashObject;
                    dPresetValue = rowobj.GetValue<double>("presetvalue", 0);
                    if (dPresetValue == 0)
                        continue;
                    dUseValue = rowobj.GetValue<double>("usevalue", 0);
                    IHashObject returnRow = new HashObject();
                    // The position, not a running count of saved rows, is what identifies each
                    // tier on the server.
                    returnRow["ColRowNo"] = i + 1;
                    returnRow["Vchcode"] = returnvalue;
                    returnRow["Promo"] = PromoCount;
                    returnRow["PromoPattern"] = PromoPattern;
                    returnRow["PresetValue"] = dPresetValue;
                    returnRow["UseValue"] = dUseValue;
                    returnRow["retmsg"] = "";
                    string strmsg = Service.SavePosPromoMESZ(returnRow);
                    UIUtils.CheckError(!string.IsNullOrEmpty(strmsg), strmsg);
                }
            }

            // Role rows are saved to a temporary store keyed by dealGUID rather than by vchcode;
            // the conflict check in SaveToSettle uses the same GUID.
            if (base.Form.Ktype.SelectedIndex == 1)
            {
                BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(base.Form.Grid_KT, dealGUID));
            }
            if (base.Form.VType.SelectedIndex == 1)
            {
                BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(base.Form.Grid_VT, dealGUID));
            }
        }
        /// <summary>
        /// Loads the stored detail rows into the active grid. SetIsBindExplain runs first so the
        /// visibility of Total, UseValueTotal and the tier grid, which the steps below test,
        /// matches the pattern. With vchcode 0 the grid gets an empty list. In bind mode the first
        /// detail row supplies the shared Total and UseValueTotal. Tier rows and KT/VT role rows
        /// are loaded only when their grid or selector is in use.
        /// </summary>
        private void LoadBillDataGrid()
        {
            SetIsBindExplain();
            // A new bill still gets a data source so the grid shows empty rows rather than stale
            // data.
            if (vchcode == 0)
            {
                Grid.DataSource = new System.Collections.ArrayList();
                return;
            }
            IHashObject inrow = new HashObject();
            inrow["vchcode"] = vchcode;
            inrow["promocount"] = PromoCount;
            IList inlist = Service.LoadPosFullPromoDly(inrow);
            // Bind rows all carry the same shared values, so only row 0 is read; a hidden field
            // keeps its current text.
            if (base.Form.RbBind.IsChecked && inlist != null && inlist.Count > 0)
            {
                IHashObject HashRow = (IHashObject)inlist[0];
                if (base.Form.Total.IsVisible)
                {
                    base.Form.Total.Text = HashRow.GetValue<double>("presetvalue", 0).ToString();
                }
                if (base.Form.UseValueTotal.IsVisible)
                {
                    base.Form.UseValueTotal.Text = HashRow.GetValue<decimal>("usevalue", 0).ToString();
                }
            }
            Grid.DataSource = inlist;
            // Tier rows are keyed by the header key only, not by scope.
            if (base.Form.Grid_MESZ.IsVisible)
            {
                IHashObject inrowX = new HashObject();
                inrowX["Vchcode"] = vchcode;
                base.Form.Grid_MESZ.DataSource = Service.LoadPosPromoMESZDly(inrowX);
            }

            // The same request row is reused, RoleType being overwritten from KT to VT between the
            // two loads.
            IHashObject roleRow = new HashObject();
            roleRow["Vchcode"] = vchcode;
            if (base.Form.Ktype.SelectedIndex == 1)
            {
                roleRow["RoleType"] = "KT";
                base.Form.Grid_KT.DataSource = BillPromoService.LoadPosPromoRoleDly(roleRow);
            }

            if (base.Form.VType.SelectedIndex == 1)
            {
                roleRow["RoleType"] = "VT";
                base.Form.Grid_VT.DataSource = BillPromoService.LoadPosPromoRoleDly(roleRow);
            }
        }
        /// <summary>
        /// Validates before saving and returns true when every rule passes. Header rules
        /// (BaseBeforeSaveBill) and product type rules come first, then bind totals and tiers, then
        /// per-row values, then a pairwise duplicate scan. Apart from CheckPtypeType, a failed rule
        /// is reported through UIUtils.CheckError(true, ...) after focusing the offending control,
        /// and no false is returned for these.
        /// </summary>
        private bool CheckBill()
        {
            // Role grids, product use, name, number, dates, times and employee are all checked
            // before any detail row is looked at.
            BaseBeforeSaveBill();
            IList list = (IList)Grid.SaveData();
            // Cost method, detail code and serial number are checked against the ptype cache, not
            // the row values, so stale row data cannot pass.
            if (!CheckPtypeType(list))
            {
                return false;
            }
            // Bind-only checks: the shared Total for pattern 6, then the tier grid when it is
            // visible.
            if (base.Form.RbBind.IsChecked)
            {
                // Example: bind pattern 6 with Total blank or 0 focuses Total and reports that the
                // shared quantity cannot be zero.
                if (PromoPattern == 6)
                {
                    if (string.IsNullOrEmpty(base.Form.Total.Text)
                        || Convert.ToDecimal(base.Form.Total.Text) == 0)
                    {
                        base.Form.Total.Focus(true);
                        UIUtils.CheckError(true, "捆绑促销时，合计" + GetPatternName() + "不能为零！");
                    }
                }
                // A tier counts when its threshold is not 0; its benefit must not be 0, and for
                // pattern 3 the reduction must be below the threshold. At least one valid tier is
                // required. Example: tiers (100, 10) and (0, 5) pass with one counted tier; (100,
                // 100) fails for pattern 3.
                if (base.Form.Grid_MESZ.IsVisible)
                {
                    string checkMsg = "";
                    int MESZRecCount = 0;
                    double dPresetValue;
                    double dUseValue;
                    IList LinelistX = base.Form.Grid_MESZ.SaveData();
                    foreach (IHashObject rowobj in LinelistX)
                    {
                        dPresetValue = rowobj.GetValue<double>("presetvalue", 0);
                        dUseValue = rowobj.GetValue<double>("usevalue", 0);
                        if (dPresetValue == 0)
                            continue;
                        if (dUseValue == 0)
                        {
                            checkMsg = "第" + (rowobj.GetValue<int>("__rowIndex") + 1) + "行"
                                + base.Form.Grid_MESZ.FindColumn("usevalue").Caption + "不能为零！";
                            break;
                        }
                        if (PromoPattern == 3 && dUseValue >= dPresetValue)
                        {
                            checkMsg = "第" + (rowobj.GetValue<int>("__rowIndex") + 1) + "行买满金额必须大于减免金额！";
                            break;
                        }
                        MESZRecCount++;
                    }
                    UIUtils.CheckError(checkMsg != "", checkMsg);
                    UIUtils.CheckError(MESZRecCount == 0, "捆绑买满没有录入有效数据！");
                }
            }
            // Per-row rules, each row also compared with every later row for duplicates.
            for (int row = 0; row <= list.Count - 1; row++)
            {
                IHashObject hashItem = (IHashObject)list[row];
                if (hashItem == null)
                {
                    continue;
                }
                int rowindex = hashItem.GetValue<int>("__rowIndex") + 1;
                string ptypeId = hashItem.GetValue<string>("ptypeid", string.Empty);
                string unit = hashItem.GetValue<string>("unit", string.Empty);
                double dPresetValue = hashItem.GetValue<double>("presetvalue", 0);
                double dUseValue = hashItem.GetValue<double>("usevalue", 0);
                // Rows without content are ignored: scope 0 rows with neither value above 0, scope
                // 1 rows without ptypeid.
                if (PromoCount == 0
                    && dPresetValue <= 0
                    && dUseValue <= 0)
                {
                    continue;
                }
                if (PromoCount == 1 && ptypeId == string.Empty)
                {
                    continue;
                }
                // Scope 0 rules: pattern 3 needs a reduction above 0 and below the threshold, e.g.
                // threshold 100 with reduction 100 fails; pattern 4 needs a discount above 0.
                if (PromoCount == 0)
                {
                    if (PromoPattern == 3)
                    {
                        if (dUseValue <= 0)
                        {
                            base.Form.Grid.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行的减免金额必须大于零！", rowindex));
                        }
                        if (dUseValue >= dPresetValue)
                        {
                            base.Form.Grid.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行的买满金额必须大于减免金额！", rowindex));
                        }
                    }
                    if (PromoPattern == 4)
                    {
                        if (dUseValue <= 0)
                        {
                            base.Form.Grid.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行的折扣必须大于零！", rowindex));
                        }
                    }
                }
                else if (PromoCount == 1)
                {
                    // Goods rows without bind for patterns 5 and 6: the base-unit quantity that
                    // CalcRunner.CalcBaseQty computes from the threshold and the row's unitrate
                    // must be above 0; a missing unitrate is read as 0.
                    if (!base.Form.RbBind.IsChecked)
                    {
                        if (PromoPattern == 5
                            || PromoPattern == 6)
                        {
                            if (CarpaClient.Common.CalcRunner
                                .CalcBaseQty(Convert.ToDecimal(dPresetValue),
                                    hashItem.GetValue<decimal>("unitrate", 0))
                                <= 0)
                            {
                                base.Form.Grid.Focus();
                                UIUtils.CheckError(true,
                                    String.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", rowindex));
                            }
                        }
                    }
                    // Without bind every goods row needs its own threshold above 0; the message
                    // names amount or quantity through GetPatternName.
                    if (!base.Form.RbBind.IsChecked
                        && dPresetValue <= 0)
                    {
                        base.Form.Grid.Focus();
                        UIUtils.CheckError(true,
                            String.Format("第{0}行商品的买满{1}必须大于零！", rowindex, GetPatternName()));
                    }
                    // The benefit must be above 0 without bind, and in pattern 6 even with bind,
                    // because only there the special price column stays on the rows in bind mode.
                    if (hashItem.GetValue<decimal>("usevalue", 0) <= 0)
                    {
                        if (!base.Form.RbBind.IsChecked
                            || PromoPattern == 6)
                        {
                            base.Form.Grid.Focus();
                            switch (PromoPattern)
                            {
                                case 3:
                                    UIUtils.CheckError(true,
                                        String.Format("第{0}行商品的减免金额必须大于零！", rowindex));
                                    break;
                                case 4:
                                case 5:
                                    UIUtils.CheckError(true,
                                    String.Format("第{0}行商品的折扣必须大于零！", rowindex));
                                    break;
                                case 6:
                                case 7:
                                    UIUtils.CheckError(true,
                                    String.Format("第{0}行商品的特价必须大于零！", rowindex));
                                    break;
                            }
                        }
                    }
                    // Same amount rule as scope 0 for goods rows without bind: the reduction must
                    // stay below the threshold.
                    if (!base.Form.RbBind.IsChecked
                        && PromoPattern == 3
                        && dUseValue >= dPresetValue)
                    {
                        base.Form.Grid.Focus();
                        UIUtils.CheckError(true,
                            String.Format("第{0}行商品的买满金额必须大于减免金额！", rowindex));
                    }
                }
                // Pairwise duplicate scan against each later row; blank rows are skipped by the
                // same rules as above, and the messages name the later row first.
                for (int j = row + 1; j < list.Count; j++)
                {
                    IHashObject HashItemj = list[j] as IHashObject;
                    if (HashItemj == null)
                    {
                        continue;
                    }
                    int rowindexj = HashItemj.GetValue<int>("__rowIndex") + 1;
                    string ptypeIdJ = HashItemj.GetValue<string>("ptypeid", string.Empty);
                    string unitJ = HashItemj.GetValue<string>("unit", string.Empty);
                    double dPresetValueJ = HashItemj
                        .GetValue<double>("presetvalue", 0);
                    double dUseValueJ = HashItemj
                        .GetValue<double>("usevalue", 0);
                    if (row == j)
                    {
                        continue;
                    }
                    if (PromoCount == 0
                        && dPresetValueJ <= 0
                        && dUseValueJ <= 0)
                    {
                        continue;
                    }
                    if (PromoCount == 1
                        && ptypeIdJ == string.Empty)
                    {
                        continue;
                    }
                    // Scope 0 rejects two tiers with the same threshold, e.g. two rows at 100.
                    if (PromoCount == 0
                        && dPresetValue == dPresetValueJ)
                    {
                        base.Form.Grid.Focus();
                        UIUtils.CheckError(true,
                            String.Format("第{0}行与第{1}行的买满{2}都相同，不能保存！", 
                            rowindexj, rowindex, GetPatternName()));
                    }
                    else if (PromoCount == 1
                        && base.Form.RbBind.IsChecked
                        && ptypeId == ptypeIdJ)
                    {
                        // Bind with the same product: patterns 3 and 4 reject any repeat, other
                        // patterns only a repeat with the same unit.
                        if (PromoPattern == 3
                            || PromoPattern == 4)
                        {
                            base.Form.Grid.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行与第{1}行的商品相同，不能保存！",
                                rowindexj, rowindex));
                        }
                        else if (unit == unitJ)
                        {
                            base.Form.Grid.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行与第{1}行的商品，商品、单位都相同，不能保存！",
                                rowindexj, rowindex));
                        }
                    }
                    else if (PromoCount == 1 && ptypeId == ptypeIdJ && dPresetValue == dPresetValueJ)
                    {
                        // Goods without bind, same product and threshold: patterns 3 and 4 reject
                        // it, 5 and 6 only with the same unit, and pattern 7 with the same unit.
                        // Example: product A at quantity 2 in pieces twice fails for pattern 5,
                        // while A at 2 in pieces and A at 2 in boxes passes.
                        if (PromoPattern == 3
                            || PromoPattern == 4)
                        {
                            base.Form.GridUp.Focus();
                            UIUtils.CheckError(true,
                                String.Format("第{0}行与第{1}行的商品，商品、买满{2}都相同，不能保存！",
                                rowindexj, rowindex, GetPatternName()));
                        }
                        else if (PromoPattern == 5
                                || PromoPattern == 6)
                        {
                            if (unit == unitJ)
                            {
                                base.Form.GridUp.Focus();
                                UIUtils.CheckError(true,
                                    String.Format("第{0}行与第{1}行的商品，商品、单位、买满{2}都相同，不能保存！",
                                    rowindexj, rowindex, GetPatternName()));
                            }
                        }
                        else if (PromoPattern == 7)//特价
                        {
                            if (unit == unitJ)
                            {
                                UIUtils.CheckError(true,
                                    String.Format("第{0}行与第{1}行的商品，商品、单位都相同，不能保存！",
                                    rowindexj, rowindex));
                            }
                        }
                    }
                }//end for
            }//end for
            return true;
        }
        /// <summary>
        /// Removes blank rows (see isNull) from the given list in place and returns that same list,
        /// or null for null input.
        /// </summary>
        public IList GetList(IList lists)
        {
            if (lists == null)
                return null;
            // Walking from the end keeps each removal from shifting the indexes still to be
            // visited.
            for (int i = lists.Count - 1; i >= 0; i--)
                if (isNull((IHashObject)lists[i]))
                    lists.RemoveAt(i);
            return lists;
        }
        /// <summary>
        /// The listed data fields are the ones kept: every column whose DataField is not in the
        /// list is removed. Example: a grid with pusercode, presetvalue and usevalue keeps only
        /// pusercode.
        /// </summary>
        public static void RemoveColumn(XWGrid grid)
        {
            IList<String> removeDataField = new List<String> { "ptypeid_pfullname", "ptypeid_pusercode", "ptypeid", "pfullname", "pusercode", "ptypeid_standard", "ptypeid_type" };
            DataGridColumnCollection cols = grid.Columns;
            for (int i = cols.Count - 1; i >= 0; i--)
            {
                String datafied = cols[i].DataField;
                if (!removeDataField.Contains(datafied))
                {
                    grid.Columns.Remove(cols[i]);
                }
            }
        }
        /// <summary>
        /// Enter-key navigation: at selected row 19 in giftqty, focus jumps to pusercode of the
        /// same row; from addtotal it goes to giftqty; otherwise to the next row's first column.
        /// </summary>
        internal void Grid_RowEnterPress(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            if (Grid.SelectedRowIndex == 19 && Grid.FocusedColumn.DataField == "giftqty")
            {
                Grid.FocusSelectedRowColumn("pusercode");
            }
            else if (Grid.FocusedColumn.DataField == "addtotal")
            {
                Grid.FocusSelectedRowColumn("giftqty");
            }
            else
            {
                Grid.FocusNextRowFirstColumn();
            }
        }
        /// <summary>
        /// Inserts a blank row at the selected index unless the active grid is read-only or the
        /// bill is being browsed (billOpenState 2).
        /// </summary>
        public void DoKeyInsert(object sender, EventArgs e)
        {
            if (Grid.IsReadOnly)
            {
                return;
            }
            // Browsed bills refuse inserts even if the grid itself is not marked read-only.
            if (billOpenState == 2)
            {
                return;
            }
            // Focus moves to the Close button first and the insert runs later through the
            // dispatcher; the selection and focus then return to the new row at the same index.
            base.Form.Close.Focus();
            base.Form.Dispatcher.BeginInvoke(() =>
                {
                    int index = Grid.SelectedRowIndex;
                    Grid.InsertRowData(index, new HashObject());
                    Grid.SelectedRowIndex = index;
                    Grid.Focus();
                });
        }
        /// <summary>
        /// Index 1 shows the KT tab, matching CheckRoleData, SaveDetail and LoadBillDataGrid, which
        /// use that grid only for index 1.
        /// </summary>
        internal void DoKtypeChange(object sender, EventArgs e)
        {
            base.Form.TabKT.IsVisible = base.Form.Ktype.SelectedIndex == 1;
            saveTag = true;
        }
        internal void DoBtypeChange(object sender, EventArgs e)
        {
            saveTag = true;
        }
        /// <summary>
        /// Same rule for VT: index 1 shows its tab, which CheckRoleData, SaveDetail and
        /// LoadBillDataGrid also read.
        /// </summary>
        internal void DoVTypeChange(object sender, EventArgs e)
        {
            base.Form.TabVT.IsVisible = base.Form.VType.SelectedIndex == 1;
            saveTag = true;
        }
        /// <summary>
        /// Tidies the row being left. Scope 1: a row with neither code is cleared, a row with only
        /// one of the two codes is deleted. Scope 0: a row without threshold has its benefit set to
        /// 0.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            if (PromoCount != 0)
            {
                IHashObject Row = Grid.SelectedRowData;
                if (Row == null || Row.Count == 0)
                    return;
                string pusercode = Row.GetValue<string>("pusercode");
                string pfullname = Row.GetValue<string>("pfullname");
                if (string.IsNullOrEmpty(pusercode) && string.IsNullOrEmpty(pfullname))
                {
                    Row.Clear();
                    Grid.ModifySelectedRowData(Row);
                    return;
                }
                if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
                {
                    Grid.DeleteSelectedRow();
                }
            }
            else
            {
                // Example: a whole-bill row with threshold 0 and reduction 5 is rewritten with
                // reduction 0.
                IHashObject Row = Grid.SelectedRowData;
                if (Row == null || Row.Count == 0)
                    return;
                if (Row.GetValue<double>("presetvalue", 0) == 0)
                {
                    Row["usevalue"] = 0;
                    // The handler is detached around ModifySelectedRowData and attached again
                    // afterwards, so the write cannot call this handler again.
                    Grid.SelectionBeforeChanged -= new EventHandler(DoSelectionBeforeChanged);
                    Grid.ModifySelectedRowData(Row);
                    Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged);
                }
            }
        }
        /// <summary>
        /// Any reset of a detail grid ends with a full rebuild of the pattern columns.
        /// </summary>
        public void DoAfterReset(object sender, EventArgs e)
        {
            DoInitGridFields();
        }
        /// <summary>
        /// Removes three entries from the grid context menu by their text: show fields, add formula
        /// column and hide this column.
        /// </summary>
        internal void Grid_PopopMenuLoaded(object sender,
                XWGridPopopMenuEventArgs e)
        {
            // The loop stops before index 0, so the first menu item is never checked or removed.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                Galbenia.Windows.Controls.MenuItem item =
                    e.PopupMenu.Items[i] as Galbenia.Windows.Controls.MenuItem;
                if (item.Text.Trim() == "显示字段"
                    || item.Text.Trim() == "增加公式列"
                    || item.Text.Trim() == "隐藏此列")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Supplies header fields for printing. The fixed fields are auditor, stop operator, dates,
        /// times, cycle and scope; bind mode adds the shared totals. Values are read from the form
        /// controls at print time, and the controls themselves are hidden from the report.
        /// </summary>
        private void DoPrintReportGetMasterData(object sender,
            ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("审核人/反审核人", "audit");
            e.AddMasterField("终止人/恢复人", "stop");
            e.AddMasterField("促销日期", "data");
            e.AddMasterField("促销时间", "time");
            e.AddMasterField("促销周期", "cycle");
            e.AddMasterField("促销范围", "scope");
            // Bind mode adds the shared purchase total, plus a benefit field for patterns 3, 4 and
            // 5; pattern 6 gets no benefit field here.
            if (base.Form.RbBind.IsChecked)
            {
                e.AddMasterField("购买" + this.GetPatternName(), "total");
                switch ((base.Form.PromoPattern.Value).ToString())
                {
                    case "3":
                        e.AddMasterField("减免金额", "usevaluetotal");
                        break;
                    case "4":
                    case "5":
                        e.AddMasterField("折扣", "usevaluetotal");
                        break;
                }
            }

            // The event may arrive without a data object; one is created so the fields below have
            // a place to go.
            e.Data = e.Data ?? new HashObject();
            // Auditor and stop operator print as label plus name, e.g. the audit caption followed
            // by the user name, and the label controls are excluded from the report.
            TextLabel labelAudit = base.Form.FindControl<TextLabel>("AuditName");
            labelAudit.ReportVisible = false;
            e.Data["audit"] = labelAudit.Label + labelAudit.Text;//审核人反审核人
            TextLabel labelStop = base.Form.FindControl<TextLabel>("StopName");
            labelStop.ReportVisible = false;
            e.Data["stop"] = labelStop.Label + labelStop.Text;//终止人回复人
            // Date and time pickers are excluded from the report; their values print through the
            // data and time fields below.
            base.Form.StartDate.ReportVisible = false;
            base.Form.StartTime.ReportVisible = false;
            base.Form.EndDate.ReportVisible = false;
            base.Form.EndTime.ReportVisible = false;
            DateTime now = System.DateTime.Now;
            now.ToString("yy_MM-dd"); //当天时间
            e.Data["data"] = DateTime.Parse(base.Form.StartDate.Value.ToString()).ToString("yyyy-MM-dd") + "到"
                    + DateTime.Parse(base.Form.EndDate.Value.ToString()).ToString("yyyy-MM-dd");
            e.Data["time"] = base.Form.StartTime.Value.ToString() + "到"
                    + base.Form.EndTime.Value;

            // Cycle text: index 0 prints daily, 1 weekly with the checked days joined by '、' and
            // the trailing separator trimmed (Monday and Friday give 每周周一、周五), 2 monthly by day or
            // by week and weekday. A weekly or monthly choice with nothing selected prints an
            // empty cycle.
            switch (base.Form.DayWeek.SelectedIndex)
            {
                case 0:
                    e.Data["cycle"] = "每天";
                    break;
                case 1:
                    StringBuilder day = new StringBuilder();
                    string dayWeek = "";
                    if (base.Form.Sunday.IsChecked)
                    {
                        day.Append("周日、");
                    }
                    if (base.Form.Monday.IsChecked)
                    {
                        day.Append("周一、");
                    }
                    if (base.Form.Tuesday.IsChecked)
                    {
                        day.Append("周二、");
                    }
                    if (base.Form.Wednesday.IsChecked)
                    {
                        day.Append("周三、");
                    }
                    if (base.Form.Thursday.IsChecked)
                    {
                        day.Append("周四、");
                    }
                    if (base.Form.Friday.IsChecked)
                    {
                        day.Append("周五、");
                    }
                    if (base.Form.Saturday.IsChecked)
                    {
                        day.Append("周六、");
                    }
                    // TrimEnd removes only the trailing separator; separators between days stay.
                    dayWeek = day.ToString().TrimEnd(new char[] { '、' });
                    if (string.IsNullOrEmpty(dayWeek))
                    {
                        e.Data["cycle"] = "";
                    }
                    else
                    {
                        e.Data["cycle"] = "每周" + dayWeek;
                    }
                    break;
                case 2:
                    if (base.Form.MonthDay.IsChecked)
                    {
                        string dayMonth = base.Form.MonthDayValue.Text;
                        e.Data["cycle"] = (string.IsNullOrEmpty(dayMonth)) ? "" : "每月" + dayMonth;
                    }
                    else
                    {
                        dayWeek = base.Form.MonthWeekValueWeek.Text;
                        string dayOfWeek = base.Form.MonthWeekValueDay.Text;
                        e.Data["cycle"] = (string.IsNullOrEmpty(dayWeek) || string.IsNullOrEmpty(dayOfWeek)) ? "" : "每月" + dayWeek + dayOfWeek;
                    }
                    break;
            }

            // Totals are printed as typed, trimmed, only in bind mode.
            if (base.Form.RbBind.IsChecked)
            {
                e.Data["total"] = base.Form.Total.Text.Trim();
                e.Data["usevaluetotal"] = base.Form.UseValueTotal.Text.Trim();
            }

            // Scope text follows the first checked radio among Bill, Goods and bind.
            if (base.Form.Bill.IsChecked)
            {
                e.Data["scope"] = "整单";
            }
            else if (base.Form.Goods.IsChecked)
            {
                e.Data["scope"] = "单品";
            }
            else if (base.Form.RbBind.IsChecked)
            {
                e.Data["scope"] = "捆绑";
            }
        }
        protected void doInitDetailList(object sender,
            Galbenia.Windows.Controls.ReportInitDetailListEventArgs e)
        {
        }

        internal void DoPromoNameChange(object sender, EventArgs e)
        {
            saveTag = true;
        }
        /// <summary>
        /// Opens a read-only query page modally: "e" for the chosen employee when one is set, "p"
        /// for the product in the selected row.
        /// </summary>
        public void ShowBaisicInfo(string type)
        {
            BaseTypePageStatus pageStatus;
            if (type == "e")
            {
                CarpaClient.Base.EtypeEditAction EtypeAction = new CarpaClient.Base.EtypeEditAction();
                string typeid = base.Form.Etype.Value.ToString();
                if (typeid == string.Empty)
                {
                    return;
                }
                EtypeAction.PageParams["typeid"] = typeid;
                pageStatus = BaseTypePageStatus.StatusQuery;
                EtypeAction.PageParams["mode"] = pageStatus;
                EtypeAction.PageParams["readonly"] = true;
                EtypeAction.ExecuteModal();
            }
            else if (type == "p")
            {
                CarpaClient.Base.PtypeEditAction PtypeAction = new CarpaClient.Base.PtypeEditAction();
                IHashObject rowdata = Grid.SelectedRowData;
                // Products are shown only from the first tab and only for a row with a code or
                // name key.
                if (base.Form.pageControl.SelectedTabIndex != 0 || isNull(rowdata) || rowdata.Count == 0)
                {
                    return;
                }
                PtypeAction.PageParams["typeid"] = rowdata["ptypeid"];
                pageStatus = BaseTypePageStatus.StatusQuery;
                PtypeAction.PageParams["mode"] = pageStatus;
                PtypeAction.PageParams["readonly"] = true;
                PtypeAction.ExecuteModal();
            }
        }
        internal void DoBtypeDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("b");
        }

        internal void DoPtypeDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("p");
        }

        internal void DoEmployDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("e");
        }
        public int GetLastNextPromo(int mode, string vchcode, string returnVchcode, int ret)
        {
            IHashObject inrow = new HashObject();
            inrow["mode"] = mode;
            inrow["promotype"] = PromoType;
            inrow["promo"] = PromoCount;
            inrow["npromopattern"] = PromoPattern;
            inrow["vchcode"] = vchcode;
            inrow["operid"] = CarpaClient.UserInfo.UserID;
            inrow["returnvchcode"] = string.Empty;
            IHashObject outrow = Service.GetLastNextPosPromo(inrow);
            int returnvchcode = outrow.GetValue<int>("@nreturnvchcode", 0);
            return returnvchcode;
        }
        /// <summary>
        /// Audits or unaudits the bill depending on status. Status 0 audits: an empty grid is an
        /// error, unsaved edits of an editable bill ask to save first and then audit through
        /// SaveToSettle(false, true), otherwise flow 1 is sent at once. Any other status sends flow
        /// 2 to unaudit.
        /// </summary>
        internal void DoAuditClick(object sender, EventArgs e)
        {
            // A press while a previous one is still being handled is ignored.
            if (isKeyPressed)
            {
                return;
            }
            // The audit limit check runs before the re-entry flag is set, so a refused limit
            // leaves the flag clear.
            CarpaClient.Common.LimitUtils.Limit(PPROMOAUDIO, OperatorLimit.Audit, 1);
            isKeyPressed = true;
            
            // A bill opened by number (billOpenState 1) is refused when its promoted goods are
            // already used in bills.
            if (billOpenState == 1)
            {
                isKeyPressed = false;
                UIUtils.CheckError(Service.IsExistPromoPtypeInBill(vchcode),
                    String.Format("促销商品已被使用，不能进行{0}!", base.Form.Audit.Text));
            }
            // The empty check comes before the dirty check, so an empty edited bill is refused
            // rather than offered a save.
            if (status == 0)
            {
                if (GridIsEmpty())
                {
                    isKeyPressed = false;
                    UIUtils.CheckError(true, "表格中没有数据，请先录入！");
                }
                else if (billCurrentState == BillCurrentState.Opening && saveTag)
                {
                    // Only an editable bill with saveTag set reaches this prompt.
                    string msg = "单据内容变动，必须先保存才能审核。是否保存后审核？";
                    string[] btn = new string[] { "确定(S)", "取消(C)" };
                    GraspMessageBox.Ask(msg, "单据提示", btn, MsgBoxTypeEnum.OkAndCancel, 0, true,
                                        (result) =>
                                        {
                                            isKeyPressed = false;
                                            // Results 1 and -1 return without saving; any other
                                            // result validates and continues.
                                            if (result == 1 || result == -1)
                                            {
                                                return;
                                            }
                                            // A bill that fails CheckBill is neither saved nor
                                            // audited.
                                            if (CheckBill())
                                            {
                                                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                                                SaveToSettle(false, true);
                                            }
                                        });
                }
                else
                {
                    // Direct audit request: flow 1 with the current key, type and user.
                    IHashObject inrow = new HashObject();
                    inrow["vchcode"] = vchcode;
                    inrow["promotype"] = PromoType;
                    inrow["flow"] = 1;
                    inrow["Operater"] = CarpaClient.UserInfo.UserID;
                    inrow["string"] = string.Empty;
                    IHashObject outrow = Service.AuditQryPromotionManagement(inrow);
                    int value = outrow.GetValue<int>("value");
                    // value 0 is success: the bill becomes read-only and the button offers
                    // unaudit; Grid and GridUp are rebound to their own saved data. Any other
                    // value is shown through ShowFlowMessage with the @szstring text.
                    if (value == 0)
                    {
                        isKeyPressed = false;
                        status = 1;
                        billCurrentState = BillCurrentState.AlreadyOpen;
                        SetReadOnly(true);
                        base.Form.AuditName.Label = "审核人：";
                        base.Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                        base.Form.Audit.Text = "反审核";
                        Grid.DataSource = Grid.SaveData();
                        base.Form.GridUp.DataSource = base.Form.GridUp.SaveData();
                    }
                    else
                    {
                        isKeyPressed = false;
                        AppUtilsClient.ShowFlowMessage(value, outrow.GetValue<string>("@szstring", string.Empty));
                    }
                }
            }
            else
            {
                // Unaudit request: flow 2 with the current key, type and user.
                IHashObject inrow = new HashObject();
                inrow["vchcode"] = vchcode;
                inrow["promotype"] = PromoType;
                inrow["flow"] = 2;
                inrow["Operater"] = CarpaClient.UserInfo.UserID;
                inrow["string"] = string.Empty;
                IHashObject outrow = Service.AuditQryPromotionManagement(inrow);
                int value = outrow.GetValue<int>("value");
                if (value == 0)
                {
                    isKeyPressed = false;
                    status = 0;
                    // After unaudit editing returns only when not browsing and limit 701 passes
                    // for Modify; otherwise the bill stays read-only.
                    if (billOpenState == 2 || !CarpaClient.Common.LimitUtils.Limit(701, OperatorLimit.Modify, 0))
                    {
                        billCurrentState = BillCurrentState.AlreadyOpen;
                        SetReadOnly(true);
                    }
                    else
                    {
                        billCurrentState = BillCurrentState.Opening;
                        SetReadOnly(false);
                    }
                    base.Form.AuditName.Label = "反审核人：";
                    base.Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                    base.Form.Audit.Text = "审核";
                    Grid.DataSource = Grid.SaveData();
                    base.Form.GridUp.DataSource = base.Form.GridUp.SaveData();
                }
                else
                {
                    isKeyPressed = false;
                    AppUtilsClient.ShowFlowMessage(value, outrow.GetValue<string>("@szstring", string.Empty));
                }
            }
        }
        /// <summary>
        /// Toggles stop: status 2 sends flow 4 and returns to status 1, any other status sends flow
        /// 3 and moves to status 2. Both requests are asynchronous, and the stop label and button
        /// are updated only inside the callback.
        /// </summary>
        internal void DoStopClick(object sender, EventArgs e)
        {
            CarpaClient.Common.LimitUtils.Limit(PPROMOSTOP, OperatorLimit.Audit, 1);
            // Status 0 bills also take the stop branch below; the server's flow result decides
            // whether that is accepted.
            if (status == 2)
            {
                IHashObject inrow = new HashObject();
                inrow["vchcode"] = vchcode;
                inrow["promotype"] = PromoType;
                inrow["flow"] = 4;
                inrow["Operater"] = CarpaClient.UserInfo.UserID;
                inrow["string"] = string.Empty;
                Service.AuditQryPromotionManagement(inrow, (parm) =>
                {
                    string msg = string.Empty;
                    int value = parm.GetValue<int>("value");
                    if (value == 0)
                    {
                        status = 1;
                        base.Form.StopName.Label = "恢复人：";
                        base.Form.StopName.Text = CarpaClient.UserInfo.UserName;
                        base.Form.Stop.Text = "终止";
                    }
                    else
                    {
                        // On a failed resume only code -11 passes the server text to
                        // ShowFlowMessage; other codes show it with an empty message.
                        if (value == -11)
                        {
                            msg = parm.GetValue<string>("@szstring", string.Empty);
                        }
                        AppUtilsClient.ShowFlowMessage(value, msg);
                    }
                });
            }
            else
            {
                IHashObject inrow = new HashObject();
                inrow["vchcode"] = vchcode;
                inrow["promotype"] = PromoType;
                inrow["flow"] = 3;
                inrow["Operater"] = CarpaClient.UserInfo.UserID;
                inrow["string"] = string.Empty;
                Service.AuditQryPromotionManagement(inrow, (parm) =>
                {
                    int value = parm.GetValue<int>("value");
                    if (value == 0)
                    {
                        status = 2;
                        base.Form.StopName.Label = "终止人：";
                        base.Form.StopName.Text = CarpaClient.UserInfo.UserName;
                        base.Form.Stop.Text = "恢复";
                    }
                    else
                    {
                        AppUtilsClient.ShowFlowMessage(value, parm.GetValue<string>("@szstring", string.Empty));
                    }
                });
            }
        }
        /// <summary>
        /// Saves the header and then, in the header callback, the details, the conflict check and
        /// an optional audit. The cycle is encoded into PromoMode, WeeksPromo, DayPromo and the
        /// PromoCyc text first, and an unset weekly or monthly cycle is reported before anything is
        /// sent. close closes the page after a successful save; audit sends flow 1 afterwards.
        /// </summary>
        private void SaveToSettle(bool close, bool audit)
        {
            int weeksDayPromo = 0;
            // weeksPromo holds one '0' or '1' per weekday, Sunday first, and is sent joined as a
            // 7-character string. Example: Monday and Wednesday checked give 0101000 and a cycle
            // text of the DayWeek caption followed by 周一、周三.
            string[] weeksPromo = new string[] { "0", "0", "0", "0", "0", "0", "0" };
            PromoMode = Convert.ToInt32(base.Form.DayWeek.Value);
            string promoCyc = base.Form.DayWeek.Text;
            // PromoMode comes from DayWeek's value; daily (0) sends seven '0's and DayPromo 0.
            switch (PromoMode)
            {
                case 1:
                    weeksPromo[0] = base.Form.Sunday.IsChecked ? "1" : "0";
                    weeksPromo[1] = base.Form.Monday.IsChecked ? "1" : "0";
                    weeksPromo[2] = base.Form.Tuesday.IsChecked ? "1" : "0";
                    weeksPromo[3] = base.Form.Wednesday.IsChecked ? "1" : "0";
                    weeksPromo[4] = base.Form.Thursday.IsChecked ? "1" : "0";
                    weeksPromo[5] = base.Form.Friday.IsChecked ? "1" : "0";
                    weeksPromo[6] = base.Form.Saturday.IsChecked ? "1" : "0";
                    // period returns true when no day is checked, which raises the unset-cycle
                    // error.
                    UIUtils.CheckError(period(weeksPromo, ref promoCyc), "周期没有设置，请选择每周促销设置！");
                    break;
                case 2:
                    if (base.Form.MonthDay.IsChecked)
                    {
                        string monthDay = base.Form.MonthDayValue.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(monthDay), "周期没有设置，请选择促销月份！");
                        promoCyc = promoCyc + monthDay;
                        // Month-day mode sends the chosen day as DayPromo and leaves weeksPromo
                        // all '0'.
                        weeksDayPromo = Convert.ToInt32(base.Form.MonthDayValue.Value);
                    }
                    else if (base.Form.MonthWeek.IsChecked)
                    {
                        // Month-week mode: DayPromo holds the week value and weeksPromo marks the
                        // chosen weekday. Example: week value 2 and weekday value 5 give DayPromo
                        // 2 and 0000010.
                        PromoMode = 3;
                        string monthWeek = base.Form.MonthWeekValueWeek.Text;
                        string monthWeekDay = base.Form.MonthWeekValueDay.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(monthWeek)
                            || string.IsNullOrEmpty(monthWeekDay), "周期没有设置，请选择促销月份！");
                        promoCyc = promoCyc + monthWeek + monthWeekDay;
                        weeksDayPromo = Convert.ToInt32(base.Form.MonthWeekValueWeek.Value);
                        weeksPromo[Convert.ToInt32(base.Form.MonthWeekValueDay.Value)] = "1";
                    }
                    break;
            }
            IHashObject row = new HashObject();
            row["VchCode"] = vchcode;
            row["BillDate"] = base.Form.InputDate.Text;
            row["BillName"] = base.Form.PromoName.Text.Trim();
            row["Number"] = base.Form.PromoNumber.Text.Trim();

            // ktypeid and btypeID are sent empty and SelBT as 0; the KT and VT choices travel as
            // selector indexes, with their rows written later by SaveDetail.
            row["ktypeid"] = "";
            row["SelKT"] = base.Form.Ktype.SelectedIndex;
            row["btypeID"] = "";
            row["SelBT"] = 0;
            row["SelVT"] = base.Form.VType.SelectedIndex;
            row["etypeid"] = Convert.ToString(base.Form.Etype.Value);
            row["summary"] = base.Form.Summary.Text;
            row["InputNo"] = CarpaClient.UserInfo.UserID;
            row["PromoStartDate"] = base.Form.StartDate.Text;
            row["PromoEndDate"] = base.Form.EndDate.Text;
            row["PromoStartTime"] = base.Form.StartTime.Text;
            row["PromoEndTime"] = base.Form.EndTime.Text;
            row["PromoCyc"] = promoCyc;
            row["PromoMode"] = PromoMode;
            string weeksPromoString = string.Empty;
            foreach (string str in weeksPromo)
            {
                weeksPromoString += str;
            }
            row["WeeksPromo"] = weeksPromoString;
            row["DayPromo"] = weeksDayPromo;
            row["PromoCount"] = PromoCount;
            row["PromoType"] = 4;
            // Flags are sent as 1 or 0 from the check boxes.
            row["isbind"] = base.Form.RbBind.IsChecked == true ? 1 : 0;
            row["isalone"] = base.Form.IsAlone.IsChecked == true ? 1 : 0;
            row["promopattern"] = PromoPattern;
            row["isrepeatuse"] = base.Form.IsRepeatUse.IsChecked == true ? 1 : 0;
            row["IsSaleBillUsable"] = base.Form.IsSaleBillUsable.IsChecked == true ? 1 : 0;

            // The header save is asynchronous; everything after it runs in the callback with the
            // new or existing key in returnvalue.
            BillPromoService.SaveToPromoNDX(row, (returnvalue) =>
                {
                    // Negative return codes map to messages; an unlisted negative code ends on the
                    // generic failure message.
                    if (returnvalue < 0)
                    {
                        UIUtils.CheckError(returnvalue == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                        UIUtils.CheckError(returnvalue == -3, "该促销单在设定的促销规则下，无具体可促销的日期存在；请修改促销日期或促销规则!");
                        UIUtils.CheckError(returnvalue == -4, "促销单名称已经存在，请修改！");
                        UIUtils.CheckError(returnvalue == -5, "单据编号已经存在，请修改！");
                        UIUtils.CheckError(returnvalue == -6, "保存失败，经手人信息已经被删除或分类！");
                        UIUtils.CheckError(returnvalue == -7, "保存失败，制单人信息已经被删除或分类！");
                        // This call has a constant true condition, so every negative code that
                        // reaches it gets the generic message.
                        UIUtils.CheckError(true, "保存失败，请梢后重试！");
                    }
                    // A new GUID per save ties the role rows written by SaveDetail to the conflict
                    // check that follows.
                    string dealGUID = Guid.NewGuid().ToString();
                    SaveDetail(returnvalue, dealGUID);
                    Carpa.Collections.IHashObject inrow = new HashObject();
                    inrow["DealGUID"] = dealGUID;
                    inrow["Vchcode"] = vchcode;
                    // The conflict check receives both the current key (0 for a new bill) and the
                    // key just saved as VchcodeTemp.
                    inrow["VchcodeTemp"] = returnvalue;
                    inrow["PromoType"] = PromoType;
                    inrow["szString"] = string.Empty;
                    Carpa.Collections.IHashObject ret = Service.CheckPosPromoConflict(inrow);
                    int result = ret.GetValue<int>("result", 0);
                    // Negative results are reported; -1 and -3 have their own messages, others
                    // show the server's @szstring text.
                    if(result<0)
                    {
                        UIUtils.CheckError(result == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                        UIUtils.CheckError(result == -3, "该促销单不存在或已经被删除，不能再对该单据的修改进行保存！");
                        UIUtils.CheckError(true, ret.GetValue<string>("@szstring"), string.Empty);
                    }
                    // A new bill adopts the returned key so later saves and audits address it; an
                    // existing key is kept.
                    if (vchcode == 0)
                    {
                        vchcode = returnvalue;
                    }
                    // Closing happens before saveTag is cleared and before the audit request is
                    // sent.
                    if (close)
                    {
                        base.Form.Close(true);
                    }
                    // Cleared only after details and conflict check have passed, so a failure
                    // above leaves the bill marked dirty.
                    saveTag = false;
                    // This is save-then-audit from DoAuditClick. Like the audit path in
                    // DoAuditClick, this audit request sends PromoType.
                    if (audit)//表示保存加审核
                    {
                        IHashObject Auditinrow = new HashObject();
                        Auditinrow["vchcode"] = vchcode;
                        Auditinrow["promotype"] = PromoType;
                        Auditinrow["flow"] = 1;
                        Auditinrow["Operater"] = CarpaClient.UserInfo.UserID;
                        Auditinrow["string"] = string.Empty;

                        // Same success handling as the direct audit in DoAuditClick: read-only,
                        // unaudit caption and rebound grids; a non-zero value is shown through
                        // ShowFlowMessage.
                        Service.AuditQryPromotionManagement(Auditinrow, (parm) =>
                        {
                            int value = parm.GetValue<int>("value");
                            if (value == 0)
                            {
                                status = 1;
                                billCurrentState = BillCurrentState.AlreadyOpen;
                                SetReadOnly(true);
                                base.Form.AuditName.Label = "审核人：";
                                base.Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                                base.Form.Audit.Text = "反审核";
                                Grid.DataSource = Grid.SaveData();
                                base.Form.GridUp.DataSource = base.Form.GridUp.SaveData();
                            }
                            else
                            {
                                AppUtilsClient.ShowFlowMessage(value, parm.GetValue<string>("@szstring", string.Empty));
                            }
                        });
                    }
                });
        }
        /// <summary>
        /// Appends the names of checked days to lsPromoCyc, separated by '、'. Returns true when no
        /// entry is "1", i.e. nothing was added. Example: 0100010 appends 周一、周五 and returns false.
        /// </summary>
        private bool period(string[] lsweeks, ref string lsPromoCyc)
        {
            bool checkFlag = true;
            for (int i = 0; i < lsweeks.Length; i++)
            {
                if (lsweeks[i] == "1")
                {
                    if (checkFlag)
                    {
                        lsPromoCyc = lsPromoCyc + ChangeWord(i);
                    }
                    else
                    {
                        lsPromoCyc = lsPromoCyc + "、" + ChangeWord(i);
                    }
                    checkFlag = false;
                }
            }
            // checkFlag doubles as the "first day not yet written" marker, so it is false as soon
            // as one day is appended.
            return checkFlag;
        }
        /// <summary>
        /// Index 0 is Sunday through 6 Saturday, matching the order of weeksPromo; any other index
        /// gives an empty string.
        /// </summary>
        private string ChangeWord(int day)
        {
            string lsday = string.Empty;
            switch (day)
            {
                case 0:
                    lsday = "周日";
                    break;
                case 1:
                    lsday = "周一";
                    break;
                case 2:
                    lsday = "周二";
                    break;
                case 3:
                    lsday = "周三";
                    break;
                case 4:
                    lsday = "周四";
                    break;
                case 5:
                    lsday = "周五";
                    break;
                case 6:
                    lsday = "周六";
                    break;
            }
            return lsday;
        }
        /// <summary>
        /// Switches all header, cycle and grid inputs between read-only and editable. Read-only
        /// sets the default row count to 1 on the active grid, GridUp, the KT and VT grids and the
        /// tier grid; editable restores 500 on every grid, Grid and Grid2 included, and reapplies
        /// the month option enabling through SetEndable.
        /// </summary>
        private void SetReadOnly(bool read)
        {
            // Browsing (billOpenState 2) forces read-only and also disables Audit and Stop; other
            // modes leave those two buttons as they are.
            if (billOpenState == 2)
            {
                read = true;//查看的只读性
                base.Form.Audit.IsEnabled = !read;
                base.Form.Stop.IsEnabled = !read;
            }
            base.Form.PromoName.IsReadOnly = read;
            base.Form.InputDate.IsEnabled = !read;
            base.Form.PromoNumber.IsReadOnly = read;
            base.Form.Ktype.IsReadOnly = read;
            base.Form.Grid_KT.IsReadOnly = read;
            base.Form.VType.IsReadOnly = read;
            base.Form.Grid_VT.IsReadOnly = read;
            base.Form.DelVT.IsEnabled = !read;
            base.Form.Etype.IsReadOnly = read;
            base.Form.Summary.IsReadOnly = read;
            base.Form.StartDate.IsEnabled = !read;
            base.Form.EndDate.IsEnabled = !read;
            base.Form.StartTime.IsEnabled = !read;
            base.Form.EndTime.IsEnabled = !read;
            base.Form.DayWeek.IsEnabled = !read;
            base.Form.Month.IsEnabled = !read;
            base.Form.Week.IsEnabled = !read;
            base.Form.MonthDay.IsEnabled = !read;
            base.Form.MonthDayValue.IsEnabled = !read;
            base.Form.MonthWeek.IsEnabled = !read;
            base.Form.MonthWeekValueWeek.IsEnabled = !read;
            base.Form.MonthWeekValueDay.IsEnabled = !read;
            base.Form.Sunday.IsEnabled = !read;
            base.Form.Monday.IsEnabled = !read;
            base.Form.Tuesday.IsEnabled = !read;
            base.Form.Wednesday.IsEnabled = !read;
            base.Form.Thursday.IsEnabled = !read;
            base.Form.Friday.IsEnabled = !read;
            base.Form.Saturday.IsEnabled = !read;
            base.Form.Total.IsReadOnly = read;
            base.Form.UseValueTotal.IsReadOnly = read;
            base.Form.IsAlone.IsReadOnly = read;
            base.Form.IsRepeatUse.IsReadOnly = read;
            base.Form.IsSaleBillUsable.IsReadOnly = read;
            Grid.IsReadOnly = read;
            base.Form.GridUp.IsReadOnly = read;
            base.Form.Grid_MESZ.IsReadOnly = read;
            // Example: opening an audited bill shows a single default row per grid, while an
            // editable bill shows 500.
            if (read)
            {
                Grid.DefaultRowCount = 1;
                base.Form.GridUp.DefaultRowCount = 1;
                base.Form.Grid_KT.DefaultRowCount = 1;
                base.Form.Grid_VT.DefaultRowCount = 1;
                base.Form.Grid_MESZ.DefaultRowCount = 1;
            }
            else
            {
                base.Form.Grid.DefaultRowCount = 500;
                base.Form.Grid2.DefaultRowCount = 500;
                base.Form.GridUp.DefaultRowCount = 500;
                base.Form.Grid_KT.DefaultRowCount = 500;
                base.Form.Grid_VT.DefaultRowCount = 500;
                base.Form.Grid_MESZ.DefaultRowCount = 500;
                SetEndable();
            }
        }
        /// <summary>
        /// Browsing (billOpenState 2) marks the bill as already open before the header is loaded.
        /// </summary>
        public void LoadBillData()
        {
            if (billOpenState == 2)
            {
                billCurrentState = BillCurrentState.AlreadyOpen;
            }
            LoadBillDataBase();
        }
        /// <summary>
        /// Fills the header from the server for vchcode, or resets the page through RefFrom(0) for
        /// a new bill. The scope radio follows the stored promocount and isbind, and the stored
        /// pattern is also kept in PromoPatternInitValue because InitPromoPatterns rebuilds the
        /// combo box items later. For billOpenState 5 the grid is cleared and status is not read;
        /// otherwise status decides read-only state and the audit and stop captions, and the grid
        /// is cleared for LoadBillDataGrid to refill. Ends with saveTag false.
        /// </summary>
        private void LoadBillDataBase()
        {
            if (vchcode == 0)
            {
                RefFrom(0);
            }
            else
            {
                IHashObject row = BillPromoService.LoadPromoNdx(vchcode);
                formDate = row;
                // A missing bill closes the page and reports an error.
                if (row == null)
                {
                    base.Form.Close(true);
                    UIUtils.CheckError(true, "该单据可能已经被删除！");
                }
                base.Form.Ktype.SelectedIndex = row.GetValue<int>("selkt", 0);
                base.Form.VType.SelectedIndex = row.GetValue<int>("selvt", 0);
                string etypeId = row.GetValue<string>("etypeid", string.Empty);
                ReportCommon.SetSelectorEditName(base.Form.Etype, etypeId, "e");
                auditid = row.GetValue<string>("auditno", string.Empty);
                unAuditid = row.GetValue<string>("unauditno", string.Empty);
                stopID = row.GetValue<string>("stopno", string.Empty);
                unStopID = row.GetValue<string>("unstopno", string.Empty);
                base.Form.InputDate.Text = row.GetValue<string>("billdate");
                base.Form.PromoName.Text = row.GetValue<string>("billname");
                base.Form.PromoNumber.Text = row.GetValue<string>("number");
                base.Form.Summary.Text = row.GetValue<string>("summary");
                base.Form.StartDate.Text = row.GetValue<string>("promostartdate");
                base.Form.EndDate.Text = row.GetValue<string>("promoenddate");
                base.Form.StartTime.Text = row.GetValue<string>("promostarttime");
                base.Form.EndTime.Text = row.GetValue<string>("promoendtime");
                PromoMode = row.GetValue<int>("promomode");
                // Scope radio: promocount 0 checks Bill; otherwise isbind 0 checks Goods and any
                // other value checks bind.
                PromoCount = row.GetValue<int>("promocount", 0);
                int intIsbind = row.GetValue<int>("isbind", 0);
                if (PromoCount == 0)
                {
                    base.Form.Bill.IsChecked = true;
                }
                else if (intIsbind == 0)
                {
                    base.Form.Goods.IsChecked = true;
                }
                else
                {
                    base.Form.RbBind.IsChecked = true;
                }
                base.Form.IsAlone.IsChecked = row.GetValue<int>("isalone", 0) == 1;
                base.Form.IsRepeatUse.IsChecked = row.GetValue<int>("isrepeatuse", 0) == 1;
                base.Form.IsSaleBillUsable.IsChecked = row
                    .GetValue<int>("issalebillusable", 0) == 1;

                base.Form.PromoPattern.Value = (object)row.GetValue<int>("promopattern", 0);
                // Kept separately because setting Value above can fail to select when the combo
                // box does not yet hold that item.
                PromoPatternInitValue = row.GetValue<int>("promopattern", 0);

                base.Form.UseValueTotal.Text = "0";
                base.Form.Total.Text = "";

                // Clearing all day boxes and month selectors first means only the stored cycle is
                // shown after the switch below.
                WeekDayClear();
                switch (PromoMode)
                {
                    case 0:
                        base.Form.DayWeek.SelectedIndex = 0;
                        base.Form.Week.IsVisible = false;
                        base.Form.Month.IsVisible = false;
                        break;
                    case 1:
                        base.Form.DayWeek.SelectedIndex = 1;
                        base.Form.Week.IsVisible = true;
                        base.Form.Month.IsVisible = false;
                        base.Form.DayWeekPanel.Caption = "每周";
                        base.Form.DayWeekPanel.Render();
                        WeekDayIsChecked(row);
                        break;
                    case 2:
                        base.Form.DayWeek.SelectedIndex = 2;
                        base.Form.Week.IsVisible = false;
                        base.Form.Month.IsVisible = true;
                        base.Form.MonthDay.IsChecked = true;
                        base.Form.MonthDayValue.IsEnabled = true;
                        base.Form.MonthWeekValueDay.IsEnabled = false;
                        base.Form.MonthWeekValueWeek.IsEnabled = false;
                        base.Form.MonthDayValue.SelectedIndex
                            = row.GetValue<int>("daypromo");
                        base.Form.DayWeekPanel.Caption = "每月";
                        base.Form.DayWeekPanel.Render();
                        break;
                    case 3:
                        base.Form.DayWeek.SelectedIndex = 2;
                        base.Form.Week.IsVisible = false;
                        base.Form.Month.IsVisible = true;
                        base.Form.MonthWeek.IsChecked = true;
                        base.Form.MonthDayValue.IsEnabled = false;
                        base.Form.MonthWeekValueDay.IsEnabled = true;
                        base.Form.MonthWeekValueWeek.IsEnabled = true;
                        base.Form.MonthWeekValueWeek.SelectedIndex = row.GetValue<int>("daypromo");
                        string weekPromoString = row.GetValue<string>("weekspromo");
                        // weekspromo marks the chosen weekday with its first '1'; e.g. 0001000
                        // selects weekday index 3. Without a '1' the week selector is reset to its
                        // first entry.
                        int weekDay = weekPromoString.IndexOf("1");
                        if (weekDay >= 0)
                        {
                            base.Form.MonthWeekValueDay.SelectedIndex = weekDay;
                        }
                        else
                        {
                            base.Form.MonthWeekValueWeek.SelectedIndex = 0;
                        }
                        base.Form.DayWeekPanel.Caption = "每月";
                        base.Form.DayWeekPanel.Render();
                        break;
                }
                // Mode 5 keeps the header but empties the grid and leaves status at its previous
                // value, and no view log entry is written.
                if (billOpenState == 5)
                {
                    Grid.Clear();

                }
                else
                {
                    status = row.GetValue<int>("status");
                    // status above 0 (audited or stopped) always opens read-only; status 1 shows
                    // the resume operator when one was recorded, status 2 the stop operator.
                    if (status > 0)
                    {
                        billCurrentState = BillCurrentState.AlreadyOpen;
                        SetReadOnly(true);//设置单据查看的只读性
                        if (status == 1)//审核
                        {
                            base.Form.Audit.Text = "反审核";
                            base.Form.Stop.Text = "终止";
                            base.Form.AuditName.Label = "审核人：";
                            base.Form.AuditName.Text = row.GetValue<string>("auditname");
                            base.Form.StopName.Label = 
                                !string.IsNullOrEmpty(row.GetValue<string>("unstopname")) 
                                ? "恢复人:" : "终止人:";
                            base.Form.StopName.Text =
                                !string.IsNullOrEmpty(row.GetValue<string>("unstopname")) 
                                ? row.GetValue<string>("unstopname") : "";
                        }
                        else if (status == 2)
                        {
                            base.Form.Audit.Text = "反审核";
                            base.Form.Stop.Text = "恢复";
                            base.Form.AuditName.Label = "审核人：";
                            base.Form.AuditName.Text = row.GetValue<string>("auditname");
                            base.Form.StopName.Label = "终止人:";
                            base.Form.StopName.Text = row.GetValue<string>("stopname");
                        }
                    }
                    else
                    {
                        // Unaudited bills are editable unless browsing or limit 701 fails for
                        // Modify.
                        if (!CarpaClient.Common.LimitUtils.Limit(701, OperatorLimit.Modify, 0)
                            || billOpenState == 2)
                        {
                            billCurrentState = BillCurrentState.AlreadyOpen;
                            SetReadOnly(true);//设置单据查看的只读性
                        }
                        else
                        {
                            billCurrentState = BillCurrentState.Opening;
                            SetReadOnly(false);//设置单据查看的只读性
                        }
                        base.Form.Audit.Text = "审核";
                        base.Form.Stop.Text = "终止";
                        // The audit label shows the last unaudit operator when one exists,
                        // otherwise an empty auditor.
                        if (!string.IsNullOrEmpty(row.GetValue<string>("unauditname")))
                        {
                            base.Form.AuditName.Label = "反审核人：";
                            base.Form.AuditName.Text = row.GetValue<string>("unauditname");
                        }
                        else
                        {
                            base.Form.AuditName.Label = "审核人：";
                            base.Form.AuditName.Text = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(row.GetValue<string>("unstopname")))
                        {
                            base.Form.StopName.Label = "恢复人：";
                            base.Form.StopName.Text = row.GetValue<string>("unstopname");
                        }
                        else
                        {
                            base.Form.StopName.Label = "终止人：";
                            base.Form.StopName.Text = string.Empty;
                        }
                    }
                    // The grid is emptied here; LoadBillDataGrid refills it from the detail rows.
                    Grid.Clear();
                    CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "查看", "", 0);
                }
            }
            // Tab visibility follows the loaded selectors, and the first tab is shown.
            base.Form.TabKT.IsVisible = base.Form.Ktype.SelectedIndex == 1;
            base.Form.TabVT.IsVisible = base.Form.VType.SelectedIndex == 1;
            base.Form.pageControl.SelectedTabIndex = 0;
            saveTag = false;
        }
        /// <summary>
        /// Resets the header to new-bill defaults: the login date for input, start and end dates, a
        /// full day from 00:00:00 to 23:59:59, daily cycle with month-day as the month option,
        /// scope 0, status 0, first pattern, empty totals and an editable bill. load 0 checks Bill;
        /// any other value clears all three scope radios so LoadBillDataBase can check the stored
        /// one.
        /// </summary>
        public void RefFrom(int load = 0)
        {
            base.Form.Ktype.SelectedIndex = 0;
            base.Form.VType.SelectedIndex = 0;
            base.Form.Etype.Value = null;
            base.Form.Etype.Text = "";
            base.Form.Summary.Text = "";
            object CurDatetime;
            // One chained assignment gives the input, start and end dates the same login date.
            base.Form.InputDate.Value
                = base.Form.StartDate.Value
                = base.Form.EndDate.Value
                = CurDatetime = CarpaClient.UserInfo.LoginDate;
            base.Form.StartTime.Value = "00:00:00";
            base.Form.EndTime.Value = "23:59:59";
            base.Form.DayWeek.SelectedIndex = 0;
            base.Form.Week.IsVisible = false;
            base.Form.Month.IsVisible = false;
            base.Form.MonthDay.IsChecked = true;
            base.Form.MonthWeekValueWeek.IsEnabled = false;
            base.Form.MonthWeekValueDay.IsEnabled = false;
            base.Form.MonthDayValue.IsEnabled = true;
            base.Form.MonthWeek.IsChecked = false;
            PromoCount = 0;
            status = 0;
            auditid = "";
            // Callers that reload a stored bill pass 1, because the scope radio is set later from
            // the stored header.
            if (load == 0)
            {
                base.Form.Bill.IsChecked = true;
            }
            else
            {
                base.Form.Bill.IsChecked = false;
                base.Form.Goods.IsChecked = false;
                base.Form.RbBind.IsChecked = false;
            }
            base.Form.PromoPattern.SelectedIndex = 0;
            base.Form.IsAlone.IsChecked = false;
            base.Form.IsRepeatUse.IsChecked = false;
            base.Form.IsSaleBillUsable.IsChecked = false;
            billCurrentState = BillCurrentState.Opening;
            base.Form.UseValueTotal.Text = "0";
            base.Form.Total.Text = "";
            SetReadOnly(false);
        }
        /// <summary>
        /// Maps weekspromo characters to the seven day boxes, Sunday first; '1' checks a box and
        /// anything else clears it.
        /// </summary>
        public void WeekDayIsChecked(IHashObject row)
        {
            string[] weeksPromo = StringToArray(row.GetValue<string>("weekspromo"));
            int j = 0;
            foreach (string i in weeksPromo)
            {
                bool ischecked = i == "1";
                switch (j)
                {
                    case 0:
                        base.Form.Sunday.IsChecked = ischecked;
                        break;
                    case 1:
                        base.Form.Monday.IsChecked = ischecked;
                        break;
                    case 2:
                        base.Form.Tuesday.IsChecked = ischecked;
                        break;
                    case 3:
                        base.Form.Wednesday.IsChecked = ischecked;
                        break;
                    case 4:
                        base.Form.Thursday.IsChecked = ischecked;
                        break;
                    case 5:
                        base.Form.Friday.IsChecked = ischecked;
                        break;
                    case 6:
                        base.Form.Saturday.IsChecked = ischecked;
                        break;
                }
                j++;
            }
        }
        /// <summary>
        /// Splits the string into single characters in a 7-slot array; a shorter string leaves the
        /// trailing slots null, which WeekDayIsChecked treats as unchecked.
        /// </summary>
        private string[] StringToArray(string str)
        {
            string[] strs = new string[7];
            for (int i = 0; i < str.Length; i++)
            {
                strs[i] = str.Substring(i, 1);
            }
            return strs;
        }
        /// <summary>
        /// Clears all day boxes and deselects the three month selectors (-1) before
        /// LoadBillDataBase applies the stored cycle.
        /// </summary>
        public void WeekDayClear()
        {
            base.Form.Sunday.IsChecked = false;
            base.Form.Monday.IsChecked = false;
            base.Form.Tuesday.IsChecked = false;
            base.Form.Wednesday.IsChecked = false;
            base.Form.Thursday.IsChecked = false;
            base.Form.Friday.IsChecked = false;
            base.Form.Saturday.IsChecked = false;
            base.Form.MonthDayValue.SelectedIndex = -1;
            base.Form.MonthWeekValueWeek.SelectedIndex = -1;
            base.Form.MonthWeekValueDay.SelectedIndex = -1;
        }
        /// <summary>
        /// Shows the weekly or monthly panel for the chosen cycle, updates its caption, reapplies
        /// month option enabling and marks the bill dirty.
        /// </summary>
        internal void DoDayWeekChange(object sender, EventArgs e)
        {
            switch (base.Form.DayWeek.SelectedIndex)
            {
                case 0:
                    base.Form.Week.IsVisible = false;
                    base.Form.Month.IsVisible = false;
                    base.Form.DayWeekPanel.Caption = "每天";
                    break;
                case 1:
                    base.Form.Week.IsVisible = true;
                    base.Form.Month.IsVisible = false;
                    base.Form.DayWeekPanel.Caption = "每周";
                    break;
                case 2:
                    base.Form.Week.IsVisible = false;
                    base.Form.Month.IsVisible = true;
                    // Keeps exactly one month option checked: if month-week was off, month-day
                    // turns on and month-week stays off; if month-week was on, month-day turns off
                    // and month-week stays on.
                    base.Form.MonthDay.IsChecked = !base.Form.MonthWeek.IsChecked;
                    base.Form.MonthWeek.IsChecked = !base.Form.MonthDay.IsChecked;
                    base.Form.DayWeekPanel.Caption = "每月";
                    break;
            }
            base.Form.DayWeekPanel.Render();
            SetEndable();
            saveTag = true;
        }
        /// <summary>
        /// Month-day enables the day selector, month-week enables the week and weekday selectors.
        /// </summary>
        internal void SetEndable()
        {
            base.Form.MonthDayValue.IsEnabled = base.Form.MonthDay.IsChecked;
            base.Form.MonthWeekValueDay.IsEnabled = base.Form.MonthWeek.IsChecked;
            base.Form.MonthWeekValueWeek.IsEnabled = base.Form.MonthWeek.IsChecked;
        }
        /// <summary>
        /// Same enabling as SetEndable, plus the dirty flag.
        /// </summary>
        internal void DoMonthDayChange(object sender, EventArgs e)
        {
            base.Form.MonthDayValue.IsEnabled = base.Form.MonthDay.IsChecked;
            base.Form.MonthWeekValueDay.IsEnabled = base.Form.MonthWeek.IsChecked;
            base.Form.MonthWeekValueWeek.IsEnabled = base.Form.MonthWeek.IsChecked;
            saveTag = true;
        }
        /// <summary>
        /// Same enabling as SetEndable, plus the dirty flag; either option's change leads to the
        /// same state.
        /// </summary>
        internal void DoMonthWeekChange(object sender, EventArgs e)
        {
            base.Form.MonthDayValue.IsEnabled = base.Form.MonthDay.IsChecked;
            base.Form.MonthWeekValueDay.IsEnabled = base.Form.MonthWeek.IsChecked;
            base.Form.MonthWeekValueWeek.IsEnabled = base.Form.MonthWeek.IsChecked;
            saveTag = true;
        }
        /// <summary>
        /// Focus moves to the form and then the grid, and the guard flag blocks a second press
        /// until NextAndForwardBill finishes; all of this runs later through the dispatcher.
        /// </summary>
        internal void DoNextBillClick(object sender, EventArgs e)
        {
            base.Form.Dispatcher.BeginInvoke(() =>
                {
                    base.Form.Focus();
                    Grid.Focus();
                    if (hasPressNextOrForward)
                    {
                        return;
                    }
                    hasPressNextOrForward = true;
                    NextAndForwardBill(0);
                });
        }
        internal void DoForwardBillClick(object sender, EventArgs e)
        {
            base.Form.Dispatcher.BeginInvoke(() =>
                {
                    base.Form.Focus();
                    Grid.Focus();
                    if (hasPressNextOrForward)
                    {
                        return;
                    }
                    hasPressNextOrForward = true;
                    // Mode 1 asks for the previous bill.
                    NextAndForwardBill(0x1);
                });
        }
        /// <summary>
        /// Refuses to leave an edited, non-empty, editable bill; otherwise prompts for a bill
        /// number, prefilled with the current one, and passes the answer to ShowViewCodebill.
        /// </summary>
        internal void DoViewCodeBillClick(object sender, EventArgs e)
        {
            base.Form.Focus();
            Grid.Focus();
            UIUtils.CheckError(billCurrentState == BillCurrentState.Opening && saveTag && !GridIsEmpty(),
                "当前单据已经被修改，请先处理完当前单据！");
            GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", base.Form.PromoNumber.Text, ShowViewCodebill);
        }
        /// <summary>
        /// Looks a bill up by the entered number and opens it editable (billOpenState 1) through
        /// the same reload sequence as navigation.
        /// </summary>
        private void ShowViewCodebill(string Vchcode)
        {
            if (CustomString.Empty(Vchcode))
            {
                return;
            }
            // An empty answer or "false" does nothing; "ok_null" is turned into an empty number
            // before the lookup.
            if (Vchcode == "false")
            {
                return;
            }
            if (Vchcode == "ok_null")
            {
                Vchcode = String.Empty;
            }
            // Mode 2 is the lookup by number; a result of 0 reports that the number does not
            // exist, is another promotion type or is not permitted.
            int len = GetLastNextPromo(2, Vchcode, "", 0);
            UIUtils.CheckError(len == 0,
                "本单据编号不存在或不是本促销类型或没有权限！");
            vchcode = len;
            billOpenState = 1;
            RefFrom(1);
            LoadBillData();
            rbAllClick(new Object(), new EventArgs());
            LoadBillDataGrid();
            SetCondEnabled();
            base.Form.PromoName.Focus(true);
            saveTag = false;
        }
        /// <summary>
        /// Loads the next (mode 0) or previous (mode 1) bill. An unchanged editable bill has its
        /// GridUp and active grid data committed first; an edited, non-empty one is refused. A
        /// reply of 0 shows a "no further bill" message and clears the guard in its callback.
        /// </summary>
        private void NextAndForwardBill(int mode)//0为下一单，1为上一单
        {
            // SalesCommon.SaveData receives DoSelectionBeforeChanged along with the active grid.
            if (billCurrentState == BillCurrentState.Opening && !saveTag)
            {
                base.Form.GridUp.SaveData();
                SalesCommon.SaveData(base.Form.Grid, DoSelectionBeforeChanged);
            }
            string VouchCode = string.Empty;
            // The guard is cleared before reporting, so the buttons work again after the error.
            if (billCurrentState == BillCurrentState.Opening && saveTag && !GridIsEmpty())
            {
                hasPressNextOrForward = false;
                UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
                return;
            }
            // A bill with vchcode 0 sends the fixed code 99999999 instead of its key.
            VouchCode = vchcode == 0 ? "99999999" : vchcode.ToString();
            int len = GetLastNextPromo(mode, VouchCode, "", 0);
            // Example: pressing next on the last bill returns 0, so the current bill stays loaded.
            if (len == 0)
            {
                if (mode == 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("没有上一张单据！", () =>
                        {
                            hasPressNextOrForward = false;
                        });
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("没有下一张单据！", () =>
                        {
                            hasPressNextOrForward = false;
                        });
                }
                return;
            }
            vchcode = len;
            // The loaded bill opens in browse mode (billOpenState 2), so SetReadOnly keeps it
            // read-only. Reload order: RefFrom clears the radios, LoadBillData sets the stored
            // scope, rbAllClick applies it, then the details are loaded and the conditions
            // refreshed.
            billCurrentState = BillCurrentState.AlreadyOpen;
            billOpenState = 2;
            RefFrom(1);
            LoadBillData();
            rbAllClick(new Object(), new EventArgs());
            LoadBillDataGrid();
            SetCondEnabled();
            base.Form.PromoName.Focus(true);
            hasPressNextOrForward = false;
            saveTag = false;
        }
        private bool checkFormDateChange(IHashObject obj)
        {
            if (formDate == null)
            {
                return false;
            }
            if (formDate.GetValue<string>("billname", string.Empty)
                != obj.GetValue<string>("billname", string.Empty))
            {
                return true;
            }
            if (formDate.GetValue<string>("billdate", string.Empty)
                != obj.GetValue<DateTime>("billdate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (formDate.GetValue<string>("number", string.Empty)
                != obj.GetValue<string>("number", string.Empty))
            {
                return true;
            }
            if (formDate.GetValue<string>("promostartdate", string.Empty)
                != obj.GetValue<DateTime>("promostartdate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (formDate.GetValue<string>("promoenddate", string.Empty)
                != obj.GetValue<DateTime>("promoenddate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (formDate.GetValue<string>("summary", string.Empty)
                != obj.GetValue<string>("summary", string.Empty))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads page parameters: without parameters the page opens a new bill (vchcode 0,
        /// billOpenState 0), otherwise vchcode and bosstate are taken. Limit ids are set for
        /// promotion types 2, 3 and 4. Ends by building the pattern list.
        /// </summary>
        public void BeforeFormShow()
        {
            CarpaClient.Common.ReportCommons.SetReportField(Form);
            billSaveState = BillSaveState.Create;
            // promotype defaults to 4 when the parameter is absent.
            PromoType = base.PageParams.GetValue<int>("promotype", 4);
            // An empty parameter set means a new bill even if promotype was absent too.
            if (PageParams.Count == 0)
            {
                vchcode = 0;
                billOpenState = 0;
            }
            else
            {
                vchcode = base.PageParams.GetValue<int>("vchcode", 0);
                billOpenState = base.PageParams.GetValue<int>("bosstate");
            }
            // Each promotion type gets its own three limit ids; the numbers are passed unchanged
            // to the limit checks.
            if (PromoType == 2)
            {
                PPROMO = 702;
                PPROMOAUDIO = 710;
                PPROMOSTOP = 709;
            }
            else if (PromoType == 3)
            {
                PPROMO = 703;
                PPROMOAUDIO = 712;
                PPROMOSTOP = 711;
            }
            else if (PromoType == 4)
            {
                PPROMO = 810;
                PPROMOAUDIO = 811;
                PPROMOSTOP = 812;
            }
            InitPromoPatterns();
        }
        /// <summary>
        /// Always cancels the close request and closes explicitly with Close(true) when allowed. An
        /// edited, non-empty, editable bill asks first: result 0 validates, saves and then closes
        /// through SaveToSettle(true, false), 1 closes without saving, anything else keeps the page
        /// and focuses Ktype.
        /// </summary>
        internal void DoFormCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling first lets the prompt's callback decide later whether the page closes.
            e.Cancel = true;
            Grid.Focus();
            if (saveTag && billCurrentState != BillCurrentState.AlreadyOpen && !GridIsEmpty())
            {
                string msg = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
                string[] btn = new string[] { "保存单据(S)", "废弃退出(C)" };
                GraspMessageBox.Ask(msg, "单据提示", btn, MsgBoxTypeEnum.OkAndCancel, 0, true, (result) =>
                {
                    if (result == 0)
                    {
                        if (!CheckBill())
                        {
                            return;
                        }
                        CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                        SaveToSettle(true, false);
                    }
                    else if (result == 1)
                    {
                        base.Form.Close(true);
                    }
                    else
                    {
                        base.Form.Ktype.Focus(true);
                    }
                });
                return;
            }
            base.Form.Close(true);
        }
        /// <summary>
        /// Header rules checked before every save: role grids, bills opened by number whose goods
        /// are in use, a non-blank name, a unique number, date order, a span of at most 365 days,
        /// time order, and an employee that is neither reclassified nor deleted.
        /// </summary>
        public void BaseBeforeSaveBill()
        {
            CheckRoleData();
            if (billOpenState == 1)
            {
                UIUtils.CheckError(Service.IsExistPromoPtypeInBill(vchcode),
                    "促销商品已被使用，不能修改该促销单！");
            }
            if (string.IsNullOrEmpty(base.Form.PromoName.Text.Trim()))
            {
                base.Form.PromoName.Focus(true);
                UIUtils.CheckError(true, "促销单名称不能为空，请修改！");
            }
            string number = base.Form.PromoNumber.Text.Trim();
            // The uniqueness query excludes the bill itself by appending its key, e.g. vchcode 12
            // gives the condition and vchcode <> 12; a new bill sends 0.
            bool repeat = Service.IsRepeatRec("PromoNDX", "number", number, "c",
                               "and vchcode <> " + vchcode.ToString());
            if (repeat)
            {
                base.Form.PromoNumber.Focus(true);
                UIUtils.CheckError(string.IsNullOrEmpty(number), "促销单编号为空的单据已经存在，请修改！");
                UIUtils.CheckError(!string.IsNullOrEmpty(number),
                    String.Format("促销单编号为【{0}】单据已经存在，请修改！", number));
            }
            // Dates are compared without their time part.
            if (base.Form.StartDate.Date > base.Form.EndDate.Date)
            {
                base.Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "开始日期不能大于结束日期");
            }
            // Example: an end date 366 days after the start fails; exactly 365 days passes.
            if ((base.Form.EndDate.Date - base.Form.StartDate.Date)
                > TimeSpan.FromDays(365))
            {
                base.Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "促销单的结束日期和开始日期之差不能超过365天");
            }
            // Times are compared as parsed DateTime values, e.g. 08:00:00 to 07:59:59 fails.
            if (Convert.ToDateTime(base.Form.StartTime.Value) > Convert.ToDateTime(base.Form.EndTime.Value))
            {
                base.Form.StartTime.Focus(true);
                UIUtils.CheckError(true, "开始时间不能大于结束时间");
            }
            // The employee is checked only when one is chosen; reclassification is tested before
            // deletion.
            if (base.Form.Etype.Text != ""
                && GoodsService.Ischeckcalss("E", base.Form.Etype.Value.ToString()))
            {
                base.Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人已经被分类，请重新选择！");
            }

            if (base.Form.Etype.Text != ""
                && GoodsService.Ischeckdel("E", base.Form.Etype.Value.ToString()))
            {
                base.Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人已经被删除，请重新选择！");
            }
        }
        /// <summary>
        /// Checks the KT and VT role grids through SalesCommon.GetRoleErrMsg when their selector is
        /// at index 1, showing the tab that holds the faulty grid before reporting the message.
        /// </summary>
        internal void CheckRoleData()
        {
            string errMsg = string.Empty;
            if (base.Form.Ktype.SelectedIndex == 1)
            {
                errMsg = CarpaClient.Common.SalesCommon.GetRoleErrMsg(
                    base.Form.Grid_KT, base.Form.TabKT.Caption);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    base.Form.pageControl.SelectedTabIndex = 1;
                    base.Form.Grid_KT.Focus();
                    UIUtils.CheckError(true, errMsg);
                }
            }
            if (base.Form.VType.SelectedIndex == 1)
            {
                errMsg = CarpaClient.Common.SalesCommon.GetRoleErrMsg(
                    base.Form.Grid_VT, base.Form.TabVT.Caption);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    // The VT tab index is 2 when the KT tab is also shown and 1 otherwise.
                    base.Form.pageControl.SelectedTabIndex = base.Form.Ktype.SelectedIndex == 1 ? 2 : 1;
                    base.Form.Grid_VT.Focus();
                    UIUtils.CheckError(true, errMsg);
                }
            }
        }
        /// <summary>
        /// With the query limit for PPROMO granted nothing changes; without it, printing is turned
        /// off while export stays allowed, and the limit helper applies this to the form.
        /// </summary>
        protected void ReportPrintLimit()
        {
            bool blPrint = CarpaClient.Common.LimitUtils.Limit(PPROMO, OperatorLimit.Query, 0);
            if (blPrint)
            {
                return;
            }
            SelneFen.Utils.PrintAndExportLimit limit = new SelneFen.Utils.PrintAndExportLimit(Form);
            limit.IsExport = true;
            limit.IsPrint = blPrint;
            limit.XWPrintAllow();
            limit.GridAllowExport();
            limit.VisiblePannel();
        }

        /// <summary>
        /// Unit picker for GridUp rows of ordinary goods (ptypetype 0): opens BillPtypeUnitAction
        /// modally and, on Ok, writes the chosen unit name and code into the row. A chosen unit
        /// with a rate of 0 or less raises an alert and the row is not written back to the grid.
        /// </summary>
        internal void DoUpUnameClick(object sender, EventArgs e)
        {
            IHashObject row = GridUp.SelectedRowData;
            if (isNull(row))
            {
                return;
            }
            if (billCurrentState == BillCurrentState.AlreadyOpen)
            {
                return;
            }
            IHashObject rowdata = GridUp.SelectedRowData;
            // Other ptypetype values get no unit picker.
            if (rowdata.GetValue<int>("ptypetype", 0) == 0)
            {
                CarpaClient.Other.BillPtypeUnitAction action
                    = new CarpaClient.Other.BillPtypeUnitAction();
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                // The Ok handler is attached after ExecuteModal returns control; it reads the
                // picker's selected row when Ok fires.
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject rows = action.Form.Grid.SelectedRowData;
                    int ucode = rows.GetValue<int>("ucode", 0);
                    rowdata["uname"] = rows["unit1"];
                    rowdata["unit"] = ucode;
                    if (rows.GetValue<decimal>("urate", 0) <= 0)
                    {
                        UIUtils.CheckAlert(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                        return;
                    }
                    if (PromoPattern == 6 || PromoPattern == 7)
                    {
                        SalesCommon.GetRetailPrice(rowdata);
                    }
                    GridUp.ModifySelectedRowData(rowdata);
                    saveTag = true;
                };
            }
        }
        /// <summary>
        /// Plain U is passed on; DoKeyCtrlU itself checks the Control key.
        /// </summary>
        private void DoGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.U)
            {
                DoKeyCtrlU(sender);
            }
        }
        /// <summary>
        /// Ctrl+U changes the unit of the selected row through BillService.GetUnitInfo. The
        /// callback writes uname and unit, refreshes the barcode for the new unit and, for patterns
        /// 6 and 7, the retail price, then writes the row back and marks the bill dirty.
        /// </summary>
        internal void DoKeyCtrlU(object sender)
        {
            if (billCurrentState == BillCurrentState.AlreadyOpen)
            {
                return;
            }
            // Without Control held nothing happens, even in an editable bill.
            if (!KeyboardUtils.IsControlKeyDown)
            {
                return;
            }
            XWGrid grid = (XWGrid)sender;
            IHashObject rowdata = grid.SelectedRowData;
            if (isNull(rowdata))
            {
                return;
            }
            BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty),
                rowdata.GetValue<string>("uname", string.Empty), "C", (selectData) =>
                {
                    if (selectData == null || selectData.Count == 0)
                    {
                        return;
                    }
                    int ucode = selectData.GetValue<int>("ucode", 0);
                    rowdata["uname"] = selectData["uname"];
                    rowdata["unit"] = ucode;
                    // Barcode field: unit 0 reads basebarcode, any other unit reads assbarcode
                    // plus its code, e.g. unit 2 reads assbarcode2.
                    string fieldName = ucode == 0 ? "basebarcode" : "assbarcode";
                    fieldName = fieldName == "assbarcode" ? fieldName + ucode.ToString() : fieldName;
                    rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",
                        rowdata.GetValue<string>("ptypeid", string.Empty), fieldName);
                    // Retail price follows the unit for the two pricing patterns.
                    if (PromoPattern == 6 || PromoPattern == 7)
                    {
                        SalesCommon.GetRetailPrice(rowdata);
                    }
                    grid.ModifySelectedRowData(rowdata);
                    saveTag = true;
                });
        }
        internal void DoWeekChange(object sender, EventArgs e)
        {
            saveTag = true;
        }
        /// <summary>
        /// Opens the help topic for POS full-amount promotions.
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            CarpaClient.HelpOcx helpOcx = new CarpaClient.HelpOcx();
            helpOcx.UseHelpChm("POS满额促销");
        }
        /// <summary>
        /// Unit picker for rows of the active grid: only for a selected, non-blank row of ordinary
        /// goods (ptypetype 0) with a pusercode, and only while the bill is editable. On Ok the
        /// unit rate is checked before any change; a valid choice sets uname, ucode, unit and
        /// unitrate, refreshes the retail price for patterns 6 and 7 and marks the bill dirty.
        /// </summary>
        internal void DoUnameClick(object sender, EventArgs e)
        {
            if (isNull(Grid.SelectedRowData))
            {
                return;
            }
            if (billCurrentState == BillCurrentState.AlreadyOpen)
            {
                return;
            }
            IHashObject rowdata = Grid.SelectedRowData;
            if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode")))
            {
                return;
            }
            if (rowdata.GetValue<int>("ptypetype", 0) == 0)
            {
                CarpaClient.Other.BillPtypeUnitAction action
                    = new CarpaClient.Other.BillPtypeUnitAction();
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject rows = action.Form.Grid.SelectedRowData;
                    // A rate of 0 or less closes the picker and reports an error without touching
                    // the row.
                    if (rows.GetValue<decimal>("urate", 0) <= 0)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                        return;
                    }
                    int ucode = rows.GetValue<int>("ucode", 0);
                    rowdata["uname"] = rows["unit1"];
                    rowdata["ucode"] = ucode;
                    rowdata["unit"] = ucode;
                    rowdata["unitrate"] = rows["urate"];
                    if (PromoPattern == 6 || PromoPattern == 7)
                    {
                        SalesCommon.GetRetailPrice(rowdata);
                    }
                    Grid.ModifySelectedRowData(rowdata);
                    saveTag = true;
                };
            }
        }
        /// <summary>
        /// Checks every product row against the ptype cache: a cost method other than 0, a detail
        /// code other than 0 or a serial number mode of 1 reports the row and returns false.
        /// Products missing from the cache are not checked.
        /// </summary>
        private bool CheckPtypeType(System.Collections.IList list)
        {
            int index = 0;
            foreach (IHashObject rows in list)
            {
                index = index + 1;
                // index counts every list entry, blank ones included, so the reported row number
                // is the 1-based grid position.
                int costMode = -1;
                if (isNull(rows))
                {
                    continue;
                }
                string ptypeid = rows.GetValue<string>("ptypeid", string.Empty);
                if (string.IsNullOrEmpty(ptypeid))
                {
                    continue;
                }
                // Values come from the cache, not from the row, so a product changed since it was
                // entered is judged by its current settings.
                IHashObject ptypeObj
                    = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
                if (ptypeObj != null)
                {
                    costMode = ptypeObj.GetValue<int>("costmode", 0);
                    if (costMode != 0)
                    {
                        Grid.Focus();
                        UIUtils.CheckError(true,
                            String.Format("第{0}行的商品是非移动加权平均成本算法的商品！不能保存！", index));
                        return false;
                    }
                    int pgmode = ptypeObj.GetValue<int>("pgmancode", 0);
                    if (pgmode != 0)
                    {
                        Grid.Focus();
                        UIUtils.CheckError(true,
                            string.Format("第{0}行的商品是明细码商品！不能保存！", index));
                        return false;
                    }
                    int snmode = ptypeObj.GetValue<int>("snmancode", 0);
                    if (snmode == 1)
                    {
                        Grid.Focus();
                        UIUtils.CheckError(true,
                            string.Format("第{0}行的商品是序列号商品！不能保存！", index));
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the pattern list for the current promotion type and reselects the pattern that
        /// was in effect. Example: a bill stored with pattern 5 sets PromoPatternInitValue 5; the
        /// list is rebuilt with keys 3 to 7, the first item selected, then 5 selected and
        /// PromoPatternInitValue reset to 0.
        /// </summary>
        public void InitPromoPatterns()
        {
            // Type 2 keeps the items LoadPromoPatterns added directly to the combo box.
            if (PromoType == 2)
            {
                return;
            }
            bool flag = false;
            int patternValue = 0;
            // The value to restore is the loaded bill's pattern when set, else the combo box's
            // current value; with no items and no stored pattern it stays 0.
            if (base.Form.PromoPattern.Items.Count > 0 || PromoPatternInitValue != 0)
            {
                if (PromoPatternInitValue > 0)
                {
                    patternValue = PromoPatternInitValue;
                    PromoPatternInitValue = 0;
                }
                else
                {
                    int.TryParse(base.Form.PromoPattern.Value.ToString(), out patternValue);
                }
            }
            // The combo box is cleared before rebuilding, so the value to restore has to be read
            // first.
            base.Form.PromoPattern.Items.Clear();
            foreach (int key in PROMO_PATTERNS.Keys)
            {
                flag = false;
                if (PromoType == 2)
                {
                    if (key == 1 || key == 2)
                    {
                        flag = true;
                    }
                }
                if (PromoType == 4)
                {
                    if (key == 3 || key == 4 || key == 5 || key == 6 || key == 7)
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    Galbenia.Windows.Controls.ListItem li = new Galbenia.Windows.Controls.ListItem();
                    li.Value = key;
                    li.Text = PROMO_PATTERNS[key];
                    base.Form.PromoPattern.Items.Add(li);
                }
            }
            // The first item is selected first so a value that is not in the list leaves item 0
            // selected.
            base.Form.PromoPattern.SelectedIndex = 0;
            foreach (Galbenia.Windows.Controls.ListItem lsItem in base.Form.PromoPattern.Items)
            {
                if ((int)(lsItem.Value) == patternValue)
                {
                    base.Form.PromoPattern.Value = (int)(lsItem.Value);
                    break;
                }
            }
        }
        /// <summary>
        /// Word used in messages and labels: amount for patterns 1, 3 and 4, quantity for 2, 5 and
        /// 6, empty for 7 and any other value.
        /// </summary>
        public string GetPatternName()
        {
            switch (PromoPattern)
            {
                case 1:
                case 3:
                case 4:
                    return "金额";
                case 2:
                case 5:
                case 6:
                    return "数量";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Active detail grid: Grid when the Bill radio is checked, otherwise Grid2. Most methods
        /// use this property, so the same code works on whichever scope is shown.
        /// </summary>
        public XWGrid Grid
        {
            get
            {
                return base.Form.Bill.IsChecked ? base.Form.Grid : base.Form.Grid2;
            }
        }
        /// <summary>
        /// Shorthand for the form's GridUp, used by the GridUp unit picker.
        /// </summary>
        public XWGrid GridUp
        {
            get { return base.Form.GridUp; }
        }
        /// <summary>
        /// Title by scope: whole-bill for 0, bind or single goods for 1 depending on the bind
        /// radio, generic otherwise.
        /// </summary>
        public string GetTitle()
        {
            switch (PromoCount)
            {
                case 0:
                    return "POS整单满额促销";
                case 1:
                    return base.Form.RbBind.IsChecked
                        ? "POS捆绑满额促销" : "POS单品满额促销";
                default:
                    return "POS满额促销";
            }
        }
        /// <summary>
        /// Applies the visibility rules of the current pattern and scope: which scope radios exist,
        /// whether the tier grid shows, which option boxes apply, and the layout of the shared
        /// Total field. Hidden options are also unchecked, so hidden settings are never saved as 1.
        /// </summary>
        public void SetIsBindExplain()
        {
            // Whole-bill scope exists only for patterns 3 and 4; when it is hidden but checked,
            // Goods takes over and rbAllClick reapplies the scope. That nested rbAllClick calls
            // back into this method, which then finds Bill unchecked and does not take this branch
            // again.
            base.Form.Bill.IsVisible = PromoPattern == 3 || PromoPattern == 4;
            if (!base.Form.Bill.IsVisible && base.Form.Bill.IsChecked)
            {
                base.Form.Goods.IsChecked = true;
                base.Form.Bill.IsChecked = false;
                rbAllClick(null, null);
            }
            // Bind exists for patterns 3 to 6; if it is hidden while checked, the scope falls back
            // to Bill when Bill is visible, else Goods.
            base.Form.RbBind.IsVisible = PromoPattern == 3 || PromoPattern == 4
                || PromoPattern == 5 || PromoPattern == 6;
            if (!base.Form.RbBind.IsVisible && base.Form.RbBind.IsChecked)
            {
                if (base.Form.Bill.IsVisible)
                {
                    base.Form.Bill.IsChecked = true;
                }
                else
                {
                    base.Form.Goods.IsChecked = true;
                }
                base.Form.RbBind.IsChecked = false;
                rbAllClick(null, null);
            }
            // The tier grid appears only for bind with patterns 3, 4 or 5; Grid2 is then 800 wide
            // instead of 1070 and the tier columns are rebuilt.
            base.Form.Grid_MESZ.IsVisible = base.Form.RbBind.IsChecked
                && ((PromoPattern == 3 || PromoPattern == 4) || PromoPattern == 5);
            if (base.Form.Grid_MESZ.IsVisible)
            {
                base.Form.Grid2.Width = 800;
                ChangeGridMESZColumn();
            }
            else
            {
                base.Form.Grid2.Width = 1070;
            }
            // Independent write-off applies only to scope 1.
            base.Form.IsAlone.IsVisible = PromoCount == 1;//独立核销
            if (!base.Form.IsAlone.IsVisible)
            {
                base.Form.IsAlone.IsChecked = false;
            }
            // Repeated use applies only to pattern 3.
            base.Form.IsRepeatUse.IsVisible = PromoPattern == 3;//允许重复收取
            if (!base.Form.IsRepeatUse.IsVisible)
            {
                base.Form.IsRepeatUse.IsChecked = false;
            }
            // Sales-bill use applies only to Goods scope with patterns 5 or 6.
            base.Form.IsSaleBillUsable.IsVisible = base.Form.Goods.IsChecked
                && (PromoPattern == 5 || PromoPattern == 6);
            if (!base.Form.IsSaleBillUsable.IsVisible)
            {
                base.Form.IsSaleBillUsable.IsChecked = false;
            }
            // Total appears only for bind pattern 6; UseValueTotal is always hidden here and its
            // text cleared.
            base.Form.BrLabel1.IsVisible = base.Form.Total.IsVisible
                = base.Form.RbBind.IsChecked && PromoPattern == 6;
            base.Form.UseValueTotal.IsVisible = false;
            base.Form.BrLabel2.IsVisible = base.Form.UseValueTotal.IsVisible;
            base.Form.UseValueTotal.Label = "";
            if (!base.Form.UseValueTotal.IsVisible)
            {
                base.Form.UseValueTotal.Text = "";
            }
            // Example: pattern 6 gives a label asking for the total quantity of the optional goods
            // below.
            base.Form.Total.Label = "以下商品为任选项，购买以下任选项合计【"
                            + GetPatternName() + "】为：";
            // Pattern 6 sets quantity decimals for Total and price decimals for UseValueTotal,
            // precision again 10 digits plus the scale, and sets UseValueTotal back to 0.
            switch (PromoPattern)
            {
                case 6:
                    base.Form.Total.DecimalScale = CarpaClient.DitDefInfo.DitQty;
                    base.Form.Total.DecimalPrecision = 10 + base.Form.Total.DecimalScale;
                    base.Form.BrLabel1.Text = "时，可享受特价";
                    base.Form.BrLabel2.Text = "";
                    base.Form.UseValueTotal.DecimalScale = CarpaClient.DitDefInfo.DitPrice;
                    base.Form.UseValueTotal.DecimalPrecision = 10 + base.Form.UseValueTotal.DecimalScale;
                    base.Form.UseValueTotal.MaxValue = 1000000000;
                    base.Form.UseValueTotal.Text = "0";
                    break;
            }
            // When Grid2 is shown (height above 0), bind tiers raise its row limit from 500 to
            // 2000 and leaving them restores 500; OnApplyTemplate reapplies the template after the
            // change.
            if (base.Form.Grid2.Height > 0)
            {
                if (base.Form.Grid_MESZ.IsVisible
                   && base.Form.Grid2.DefaultRowCount == 500)
                {
                    base.Form.Grid2.DefaultRowCount = 2000;
                    base.Form.Grid2.MaxRowCount = 2000;
                    if (base.Form.Grid2.IsInitialized)
                    {
                        base.Form.Grid2.OnApplyTemplate();
                    }
                }
                if (!base.Form.Grid_MESZ.IsVisible
                    && base.Form.Grid2.DefaultRowCount == 2000)
                {
                    base.Form.Grid2.DefaultRowCount = 500;
                    base.Form.Grid2.MaxRowCount = 500;
                    base.Form.Grid2.OnApplyTemplate();
                }
            }
        }
        /// <summary>
        /// Applies the scope radio: PromoCount 0 for Bill, else 1. The active grid gets height 300
        /// and the other 0, which SetIsBindExplain then reads through Grid2.Height. The title,
        /// pattern list, visibility and columns are rebuilt in that order, and the report name uses
        /// the new title and pattern.
        /// </summary>
        public void rbAllClick(object sender, EventArgs e)
        {
            PromoCount = base.Form.Bill.IsChecked ? 0 : 1;
            base.Form.GridUp.IsVisible = false;
            // Hiding a grid by height 0 keeps its columns and data; only DoInitGridFields strips
            // them.
            base.Form.Grid.Height = PromoCount == 0 ? 300 : 0;
            base.Form.Grid2.Height = PromoCount != 0 ? 300 : 0;
            base.Form.GridUp.AllowExpression = false;
            base.Form.PrintReport.Grid = PromoCount == 0 ? "Grid" : "Grid2";
            base.Form.Title = GetTitle();
            base.Form.PageTitle.Text = base.Form.Title;
            InitPromoPatterns();
            SetIsBindExplain();
            DoInitGridFields();
            base.Form.PrintReport.ReportName = base.Form.Title + base.Form.PromoPattern.Text;
        }
        /// <summary>
        /// Load sequence: pattern table, page parameters and limits, header, then columns. The role
        /// grids are set up for multi-select and, like the tier grid, mark the bill dirty on
        /// change; the VT delete button is bound to its grid. Footers of both detail grids are
        /// hidden.
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            LoadPromoPatterns();
            BeforeFormShow();
            LoadBillData();
            DoInitGridFields();
            CarpaClient.Common.SalesCommon.DoInitMultiSelGrid(base.Form.Grid_KT);
            base.Form.Grid_KT.Change += new EventHandler(DoPromoNameChange);
            CarpaClient.Common.SalesCommon.DoInitMultiSelGrid(base.Form.Grid_VT);
            base.Form.Grid_VT.Change += new EventHandler(DoPromoNameChange);
            base.Form.DelVT.Tag = base.Form.Grid_VT;
            base.Form.DelVT.Click += new EventHandler(CarpaClient.Common.SalesCommon.DeleteVipCardType);
            base.Form.Grid_MESZ.Change += new EventHandler(DoPromoNameChange);
            base.Form.PageTitle.Text = GetTitle();
            base.Form.Grid.ShowFooter = false;
            base.Form.Grid2.ShowFooter = false;
        }
        /// <summary>
        /// Type 4 fills PROMO_PATTERNS with seven patterns, of which InitPromoPatterns shows 3 to
        /// 7; type 2 adds two items straight to the combo box instead. DoFormLoading calls this
        /// before BeforeFormShow reads the promotype parameter, so PromoType is still its initial 4
        /// here.
        /// </summary>
        public void LoadPromoPatterns()
        {
            if (PromoType == 4)
            {
                PROMO_PATTERNS.Add(1, "买满金额");
                PROMO_PATTERNS.Add(2, "买满数量");
                PROMO_PATTERNS.Add(3, "买满金额减金额");
                PROMO_PATTERNS.Add(4, "买满金额折扣");
                PROMO_PATTERNS.Add(5, "买满数量折扣");
                PROMO_PATTERNS.Add(6, "买满数量特价");
                PROMO_PATTERNS.Add(7, "偶数特价");
            }
            else if (PromoType == 2)
            {
                Galbenia.Windows.Controls.ListItem li = new Galbenia.Windows.Controls.ListItem();
                li.Value = 1;
                li.Text = "买满金额";
                base.Form.PromoPattern.Items.Add(li);
                li = new Galbenia.Windows.Controls.ListItem();
                li.Value = 2;
                li.Text = "买满数量";
                base.Form.PromoPattern.Items.Add(li);
            }
        }
    }
}

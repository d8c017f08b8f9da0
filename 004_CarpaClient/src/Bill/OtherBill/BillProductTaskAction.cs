/*
 * Runs the page for a production task bill: Initialize reads the open state from PageParams, fills
 * the header with blank defaults or a saved bill, and locks or unlocks the editors to match.
 * Choosing the produced item in the header looks up its bill of materials and fills the grid with
 * component quantities scaled to the production quantity. Changing that quantity later rescales
 * every line. Lines can also be picked one at a time in the grid, or pulled from a source order or
 * production plan through SelectVch. Saving runs client checks, optional number regeneration and a
 * source-order check, then writes the header with SaveToBomNdx and, once a bill code comes back,
 * the lines with SaveToBomDetail. vchcode, orderCode, the open and current states and isSaved are
 * the state these steps share.
 */
#region Using Directives

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaServer.Bill.OtherBill.Proxy;
using GraspControls;
using GraspControls.Tc;
using System.Windows;
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using CarpaClient.Common;
using DataGridLength = System.Windows.Controls.DataGridLength;
using PrintRunner = CarpaClient.BillRunner.PrintRunner;


#endregion

namespace CarpaClient.Bill.OtherBill
{

    #region Class BillProductTaskAction
    /// <summary>
    ///
    /// <para>
    /// 文件名           : BillProductTaskAction.cs
    /// 描述             : 派工单交互类。
    /// </para>
    /// </summary>
    public class BillProductTaskAction : PageAction<BillProductTaskForm, BillProductTaskServiceProxy>
    {

        #region 属性

        /// <summary>
        /// 获取或设置表示BillServer代理对象
        /// </summary>
        public BillWebServiceProxy BillService
        {
            // Each read builds a new proxy, so callers such as GridCellClick, DoKeyCtrlU and
            // GetLastUnit each get their own instance and no proxy state carries over between
            // calls.
            get
            {
                return new BillWebServiceProxy();
            }
        }

        #endregion

        #region 字段
        /// <summary>
        /// Raised by SaveBillData before the header request and lowered when either request fails
        /// or the detail save completes; CheckAndSaveData returns early while it is set.
        /// </summary>
        public bool isSaved = false;
        /// <summary>
        /// Initialize can run more than once on the same action; this flag keeps event handlers
        /// from being attached a second time and triggers the grid template re-apply when a new
        /// bill starts on a later run.
        /// </summary>
        bool isInitialized = false;
        /// <summary>
        /// Only read by DoFormClosed, which refreshes this page's grid and filter after the bill
        /// window closes; left null, that refresh is skipped.
        /// </summary>
        public PageAction ParentAction { get; set; }

        /// <summary>
        /// Selector mode shared by the material-code and material-name grid columns that
        /// DoFormLoading creates.
        /// </summary>
        SelectorMode ptypeMode;

        public BillSaveState billSaveState;
        public BillOpenState billOpenState;
        /// <summary>
        /// Reported by DoKeyCtrlU, DoUnameDoubleClick, SelectVch and DoFormClosing; ViewMode blocks
        /// edits in each of them.
        /// </summary>
        public BillCurrentState billCurrentState;

        /// <summary>
        /// Fixed to the production task type in Initialize and sent with number, last-unit, save
        /// and QR requests.
        /// </summary>
        int vchtype;
        /// <summary>
        /// Zero means an unsaved bill. It is replaced by retvchcode after the header save, so later
        /// saves on the same page update that record.
        /// </summary>
        int vchcode;
        /// <summary>
        /// Input operator taken from a loaded bill; SaveBillData sends it unless the page was
        /// opened in auto-add mode.
        /// </summary>
        string inputno;
        /// <summary>
        /// Source order header code and line code; both stay 0 unless a bill is loaded with them or
        /// a source is picked in SelectVch. A non-zero orderCode makes DoPreSave ask the server to
        /// check the source bill.
        /// </summary>
        private int orderCode;
        private int orderDlyCode;
        /// <summary>
        /// Captured once in Initialize. SaveBillData uses it to decide whether to advance the
        /// automatic number counters, so a bill saved again on the same page does not advance them
        /// twice.
        /// </summary>
        bool isNewBill;
        /// <summary>
        /// Kept between Initialize runs; an open state the switch in LoadBillDataBase does not list
        /// leaves the previous value in place.
        /// </summary>
        bool readOnlyFlag;

        /// <summary>
        /// Source bill type sent with the save and the source check: read from a loaded bill, or
        /// set by SelectVch to the order or plan bill type.
        /// </summary>
        private int FOrderVchtype;

        #endregion

        #region 构造

        public BillProductTaskAction(BillProductTaskForm form)
            : base(form)
        {
        }

        public BillProductTaskAction()
        {
        }

        protected override BillProductTaskForm CreateForm()
        {
            // Form layout comes from the gaml resource at this path; the grid columns themselves
            // are built in code by DoFormLoading.
            return GamlReader.LoadForm<BillProductTaskForm>("Bill/OtherBill/BillProductTask.gaml");
        }

        #endregion

        #region 操作

        /// <summary>
        /// 初始化
        /// </summary>
        /// <remarks>
        /// 当Action的Form装载后执行此方法，调用此方法后可开始使用Form属性。
        /// </remarks>
        public override void Initialize()
        {
            // Run the base setup first so PageParams and Form are ready. Then the order matters:
            // the open state decides vchcode, vchcode decides isNewBill, and LoadBillDataBase
            // reads both.
            base.Initialize();

            vchtype = (int)VchType.ProdTask;
            billSaveState = BillSaveState.TrueBill;
            // The open state arrives as an int page parameter and is cast straight to the enum, so
            // a caller that omits it gets the enum's zero value.
            billOpenState = (BillOpenState)PageParams.GetValue<int>("billopenstate");
            orderCode = 0;
            orderDlyCode = 0;
            // In auto-add mode the previous bill's rows are cleared; on a later Initialize run the
            // grid template is applied again so the emptied grid shows its rows.
            if (billOpenState == BillOpenState.自动新增)
            {
                vchcode = 0;

                Form.Grid.Clear();
                if (isInitialized)
                {
                    Form.Grid.OnApplyTemplate();
                }
            }
            else
            {
                // Every other mode loads an existing bill, so the vchcode parameter is read
                // (defaulting to 0) and shown in the hidden VchCode field.
                vchcode = PageParams.GetValue<int>("vchcode", 0);
                Form.VchCode.Value = vchcode;
            }

            isNewBill = (vchcode == 0);

            Form.ProdQty.ShowCalculator = false;
            Form.ProdQty.DecimalScale = DitDefInfo.DitQty;
            // Precision is ten digits on top of the configured quantity scale; for example, a
            // scale of 4 gives precision 14.
            Form.ProdQty.DecimalPrecision = 10 + Form.ProdQty.DecimalScale;

            Form.Grid.ConfigID = 929;

            // Handlers are attached only on the first run; a second run would otherwise make each
            // click, key and print request fire its handler twice.
            if (!isInitialized)
            {
                Form.Grid.KeyDown += new KeyEventHandler(DoGridKeyDown);// 设置CTRL+U计量单位不同，但单价不变

                Form.RefreshButton.Click += new EventHandler(DoRefreshNumber); //刷新编号

                Form.QRCode.Click += new EventHandler(QRCode_Click);

                Form.QRCode.MouseEnter += new MouseEventHandler(QRCode_MouseEnter);

                Form.QRCode.MouseLeave += new MouseEventHandler(QRCode_MouseLeave);


                Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(doGetReportMasterData); //获取报表主表的数据

                // Grid cell clicks also reach DoSelectionBeforeChanged, which RegisterModeEvent
                // attaches, so both handlers run on each click.
                Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(GridCellClick); //单击checkbox选中和取消
            }

            // 判断是否有上下张单据功能
            if (billOpenState == BillOpenState.浏览)
            {
                billCurrentState = BillCurrentState.ViewMode;
            }
            // Previous and next bill buttons appear only when browsing; the QR button below is
            // also shown in modify mode, because only those bills have a code to encode.
            Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = (billOpenState == BillOpenState.浏览);

            if (billOpenState == BillOpenState.浏览 || billOpenState == BillOpenState.修改)
            {
                Form.QRCode.IsVisible = true;
            }

            // Loading sets readOnlyFlag and billCurrentState, so the fields below are set after
            // it.
            LoadBillDataBase();

            Form.PageTitle.Text = "派工单";

            Form.limit.Value = (int)VchType.ProdTask;
            Form.limittype.Value = OperatorLimit.新增;
            Form.IsPrintPost.Value = 0;

            // RegisterModeEvent attaches selector, grid and print handlers, and must run only once
            // for the same reason as the block above.
            if (!isInitialized)
            {
                RegisterModeEvent();
            }
            isInitialized = true;
        }
        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Fills the shared report master data; DoPrintReportGetMasterData is also attached to
            // the same event and adds the product name and operator fields.
            new PrintRunner().DoGetReportMasterData(Form, e);
        }
        internal void QRCode_MouseLeave(object sender, MouseEventArgs e)
        {
            // Closes the hover QR popup only if one is open, so leaving the button twice does no
            // harm.
            if (QRPopup.PopupIsOpen())
            {
                QRPopup.deinit();
            }
        }
        internal void QRCode_MouseEnter(object sender, MouseEventArgs e)
        {
            // The payload joins the bill code, the numeric bill type and the trimmed task number
            // with "@". For example, vchcode 12 and number "A1" give "12@", then the type number,
            // then "@A1".
            if (!QRPopup.PopupIsOpen())
            {
                string code = vchcode + "@" + (int)vchtype + "@" + Form.TaskNumber.Text.Trim();
                Point p = new Point();
                p.X = Form.QRCode.Position.X;
                // The popup is placed 21 units below the button's position and holds a 200 by 200
                // code image.
                p.Y = Form.QRCode.Position.Y + 21;
                System.Windows.Media.ImageSource im = QRHandler.GetInstance().makeCode(code, 200, 200);
                QRPopup.Start(sender as FrameworkElement, p, im);
            }
        }
        internal void QRCode_Click(object sender, EventArgs e)
        {
            // Clicking opens the same payload as the hover popup in a modal panel, passed through
            // the strcontent page parameter.
            QRPanelAction qrPanel = new QRPanelAction();
            string code = vchcode + "@" + (int)vchtype + "@" + Form.TaskNumber.Text.Trim();
            qrPanel.PageParams["strcontent"] = code;
            qrPanel.ExecuteModal();
        }
        #region 加载数据
        /// <summary>
        /// 加载帐套数据库
        /// </summary>
        private void LoadBillDataBase()
        {
            // A zero vchcode means a new bill: the product is blank, quantity is 1 and all three
            // dates are the login date.
            if (vchcode == 0)//新增
            {
                Form.PFullName.Value = Form.PUserCode.Value = null;
                Form.PFullName.Text = Form.PUserCode.Text = "";

                // When the user ID is "00000" the handler field starts empty; any other user
                // becomes the handler, named from the base info cache.
                if (UserInfo.UserID == "00000")
                {
                    Form.Etype.Value = null;
                    Form.Etype.Text = "";
                }
                else
                {
                    string etypeID = UserInfo.UserID;
                    string etypeName = string.IsNullOrEmpty(etypeID) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeID, "efullname").ToString();

                    SetSelectorEdit(Form.Etype, etypeID, etypeName);
                }

                Form.Standard.Text = Form.Type.Text = Form.UnitBase.Text = "";
                Form.ProdQty.Value = 1;
                Form.FactQty.Text = Form.FactDate.Text = Form.Summary.Text = Form.Comment.Text = "";
                Form.InputDate.Value = Form.StartDate.Value = Form.EndDate.Value = UserInfo.LoginDate;
                // The new task number is read from the server context value "Number"; the
                // RefreshButton can fetch another one later.
                Form.TaskNumber.Text = ServerContext["Number"].ToString();
            }
            else
            {
                // The header is queried by id with empty mid and where text; the grid query in
                // LoadGridData uses the reverse, mid set to the bill code.
                IHashObject loadParam = new HashObject();
                loadParam["qrytype"] = "PRODUCT_TASK_INPUT_M";
                loadParam["id"] = vchcode;
                loadParam["mid"] = "";
                loadParam["wheresql"] = "";
                Service.LoadProdNdx(loadParam, data =>
                {
                    // When inputno is missing it falls back to "00000"; SaveBillData later sends
                    // this value back for non-auto-add saves.
                    inputno = data.GetValue<string>("inputno", "00000");

                    Form.InputDate.Text = data.GetValue<string>("date");
                    Form.TaskNumber.Text = data.GetValue<string>("number");

                    IHashObject ptypeData = AppUtilsClient.GetbaseInfoCach("ptype", data.GetValue<string>("ptypeid"));
                    // DealPtypeInfo fills both product editors plus spec, type and base unit from
                    // the product cache, and resets a zero quantity to 1.
                    DealPtypeInfo(ptypeData);

                    string etypeID = data.GetValue<string>("etypeid");
                    string etypeName = string.IsNullOrEmpty(etypeID) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeID, "efullname").ToString();

                    SetSelectorEdit(Form.Etype, etypeID, etypeName);

                    // Stored quantities are numbers; they pass through FormatQty before reaching
                    // the text boxes so they show at the configured scale.
                    Form.ProdQty.Text = FormatData.FormatQty(data.GetValue<decimal>("prodqty", (decimal)0)).ToString();
                    Form.StartDate.Text = data.GetValue<string>("startdate", string.Empty);
                    Form.EndDate.Text = data.GetValue<string>("enddate", string.Empty);
                    Form.UnitBase.Text = ClientBillUtils.GetUnitBaseInfo("name", data.GetValue<string>("ptypeid"), data.GetValue<int>("unit"));
                    Form.FactQty.Text = FormatData.FormatQty(data.GetValue<decimal>("factqty", (decimal)0)).ToString();
                    Form.FactDate.Text = data.GetValue<string>("factdate", string.Empty);
                    Form.Summary.Text = data.GetValue<string>("summary", string.Empty);
                    Form.Comment.Text = data.GetValue<string>("comment", string.Empty);

                    // Source order links are kept so a later save sends them back unchanged and
                    // DoPreSave can check the source bill.
                    FOrderVchtype = data.GetValue<int>("ordervchtype");
                    orderCode = data.GetValue<int>("ordercode");
                    orderDlyCode = data.GetValue<int>("orderdlycode");
                    // Rows are cleared before the detail request so the grid only holds this
                    // bill's lines.
                    Form.Grid.Clear();
                    LoadGridData();
                    BusinessComm.WriteLog(Form.Title, "查看", "", 0);
                });
            }

            // Modify mode counts as add mode here so its fields stay editable; only browse mode
            // sets view mode and read-only. Any other state keeps the earlier values of both
            // fields.
            switch (billOpenState)
            {
                case BillOpenState.自动新增:
                case BillOpenState.修改:
                case BillOpenState.红字新增:
                case BillOpenState.蓝字新增:
                    {
                        billCurrentState = BillCurrentState.AddNewMode;
                        readOnlyFlag = false;
                        break;
                    }
                case BillOpenState.浏览:
                    {
                        billCurrentState = BillCurrentState.ViewMode;
                        readOnlyFlag = true;
                        break;
                    }
            }

            SetReadOnly(readOnlyFlag);

            // When that system setting is on, users other than "00000" cannot change the handler,
            // even after SetReadOnly has unlocked it.
            if (SysCon.NotAllowEtype && UserInfo.UserID != "00000")
            {
                Form.Etype.IsReadOnly = true;
            }

            //单据标题中显示制单人
            Form.Title = string.Format("派工单【制单人：{0}】", UserInfo.UserName);
        }
        /// <summary>
        /// 加载表格数据
        /// </summary>
        private void LoadGridData()
        {
            // Lines are fetched by the parent bill code and ordered by their line number, so rows
            // show in saved order.
            IHashObject loadParam = new HashObject();
            loadParam["qrytype"] = "PRODUCT_TASK_INPUT_D";
            loadParam["id"] = "";
            loadParam["mid"] = vchcode;
            loadParam["wheresql"] = " order by d.Dlyorder";

            Service.LoadProdDetail(loadParam, list =>
            {
                // An empty result leaves the grid as it is; LoadBillDataBase cleared it just
                // before calling here.
                if (list.Count == 0)
                {
                    return;
                }

                // The detail rows hold only product IDs; code and full name are filled from the
                // product cache so the two selector columns can show them.
                foreach (IHashObject rowData in list)
                {
                    IHashObject ptypeRowData = AppUtilsClient.GetbaseInfoCach("ptype", rowData.GetValue<string>("ptypeid"));
                    rowData["pfullname"] = ptypeRowData.GetValue<string>("pfullname", string.Empty);
                    rowData["pusercode"] = ptypeRowData.GetValue<string>("pusercode", string.Empty);
                }

                Form.Grid.DataSource = list;
            }
            );
        }
        /// <summary>
        /// 设置单据的只读状态
        /// </summary>
        /// <param name="read">是否只读</param>
        private void SetReadOnly(bool read)
        {
            // Browse mode wins over the argument, so SetReadOnly(false) still locks a browsed
            // bill.
            if (billOpenState == BillOpenState.浏览)//浏览状态强制为只读
            {
                read = true;
            }
            Form.InputDate.IsReadOnly = read;
            Form.TaskNumber.IsReadOnly = read;
            Form.PFullName.IsReadOnly = read;
            Form.PUserCode.IsReadOnly = read;

            Form.ProdQty.IsReadOnly = read;
            Form.ProdQty.IsReadOnly = read;
            Form.ProdQty.IsReadOnly = read;
            Form.ProdQty.IsReadOnly = read;

            Form.Etype.IsReadOnly = read;

            // Dates, quantities, notes, the source-selection buttons and Save are disabled rather
            // than made read-only; the header editors and grid use IsReadOnly.
            Form.StartDate.IsEnabled = !read;
            Form.EndDate.IsEnabled = !read;
            Form.FactQty.IsEnabled = !read;
            Form.FactDate.IsEnabled = !read;
            Form.Summary.IsEnabled = !read;
            Form.Comment.IsEnabled = !read;
            Form.SaleOrder.IsEnabled = !read;
            Form.SalePlan.IsEnabled = !read;
            Form.BtnSave.IsEnabled = !read;
            Form.Grid.IsReadOnly = read;
            Form.Grid.IsModifyOnly = read;
            // A read-only grid keeps one default row; an editable one offers 500 blank rows for
            // entry.
            if (read)
            {
                Form.Grid.DefaultRowCount = 1;
            }
            else
            {
                Form.Grid.DefaultRowCount = 500;
            }
            Form.RefreshButton.IsVisible = !(billOpenState == BillOpenState.浏览);
        }
        #endregion
        //加载Grid 事件
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Rebuilds every column from scratch: the two product selector columns share a copy of
            // the multi-select product mode with the find unit added.
            Form.Grid.ConfigID = 929;
            ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.Units.Add(SelectorUnit.FindUnit);

            Form.Grid.Columns.Clear();

            // Hidden product ID column; code and name are blocked from display on it because the
            // two selector columns below show them.
            XWBaseInfoColumn ptypeID = new XWBaseInfoColumn(){
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname",
                IsReadOnly = true,
                OnlyExpandVisible = true
            };
            Form.Grid.Columns.Add(ptypeID);

            GraspXWSelectorColumn pusercode = new GraspXWSelectorColumn()
            {
                TypeName = "ptype",
                Mode = ptypeMode,
                Caption = "物料编号",
                DataField = "pusercode",
                Width = new DataGridLength(120)
            };
            Form.Grid.Columns.Add(pusercode);

            GraspXWSelectorColumn pfullname = new GraspXWSelectorColumn()
            {
                TypeName = "ptype",
                Mode = ptypeMode,
                Caption = "物料全名",
                DataField = "pfullname",
                Width = new DataGridLength(120)
            };
            Form.Grid.Columns.Add(pfullname);

            // The quantity column is editable and summed. Its scale uses the total-digits setting,
            // while the lend and used columns below use the quantity-digits setting.
            XWNumberColumn qty = (XWNumberColumn)CarpaClient.Common.HHColumn.GraspQtyColumn("数量", "qty", true, true);
            qty.IsReadOnly = false;
            qty.SummaryKind = ColumnSummaryKind.Sum;
            qty.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitTotal;
            qty.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
            qty.ShowCalculator = false;
            qty.Width = new DataGridLength(100);
            Form.Grid.Columns.Add(qty);

            TextColumn uname = new TextColumn()
            {
                Caption = "单位",
                DataField = "uname",
                Width = new DataGridLength(120),                
                MaxLength = 100,
                IsReadOnly = true
            };
            // The unit text is read-only; double-clicking it opens the unit picker in
            // DoUnameDoubleClick, which rewrites uname and unit.
            uname.DoubleClick += new EventHandler(DoUnameDoubleClick);
            Form.Grid.Columns.Add(uname);

            // Lend and used quantities are read-only and bounded to 0 through 1,000,000,000, the
            // same cap used when quantities are scaled.
            XWNumberColumn lendqty = (XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("领料数量", "lendqty", true, false);
            lendqty.IsReadOnly = true;
            lendqty.MinValue = 0M;
            lendqty.MaxValue = 1000000000M;
            lendqty.SummaryKind = ColumnSummaryKind.Sum;
            lendqty.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitQty;
            lendqty.DecimalScale = CarpaClient.DitDefInfo.DitQty;
            Form.Grid.Columns.Add(lendqty);

            XWNumberColumn bomqty = (XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("实用数量", "bomqty", true, false);
            bomqty.IsReadOnly = true;
            bomqty.MinValue = 0M;
            bomqty.MaxValue = 1000000000M;
            bomqty.SummaryKind = ColumnSummaryKind.Sum;
            bomqty.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitQty;
            bomqty.DecimalScale = CarpaClient.DitDefInfo.DitQty;
            Form.Grid.Columns.Add(bomqty);

            Form.Grid.Columns.Add(new TextColumn()
            {
                Caption = "备注",
                DataField = "comment",
                Width = new DataGridLength(120)
            });

            // Hidden columns carry row data the code reads or writes: unit by the unit pickers,
            // dlyorder and the bom link fields by ToRowData and ReLoadGridBomQty, and ptypetype by
            // DoUnameDoubleClick.
            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("unit", false, true));
            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("dlyorder", false, true));

            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("snmancode", false, true));

            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("ptypetype", false, true)); //商品的[类别]字段

            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("bomvchcode", false, true));
            Form.Grid.Columns.Add(HHColumn.FloatColumnVis("bomdlyorder", false, true));
            CarpaClient.Common.ReportCommon.BusinessColumn(Form.Grid);
        }

        /// <summary>
        /// 刷新编号
        /// </summary>
        internal void DoRefreshNumber(object sender, EventArgs e)
        {
            // Asks the server for a bill number based on the text now in the box; the reply
            // replaces that text when the callback runs.
            Service.GetBillNumber((int)VchType.ProdTask, FormatData.ObjToString(Form.TaskNumber.Text), string.Empty, number =>
            {
                Form.TaskNumber.Text = number;
            }
          );
        }

        /// <summary>
        /// 表格单击
        /// </summary>
        internal virtual void GridCellClick(object sender, DataGridCellClickEventArgs e)
        {
            // Any open tooltip is closed first, so tips from a previous cell do not stay on
            // screen.
            if (GraspToolTipService.PopupIsOpen())
            {
                GraspToolTipService.DeInitTips();
            }

            GraspGrid grid = sender as GraspGrid;
            Point mousePoint = grid.MousePoint;            

            // Only expression text columns show a tip, placed at the grid's recorded mouse point.
            if (e.Column is GraspExpressionTextColumn) 
            {
                ClientBillUtils.TipShowGotFocus(grid, e.Column as GraspExpressionTextColumn, mousePoint, BillService);
            }
        }
        internal void DoGridKeyDown(object sender, KeyEventArgs e)
        {
            // Fires on any U press; DoKeyCtrlU checks that Ctrl is also held.
            if (e.Key == Key.U)
            {
                DoKeyCtrlU(sender);
            }
        }
        internal void DoKeyCtrlU(object sender)
        {
            // Skipped in view mode, without Ctrl, and for a row that isNull treats as empty.
            if (billCurrentState == BillCurrentState.ViewMode)
            {
                return;
            }
            if (!KeyboardUtils.IsControlKeyDown)
            {
                return;
            }

            var grid = (XWGrid)sender;
            IHashObject rowdata = grid.SelectedRowData;
            if (isNull(rowdata))
            {
                return;
            }

            // Asks for the unit with mode "C" given the row's product and current unit name; an
            // empty reply leaves the row unchanged.
            BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty), rowdata.GetValue<string>("uname", string.Empty), "C", selectData =>
                {
                    if (selectData == null || selectData.Count == 0)
                    {
                        return;
                    }

                    int ucode = selectData.GetValue<int>("ucode", 0);
                    rowdata["uname"] = selectData["uname"];
                    rowdata["unit"] = ucode;

                    // The barcode key follows the unit code: 0 reads "basebarcode", and code 2,
                    // for example, reads "assbarcode2".
                    string barcode = ucode == 0 ? "basebarcode" : "assbarcode";
                    barcode = (barcode == "assbarcode") ? (barcode + ucode) : barcode;
                    rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata.GetValue<string>("ptypeid", string.Empty), barcode);

                    // Writes the changed row back to the grid so the new unit name, unit code and
                    // barcode show at once.
                    grid.ModifySelectedRowData(rowdata);
                }
          );
        }

        #endregion

        #region 编辑事件

        #region 助记码跳转事件
        /// <summary>
        /// 助记码跳转事件
        /// </summary>
        private void RegisterModeEvent()
        {
            // Clearing either header product editor clears all product fields through PtypeChange;
            // a selection from either selector goes to TcSelectorSelected.
            Form.PFullName.Change += new EventHandler(PtypeChange); //商品全名编辑框改变事件
            Form.PUserCode.Change += new EventHandler(PtypeChange); //商品编号编辑框改变事件

            (Form.PFullName.Selector as GraspSelector).bindDataSelf += TcSelectorSelected;
            (Form.PUserCode.Selector as GraspSelector).bindDataSelf += TcSelectorSelected;

            Form.ViewUpBill.Click += new EventHandler(ViewUpBill_Click);
            Form.ViewDownBill.Click += new EventHandler(ViewDownBill_Click);

            // Each header editor gets its registered selector mode with find and add units
            // appended.
            Form.PFullName.Mode = GraspSelectorManager.FindSelector(Form.PFullName.TypeName, Form.PFullName.ModeName);
            Form.PFullName.Mode.Units.Add(SelectorUnit.FindUnit);
            Form.PFullName.Mode.Units.Add(SelectorUnit.AddUnit);

            Form.PUserCode.Mode = GraspSelectorManager.FindSelector(Form.PUserCode.TypeName, Form.PUserCode.ModeName);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.FindUnit);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.AddUnit);

            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded); //右击加载
            // Leaving a row or clicking a cell runs DoSelectionBeforeChanged, which removes a row
            // missing either its code or its name.
            Form.Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged); //选中行改变前事件
            Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoSelectionBeforeChanged); //单击checkbox选中和取消
            Form.Grid.RowDeleted += new EventHandler(GridRowDeleted);
            //以下是TC设置
            if (CarpaClient.Vch.ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn pcol = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pcol.Selector as GraspSelector).bindDataSelf += TcSelectedOrEnter;
                (pcol.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pcol, isEnterPrice); };
            }
            if (CarpaClient.Vch.ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pcol = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pcol.Selector as GraspSelector).bindDataSelf += TcSelectedOrEnter;
                (pcol.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pcol, isEnterPrice); };
            }

            // A second handler on the print master data event, next to doGetReportMasterData from
            // Initialize; both are attached, so both add their data.
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
        }

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Both menu items are enabled only when a row with some data is selected.
            IHashObject selectedRow = e.TargetGrid.SelectedRowData;
            bool enaled = selectedRow != null && selectedRow.Count > 0;

            IList<IHashObject> menuData = new List<IHashObject>();
            menuData.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, true, enaled));
            menuData.Add(GridMenu.CreateMenu("打印", Shortcut.F11, true, enaled));

            PopupMenu popup = e.PopupMenu;
            foreach (IHashObject rowdata in menuData)
            {
                MenuItem item = new MenuItem();
                item.BeginGroup = rowdata.GetValue<bool>("begingroup");
                item.Text = rowdata.GetValue<string>("text");
                item.Shortcut = rowdata.GetValue<Shortcut>("shortcut");
                item.IsEnabled = rowdata.GetValue<bool>("IsEnabled");
                item.Click += new EventHandler(GridPopopMenuClick);
                item.Tag = ((FrameworkElement)e.TargetGrid).Name;
                // Items already on the popup, as judged by CheckContainsMenuItem, are skipped, so
                // repeated loads of the same popup do not add duplicates.
                if (!ClientBillUtils.CheckContainsMenuItem(popup, item))
                {
                    popup.Items.Add(item);
                }
            }
        }
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            // Dispatches on the item text, so these labels must match the ones created in
            // DoPopopMenuLoaded.
            switch (menuItem.Text)
            {
                case "商品分布": DoPtypeDistribution(); break;
                case "打印": Form.Print.DoClick(); break;
            }
        }

        private void DoPtypeDistribution()
        {
            // The permission check comes first; then the report opens only when a grid row is
            // selected and passes CheckGridRow.
            if (!LimitUtils.Limit(249, OperatorLimit.准用, 1))
            {
                return;
            }

            if (Form.FindControl<XWGrid>("Grid").SelectedRowData == null)
            {
                return;
            }

            if (!AppUtilsClient.CheckGridRow(Form.Grid, -1, 0))
            {
                return;
            }

            IHashObject row = Form.Grid.SelectedRowData;

            CarpaClient.Report.ProdFBListAction prod = new CarpaClient.Report.ProdFBListAction();
            prod.PageParams["ptypeid"] = row["ptypeid"];
            // The report gets print permission as 1 or 0 and an extra flag, 1 when the second
            // permission is missing and 0 when it is held.
            prod.PageParams["arightprint"] = LimitUtils.Limit(248, OperatorLimit.打印输出, 0) ? 1 : 0;
            prod.PageParams["period"] = string.Empty;
            prod.PageParams["ktypeid"] = "00000";
            prod.PageParams["operator"] = UserInfo.UserID;
            if (!LimitUtils.Limit(727, OperatorLimit.准用, 0))
            {
                prod.PageParams["norighy"] = 1;
            }
            else
            {
                prod.PageParams["norighy"] = 0;
            }
            prod.ExecuteModal();
        }


        //Grid选中行改变前
        protected virtual void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // A selected row with a code but no name, or a name but no code, is deleted; a blank
            // or null row is left alone.
            IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0)
            {
                return;
            }

            string pusercode = rowdata.GetValue<string>("pusercode", string.Empty);
            string pfullname = rowdata.GetValue<string>("pfullname", string.Empty);

            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                this.Form.Grid.DeleteSelectedRow();
            }
        }

        //删除行，grid不够20条添加行
        internal void GridRowDeleted(object sender, EventArgs e)
        {
            XWGrid grid = sender as XWGrid;
            CarpaClient.Common.ReportCommon.GridRowDeletedAddRow(grid);
        }
        /// <summary>
        /// Only an emptied editor matters: an empty object has no ptypeid, so DealPtypeInfo clears
        /// both editors and the spec, type and unit text.
        /// </summary>
        internal void PtypeChange(object sender, EventArgs e)//助记符清空也要清空商品信息
        {
            GraspXWSelectorEdit edit = sender as GraspXWSelectorEdit;
            if (edit.Text.Trim() != string.Empty)
            {
                return;
            }
            DealPtypeInfo(new HashObject());
        }
        //商品Edit回车事件
        internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            // The new choice is compared with the other editor's value, which still holds the
            // earlier product; choosing by name is checked against the code editor, and the
            // reverse.
            if (list.Count == 0 || list[0] == null)
            {
                return;
            }
            string lastPtypeId = edit.Name == "PFullName" ? CarpaClient.FormatData.ObjToString(Form.PUserCode.Value) : CarpaClient.FormatData.ObjToString(Form.PFullName.Value);
            bool changed = list[0].GetValue<string>("ptypeid", string.Empty) != lastPtypeId;
            DealPtypeInfo(list[0]);
            // By this point DealPtypeInfo has set the editor value to the new product ID, so the
            // bill of materials is loaded for that product.
            DoLoadAfterTcSelected(edit.Value.ToString(), changed);
        }
        private void DealPtypeInfo(IHashObject data)
        {
            // A missing ID clears the product fields; otherwise both editors get the ID with their
            // own text, and spec, type and base unit come from the product cache.
            string ptypeID = data.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(ptypeID))
            {
                Form.PFullName.Value = Form.PUserCode.Value = null;
                Form.PFullName.Text = Form.PUserCode.Text = "";
                Form.Standard.Text = Form.Type.Text = Form.UnitBase.Text = "";
            }
            else
            {
                SetSelectorEdit(Form.PFullName, ptypeID, data.GetValue<string>("pfullname"));
                SetSelectorEdit(Form.PUserCode, ptypeID, data.GetValue<string>("pusercode"));

                IHashObject ptypeRowData = AppUtilsClient.GetbaseInfoCach("ptype", data.GetValue<string>("ptypeid", string.Empty));

                Form.Standard.Text = ptypeRowData.GetValue<string>("standard", string.Empty);
                Form.Type.Text = ptypeRowData.GetValue<string>("type", string.Empty);
                Form.UnitBase.Text = ptypeRowData.GetValue<string>("unit1", string.Empty);
            }
            // A zero or empty production quantity becomes 1, so the scaling in ReLoadGridBomQty
            // and ReCalcGridBomQty always has a non-zero base.
            if (FormatData.ObjToDecimal(Form.ProdQty.Value) == 0)
            {
                Form.ProdQty.Value = 1;
            }
        }

        //适用于加载单据数据，不产生edit_change事件
        public bool SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            // Values are compared as strings, so 5 and "5" count as equal and leave the editor
            // untouched; true means the editor and its bound fields were changed.
            if (edit == null)
            {
                return false;
            }
            if (Convert.ToString(edit.Value) == Convert.ToString(value))
            {
                return false;
            }
            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            }
            if (edit.DataField != null)
            {
                edit.Form.DataController.SetValue(edit.DataField, value);
            }
            return true;
        }
        //加载配套件
        private void DoLoadAfterTcSelected(string ptypeid, bool isChanged = false)
        {
            // The material header and its lines are fetched synchronously; with no header found,
            // bomD stays null.
            IList bomD = null;
            IHashObject bomM = Service.OpenBomNdx(ptypeid, 0);
            if (bomM != null)
            {
                bomD = Service.OpenBomDetail(bomM.GetValue<int>("vchcode"));
            }

            // If the grid has lines, they are replaced only after the user confirms a product
            // change. If it is empty, it is filled at once when the material list has lines.
            if (Form.Grid.SaveData().Count != 0)
            {
                if (isChanged)
                {
                    GraspMessageBox.Confirm("商品重选，是否更新物料信息？", "提示", delegate(bool OK)
                    {
                        if (!OK)
                        {
                            return;
                        }
                        // When the user accepts, ReLoadGridBomQty clears the grid first, even if
                        // the new product has no material lines.
                        ReLoadGridBomQty(bomD, bomM);
                    }
                  );
                }
            }
            else
            {
                if (bomD == null || bomD.Count == 0)
                {
                    return;
                }
                ReLoadGridBomQty(bomD, bomM);
            }
        }
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // Unit-name and auxiliary barcode search units are added while the row has no product
            // and removed once it has one.
            bool isNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.SearchType = 0;
                if (isNull)
                {
                    column.Mode.Units.Add(SelectorUnit.UnitName);
                    column.Mode.Units.Add(SelectorUnit.BarCodeAss1);
                    column.Mode.Units.Add(SelectorUnit.BarCodeAss2);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.UnitName);
                    column.Mode.Units.Remove(SelectorUnit.BarCodeAss1);
                    column.Mode.Units.Remove(SelectorUnit.BarCodeAss2);
                }
                // On an Enter search the code column switches to search type 10 with base unit 2,
                // and the name column to type 20.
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

        internal void TcSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            // Rows are written first; focus moves to the qty cell through the dispatcher so it
            // happens after the selector finishes its own handling.
            XWGrid grid = (XWGrid)edit.Grid;
            AfterPTypeSelector(list, grid);
            Form.Grid.Dispatcher.BeginInvoke(() =>
                Form.Grid.FocusSelectedRowColumn("qty")
            );
        }

        internal void AfterPTypeSelector(IList data, XWGrid grid)
        {
            // GetList removes blank entries from the caller's list in place; if nothing is left,
            // nothing changes.
            data = GetList(data);
            if (data == null || data.Count == 0)
            {
                return;
            }

            bool isPlugSelect = false;
            IHashObjectList dataList = new HashObjectList();
            foreach (IHashObject selectedTcData in data)
            {
                IHashObject selectedRowData = grid.SelectedRowData;
                // When the picked product matches the selected row, that row's line number is kept
                // by ToRowData; otherwise a new row gets line number 0.
                isPlugSelect = selectedRowData != null && selectedRowData.GetValue<string>("ptypeid", string.Empty) == selectedTcData.GetValue<string>("ptypeid", string.Empty);

                IHashObject rowData = ToRowData(selectedTcData, selectedRowData, isPlugSelect);
                dataList.Add(rowData);
            }

            // All converted rows go to the grid in one LoopGoodsNumberRunner call rather than one
            // row at a time.
            LoopGoodsNumberRunner.Run(Form.Grid, dataList, Form, false);
        }

        /// <summary>
        /// 把选择的数据转换成表格的数据
        /// </summary>
        /// <param name="selectedTcData"> 选中的数据 </param>
        /// <param name="selectedRowData"> 选中的行数据 </param>
        /// <param name="flag"> 是否是追加的行 </param>
        /// <returns></returns>
        private IHashObject ToRowData(IHashObject selectedTcData, IHashObject selectedRowData, bool flag = false)
        {
            // A barcode match forces the last-unit flag to 1; otherwise the picked data's own flag
            // is used, with 0 as the default.
            HashObject rowData = new HashObject();

            rowData["get_lastunit_flag"] = selectedTcData.GetValue<int>("barcodematch", 0) == 1 ? 1 : selectedTcData.GetValue<int>("get_lastunit_flag", 0);

            // The selected row is copied first, so fields the product and unit setters do not
            // write keep their existing values.
            if (selectedRowData != null)
            {
                selectedRowData.CopyTo(rowData);
            }
            // A picked unit name is turned into its unit code on the picked data before
            // SetPtypeValue reads ucode.
            if (!string.IsNullOrEmpty(selectedTcData.GetValue<string>("uname")))//把选中的计量单位名称转成代码
            {
                selectedTcData["ucode"] = ClientBillUtils.GetReUnitBaseInfo(selectedTcData.GetValue<string>("ptypeid"), selectedTcData.GetValue<string>("uname"));                
            }

            CarpaClient.Vch.ClientBillUtils.SetPtypeValue(rowData, selectedTcData.GetValue<string>("ptypeid"), selectedTcData.GetValue<int>("ucode"), true);
            CarpaClient.Vch.ClientBillUtils.SetSysDefaultQty(rowData);

            // When the flag is not 1, the unit last entered for this product on this bill type
            // replaces the picked unit.
            if (rowData.GetValue<int>("get_lastunit_flag", 0) != 1)//不从配送订单取
            {
                GetLastUnit(rowData);
            }

            if (!flag)
            {
                rowData["dlyorder"] = 0;
            }
            // Links to a material-list line are always cleared, so a hand-picked row is never tied
            // to a bill of materials line.
            rowData["bomvchcode"] = 0;
            rowData["bomdlyorder"] = 0;
            return rowData;
        }

        /// <summary>
        /// 取满足当前行数据条件的最后一次录入单位
        /// </summary>
        /// <param name="rowData"></param>
        private void GetLastUnit(IHashObject rowData)
        {
            // Synchronous lookup in mode "R" by bill type, product and current unit code; the
            // returned unit is applied only when the reply has data and the unit is 0 or more.
            IHashObject param = new HashObject();
            param["cmode"] = "R";
            param["vchtype"] = vchtype;
            param["ptypeid"] = rowData.GetValue<string>("ptypeid");
            param["ucode"] = rowData.GetValue<int>("unit");
            param = BillService.GetLastUnit(param);

            if (param != null && param.Count > 0 && param.GetValue<int>("unit") >= 0)
            {
                ClientBillUtils.SetUcodeValue(rowData, param.GetValue<int>("unit"), true);
            }
        }

        /// <summary>
        /// 重新加载配货明细数据
        /// </summary>
        /// <param name="bomD"></param>
        /// <param name="bomM"></param>
        private void ReLoadGridBomQty(IList bomD, IHashObject bomM)
        {
            // Existing rows go first, so an empty or missing material list leaves an empty grid.
            Form.Grid.Clear();
            if (bomD == null || bomD.Count == 0)
            {
                return;
            }
            IList list = new HashObjectList();
            foreach (IHashObject bomDetail in bomD)
            {
                IHashObject param = new HashObject();
                string ptypeID = bomDetail.GetValue<string>("ptypeid");
                ClientBillUtils.SetPtypeValue(param, ptypeID, bomDetail.GetValue<int>("unit", 0), true);
                param["bomvchcode"] = bomDetail.GetValue<int>("bomvchcode", 0);
                param["bomdlyorder"] = bomDetail.GetValue<int>("bomdlyorder", 0);

                // Each line scales with the production quantity. Producing 10 from a list built
                // for 2 makes a component listed at 3 become 10 / 2 × 3 = 15, capped at
                // 1,000,000,000.
                decimal qty = FormatData.ObjToDecimal(Form.ProdQty.Value) / bomM.GetValue<decimal>("qty", 0) * bomDetail.GetValue<decimal>("qty", 0);
                if (qty > 1000000000)
                {
                    qty = 1000000000;
                }

                param["qty"] = FormatData.FormatQty(qty);
                param["dlyorder"] = 0;//行号，存盘时重新赋值               

                list.Add(param);
            }
            Form.Grid.DataSource = list;
        }

        internal void DoUnameDoubleClick(object sender, EventArgs e)
        {
            // Ignored for an empty row or in view mode, and only rows whose ptypetype is 0 open
            // the unit picker.
            IHashObject rowdata = Form.Grid.SelectedRowData;

            if (isNull(rowdata))
            {
                return;
            }
            if (billCurrentState == BillCurrentState.ViewMode)
            {
                return;
            }

            if (rowdata.GetValue<int>("ptypetype", 0) == 0)
            {
                CarpaClient.Other.BillPtypeUnitAction unitAction = new CarpaClient.Other.BillPtypeUnitAction();
                unitAction.PageParams["ptypeid"] = rowdata["ptypeid"];
                unitAction.PageParams["pfullname"] = rowdata["pfullname"];

                unitAction.ExecuteModal();
                // On OK, a unit rate of 0 or less is rejected with an alert; otherwise the row
                // gets unit1 as its unit name and the chosen code as its unit.
                unitAction.Form.Ok += (sender1, e1) =>
                    {
                        IHashObject selectedData = unitAction.Form.Grid.SelectedRowData;
                        if (selectedData.GetValue<decimal>("urate", 0) <= 0)
                        {
                            UIUtils.CheckAlert(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                            return;
                        }
                        int ucode = selectedData.GetValue<int>("ucode", 0);
                        rowdata["uname"] = selectedData["unit1"];
                        rowdata["unit"] = ucode;

                        Form.Grid.ModifySelectedRowData(rowdata);
                    };
            }
        }

        private bool isNull(IHashObject obj)
        {
            // A row counts as empty only when it is null or has neither a code key nor a name key;
            // a key holding an empty string still counts as present.
            if (obj == null || (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname")))
            {
                return true;
            }
            return false;
        }

        private IList GetList(IList lists)
        {
            if (lists == null) { return null; }
            // Walks from the end so RemoveAt does not shift entries not yet visited; for example,
            // [a, empty, b] keeps a and b.
            for (int i = lists.Count - 1; i >= 0; i--)
            {
                if (isNull((IHashObject)lists[i]))
                {
                    lists.RemoveAt(i);
                }
            }
            return lists;
        }

        #endregion

        #region 生产件的产量改变后事件
        internal void DoProdQtyGotFocus(object sender, EventArgs e)
        {
            // The value before editing is stored in PageParams so DoProdQtyLostFocus can compute
            // the ratio against it.
            this.PageParams["prodqtyoldvalue"] = Form.ProdQty.Value;
        }
        internal void DoProdQtyLostFocus(object sender, EventArgs e)
        {
            // The quantity is clamped first: 0 or less becomes 1 and anything above 1,000,000,000
            // becomes that cap.
            if (FormatData.ObjToDecimal(Form.ProdQty.Value) <= 0)
            {
                Form.ProdQty.Value = 1;
            }
            if (FormatData.ObjToDecimal(Form.ProdQty.Value) > 1000000000)
            {
                Form.ProdQty.Value = 1000000000;
            }
            // Both values go through FormatQty before comparing, so a change smaller than the
            // display scale counts as no change and leaves the lines alone.
            decimal value1 = FormatData.FormatQty(PageParams.GetValue<decimal>("prodqtyoldvalue"));
            decimal value2 = FormatData.FormatQty(FormatData.ObjToDecimal(Form.ProdQty.Value));
            if (value2 == value1)
            {
                return;
            }
            ReCalcGridBomQty(value1, value2);
        }

        private void ReCalcGridBomQty(decimal prodQtyOld, decimal prodQtyNew)
        {
            // A zero on either side would divide by zero or wipe all lines, so nothing is
            // rescaled.
            if (prodQtyOld == 0 || prodQtyNew == 0)
            {
                return;
            }

            string error = string.Empty;
            IList list = Form.Grid.SaveData();
            IHashObjectList list2 = new HashObjectList();
            foreach (IHashObject param in list)
            {
                if (!CustomString.Empty(param.GetValue<string>("ptypeid", "")))//商品ID不为空
                {
                    // A line scales by new over old production quantity; going from 2 to 5 turns a
                    // line quantity of 4 into 10. An empty quantity counts as 0.
                    decimal qty = FormatData.FormatQty((prodQtyNew / prodQtyOld) * (CustomString.Empty(param.GetValue<string>("qty", string.Empty)) ? 0 : param.GetValue<decimal>("qty", 0)));
                    // Rows are collected before any is written back. If one exceeds the cap, no
                    // row changes and, once the message is closed, the production quantity returns
                    // to its old value.
                    if (qty > 1000000000)
                    {
                        error = "运算结果超过允许的值，系统将自动还原为修改前的值。";
                        break;
                    }
                    param["qty"] = qty;
                    list2.Add(param);
                }
            }
            if (!CustomString.Empty(error))
            {
                GraspMessageBox.Show(error, delegate
                {
                    Form.ProdQty.Value = prodQtyOld;
                }
              );
                return;
            }
            foreach (IHashObject rowdata in list2)
            {
                // Each changed row is written back at the index SaveData recorded in __rowIndex.
                Form.Grid.ModifyRowData(rowdata.GetValue<int>("__rowIndex"), rowdata, true);
            }
        }
        #endregion

        #region 选择单据
        /// <summary>
        /// 选择单据
        /// </summary>
        internal void DoSelectVch(object sender, EventArgs e)
        {
            // The order button passes "PGSHD" and the plan button "SCJHD"; SelectVch uses the code
            // to pick the source type and which fields to copy.
            SelectVch("PGSHD");
        }
        internal void DoSelectPlan(object sender, EventArgs e)
        {
            SelectVch("SCJHD");
        }

        public void SelectVch(string sztype)
        {
            // No source can be chosen in view mode or in window auto-add state.
            if (billCurrentState == BillCurrentState.窗口自动新增 || billCurrentState == BillCurrentState.ViewMode)
            {
                return;
            }

            IHashObject requestParam = new HashObject();
            requestParam["type"] = sztype;

            Service.LoadFoldBillData(requestParam, list =>
            {
                // An empty result is an error only for plans; the order dialog still opens with an
                // empty list.
                if (sztype != "PGSHD")
                {
                    UIUtils.CheckError(list == null || list.Count == 0, "没有找到符合条件的单据！");
                }
                FoldBillProdTaskAction foldBillProdTaskAction = new FoldBillProdTaskAction();
                foldBillProdTaskAction.PageParams["title"] = ClientBillUtils.GetSelectBillTitle(sztype);
                foldBillProdTaskAction.PageParams["type"] = sztype;
                foldBillProdTaskAction.PageParams["vchtype"] = vchtype;
                foldBillProdTaskAction.PageParams["vchcode"] = vchcode;
                foldBillProdTaskAction.BillIndexDataSource = list;

                foldBillProdTaskAction.ExecuteModal();
                // Summary and comment are filled only when blank, but the handler, source links
                // and production quantity are always replaced.
                foldBillProdTaskAction.Form.Ok += (sender1, e1) =>
                {
                    IHashObject data = foldBillProdTaskAction.ReturnBillData;
                    if (string.IsNullOrEmpty(Form.Summary.Text))
                    {
                        Form.Summary.Text = ClientBillUtils.GetSummary(data.GetValue<string>("summary", string.Empty), (VchType)vchtype);
                    }

                    if (string.IsNullOrEmpty(Form.Comment.Text))
                    {
                        Form.Comment.Text = data.GetValue<string>("comment", string.Empty);
                    }
                    string etypeid = data.GetValue<string>("etypeid");
                    string etypename = string.IsNullOrEmpty(etypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();

                    SetSelectorEdit(Form.Etype, etypeid, etypename);

                    IHashObject detail = data.GetValue<IHashObject>("details");

                    orderCode = data.GetValue<int>("vchcode", 0);
                    orderDlyCode = detail.GetValue<int>("orderdlycode", 0);
                    
                    // The production quantity is what remains to be made: ordered 100 with 30
                    // already used gives 70.
                    Form.ProdQty.Text = FormatData.FormatQty(detail.GetValue<decimal>("qty", (decimal)0) - detail.GetValue<decimal>("bomqty", (decimal)0)).ToString();
                    string ptypeId = detail.GetValue<string>("ptypeid", string.Empty);

                    UIUtils.CheckError(data.GetValue<int>("ptypetype", 0) == 1, "不能选择服务类商品！");

                    if (sztype == "SCJHD")
                    {
                        Form.StartDate.Text = detail.GetValue<string>("planstdate", "");
                        Form.EndDate.Text = detail.GetValue<string>("planendate", "");
                    }
                    if (sztype == "PGSHD")
                    {
                        FOrderVchtype = (int)VchType.OrderBill;
                    }
                    else
                    {
                        FOrderVchtype = (int)VchType.SC_PlanBill;
                    }

                    // changed is computed and then set to true, so when the grid already has lines
                    // DoLoadAfterTcSelected always asks before reloading them.
                    string oldPtypeID = CarpaClient.FormatData.ObjToString(Form.PFullName.Value);
                    bool changed = detail.GetValue<string>("ptypeid", string.Empty) != oldPtypeID;
                    DealPtypeInfo(detail);
                    changed = true;

                    DoLoadAfterTcSelected(ptypeId, changed);
                };
            }
            );
        }

        #endregion

        #region 界面按钮事件
        #region 关闭
        /// <summary>
        /// 关闭
        /// </summary>
        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            // The default close is always cancelled; this handler closes the form itself only once
            // the bill is saved, discarded or needs no question.
            e.Cancel = true;
            Form.Grid.Focus();

            // View mode and an empty grid close without asking; focus moves to the grid before
            // SaveData is read.
            if (billCurrentState == BillCurrentState.ViewMode || (Form.Grid.SaveData().Count == 0))
            {
                Form.Close(true);
                return;
            }

            string msg = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] buttons = new string[] { "保存单据(S)", "废弃退出(C)" };
            GraspMessageBox.Ask(msg, "单据提示", buttons, MsgBoxTypeEnum.单据失焦, 0, true, delegate(int result)
            {
                // Choice 0 starts the save, which closes through DoOk or refreshes for the next
                // bill; choice 1 marks the result as cancelled and closes; anything else returns
                // focus to the Close button.
                if (result == 0)
                {
                    CheckAndSaveData();
                }
                else if (result == 1)
                {
                    this.PageParams["ReturnOk"] = "rtCancel";
                    Form.Close(true);
                }
                // 焦点重新回到“关闭”按钮
                else
                {
                    this.Form.Close.Focus(true);
                }
            }
           );
        }

        internal void DoFormClosed(object sender, EventArgs e)
        {
            // Without a parent page there is nothing to refresh.
            if (this.ParentAction == null)
            {
                return;
            }
            this.ParentAction.PageParams["filter"] = 0;
            this.ParentAction.Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0; //表格上面全部合计为默认
            // Row and page index are read before the refresh, so the parent grid reloads the same
            // page and reselects the same row.
            int rowindex = ParentAction.Form.FindControl<XWGrid>("Grid").SelectedRowIndex;
            int oldPageIndex = ParentAction.Form.FindControl<XWGrid>("Grid").Pager.PageIndex;
            ParentAction.Form.FindControl<XWGrid>("Grid").Pager.RefreshPage
                (
                    ParentAction.Form.FindControl<XWGrid>("Grid").Form.PageParams,
                    oldPageIndex,
                    () =>
                    {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(ParentAction.Form.FindControl<XWGrid>("Grid"), rowindex);
                    }
                );
        }

        #endregion

        #region 保存单据数据

        public void CheckAndSaveData()
        {
            // An existing bill whose header has been deleted on the server stops the save before
            // any other check.
            UIUtils.CheckError(vchcode != 0 && Service.IsBomNdxDeleted(vchcode.ToString()), "派工单不存在，可能已经被删除！");
            // isSaved is set when SaveBillData starts and cleared when the save ends or fails, so
            // repeated save requests are ignored while a save is in flight.
            if (isSaved)
            {
                return;
            }

            BaseBeforeCheck(); //数据验证

            string number = Form.TaskNumber.Text;
            // Duplicate numbers are looked up among bill headers, excluding this bill's own code.
            if (!CustomString.Empty(number) && Service.IsRepeatRec("BOM_ptype_Ndx", "number", number, "c", "and vchcode <> " + vchcode.ToString()))
            {

                string number_warining = "编号重复，是否重新产生新编号？";
                string[] btnText = new string[] { "是(Y)", "否(N)", "取消(C)" };
                GraspMessageBox.Ask(number_warining, btnText, true, delegate(int action)
                {
                    if (action == 0)
                    {
                        string num = string.Empty;
                        string newNumber = string.Empty;
                        int equalTimes = 0;
                        bool haveNewNumber = false;
                        // Up to ten new numbers are tried. The first is remembered and each repeat
                        // of it is counted; once it has come back six times, both counters are
                        // advanced on every later try.
                        for (int i = 0; i < 10; i++)//循环10次，直到生成的号码没有被使用过
                        {
                            newNumber = Service.CreateNewBillNumber((int)VchType.ProdTask, number, AppUtilsClient.MacAddress);

                            if (string.IsNullOrEmpty(num))
                            {
                                num = newNumber;
                            }
                            if (!string.IsNullOrEmpty(newNumber) && num == newNumber)
                            {
                                equalTimes += 1;
                            }
                            if (equalTimes > 5)
                            {
                                Service.IncVchNumberDraft((int)VchType.ProdTask, AppUtilsClient.MacAddress);
                                Service.IncVchNumber((int)VchType.ProdTask, AppUtilsClient.MacAddress);
                            }
                            if (!Service.IsRepeatRec("BOM_ptype_Ndx", "number", newNumber, "c", "and vchcode <> " + vchcode.ToString()))
                            {
                                haveNewNumber = true;
                                break;
                            }
                        }

                        // A free number replaces the text; if all ten tries are taken, focus
                        // returns to the number with an error.
                        if (haveNewNumber)
                        {
                            this.Form.TaskNumber.Text = newNumber;
                        }
                        else
                        {
                            Form.TaskNumber.Focus(true);
                            UIUtils.CheckError(true, "编号重复！");
                        }

                        DoPreSave();
                    }
                    else if (action == 1)
                    {
                        // Choice 1 keeps the duplicate number and goes on to save; choice 2 or -1
                        // returns focus to the number box without saving.
                        DoPreSave();
                    }
                    else if (action == -1 || action == 2)
                    {
                        Form.TaskNumber.Focus(true);
                    }
                }
              );
                return;
            }
            DoPreSave();
        }
        private void DoPreSave()
        {
            // Without a source order the bill is saved at once; otherwise the server checks the
            // source first.
            CheckGrid();
            if (orderCode == 0)
            {
                BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                SaveBillData();
                return;
            }
            IHashObject param = new HashObject();
            param["operatorid"] = UserInfo.UserID;
            param["checktype"] = "Check_BomPtypeNdx";
            param["sourceordervchtype"] = FOrderVchtype;
            param["sourceordercode"] = orderCode;
            param["sourceorderdlycode"] = orderDlyCode;
            param["retmsg"] = orderDlyCode; 
            Service.CheckSourceBill(param, delegate(IHashObject retObj)
            {
                // A return value of 1 carries a message the user must confirm before saving; any
                // other value saves without asking.
                if (retObj.GetValue<int>("returnvalue", 0) == 1)
                {
                    string retmsgcaoz = retObj.GetValue<string>("RetMsg", string.Empty);
                    GraspMessageBox.Confirm(retmsgcaoz, delegate(bool OK)
                    {
                        if (OK)
                        {
                            BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                            SaveBillData();
                        }
                    }
                  );
                }
                else
                {
                    BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                    SaveBillData();
                }
            }
          );
        }

        /// <summary>
        /// 存盘验证
        /// </summary>
        /// <returns></returns>
        private void BaseBeforeCheck()
        {
            // Checks run in order: product and quantity present, quantity above zero, start no
            // later than end, then the server checks.
            if (string.IsNullOrEmpty(Form.PFullName.Text))
            {
                Form.PFullName.Focus(true);
                UIUtils.CheckError(true, Form.PFullName.Label + "不能为空！");
            }
            if (string.IsNullOrEmpty(Form.ProdQty.Text))
            {
                Form.ProdQty.Focus(true);
                UIUtils.CheckError(true, Form.ProdQty.Label + "不能为空！");
            }

            decimal prodqty = FormatData.ObjToDecimal(Form.ProdQty.Value);
            // The first check catches values within 1e-11 of zero; the next rejects any value at
            // or below zero, so -3 passes the first and fails the second.
            if (Convert.ToDouble(CarpaClient.Math.Abs(prodqty)) < 0.00000000001)
            {
                UIUtils.CheckError(true, Form.ProdQty.Label + "不能为零！");
            }
            if (prodqty <= 0)
            {
                Form.ProdQty.Focus(true);
                UIUtils.CheckError(true, Form.ProdQty.Label + "不能录入负数和零！");
            }
            if (Form.StartDate.Date > Form.EndDate.Date)
            {
                Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "开工时间不能大于完工时间！");
            }
            if (vchcode != 0)//修改状态
            {
                // For an existing bill, a false result from CanModifyBomPtypeNdx returns before
                // the product and handler checks below.
                UIUtils.CheckError(!Service.IsExistBomTypeNdx(vchcode), "该单据不存在，可能已经被删除！");

                if (!CanModifyBomPtypeNdx(vchcode))
                {
                    return;
                }
            }
            // The header product is checked for being deleted or being a class on the server; the
            // handler gets the same two checks only when one is set.
            if (Service.Ischeckdel("P", Form.PFullName.Value.ToString()))
            {
                Form.PFullName.Focus(true);
                UIUtils.CheckError(true, "【" + Form.PFullName.Text + "】该商品已经被删除，不能存盘！");
            }
            if (Service.Ischeckclass("P", Form.PFullName.Value.ToString()))
            {
                Form.PFullName.Focus(true);
                UIUtils.CheckError(true, "【" + Form.PFullName.Text + "】该商品已经被分类，不能存盘！");
            }

            if (Form.Etype.Value != null && Service.Ischeckdel("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                UIUtils.CheckError(true, "【" + Form.Etype.Text + "】已经被删除，不能存盘！");
            }
            if (Form.Etype.Value != null && Service.Ischeckclass("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人所用职员已经被分类，不能存盘！");
            }
        }
        /// <summary>
        /// 验证表格数据
        /// </summary>
        /// <returns></returns>
        private bool CheckGrid()
        {
            // Rows without a product ID are skipped; others are checked in grid order, and the
            // first failing row is selected and reported.
            int index = 0;
            IList data = Form.Grid.SaveData();
            foreach (IHashObject param in data)
            {
                index = param.GetValue<int>("__rowIndex", 0);
                string ptypeID = param.GetValue<string>("ptypeid");

                if (string.IsNullOrEmpty(ptypeID))
                {
                    continue;
                }

                if (Service.Ischeckdel("P", ptypeID))
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    UIUtils.CheckError(true, "物料【" +param.GetValue<string>("pfullname",string.Empty) + "】已经被删除，不能存盘！");
                    return false;
                }
                if (Service.Ischeckclass("P", ptypeID))
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    UIUtils.CheckError(true, "物料【" + param.GetValue<string>("pfullname", string.Empty) + "】已经被分类，不能存盘！");
                    return false;
                }

                // Unit code "0" is the base unit and is not checked; any other code must exist for
                // that product.
                string unitcode = param.GetValue<string>("unit", "0");
                if (unitcode != "0" && !Service.IsExistPtypeUnit(ptypeID, unitcode))
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    UIUtils.CheckError(true, "物料单位不存在，不能存盘！");
                    return false;
                }

                decimal qty = string.IsNullOrEmpty(param.GetValue<string>("qty", string.Empty)) ? 0 : param.GetValue<decimal>("qty", 0);
                if (qty <= 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    UIUtils.CheckError(true, "数量不能为零或负数！");
                    return false;
                }
                if (CarpaClient.Common.CalcRunner.CalcBaseQty(param.GetValue<decimal>("qty", 0), param.GetValue<decimal>("urate", 0)) < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    UIUtils.CheckError(true, "第" + (index + 1).ToString() + "行录入错误，数量或换算出来的基本单位数量为0！");
                    return false;
                }
            }
            return true;
        }
        private bool CanModifyBomPtypeNdx(int vcode)
        {
            // A null check result is false; a result naming a finished bill or lines with lend,
            // return or used quantities reports an error; any other result is true.
            IHashObject resultData = Service.GetCheckItemData(vcode);
            if (resultData == null)
            {
                return false;
            }
            if (resultData.GetValue<string>("check_item", string.Empty).ToUpper() == "NDX_BOMPTYPEOVER")
            {
                UIUtils.CheckError(true, "派工单已经完成,不能修改！");
            }
            if (resultData.GetValue<string>("check_item", string.Empty).ToUpper() == "DETAIL_PTYPE")
            {
                UIUtils.CheckError(true, "派工单有领料、退料或实用数量,不能修改！");
            }
            return true;
        }

        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        private void SaveBillData()
        {
            // isSaved is raised before the first request, so a second save request during the
            // round trip returns early.
            isSaved = true;
            IHashObject param = new HashObject();
            param["operid"] = UserInfo.UserID;
            // Auto-add saves record the current user as input operator; any other mode sends the
            // operator loaded with the bill.
            param["inputno"] = billOpenState == BillOpenState.自动新增 ? UserInfo.UserID : inputno;
            param["vchcode"] = vchcode;

            param["vchtype"] = vchtype;

            param["number"] = Form.TaskNumber.Text;
            param["date"] = Form.InputDate.Text;
            param["etypeid"] = FormatData.ObjToString(Form.Etype.Value);
            param["ptypeid"] = Form.PFullName.Value.ToString();
            // The header always saves unit 0, with the production quantity in that unit.
            param["unit"] = 0;
            param["prodqty"] = Form.ProdQty.Value;
            param["startdate"] = Form.StartDate.Text;
            param["enddate"] = Form.EndDate.Text;

            param["ordervchtype"] = FOrderVchtype;
            param["ordercode"] = orderCode;
            param["orderdlycode"] = orderDlyCode;

            param["details"] = Form.Grid.SaveData(); //保存表格数据
            // A blank summary is built from the save parameters by GetComment.
            param["summary"] = string.IsNullOrEmpty(Form.Summary.Text) ? ClientBillUtils.GetComment(param) : Form.Summary.Text;
            param["comment"] = Form.Comment.Text;
            param["retvchcode"] = 0;
            param["retout"] = 0;
            param["retmsg"] = "";

            Service.SaveToBomNdx(param, delegate(IHashObject returnParam)
            {
                // A non-zero return value clears isSaved and reports the server message.
                if (returnParam.GetValue<int>("returnValue") != 0)
                {
                    isSaved = false;
                    UIUtils.CheckError(true, returnParam.GetValue<string>("retmsg"));
                }
                vchcode = returnParam.GetValue<int>("retvchcode");
                Form.VchCode.Value = vchcode;

                // New bills advance both number counters only when automatic numbering is on.
                if (isNewBill)
                {
                    if (SysCon.BillAutoNumber)
                    {
                        Service.IncVchNumberDraft((int)VchType.ProdTask, AppUtilsClient.MacAddress);
                        Service.IncVchNumber((int)VchType.ProdTask, AppUtilsClient.MacAddress);
                    }
                }
                // Without a bill code the details cannot be linked, so the save stops here and
                // isSaved is cleared.
                if (vchcode == 0)
                {
                    isSaved = false;
                    return;
                }

                IHashObject detailParam = new HashObject();
                detailParam["operid"] = UserInfo.UserID;
                detailParam["vchcode"] = vchcode;
                detailParam["vchtype"] = vchtype;

                // Lines are read from the grid again and saved under the returned bill code, with
                // the same error handling as the header.
                Service.SaveToBomDetail(Form.Grid.SaveData(), detailParam, returnObj =>
                    {
                        if (returnObj.GetValue<int>("returnValue") != 0)
                        {
                            isSaved = false;
                            UIUtils.CheckError(true, returnObj.GetValue<string>("retmsg"));
                        }
                        this.PageParams["ReturnOk"] = "rtOk";
                        isSaved = false;
                        // Print-after-save runs only when the print flag is "1" and the setting is
                        // on; the flag is set to 2 before printing.
                        if (Convert.ToString(Form.IsPrintPost.Value) == "1" && CarpaClient.SysCon.PrintBeforeSave)
                        {
                            Form.IsPrintPost.Value = 2;
                            Form.Print.DoClick();
                        }
                        // Auto-add with same-bill-continue refreshes the page for another bill;
                        // otherwise the page goes to view mode and closes through DoOk.
                        if (billOpenState == BillOpenState.自动新增 && SysCon.SameBillContinue)
                        {
                            Form.Refresh();
                            return;
                        }                        
                        billCurrentState = BillCurrentState.ViewMode;
                        Form.DoOk();
                    }
                );
            }
          );
        }
        #endregion

        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        internal void DoKeyInsert(object sender, EventArgs e)
        {
            // Browse mode cannot insert. Focus moves to the Close button first, and the insert is
            // dispatched so it runs after that focus change.
            if (billOpenState == BillOpenState.浏览)
            {
                return;
            }
            Form.Close.Focus();
            Form.Dispatcher.BeginInvoke(() =>
              {
                  int index = Form.Grid.SelectedRowIndex;
                  // A blank row is inserted at the selected index and that index is selected
                  // again, so the selection lands on the new row.
                  Form.Grid.InsertRowData(index, new HashObject());
                  Form.Grid.SelectedRowIndex = index;
                  Form.Grid.Focus();
              }
        );
        }
        #endregion

        #region 帮助
        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Help is opened by the page title text, which Initialize sets.
            HelpOcx helpocx = new HelpOcx();
            helpocx.UseHelpChm(Form.PageTitle.Text);
        }
        #endregion

        #region Form_打印设置
        internal void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("商品全名", "pfullname", true);
            e.AddMasterField("操作员", "operatorname", true);

            // Existing master data is reused when present, so values added by other handlers stay
            // next to the product name and operator.
            IHashObject data = e.Data ?? new HashObject();
            data["pfullname"] = Form.PFullName.Text;
            data["operatorname"] = UserInfo.UserName;
            e.Data = data;
        }
        /// <summary>
        /// Keyboard shortcuts run the same actions as the grid menu: product distribution and
        /// print.
        /// </summary>
        internal void DoKeyProdFB(object sender, EventArgs e)
        {
            DoPtypeDistribution();
        }
        internal void DoKeyPrint(object sender, EventArgs e)
        {
            Form.Print.DoClick();
        }
        #endregion
        #endregion

        /// <summary>
        /// 跳到上一张单据
        /// </summary>
        private void ViewUpBill_Click(object sender, EventArgs e)
        {
            ViewUnionQueryBill(0);
        }

        /// <summary>
        /// 跳到下一张单据
        /// </summary>
        private void ViewDownBill_Click(object sender, EventArgs e)
        {
            ViewUnionQueryBill(1);
        }

        private void ViewUnionQueryBill(int flag)
        {
            // flag selects the previous bill (0) or the next (1); flag1 is 1 when the user holds
            // the permission and 0 otherwise.
            int flag1;
            if (LimitUtils.Limit(428, OperatorLimit.准用, 0))
            {
                flag1 = 1;
            }
            else
            {
                flag1 = 0;
            }
            // The query window gets the user, permission flag, bill type, current bill code and
            // direction, and opens with ShowForm instead of a modal call.
            CarpaClient.Base.UnionQuerySelectAction action = new CarpaClient.Base.UnionQuerySelectAction(UserInfo.UserID, flag1, (VchType)vchtype, vchcode, flag, null);
            action.ShowForm();
        }
        #endregion
    }
    #endregion

}

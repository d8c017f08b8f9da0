/*
 * Runs a goods bill form: it loads the form layout and applies server-context settings such as
 * digit counts, titles, button visibility and permissions, and grid sizes and configuration ids.
 * It then builds a bill object for the bill's VchType by reflection. Most form and grid events are
 * forwarded to that bill object, and the handlers for data-changing events first set its
 * BillModified flag. OnFormClose reads that flag when deciding whether to prompt before closing.
 * The file also builds barcode labels with per-barcode serial numbers, gathers the bill's head ids
 * for a base-info dialog, and adds grid ids to report detail rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.vch.Proxy;
using CarpaClient.Common;
using CarpaClient.Selector;
using CarpaClient.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.vch
{
    /// <summary>
    /// 业务单据操作类
    /// </summary>
    public class GoodsBillAction : PageAction<GoodsBillForm, GoodsBillServiceProxy>
    {
        #region 变量和属性定义
        /// <summary>
        /// Type-specific bill created by GetBill during Initialize. Most handlers call it without a
        /// null check, so they need GetBill to have succeeded. OnDataChange and OnFormClose return
        /// early when it is null.
        /// </summary>
        public IGoodsBill _Bill;
        /// <summary>
        /// Callback invoked with null when the form closes without saving. OnFormClose calls it
        /// after the user picks the "no" button, or right away when the bill has no unsaved
        /// changes.
        /// </summary>
        public VchUtils_AfterVchCloseHandler _CloseHandler = null;
        #endregion

        #region 初始化调用函数
        #region 构造函数 GoodsBillAction
        public GoodsBillAction() { }
        #endregion

        #region 构造函数 GoodsBillAction
        public GoodsBillAction(GoodsBillForm form)
            : base(form)
        {

        }
        #endregion

        #region 创建Form对象 CreateForm
        protected override GoodsBillForm CreateForm()
        {
            // The form layout is read from the gaml resource rather than built in code.
            return GamlReader.LoadForm<GoodsBillForm>(@"vch/GoodsBill.gaml");
        }
        #endregion

        #region 单据初始化 Initialize
        public override void Initialize()
        {
            base.Initialize();

            //将单据号码的过滤字符改为单引号
            Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";
            // The second code entry gets the same character filter as the first.
            Form.EntryCode2.FilterChars = "'\"~$%^&<>?|`×[]§";

            // The six dig_ entries are copied into static AppUtils fields that other client code
            // shares. Each (int) cast unboxes directly, so every entry must exist and be a boxed
            // int, or Initialize throws here before the bill object is created.
            AppUtils.Pub_Qty = (int)ServerContext["dig_qty"];
            AppUtils.Pub_Price = (int)ServerContext["dig_price"];
            AppUtils.Pub_Total = (int)ServerContext["dig_total"];
            AppUtils.Pub_Discount = (int)ServerContext["dig_discount"];
            AppUtils.Pub_Tax = (int)ServerContext["dig_tax"];
            AppUtils.Pub_UnitRate = (int)ServerContext["dig_unitrate"];

            // Grid heights and row counts are set before the server-context buttons and before the
            // bill object exists, so the bill sees the final layout.
            InitGridAutoHight();
            InitServerContext();
            // GetBill can return null and close the form. Everything after this line still runs,
            // but later handlers that use _Bill then fail.
            _Bill = GetBill();

            // Enter in the Number box is cancelled and moves focus to the next control, so Enter
            // never inserts a line break there.
            Form.Number.EnterPress += delegate(object sender, EnterPressEventArgs e)
            {
                e.Cancel = true;
                e.FocusNext = true;
            };

            // Pasted or typed whitespace is stripped on every change; see Number_TextChanged.
            Form.Number.TextChanged += Number_TextChanged;

            //表头的折叠按钮
            Form.pgBody.Selected += OnTabPageClick;
        }

        void Number_TextChanged(object sender, EventArgs e)
        {
            // The sender must be a ButtonEdit; otherwise the as-cast yields null and reading Text
            // throws. Newlines, carriage returns and spaces are all removed, so "AB 12\r\n"
            // becomes "AB12", and the result is written back to Form.Number.
            string text = (sender as ButtonEdit).Text;
            text = text.Replace("\n", "").Replace("\r", "").Replace(" ", "");
            Form.Number.Text = text;
        }
        #endregion

        #region 根据ServerContent的数据设制按钮权限、表标题等 InitServerContext
        /// <summary>
        /// Each setting is applied only when its key exists in ServerContext, so an absent key
        /// leaves the control as the gaml layout defined it. Flag values go through
        /// Convert.ToBoolean, so values such as "True" or boxed booleans both work.
        /// </summary>
        public void InitServerContext()
        {
            if (ServerContext.VariableExists("BillTitle"))
            {
                // One BillTitle value sets the window title, the title label and the print report
                // name, so printed reports carry the same name as the form.
                Form.Title = ServerContext["BillTitle"].ToString();
                Form.BillTitle.Text = ServerContext["BillTitle"].ToString();
                //如果BillTitle有值，则单据的报表名称与它一致
                Form.PrintObject.ReportName = ServerContext["BillTitle"].ToString();
            }
            if (ServerContext.VariableExists("CanPrintBarCode"))
                Form.btnPrintBarCode.IsVisible = Convert.ToBoolean(ServerContext["CanPrintBarCode"]);
            if (ServerContext.VariableExists("IsShowPageButton"))
            {
                // A single flag shows or hides both the previous-bill and next-bill buttons
                // together.
                Form.btnPreBill.IsVisible = Convert.ToBoolean(ServerContext["IsShowPageButton"]);
                Form.btnNexBill.IsVisible = Convert.ToBoolean(ServerContext["IsShowPageButton"]);
            }
            if (ServerContext.VariableExists("CanSaveDraft"))
                Form.btnSaveDraft.IsEnabled = Convert.ToBoolean(ServerContext["CanSaveDraft"]);
            if (ServerContext.VariableExists("CanAccount"))
                Form.btnSaveStore.IsEnabled = Convert.ToBoolean(ServerContext["CanAccount"]);
            if (ServerContext.VariableExists("CanAccountSubject"))
                Form.btnAccountSubject.IsEnabled = Convert.ToBoolean(ServerContext["CanAccountSubject"]);
            // Printing is allowed only when VchUtils.CanPrint agrees for this bill's draft value,
            // read from the Bill entry as an IHashObject. Any exception here, such as a missing
            // Bill entry or a failed cast, is ignored, and btnPrint keeps its layout state.
            try
            {
                if (ServerContext.VariableExists("CanPrint"))
                    Form.btnPrint.IsEnabled = VchUtils.CanPrint(ServerContext, ((IHashObject)ServerContext["Bill"]).GetValue<int>("draft"), false);
            }
            catch { }
            if (ServerContext.VariableExists("CanExportExcel"))
            {
                // The export permission covers both grids at once.
                Form.Grid.AllowExport = Convert.ToBoolean(ServerContext["CanExportExcel"]);
                Form.Grid2.AllowExport = Convert.ToBoolean(ServerContext["CanExportExcel"]);
            }
        }
        #endregion

        #region 根据window的高度改变表格的显示高度 InitGridAutoHight
        /// <summary>
        /// Runs only when BillMaxRow exists. VchType "24" gets fixed heights and at most 5 default
        /// rows. VchType "16" uses a small layout with at most 5 rows when the host is shorter than
        /// 750, and a taller layout with at most 10 rows otherwise. Any other type only changes
        /// Grid: it shows maxRow rows and is 260 high on short hosts. Example: maxRow 8 and VchType
        /// "16" give 8 rows at height 800, but 5 rows at height 700.
        /// </summary>
        private void InitGridAutoHight()
        {
            if (ServerContext.VariableExists("BillMaxRow"))
            {
                // Convert.ToInt32 accepts a string or a boxed number from the server, unlike the
                // direct casts in Initialize.
                int maxRow = Convert.ToInt32(ServerContext["BillMaxRow"]);
                double winHeight = UIUtils.ApplicationHostSize.Height;
                if (ServerContext["VchType"].ToString() == "24")//拆分单
                {
                    Form.Grid.Height = 168;
                    Form.Grid2.Height = 168;
                    Form.pgBody.Height = 228;
                    Form.GridEx.Height = 193;
                    Form.Grid.DefaultRowCount = maxRow < 5 ? maxRow : 5;
                    Form.Grid2.DefaultRowCount = maxRow < 5 ? maxRow : 5;
                }
                else if (ServerContext["VchType"].ToString() == "16")
                {
                    if (winHeight < 750)
                    {
                        Form.Grid.Height = 165;
                        Form.Grid2.Height = 165;
                        Form.pgBody.Height = 225;
                        Form.GridEx.Height = 190;
                        Form.Grid.DefaultRowCount = maxRow < 5 ? maxRow : 5;
                        Form.Grid2.DefaultRowCount = maxRow < 5 ? maxRow : 5;
                    }
                    else
                    {
                        Form.Grid.Height = 200;
                        Form.Grid2.Height = 200;
                        Form.pgBody.Height = 260;
                        Form.GridEx.Height = 225;
                        Form.Grid.DefaultRowCount = maxRow < 10 ? maxRow : 10;
                        Form.Grid2.DefaultRowCount = maxRow < 10 ? maxRow : 10;
                    }
                }
                else
                {
                    if (winHeight < 750)
                    {
                        Form.Grid.Height = 260;
                        Form.Grid.DefaultRowCount = maxRow;
                    }
                    else
                    {
                        Form.Grid.DefaultRowCount = maxRow;
                    }
                }
            }
        }

        #endregion

        #region 窗体事件 OnFormLoading
        /// <summary>
        /// Grid2's config id is gridid with the digit 2 appended, e.g. 105 becomes 1052. It is set
        /// only while Grid2 is visible. A gridid of 214748365 or more makes int.Parse overflow. A
        /// missing or negative GridID leaves both config ids unchanged.
        /// </summary>
        internal void OnFormLoading(object sender, EventArgs e)
        {
            //一定要在这里改gridid才能在OpenBill时重新加载列和配置
            if (!ServerContext.VariableExists("GridID")) return;
            int gridid = (int)ServerContext["GridID"];
            if (gridid < 0) return;

            Form.Grid.ConfigID = gridid;

            if (Form.Grid2.IsVisible)
            {
                Form.Grid2.ConfigID = int.Parse(gridid.ToString() + "2");
            }
        }
        #endregion

        #region 窗体事件 OnFormLoaded
        internal void OnFormLoaded(object sender, EventArgs e)
        {
            // When the bill may not be opened, the message is shown and the form closed, and
            // nothing below runs.
            if (ServerContext.VariableExists("IsNoOpen") && Convert.ToInt32(ServerContext["IsNoOpen"]) == 1)
            {
                // CheckAlert receives whether a message key exists together with the message text.
                // The form is closed either way, and the return keeps _Bill.OnFormLoaded from
                // running on a closing form.
                UIUtils.CheckAlert(ServerContext.VariableExists("IsNoOpenMessage"), ServerContext["IsNoOpenMessage"].ToString());
                Form.Close();
                return;
            }
            // When isNBTH is true, the barter-type label and the visible opid column caption are
            // relabelled as return type before the bill's own load logic runs.
            if (ServerContext.VariableExists("isNBTH") && Convert.ToBoolean(ServerContext["isNBTH"]))
            {
                Form.BarterType.Label = "退货类型：";
                DropDownColumn dropDown = (DropDownColumn)Form.Grid.Columns["opid"];
                if (dropDown != null && dropDown.IsVisible) dropDown.Caption = "退货类型";
            }
            // The bill object finishes loading only after the relabelling above, so it sees the
            // final captions.
            _Bill.OnFormLoaded();
        }
        #endregion

        #region 根据单据类型返回这的单据对象 GetBill
        /// <summary>
        /// Looks up the VchType string in VchConfig.VchClassType, resolves the type name with
        /// Type.GetType, and creates it with the (Form, Service) constructor. If the type cannot be
        /// resolved, it alerts, closes the form and returns null. Any exception is swallowed and
        /// also returns null, for example an unknown key, a failing constructor, or a type that is
        /// not IGoodsBill.
        /// </summary>
        public IGoodsBill GetBill()
        {
            IGoodsBill bill = null;
            try
            {
                Type tbillType = Type.GetType((string)VchConfig.VchClassType[Form.ServerContext["VchType"].ToString()]);
                if (tbillType == null)
                {
                    UIUtils.CheckAlert(true, "客户端单据类型不在定义范围，不能打开单据！");
                    Form.Close();
                }
                else
                {
                    // The bill class must have a public constructor that takes the form and the
                    // service proxy in this order.
                    bill = (IGoodsBill)Activator.CreateInstance(tbillType, new object[] { Form, Service });
                }
            }
            catch { }
            return bill;
        }
        #endregion

        #endregion

        #region 保存单据时能检查是否保存过 OnFormChange
        internal void OnFormChange(object sender, EventArgs e)
        {
        }
        #endregion

        #region 控件变化事件 OnDataChange
        /// <summary>
        /// This is the single place that sets BillModified. Handlers for edits call it before
        /// forwarding to the bill, and OnFormClose reads the flag.
        /// </summary>
        internal void OnDataChange(object sender, EventArgs e)
        {
            if (_Bill == null) return;
            _Bill.BillModified = true;//单据内容改变了，需要保存
        }
        #endregion

        #region 单据关闭前事件 OnFormClose
        /// <summary>
        /// With unsaved changes, the close is cancelled and the user is asked what to do. Only the
        /// "no" button closes, through Form.Close(true), and then runs _CloseHandler. The save
        /// buttons call SaveBill and leave the form open. Cancel does nothing. SaveBill takes the
        /// same string code that OnBillSave reads from a button Tag.
        /// </summary>
        internal void OnFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_Bill == null) return;
            if (_Bill.BillModified)
            {
                e.Cancel = true;
                // The prompt names the form title so the user knows which bill is unsaved.
                string text = String.Format("当前【{0}】已经发生改变，是否存盘？按[取消]键将不做任何处理返回到录入窗口。", Form.Title);
                // Order bills offer three buttons: index 0 saves with code "0" if btnSaveDraft is
                // enabled, index 1 closes, and index 2 cancels.
                if (_Bill is OrderBillBase) //订单
                {
                    MessageBox.Ask(text, new string[] { "保存订单", "   否   ", "  取消  " },
                        delegate(int colse)
                        {
                            if (colse == 1)
                            {
                                Form.Close(true);
                                if (_CloseHandler != null)
                                {
                                    _CloseHandler(null);
                                }
                            }
                            else if (colse == 0)
                            {
                                if (!Form.btnSaveDraft.IsEnabled) MessageBox.Show("没有保存订单权限！");
                                else _Bill.SaveBill("0");
                            }
                        });
                }
                else if (Form.btnSaveStore.Tag.ToString() == "4" || base.PageParams.GetValue<string>("VchType") == "230") //盘点单或者差异处理单
                {
                    // This branch is taken when the store button's Tag is "4" or VchType is "230".
                    // For "230" the first button posts with code "1"; otherwise it accepts with
                    // code "4". Both depend on btnSaveStore being enabled.
                    bool isDiffBill = base.PageParams.GetValue<string>("VchType") == "230"; //差异处理单
                    MessageBox.Ask(text, new string[] { isDiffBill ? "  过账  " : "  验收  ", "   否   ", "  取消  " },
                        delegate(int colse)
                        {
                            if (colse == 1)
                            {
                                Form.Close(true);
                                if (_CloseHandler != null)
                                {
                                    _CloseHandler(null);
                                }
                            }
                            else if (colse == 0)
                            {
                                if (!Form.btnSaveStore.IsEnabled) MessageBox.Show(isDiffBill ? "没有过账权限！" : "没有验收权限！");
                                else _Bill.SaveBill(isDiffBill ? "1" : "4");

                            }
                        });
                }
                else if (base.PageParams.GetValue<string>("VchType") == "70")//全自动表头
                {
                    // VchType "70" behaves like the order branch: save with code "0" under the
                    // btnSaveDraft permission, index 1 closes.
                    MessageBox.Ask(text, new string[] { "  保存  ", "   否   ", "  取消  " },
                        delegate(int colse)
                        {
                            if (colse == 1)
                            {
                                Form.Close(true);
                                if (_CloseHandler != null)
                                {
                                    _CloseHandler(null);
                                }
                            }
                            else if (colse == 0)
                            {
                                if (!Form.btnSaveDraft.IsEnabled) MessageBox.Show("没有保存权限！");
                                else _Bill.SaveBill("0");

                            }
                        });
                }
                else //其它单据
                {
                    // All other bills get four buttons: 0 saves a draft with "0", 1 posts with
                    // "1", 2 closes without saving, and 3 cancels. Each save first checks that its
                    // button is enabled and shows a permission message if not.
                    MessageBox.Ask(text, new string[] { "存为草稿", "  过账  ", "   否   ", "  取消  " },
                        delegate(int colse)
                        {
                            if (colse == 2)
                            {
                                Form.Close(true);
                                if (_CloseHandler != null)
                                {
                                    _CloseHandler(null);
                                }
                            }
                            else if (colse == 0)
                            {
                                if (!Form.btnSaveDraft.IsEnabled) MessageBox.Show("没有保存草稿权限！");
                                else _Bill.SaveBill("0");

                            }
                            else if (colse == 1)
                            {
                                if (!Form.btnSaveStore.IsEnabled) MessageBox.Show("没有过账权限！");
                                else _Bill.SaveBill("1");
                            }
                        });
                }
            }
            else
            {
                // Nothing changed, so the close proceeds with e.Cancel untouched and the close
                // callback runs at once.
                if (_CloseHandler != null) _CloseHandler(null);
            }
        }


        #endregion

        #region 改变显示模式事件 DoChangeDisplayMode
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // The dropdown value is converted to DressDisplayMode and applied to both grids. The
            // bill is then notified once for each grid. Focus goes back to BillDate only when it
            // is visible and enabled, and a focus failure is ignored.
            Form.Grid.DisplayMode = (DressDisplayMode)Convert.ToInt32(Form.ddeDisplayMode.Value);
            Form.Grid2.DisplayMode = (DressDisplayMode)Convert.ToInt32(Form.ddeDisplayMode.Value);
            _Bill.OnChangeDisplayMode(Form.Grid, null);
            _Bill.OnChangeDisplayMode(Form.Grid2, null);
            try
            {
                if (Form.BillDate.IsVisible && Form.BillDate.IsEnabled) // 切换显示模式之后焦点返回到单据表头
                {
                    Form.BillDate.Focus();
                }
            }
            catch { }
        }
        #endregion

        #region 单据事件
        /// <summary>
        /// 业务类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnBCtypeChange(object sender, EventArgs e)
        {
            // The head-field change handlers in this group mark the bill modified before
            // forwarding, so the bill logic runs on a bill that already counts as changed.
            this.OnDataChange(sender, e);
            _Bill.OnBCtypeChange(sender, e);
        }

        internal void OnGetVchNumber(object sender, EventArgs e)
        {
            this.OnDataChange(sender, e);
            _Bill.OnGetVchNumber(sender, e);
        }

        internal void OnEtypeChange(object sender, EventArgs e)
        {
            this.OnDataChange(sender, e);
            _Bill.OnEtypeChange(sender, e);
        }
        /// <summary>
        /// 刷新一次数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnStockQtyRefresh(object sender, EventArgs e)
        {
            ((Button)sender).IsEnabled = false;
            // The sender must be a Button; the cast before the try throws otherwise. The button
            // stays disabled during the refresh and is re-enabled in finally even if the bill
            // throws, and the exception is dropped. The refresh reuses the bill's warehouse-change
            // routine.
            try
            {
                if (sender.GetType().ToString() != "Carpa.Windows.Controls.Button")
                {
                    this.OnDataChange(sender, e);
                }
                _Bill.OnKtypeChange(sender, e);
            }
            catch { }
            finally
            {
                ((Button)sender).IsEnabled = true;
            }
        }
        /// <summary>
        /// 刷新一次价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnRefreshPrice(object sender, EventArgs e)
        {
            ((Button)sender).IsEnabled = false;
            try
            {
                // Same disable-and-restore pattern as the quantity refresh. Refreshing prices
                // never marks the bill modified here.
                _Bill.OnRefreshPrice(sender, e);
            }
            catch { }
            finally
            {
                ((Button)sender).IsEnabled = true;
            }

        }
        internal void OnKtypeChange(object sender, EventArgs e)
        {
            // The bill is marked modified only when the sender's runtime type name differs from
            // this exact string. The bill's warehouse logic runs in both cases.
            if (sender.GetType().ToString() != "Carpa.Windows.Controls.Button")
            {
                this.OnDataChange(sender, e);
            }
            _Bill.OnKtypeChange(sender, e);
        }
        internal void OnBtypeChange(object sender, EventArgs e)
        {
            this.OnDataChange(sender, e);
            _Bill.OnBtypeChange(sender, e);
        }

        /// <summary>
        /// 是否唯一码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnCbUnique(object sender, EventArgs e)
        {
            // Any sender that is not a CheckBox is ignored. When checked, the quantity entry is
            // hidden, the quantity dropdown is shown, and the code entry is relabelled. The
            // EntryQtyAfterCode flag decides which of the two quantity entries gets toggled.
            CheckBox cbUnique = sender as CheckBox;
            if (cbUnique != null)
            {
                if (Form.ServerContext.VariableExists("EntryQtyAfterCode") && Convert.ToBoolean(Form.ServerContext["EntryQtyAfterCode"]))
                    Form.EntryCodeQty1.IsVisible = !cbUnique.IsChecked;
                else
                    Form.EntryCodeQty.IsVisible = !cbUnique.IsChecked;
                Form.DDLCodeQty.IsVisible = cbUnique.IsChecked;
                Form.EntryCode.Label = cbUnique.IsChecked ? "唯一码" : "条码";
            }
        }

        /// <summary>
        /// This handler and the next ones through OnTabPageClick forward to the bill without
        /// calling OnDataChange, so they leave BillModified as it is.
        /// </summary>
        internal void OnOpTypeChange(object sender, EventArgs e)
        {
            _Bill.OnOpTypeChange(sender, e);
        }

        internal void OnPHChange(object sender, EventArgs e)
        {
            _Bill.OnPHChange(sender, e);
        }

        internal void OnTabPageClick(object sender, EventArgs e)
        {
            _Bill.OnTabPageClick(sender, e);
        }

        /// <summary>
        /// Holds the last grid that raised the focus event. It stays null until a grid gets focus.
        /// OnShowBaseInfo uses it to choose which grid's selected row to read when Grid2 is
        /// visible.
        /// </summary>
        private DressGrid _FocusGrid = null;
        internal void OnGridFocus(object sender, EventArgs e)
        {
            _FocusGrid = sender as DressGrid;
        }
        internal void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Cell rendering is forwarded unchanged and never marks the bill modified.
            _Bill.OnCellRendering(sender, e);
        }
        internal void OnDataFiledChange(object sender, ColumnChangeEventArgs e)
        {
            // A grid field edit marks the bill modified before the bill recalculates the row.
            this.OnDataChange(sender, e);
            _Bill.OnGridDataFiledChanged(sender, e);
        }
        internal void OnGetDataFieldDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            _Bill.OnGetDataFieldDisplayText(sender, e);
        }
        /// <summary>
        /// 双击数量框执行CS输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnQtyDoubleClick(object sender, EventArgs e)
        {
            // The sender must be a Column. The bill's dialog opens only when the owning grid has a
            // selected row that carries a typeid, so double-clicking an empty row does nothing.
            DataGrid grid = (sender as Column).OwningGrid;
            IHashObject rowdata = grid.SelectedRowData;
            if (rowdata != null && rowdata.ContainsKey("typeid"))
            {
                _Bill.CS_DlgIn(sender, e);
            }
        }
        internal void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The begin-edit event is forwarded as is, so the bill can cancel editing through the
            // event args.
            _Bill.OnGridCellBeginEdit(sender, e);
        }
        /// <summary>
        /// 双击计量单位选择辅助的多计量单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnUnitDoubleClick(object sender, EventArgs e)
        {
            _Bill.OnUnitDoubleClick(sender, e);
        }
        /// <summary>
        /// 删除该行商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnRowDeleteClick(object sender, RowDeleteColumnClickEventArgs e)
        {
            // Row deletion is left entirely to the bill, including any change to BillModified.
            _Bill.OnRowDeleteClick(sender, e);
        }
        /// <summary>
        /// 删除行时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _Bill.OnSelectedRowDeleting(sender, e);
        }
        /// <summary>
        /// 选择行之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnGridSelectionBeforeChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 选择行之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnGridSelectionChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 输入条码回车后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEntryCode(object sender, EventArgs e)
        {
            // Barcode entry is handed to the bill with 0 as the extra argument.
            _Bill.OnGridEntryCode(sender, e, 0);
        }


        /// <summary>
        /// 双击了折扣单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnPriceDiscountDoubleClick(object sender, EventArgs e)
        {
            // Discount, unit and pack handlers below forward to the bill without marking it
            // modified here.
            _Bill.OnPriceDiscountDoubleClick(sender, e);
        }

        internal void OnPackClick(object sender, EventArgs e)
        {
            _Bill.OnPackClick(sender, e);
        }

        internal void OnPackEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            _Bill.OnPackEnterPress(sender, e);
        }

        internal void OnPackQtyChange(object sender, ColumnChangeEventArgs e)
        {
            _Bill.OnPackQtyChange(sender, e);
        }
        internal void OnPackChange(object sender, ColumnChangeEventArgs e)
        {
            _Bill.OnPackChange(sender, e);
        }
        #endregion

        #region 界面事件
        #region 保存单据 OnBillSave
        internal void OnBillSave(object sender, EventArgs e)
        {
            // The clicked button's Tag is the save code, such as "0", "1" or "4", passed as a
            // string to SaveBill. The sender must be this button type with a non-null Tag.
            _Bill.SaveBill((sender as Galbenia.Windows.Controls.Button).Tag.ToString());
        }
        #endregion

        #region 调用单据查询界面 OnLoadBill
        internal void OnLoadBill(object sender, EventArgs e)
        {

        }
        #endregion

        #region 调用单据查询界面 OnLoadBillFromBtn
        internal void OnLoadBillFromBtn(object sender, EventArgs e)
        {
            string vchcode = (sender as Galbenia.Windows.Controls.Button).Tag.ToString();
            // The button Tag must hold an integer; Convert.ToInt32 throws on non-numeric text.
            _Bill.LoadBillFromBtn(System.Convert.ToInt32(vchcode));

        }
        #endregion

        #region 调用单据查询界面 OnLoadOrder
        internal void OnLoadOrder(object sender, EventArgs e)
        {
            _Bill.LoadOrder();
        }
        #endregion

        #region 加载来源单据 OnLoadSourceBill
        internal void OnLoadSourceBill(object sender, EventArgs e)
        {
            _Bill.LoadSourceBill();
        }
        #endregion
        #region 打印和预览时，表头数据 doGetReportMasterData
        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // QuickPrint must be a boxed bool. It sets DirectPrint before the bill fills the
            // report head data, so the same print action either prints directly or previews.
            if ((bool)Form.ServerContext["QuickPrint"]) Form.PrintObject.DirectPrint = true;
            else Form.PrintObject.DirectPrint = false;
            _Bill.doGetReportMasterData(sender, e);
        }
        #endregion

        #region 录入会员单据 OnInputVip
        internal void OnInputVip(object sender, EventArgs e)
        {
            _Bill.InputVip();
        }
        #endregion

        #region 导入 OnImport
        internal void OnImport(object sender, EventArgs e)
        {
            _Bill.ImportGoods();
        }
        #endregion
        #region 强制优惠 OnPreferentialChange
        internal void OnPreferentialChange(object sender, EventArgs e)
        {
            // A forced discount counts as an edit, so the bill is marked modified first.
            OnDataChange(sender, e);
            _Bill.OnPreferentialChange(sender, e);
        }
        #endregion
        #region 会计科目 OnAccountSubject
        /// <summary>
        /// 会计科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnAccountSubject(object sender, EventArgs e)
        {
            _Bill.OnShowAccountSubject();
        }
        #endregion
        #region 对单据中的每种货品打印一定数量的条码 OnPrintBarCode
        /// <summary>
        /// 对单据中的每种货品打印一定数量的条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnPrintBarCode(object sender, EventArgs e)
        {
            // Reads the current bill through Form.SaveData and checks it before asking for a label
            // type. The details list must be non-empty, and every row must have qty below 100000.
            // When InfoGridField2 exists, details2 is checked the same way. The selector callback
            // then builds label columns and values, prints them, and uploads the updated serial
            // numbers.
            IHashObject objBill = Form.SaveData();
            IList objDetails = objBill.GetValue<IList>("details");
            if (UIUtils.CheckAlert(objDetails == null || objDetails.Count == 0,
                Form.ServerContext.VariableExists("InfoGridField2") ? "单据上表格没有明细记录，不能继续操作！" : "单据没有明细记录，不能继续操作！")) return;
            foreach (IHashObject objDetail in objDetails)
            {
                // A qty of exactly 100000 already stops the operation. A row without qty counts as
                // 0 and passes.
                if (objDetail.GetValue<decimal>("qty", 0) < 100000)
                {
                }
                else
                {
                    UIUtils.CheckAlert(true, "明细数量太大，不能继续操作！");
                    return;
                }
            }
            if (Form.ServerContext.VariableExists("InfoGridField2"))
            {
                IList objDetails2 = objBill.GetValue<IList>("details2");
                if (UIUtils.CheckAlert(objDetails2 == null || objDetails2.Count == 0, "单据下表格没有明细记录，不能继续操作！")) return;
                foreach (IHashObject objDetail in objDetails2)
                {
                    if (objDetail.GetValue<decimal>("qty", 0) < 100000)
                    {
                    }
                    else
                    {
                        UIUtils.CheckAlert(true, "明细数量太大，不能继续操作！");
                        return;
                    }
                }
            }
            // The selector opens without a bound control. Everything below runs in its callback,
            // after the user picks a label type.
            CarpaClient.Selector.SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                // Nothing is printed when the selector returns no data or zero rows.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;

                // Only the first returned row is used. Its bartypeid is stored in the bill data
                // before the data is sent to the service.
                IHashObject ho = (selecteddata["returndata"] as IList)[0] as IHashObject;
                objBill["printbartype"] = ho.GetValue<int>("bartypeid");

                // The service returns the label rows for both grids and the current serial number
                // for each barcode. printcodeho is updated in place by GetPrintCode.
                IHashObject userdata = Service.GetBillPrintBarcode(objBill);
                IHashObject printcodeho = Service.GetPrintSequenceNo();
                IList userdatalist = userdata.GetValue<IList>("data");
                IList userdatalist2 = userdata.GetValue<IList>("data2");
                IHashObject ptypebarho = new HashObject();
                // Counts the label rows for each barcode. For example, three rows with barcode X
                // give ptypebarho[X] = 3. GetPrintCode uses the count to check ahead of time that
                // the last serial still fits the allowed length.
                foreach (HashObject a in userdatalist)
                {
                    string gridkey = a["条码"].ToString();
                    if (ptypebarho.ContainsKey(gridkey))
                        ptypebarho[gridkey] = ptypebarho.GetValue<int>(gridkey) + 1;
                    else ptypebarho.Add(gridkey, 1);

                }
                // Collects the newest next-serial for each barcode. It is sent to AddPrintNo after
                // printing.
                HashObject chengeprintcode = new HashObject();
                // aa counts the processed rows across both lists. Only while it is 0 do the keys
                // of the first row become the column list. Later rows add values only, so every
                // row is assumed to share the first row's key order.
                int aa = 0;
                string fieldlist = "";//列名组合
                string displaylist = "";//列名宽度组合
                string fieldvalue = "";//单元格数据组合
                bool isSysCode = Convert.ToBoolean(selecteddata["isprint"]) && ho["displaybarname"].ToString().Equals("系统码");//当显示条码为系统码并且勾选了按照系统码打印时才改变系统码的值
                //遍历所有表格数据
                foreach (IHashObject aa1 in userdatalist) //表
                {
                    foreach (KeyValuePair<string, object> aa2 in aa1) //单行
                    {

                        // A row without typeid ends the whole callback: nothing is printed and no
                        // serials are uploaded.
                        string typeid = aa1.GetValue<string>("typeid");
                        if (string.IsNullOrEmpty(typeid)) return;

                        if (aa == 0)
                        {
                            fieldlist += "," + aa2.Key;
                            displaylist += ",255";
                        }
                        if (isSysCode && aa2.Key.Equals("条码"))//修改条码为ERP自动生成的条码
                        {
                            // GetPrintCode returns the barcode with its serial appended, or
                            // "error" (over 20 digits) or "error2" (over the configured length).
                            // Either error stops the callback before printing.
                            string printcode = GetPrintCode(aa2.Value as string, printcodeho, chengeprintcode, typeid, ptypebarho);
                            if (printcode != "error" && printcode != "error2")
                            {
                                fieldvalue += "\u0001" + printcode;
                                continue;
                            }
                            else if (printcode == "error2")
                            {
                                MessageBox.Show("流水码长度将超过条码方案设置值，请重新设置。");
                                return;
                            }
                            else if (printcode == "error")
                            {
                                MessageBox.Show("流水码长度将超过允许的最大值20。");
                                return;
                            }
                        }
                        // Values are joined with a control character and later split on it, so
                        // commas inside a value stay in place.
                        fieldvalue += "\u0001" + (aa2.Value == null ? "" : aa2.Value.ToString());
                    }
                    // aa is incremented after each row, so it reaches 1 only after the first row's
                    // keys have been collected.
                    aa++;
                }
                //遍历所有表格2数据
                foreach (IHashObject aa1 in userdatalist2) //表
                {
                    // Rows from the second grid extend the same value list. If no first-grid row
                    // existed, the first second-grid row supplies the column names.
                    string typeid = aa1.GetValue<string>("typeid");
                    if (string.IsNullOrEmpty(typeid)) return;

                    foreach (KeyValuePair<string, object> aa2 in aa1) //单行
                    {
                        if (aa == 0)
                        {
                            fieldlist += "," + aa2.Key;
                            displaylist += ",255";
                        }
                        if (isSysCode && aa2.Key.Equals("条码"))//修改条码为ERP自动生成的条码
                        {
                            string printcode = GetPrintCode(aa2.Value as string, printcodeho, chengeprintcode, typeid, ptypebarho);
                            if (printcode != "error" && printcode != "error2")
                            {
                                fieldvalue += "\u0001" + printcode;
                                continue;
                            }
                            else if (printcode == "error2")
                            {
                                MessageBox.Show("流水码长度将超过条码方案设置值，请重新设置。");
                                return;
                            }
                            else if (printcode == "error")
                            {
                                MessageBox.Show("流水码长度将超过允许的最大值20。");
                                return;
                            }
                        }
                        fieldvalue += "\u0001" + (aa2.Value == null ? "" : aa2.Value.ToString());
                    }
                    aa++;
                }
                // aa is still 0 when neither list had rows, so there is nothing to print.
                if (UIUtils.CheckAlert(aa == 0, "未取得单据表格中商品的条码信息！"))//状态返回都为空
                    return;

                // Each list was built with a leading separator; Substring(1) removes it before
                // splitting.
                fieldlist = fieldlist.Substring(1);
                displaylist = displaylist.Substring(1);
                fieldvalue = fieldvalue.Substring(1);
                // Fields and widths split on commas, and values split on the control character.
                // Every width is 255. Values are flattened row by row, so 2 columns and 3 rows
                // give 6 values in that order.
                string[] fieldarr = fieldlist.Split(',');//需打印的字段
                string[] displayarr = displaylist.Split(',');//字段对应的显示长度
                string[] fieldvaluearr = fieldvalue.Split('\u0001');//字段对应的值
                // The label data must be written before Print. After printing, the collected
                // serials are uploaded with an empty completion callback.
                Form.BarcodePrintControl.WriteData(fieldarr, displayarr, fieldvaluearr);   //首先将要打印的数据添加进标签
                Form.BarcodePrintControl.Print();                                          //打印标签
                //上传流水条码表数据更新打印流水
                Service.AddPrintNo(chengeprintcode,
                    b => { });
            }, "O", "101", "");

        }
        /// <summary>
        /// 流水码的计算，并构建printcodeho返回服务器保存 1 ，计算服务器中值，2 ，计算行数据 列名为printcode
        /// </summary>
        /// <param name="value">要匹配的值</param>
        /// <param name="printcode">服务器的值</param>
        /// <param name="chengeprintcode">需要保存的值</param>
        /// <param name="ptypeid">typeid</param>
        /// <param name="ptypebarho">行数据</param>
        /// <returns></returns>
        private string GetPrintCode(string value, IHashObject printcode, HashObject chengeprintcode, string ptypeid, IHashObject ptypebarho)
        {
            // The serial length is looked up once per barcode cell. -1 means no serial, so the
            // barcode is returned unchanged. 0 means no length limit for the error2 check.
            // printcode holds, for each barcode, the serial text the next label will use.
            int Ptypebarnolen = Service.GetPtypeuniqueset(ptypeid);//根据typeid获取对应的流水长度
            string str = "000000000000000000000000000000";
            if (Ptypebarnolen == -1)
                return value;
            if (printcode.ContainsKey(value))
            {
                // The check runs ahead of time, using the stored serial plus the number of label
                // rows for this barcode. For example, with a stored 9998, 3 rows and a length of
                // 4, the sum 10001 has 5 digits and gives "error2".
                if ((Convert.ToDecimal(printcode[value]) + ptypebarho.GetValue<int>(value)).ToString().Length > 20)
                    return "error";
                if (Ptypebarnolen != 0 && (Convert.ToDecimal(printcode[value]) + ptypebarho.GetValue<int>(value)).ToString().Length > Ptypebarnolen)
                    return "error2";
            }
            else
            {
                if ((1 + ptypebarho.GetValue<int>(value)).ToString().Length > 20)
                    return "error";
                if (Ptypebarnolen != 0 && (1 + ptypebarho.GetValue<int>(value)).ToString().Length > Ptypebarnolen)
                    return "error2";
            }
            if (printcode.ContainsKey(value))
            {
                // The stored text is appended to the barcode as it is, and the stored value then
                // moves forward by one. For example, with length 4 and a stored "0005", the result
                // is barcode + "0005" and "0006" is stored.
                string codenonumber = printcode[value].ToString();
                //确定流水长度
                decimal codecount = Convert.ToDecimal(printcode[value]);
                codecount++;
                int currentbarnolength = codecount.ToString().Length;
                // When the incremented number has more digits than the configured length, the
                // length grows so no digit is cut. For example, with length 2 and a stored 99, the
                // next value is 100 and it is stored as "100".
                if (currentbarnolength > Ptypebarnolen)
                    Ptypebarnolen = currentbarnolength;

                // Right takes the last Ptypebarnolen characters of 30 zeros followed by the
                // number, which left-pads the number with zeros.
                var codeno = Right(str + codecount.ToString(), Ptypebarnolen);
                if (chengeprintcode.ContainsKey(value))
                {
                    chengeprintcode[value] = codeno;
                }
                else
                    chengeprintcode.Add(value, codeno);
                // Updating printcode in place makes the next row with the same barcode continue
                // from this serial within one print run.
                printcode[value] = codeno;
                return value + codenonumber;
            }
            else
            {
                // A barcode without a stored serial starts at 1. For example, length 3 returns
                // barcode + "001" and stores "002". Length 0 is treated as 1, which returns "1"
                // and stores "2".
                if (Ptypebarnolen == 0)//未设置长度时设置长度为1
                    Ptypebarnolen = 1;
                //确定流水长度
                var codeno1 = Right(str + "1", Ptypebarnolen);
                decimal codecount1 = Convert.ToDecimal(codeno1);
                codecount1++;
                int currentbarnolength1 = codecount1.ToString().Length;
                if (currentbarnolength1 > Ptypebarnolen)
                    Ptypebarnolen = currentbarnolength1;
                var codeno2 = Right(str + codecount1.ToString(), Ptypebarnolen);

                // Add rather than an indexer is used here because this branch is reached only for
                // barcodes that are not yet in either table.
                printcode.Add(value, codeno2);
                chengeprintcode.Add(value, codeno2);
                return value + codeno1;
            }
        }
        /// <summary>
        /// Returns the last index characters, or the whole string when it is shorter than index.
        /// For example, Right("000123", 4) returns "0123". Left does the same from the start of the
        /// string.
        /// </summary>
        private string Right(string str, int index)
        {
            if (str.Length < index)
                return str;
            return str.Substring(str.Length - index, index);
        }
        private string Left(string str, int index)
        {
            if (str.Length < index)
                return str;
            return str.Substring(0, index);
        }
        #endregion


        #region 单据消息通知 OnBillSendMessage
        internal void OnBillSendMessage(object sender, EventArgs e)
        {

        }

        #endregion

        #region 查看单据基本信息 OnShowBaseInfo
        /// <summary>
        /// Gathers the bill's non-empty head ids from SaveData, each with its control label, into
        /// the parameters for the base-info dialog. ktype ids equal to "99999" are skipped. btypeid
        /// is added only when no bctypeid2 was added.
        /// </summary>
        internal void OnShowBaseInfo(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();

            IHashObject headData = Form.SaveData();

            if (!string.IsNullOrEmpty(headData.GetValue<string>("bctypeid")))
            {
                pageParams["bctypeid"] = headData.GetValue<string>("bctypeid");
                pageParams["bctypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.BCtype.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("bctypeid2")))
            {
                pageParams["bctypeid2"] = headData.GetValue<string>("bctypeid2");
                pageParams["bctypeid2_label"] = VchUtils_BillCheck.GetControlLabel(Form.BCtype2.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("bctypeid3")))
            {
                pageParams["bctypeid3"] = headData.GetValue<string>("bctypeid3");
                pageParams["bctypeid3_label"] = VchUtils_BillCheck.GetControlLabel(Form.BCtype3.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("ktypeid")) && headData.GetValue<string>("ktypeid") != "99999")
            {
                pageParams["ktypeid"] = headData.GetValue<string>("ktypeid");
                pageParams["ktypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.Ktype.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("ktypeid2")) && headData.GetValue<string>("ktypeid2") != "99999")
            {
                pageParams["ktypeid2"] = headData.GetValue<string>("ktypeid2");
                pageParams["ktypeid2_label"] = VchUtils_BillCheck.GetControlLabel(Form.Ktype2.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("etypeid")))
            {
                pageParams["etypeid"] = headData.GetValue<string>("etypeid");
                pageParams["etypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.Etype.Label, true);
            }
            if (!string.IsNullOrEmpty(headData.GetValue<string>("btypeid")) && string.IsNullOrEmpty(pageParams.GetValue<string>("bctypeid2", "")))
            {
                pageParams["btypeid"] = headData.GetValue<string>("btypeid");
                pageParams["btypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.Btype.Label, true);
            }

            // With Grid2 hidden, the product comes from Grid's selected row. Otherwise it comes
            // from the last focused grid, falling back to Grid before any grid has had focus.
            if (!(Form.Grid2.IsVisible))
            {
                IHashObject row1 = Form.Grid.SelectedRowData;
                if (row1 != null && !string.IsNullOrEmpty(row1.GetValue<string>("typeid")))
                    pageParams["ptypeid"] = row1.GetValue<string>("typeid");
            }
            else
            {
                if (_FocusGrid != null)
                {
                    IHashObject row1 = _FocusGrid.SelectedRowData;
                    if (row1 != null && !string.IsNullOrEmpty(row1.GetValue<string>("typeid")))
                        pageParams["ptypeid"] = row1.GetValue<string>("typeid");
                }
                else
                {
                    IHashObject row1 = Form.Grid.SelectedRowData;
                    if (row1 != null && !string.IsNullOrEmpty(row1.GetValue<string>("typeid")))
                        pageParams["ptypeid"] = row1.GetValue<string>("typeid");
                }
            }

            // pageParams is never null here, so only the empty case triggers the alert.
            if (UIUtils.CheckAlert(pageParams == null || pageParams.Count == 0, "没有可显示的单据基本信息。")) return;

            // The dialog runs modally with only the collected parameters.
            new ShowBillBaseInfoAction { PageParams = pageParams }.ExecuteModal();
        }

        #endregion

        #region 单据消息通知 OnSendMessage
        internal void OnSendMessage(object sender, EventArgs e)
        {
            _Bill.OnVchSendMessage();
        }

        #endregion


        #region 单据报表的情况下初始化明细数据 DoInitDetailList
        internal void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Runs only when Grid2 is visible. Report rows are matched to grid rows by position.
            // Rows before the first total row map to Grid rows 0, 1 and so on. After it the
            // counter resets and the rows map to Grid2.
            if (!(Form.Grid2.IsVisible)) return;
            int currentRowIndex = 0;
            bool gridFlag = true;
            // A row marks the end of a group only when its usercode equals this exact text. For
            // example, [r0, r1, total, s0, total] gives r0 from Grid row 0, r1 from Grid row 1,
            // and s0 from Grid2 row 0.
            KeyValuePair<string, object> kvbreak = new KeyValuePair<string, object>("usercode", "合计");//每组数据最后一行的标志
            for (int i = 0; i < e.List.Count; i++)
            {
                IHashObject so = (IHashObject)e.List[i];
                if (so.Contains(kvbreak))
                {
                    currentRowIndex = 0;
                    gridFlag = false;
                    continue;
                }
                IHashObject currentrow;
                if (gridFlag)
                {
                    currentrow = Form.Grid.GetRowData(currentRowIndex);
                }
                else
                {
                    currentrow = Form.Grid2.GetRowData(currentRowIndex);
                }
                // Each report row receives sizegroupid and typeid from the matching grid row, so
                // the grid must have at least as many rows as the report group.
                so.Add("sizegroupid", currentrow["sizegroupid"]);
                so.Add("typeid", currentrow["typeid"]);
                currentRowIndex++;
            }
        }
        #endregion

        #region 最先执行的单据打印
        internal void OnPrintClick(object sender, EventArgs e)
        {
            // With QuickPrint set, printing skips the hidden button.
            if ((bool)Form.ServerContext["QuickPrint"])
            {
                Form.PrintObject.PrintDirectly();
            }
            else
            {
                //为了保证--允许程序点击"立即打印"按钮后--打印
                if (ClientSettings.PrintOnExecuteForReport)
                {
                    // The setting is turned off only for the hidden button's click and then set
                    // back to true, so the click behaves as it would with the setting off.
                    ClientSettings.PrintOnExecuteForReport = false;
                    Form.btnPrintHidden.DoClick();
                    ClientSettings.PrintOnExecuteForReport = true;
                }
                else
                {
                    Form.btnPrintHidden.DoClick();
                }
            }
        }
        #endregion


        #endregion
    }

}

/*
 * Runs a dialog for entering, importing or choosing the serial numbers of one goods line on a
 * bill, steered by PageParams values such as mode, view, vchtype, qty, ptypeid, ktypeid, sltypeid
 * and a prior sndetails list. DoFormLoading adjusts the mode and builds the header, buttons and
 * grid columns through InitPage and InitColumns. Initialize then fills the grid through
 * LoadGridData, either from the passed rows or from service queries, and folds earlier picks back
 * in with MageGirdData. Typed, ranged, imported and ticked serials pass through IsRepeatSnCode for
 * case-insensitive duplicates and CheckChoose to keep every ticked row in one ktypeid and
 * sltypeid. SetQty recounts after each change, and DoOK hands ReturnData, ReturnQty, ReturnAccQty
 * and OtherInfo back to the caller.
 */
using CarpaClient.Vch;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page action tied to GetSnEditForm and GetSnEditServiceProxy; the Form, Service and
    /// PageParams members used throughout come from the PageAction base.
    /// </summary>
    public class GetSnEditAction : PageAction<GetSnEditForm, GetSnEditServiceProxy>
    {
        /// <summary>
        /// 返回数
        /// </summary>
        public decimal ReturnQty = 0;
        /// <summary>
        /// 商品行数量
        /// </summary>
        public decimal ReturnOldQty = 0;

        /// <summary>
        /// Set in DoOK from the accqty label, which SetQty("accept") fills with the number of rows
        /// ticked in the accept column; that column exists only in mode F.
        /// </summary>
        public decimal ReturnAccQty = 0;
        /// <summary>
        /// 返回的数据
        /// </summary>
        public IList ReturnData;
        /// <summary>
        /// 是否序列拼音单据
        /// </summary>
        private bool FISIniRG;

        /// <summary>
        /// 拼音采购入库选择序列号时使用该集合保存单据输入的序列号数据
        /// </summary>
        private IList otherSnData = new HashObjectList();
        /// <summary>
        /// Captured by Grid_CellBeginEdit when an snno cell starts editing; Grid_KeyDown writes it
        /// back when Space is pressed inside that cell.
        /// </summary>
        private string odlSnno = "";
        /// <summary>
        /// Cast from the int PageParams vchtype (0 when absent) by DoFormLoading and again by
        /// InitPage; DoShortDel reads its own local copy instead of this field.
        /// </summary>
        private VchType vchType;
        /// <summary>
        /// Chosen by InitPage: accept in mode F, checked otherwise. CheckedRow, CheckChoose, DoOK
        /// and several SetQty calls use it, so they depend on InitPage having run.
        /// </summary>
        private string checkColName;
        /// <summary>
        /// DoOK writes ktypeid and sltypeid here from the first row ticked in checkColName, or
        /// empty strings when no row is ticked.
        /// </summary>
        public IHashObject OtherInfo = new HashObject();

        /// <summary>
        /// Wraps a form built by the caller; the parameterless constructor below leaves form
        /// creation to the base class.
        /// </summary>
        public GetSnEditAction(GetSnEditForm form)
            : base(form)
        {
        }
        public GetSnEditAction() 
        {        
        }

        protected override GetSnEditForm CreateForm()
        {
            // Loads the dialog layout from the GAML resource at Other/GetSnEdit.gaml.
            GetSnEditForm form = GamlReader.LoadForm<GetSnEditForm>("Other/GetSnEdit.gaml");
            return form;
        }

        #region Form

        internal void DoFormLoading(object sender, EventArgs e)
        {
            vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            //母公司删改单据变更时序列号界面由录入（F）编辑（FF）改录入（F）查看（W）
            if (PageParams.GetValue<string>("mode", "") == "FF" && vchType == VchType.序列号母公司)
            {
                // Only the pair mode FF with VchType.序列号母公司 is rewritten. Later tests in this
                // class compare view only with V, so view W takes the same branches as an empty
                // view.
                PageParams["mode"] = "F";
                PageParams["view"] = "W";
            }
            #region <<拼音序列处理>>


            // Clearing the flag makes InitPage treat this as a first load, which is what lets a
            // negative qty switch ChooseType to index 1.
            FISIniRG = false;

            #endregion

            InitPage();

            InitColumns();
        }

        public override void Initialize()
        {
            // The base initialisation runs first; grid loading follows, and control events are
            // attached only afterwards, so rows bound while LoadGridData runs are not seen by the
            // handlers attached below at that moment.
            base.Initialize();
            LoadGridData();
            BindControlEvents();
        }

        private void BindControlEvents()
        {
            // Both this handler and the one added in InitColumns subscribe to SelectedRowDeleting;
            // the InitColumns handler cancels every time, whatever view is set.
            Form.batchInput.Change += new EventHandler(batchInput_Change);
            Form.inputStart.EnterPress += new EventHandler<EnterPressEventArgs>(inputStart_EnterPress);
            Form.inputEnd.EnterPress += new EventHandler<EnterPressEventArgs>(inputEnd_EnterPress);

            Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(Grid_CellBeginEdit);
            Form.Grid.KeyDown += new KeyEventHandler(Grid_KeyDown);
            Form.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            Form.Grid.Change += new EventHandler(Grid_Change);
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(DoSelectedRowDeleting);
            Form.ChooseType.Change += new EventHandler(ChooseType_Change);
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            Form.Grid.AfterReset += new EventHandler(DoAfterReset);
        }

        /// <summary>
        /// Searches the grid popup menu for the item whose caption is the restore-original-layout
        /// text and hooks item_Click to it, so the checked column's visibility is applied again
        /// after a reset.
        /// </summary>
        void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            var popupMenu = e.PopupMenu;
            for (int i = 0; i < popupMenu.Items.Count; i++)
            {
                var menuItem = popupMenu.Items[i] as MenuItem;
                if (menuItem.Text == "恢复表格原始状态")
                {
                    menuItem.Click += new EventHandler(item_Click);
                }
            }
        }

        /// <summary>
        /// Uses the same visibility rule as DoAfterReset, ChooseType_Change and InitColumns: the
        /// checked column is hidden in modes I, K, P and F and in view V, and shown in every other
        /// case.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            //分配增加方式 序列数量与商品数量不一致分配时
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            bool IsVisable = true;
            if (mode == "I" || mode == "K" || mode == "P" || mode == "F" || PageParams.GetValue<string>("view", "") == "V")
            {
                IsVisable = false;
            }
            Form.Grid.FindColumn("checked").IsVisible = IsVisable;
        }

        /// <summary>
        /// 序列号获取方式下拉框SelectionChanged事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChooseType_Change(object sender, EventArgs e)
        {
            // Acts only after InitPage has set FISIniRG, which happens only for VchType.序列号入库
            // pages.
            if (!FISIniRG)
                return;
            InitPage();

            //分配增加方式 序列数量与商品数量不一致分配时
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            bool IsVisable = true;
            if (mode == "I" || mode == "K" || mode == "P" || mode == "F" || PageParams.GetValue<string>("view", "") == "V")
            {
                IsVisable = false;
            }
            Form.Grid.FindColumn("checked").IsVisible = IsVisable;
            // Refresh(null) empties the grid before the reload, so SetQty shows 0 until new rows
            // are bound.
            Form.Grid.Refresh(null);
            SetQty();

            // Copies of the passed rows are kept so later merges do not change the caller's
            // sndetails objects; a row is taken if checked, or in any case when vchType is
            // VchType.序列号入库.
            IList sndetails = PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();

            if (sndetails != null && sndetails.Count > 0)
            {
                foreach (IHashObject item in sndetails)
                {
                    if (item.GetValue<bool>("checked") || vchType == VchType.序列号入库)
                    {
                        HashObject hObject = new HashObject();
                        item.CopyTo(hObject);
                        gridData.Add(hObject);
                    }
                }
            }

            //采购拼音录入
            if (gridData == null || gridData.Count == 0 || PageParams.GetValue<int>("qty") == 0)
            {
                if (Form.ChooseType.SelectedIndex == 1)
                {
                    LoadBrGridOutputData("", gridData);
                    CheckedRow(true);
                    SetQty();
                }
            }
            else
            {

                // Positive qty with earlier rows: index 0 shows the passed rows again through
                // LoadDataGoods; index 1 asks first, closes the dialog on No, and on Yes drops
                // sndetails and loads a fresh service list with every row ticked.
                if (PageParams.GetValue<int>("qty") > 0)
                {
                    if (Form.ChooseType.SelectedIndex == 0)
                    {
                        LoadDataGoods();
                    }
                    else
                    {

                        MessageBoxConfirmClosedHandler callback = delegate(bool ok)
                        {
                            if (!ok)
                            {
                                Form.Close();
                                return;
                            }
                            PageParams["sndetails"] = null;
                            // gridData is set to null here, so LoadBrGridOutputData skips its
                            // merge and binds only what the service returns.
                            gridData = null;
                            LoadBrGridOutputData("", gridData);
                            CheckedRow(true);
                            SetQty();
                        };
                        GraspMessageBox.Confirm("切换增加方式时，已录入的数据将清空，是否继续？", callback);
                    }
                }
                // Negative qty on index 1: view V just shows the passed rows, while any other view
                // asks the service through LoadBrGridPYIniallot and merges the passed rows in.
                if (PageParams.GetValue<int>("qty") < 0 && Form.ChooseType.SelectedIndex == 1)
                {
                    if (PageParams.GetValue<string>("view", "") == "V")
                    {
                        LoadDataGoods();
                    }
                    else
                    {
                        //补拼音
                        LoadBrGridPYIniallot("");
                    }
                    SetQty();
                }
            }
        }

        /// <summary>
        /// Handles two Space-key cases: inside an editing snno cell it puts back the value saved in
        /// odlSnno, and in mode S outside view V it flips the selected row's checked value. Neither
        /// case calls SetQty.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (Form.Grid.FocusedColumn == null)
            {
                return;
            }
            IHashObject RowData = Form.Grid.SelectedRowData;
            if (Form.Grid.FocusedColumn.DataField == "snno" && Form.Grid.FocusedColumn.IsEditing)
            {
                if (e.Key == Key.Space)
                {
                    if (RowData == null || RowData.Count == 0)
                    {
                        return;
                    }
                    // odlSnno comes from Grid_CellBeginEdit for the same cell, so this restores
                    // the serial as it was before editing began.
                    RowData["snno"] = odlSnno;
                    Form.Grid.ModifySelectedRowData(RowData);
                    Form.Grid.FocusSelectedRowColumn("snno");
                }
            }
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            if (mode == "S" && view != "V" && e.Key == Key.Space)
            {
                if (RowData == null || RowData.Count == 0)
                {
                    return;
                }
                RowData["checked"] = !RowData.GetValue<bool>("checked");
                Form.Grid.ModifySelectedRowData(RowData);
            }
        }

        /// <summary>
        /// Blocks row deletion in view V by cancelling the event.
        /// </summary>
        internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            string view = PageParams.GetValue<string>("view", "");
            if (view == "V")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 表格数据更改事件值选择和验收数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Change(object sender, EventArgs e)
        {
            string view = PageParams.GetValue<string>("view", "");
            if (view == "V")
            {
                return;
            }
            IList gridData = Form.Grid.SaveData();
            if (gridData.Count > 0)
            {
                Form.Grid.IsReadOnly = false;
            }
            else
            {
                Form.Grid.IsReadOnly = true;
            }
        }

        /// <summary>
        /// After each bind the read-only state follows the row count. In modes D and D2 with status
        /// N every row is ticked; AppendSnCodeToGrid sets status R in those modes, so once the user
        /// types a serial later binds stop ticking everything.
        /// </summary>
        private void Grid_AfterDataBind(object sender, EventArgs e)
        {
            IList gridData = Form.Grid.SaveData();
            if (gridData.Count > 0)
            {
                Form.Grid.IsReadOnly = false;
            }
            else
            {
                Form.Grid.IsReadOnly = true;
            }

            var mode = PageParams.GetValue<string>("mode", "");
            var status = PageParams.GetValue<string>("status", "");
            if (mode == "D" || mode == "D2")
            {
                if (status == "N")
                {
                    CheckedRow(true);
                    SetQty();
                }
            }
        }

        /// <summary>
        /// The value flag holds the cancel decision: it starts as true, becomes false in modes I, K
        /// and P, and is forced back to true in view V. Example: mode K with an empty view gives
        /// false, so snno is editable; mode S gives true, so snno is locked.
        /// </summary>
        private void Grid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            bool value = true;
            if (mode == "I" || mode == "K" || mode == "P")
            {
                value = false;
            }
            if (view == "V")
            {
                value = true;
            }

            IHashObject rowdata = e.RowData as IHashObject;
            // Rows with no snno cannot be edited in any column, so a placeholder row can only be
            // filled from the input box.
            if (rowdata == null || rowdata.GetValue<string>("snno", "") == "")
            {
                e.Cancel = true;
                return;
            }

            if (e.Column.DataField == "snno")
            {
                // Saves the current serial before editing so Grid_KeyDown can restore it.
                odlSnno = (e.RowData as IHashObject).GetValue<string>("snno", "");
                e.Cancel = value;
                return;
            }
            if (e.Column.DataField == "sndemo")
            {
                // For outgoing modes the remark is editable only on rows flagged isnew, which are
                // the rows added by hand because the serial was not found; in modes I, K and P the
                // mode flag decides.
                if (CheckIsOutBill())
                {
                    e.Cancel = !rowdata.GetValue<bool>("isnew", false);
                    return;
                }
                else
                {
                    e.Cancel = value;
                    return;
                }            
            }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Fills the header labels and sets button visibility, the title, the ChooseType state and
        /// checkColName from PageParams. It runs from DoFormLoading and again from
        /// ChooseType_Change, so every step has to give the same result when repeated.
        /// </summary>
        private void InitPage()
        {
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
            string ptypefullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
            Form.ptype.Text = AppUtilsClient.CopyLeft(ptypefullname, 25);
            string ktypeid = PageParams.GetValue<string>("ktypeid", string.Empty);
            // An empty or blank ktypeid shows the all-warehouses caption instead of a cache
            // lookup; sltypeid below is checked the same way without trimming.
            string ktypefullname = "全部仓库";

            if (!string.IsNullOrEmpty(ktypeid.Trim()))
            {
                ktypefullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname").ToString();
            }
            Form.ktype.Text = ktypefullname;

            string sltypeid = PageParams.GetValue<string>("sltypeid", string.Empty);
            string sltypefullname = "全部货位";

            if (!string.IsNullOrEmpty(sltypeid))
            {
                sltypefullname = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "slfullname").ToString();
            }
            Form.sltype.Text = sltypefullname;

            vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            // The location label is shown only when stock locations are enabled, the vchtype is
            // not a retail type, and either the vchtype is in StockLocationVchtypes or
            // IsSLtypeVisible is "1".
            if (SysCon.UseStockLocation && !VchTypeHelper.IsRetailVchtypes(vchType) && (VchTypeHelper.StockLocationVchtypes(vchType) || PageParams.GetValue<string>("IsSLtypeVisible", "0") == "1"))
            {
                Form.sltype.IsVisible = true;
            }
            else
            {
                Form.sltype.IsVisible = false;
            }

            Form.qty.Text = PageParams.GetValue<int>("qty", 0).ToString();
            // Both warehouse labels are hidden for the listed request and notice vchtypes, or when
            // sndetail (singular) is zhangwai. The key is then cleared, so on a later call only
            // the vchtype test can hide them again.
            if (PageParams.GetValue<string>("sndetail") == "zhangwai" || VchTypeHelper.CheckExists(vchType, VchType.即时要货申请, VchType.门店要货申请, VchType.门店临时要货, VchType.批发要货申请, VchType.移库通知单, VchType.要货出库通知))
            {
                Form.ktype.IsVisible = false;
                Form.sltype.IsVisible = false;
                PageParams["sndetail"] = string.Empty;
            }
            // For VchType.序列号入库 the dropdown decides the mode: index 1 means S (choose) and index
            // 0 means I (enter). Example: qty -3 on first load forces index 1, so mode becomes S
            // and the checked column becomes visible.
            if (vchType == VchType.序列号入库)
            {
                //第一次进来使用商品数分配方式，更改成手动输入方式
                if (PageParams.GetValue<int>("qty") < 0 && FISIniRG == false)
                {
                    Form.ChooseType.SelectedIndex = 1;
                }
                if (Form.ChooseType.SelectedIndex == 1)
                {
                    PageParams["mode"] = "S";
                }
                else
                {
                    PageParams["mode"] = "I";
                }
                FISIniRG = true;
            }

            // 初始化标题
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            if (mode == "D1" || mode == "D2" || mode == "K" || mode == "P" || mode == "I" || mode == "S")
            {
                if (view == "V")
                {
                    Form.Title = Form.PageTitle.Text = "序列号查询";
                }
                else
                {
                    if (mode == "D2" || mode == "S")
                    {
                        Form.Title = Form.PageTitle.Text = "序列号选择";
                    }
                    else
                    {
                        Form.Title = Form.PageTitle.Text = "序列号录入";
                    }
                }
            }
            else
            {
                if (mode == "D" || mode == "S" || mode == "D2" || mode == "C")
                {
                    Form.Title = Form.PageTitle.Text = "序列号选择";
                    // Mode C hides the warehouse and location labels, the batch checkbox and the
                    // import button, because rows there come only from LoadBrGridCheckInfoData.
                    if (mode == "C")
                    {
                        Form.ktype.IsVisible = false;
                        Form.sltype.IsVisible = false;
                        Form.batchInput.IsVisible = false;
                        Form.BtnInputSn.IsVisible = false;
                    }
                }
                else
                {
                    Form.Title = Form.PageTitle.Text = "序列号录入";
                }
            }
            IList sndetails = PageParams.GetValue<IList>("sndetails");

            // Choosing modes (S, D, D2, C, F) swap the delete buttons for choose-all and
            // clear-all; mode F also hides the import button. View V then hides every editing
            // control and makes the grid read-only.
            if (mode == "S" || mode == "D" || mode == "D2" || mode == "C" || mode == "F")
            {
                //删除，选择，清空按钮状态 list.xml tab不支持task对应布局 布局上不显示 此处处理
                Form.BtnDelCur.IsVisible = false;
                Form.BtnDelAll.IsVisible = false;
                Form.BtnChooseAll.IsVisible = true;
                Form.BtnClearAll.IsVisible = true;
                if (mode == "F")
                {
                    Form.BtnInputSn.IsVisible = false;
                }
            }
            else
            {
                Form.BtnDelCur.IsVisible = true;
                Form.BtnDelAll.IsVisible = true;
                Form.BtnChooseAll.IsVisible = false;
                Form.BtnClearAll.IsVisible = false;
            }
            if (view == "V")
            {
                Form.InputSnPanel.IsVisible = false;
                Form.BtnDelAll.IsVisible = false;
                Form.BtnDelCur.IsVisible = false;
                Form.BtnChooseAll.IsVisible = false;
                Form.BtnClearAll.IsVisible = false;
                Form.BtnInputSn.IsVisible = false;
                Form.BtnOK.IsVisible = false;
                Form.Grid.IsReadOnly = true;
                //控件禁用因为采购拼音单据用
                Form.ChooseType.IsEnabled = false;
            }

            // Keeps the dropdown in step with the mode: S shows index 1 and any other mode shows
            // index 0.
            if (vchType == VchType.序列号入库)
            {
                Form.ChooseType.IsVisible = true;
                Form.ChooseType.SelectedIndex = mode == "S" ? 1 : 0;
            }
            if (mode == "F")
            {
                Form.accqty.IsVisible = true;
            }
            checkColName = mode == "F" ? "accept" : "checked";
            Form.inputStart.IsTabOnEnter = false;
        }        

        /// <summary>
        /// Fills the grid once when the page initialises. It returns before doing anything unless
        /// SysData.TraDevVersion equals the one TraDevVersion value tested here, leaving the grid
        /// empty. Passed rows are copied first; with entermode InitSL, rows from other locations go
        /// to otherSnData instead of gridData.
        /// </summary>
        private void LoadGridData()
        {
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            string entermode = PageParams.GetValue<string>("entermode", "");
            if (SysData.TraDevVersion != (int)TraDevVersion.绩脉)
            {
                return;
            }
            ReturnOldQty = FormatData.FormatQty(PageParams.GetValue<decimal>("qty", 0));
            IList sndetails = PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();
            if (sndetails != null && sndetails.Count > 0)
            {
                foreach (IHashObject item in sndetails)
                {
                    HashObject hObject = new HashObject();
                    item.CopyTo(hObject);
                    if (entermode == "InitSL" )
                    {
                        if (item.GetValue<string>("sltypeid", string.Empty) == PageParams.GetValue<string>("sltypeid", string.Empty))
                        {
                            gridData.Add(hObject);
                        }
                        else
                        {
                           otherSnData.Add( hObject);
                        }
                    }
                    else
                    {
                        gridData.Add(hObject);
                    }

                }
            }

            if ((mode == "S" && view == "V") || (mode == "I" || mode == "F"))
            {
                LoadDataGoods();
            }
            else if (mode == "P")
            {
                LoadBrGridPhysicalData();//【序列号实施 盘点】
            }
            else if (vchType == VchType.序列号入库)//采购拼音
            {
                LoadBrGridPYIniallot("");
            }
            else if (mode == "K")
            {
                // Mode K shows the passed rows directly after clearing their colour markers, and
                // asks the service only when none were passed.
                if (gridData != null && gridData.Count > 0)
                {
                    RemoveRowfontcolor(gridData);//移除标示颜色
                    Form.Grid.Refresh(gridData);
                    SetQty();
                }
                else
                {
                    LoadBrGridGoodsData();
                }
            }
            else if (mode == "S")
            {
                LoadBrGridOutputData("", gridData);//【添加序列号】 序列号选择
            }
            else
            {
                // D and D1 send the goods, warehouse, location, batch and check-order values to
                // the service; in the callback the passed rows are merged in by MageGirdData, so
                // earlier picks stay ticked and unmatched ones are appended in blue.
                if (mode == "D" || mode == "D1")
                {
                    IHashObject postArgs = new HashObject();
                    postArgs["price"] = FormatData.FormatPrice(PageParams.GetValue<decimal>("price", 0));
                    postArgs["jobnumber"] = PageParams.GetValue<string>("jobnumber", string.Empty);
                    postArgs["outfactorydate"] = PageParams.GetValue<string>("outfactorydate", string.Empty);
                    postArgs["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);
                    postArgs["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                    postArgs["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                    postArgs["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                    postArgs["etypeid"] = PageParams.GetValue<string>("etypeid", string.Empty);
                    postArgs["type"] = PageParams.GetValue<string>("type", string.Empty);
                    postArgs["updatetag"] = PageParams.GetValue<string>("updatetag", string.Empty);
                    postArgs["enddate"] = PageParams.GetValue<string>("enddate", string.Empty);
                    postArgs["amode"] = PageParams.GetValue<int>("amode", 0);
                    postArgs["operatorid"] = UserInfo.UserID;
                    postArgs["checkorderid"] = PageParams.GetValue<int>("checkorderid", 0);
                    //添加【购进序列号】
                    Service.LoadBrGridCheckEdCountData(postArgs, delegate(IList data)
                    {
                        if (gridData != null && gridData.Count > 0)
                        {
                            MageGirdData(gridData, data);
                        }
                        Form.Grid.Refresh(data);
                        SetQty();
                    });
                }
                else if (mode == "D2")
                {
                    // An empty updatetag sends D2 to LoadBrGridGoodsData, which calls
                    // LoadBrGridPYGoodsData when nothing was passed in and otherwise shows the
                    // passed rows.
                    if (PageParams.GetValue<string>("updatetag", string.Empty) == "")
                    {
                        //【购进选择序列号】 
                        LoadBrGridGoodsData("");
                        return;
                    }
                    IHashObject poSetsM = new HashObject();
                    poSetsM["price"] = PageParams.GetValue<decimal>("price", 0);
                    poSetsM["jobnumber"] = PageParams.GetValue<string>("jobnumber", string.Empty);
                    poSetsM["outfactorydate"] = PageParams.GetValue<string>("outfactorydate", string.Empty);
                    poSetsM["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);
                    poSetsM["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                    poSetsM["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                    poSetsM["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                    poSetsM["etypeid"] = PageParams.GetValue<string>("etypeid", string.Empty);
                    poSetsM["type"] = PageParams.GetValue<string>("type", string.Empty);
                    poSetsM["updatetag"] = PageParams.GetValue<string>("updatetag", string.Empty);
                    poSetsM["enddate"] = PageParams.GetValue<string>("enddate", string.Empty);
                    poSetsM["amode"] = PageParams.GetValue<int>("amode", 0);
                    poSetsM["operatorid"] = UserInfo.UserID;
                    poSetsM["checkorderid"] = PageParams.GetValue<int>("checkorderid", 0);
                    //修改【购进选择序列号】
                    Service.LoadBrGridDataCheckCount(poSetsM, delegate(IList data)
                    {
                        if (gridData != null && gridData.Count > 0)
                        {
                            MageGirdData(gridData, data);
                        }
                        Form.Grid.Refresh(data);
                        SetQty();
                    });
                }
                else if (mode == "C")
                {
                    // Mode C queries by voucher code, vchtype and dlyorder instead of by goods and
                    // batch, then merges and counts the same way as D.
                    IHashObject poSetsM = new HashObject();
                    poSetsM["cmode"] = mode;
                    poSetsM["state"] = PageParams.GetValue<string>("state", string.Empty);
                    poSetsM["vchcode"] = PageParams.GetValue<int>("vchcode", 0);
                    poSetsM["vchtype"] = vchType;
                    poSetsM["dlyorder"] = PageParams.GetValue<int>("dlyorder", 0);
                    poSetsM["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                    poSetsM["operatorid"] = UserInfo.UserID;
                    Service.LoadBrGridCheckInfoData(poSetsM, delegate(IList data)
                    {
                        if (gridData != null && gridData.Count > 0)
                        {
                            MageGirdData(gridData, data);
                        }
                        Form.Grid.Refresh(data);
                        SetQty();
                    });
                }
            }
        }

        /// <summary>
        /// 前台组织数据要货，配货，批发要货
        /// </summary>
        /// <param name="ATyepId"></param>
        /// <param name="gridData"></param>
        private void LoadBrGridOutputData(string ATyepId, IList gridData)
        {
            //添加序列号：添加拼音要货，拼音配货，批发要货，门店要货
            string mode = PageParams.GetValue<string>("mode", "");
            if (vchType == VchType.即时要货申请 || vchType == VchType.门店要货申请)
            {
                PageParams["type"] = 2;//虚拟仓  2临时表  3停用时间
            }
            IHashObject hRQStartData = new HashObject();
            hRQStartData["mode"] = mode;
            hRQStartData["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            hRQStartData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            hRQStartData["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
            hRQStartData["costprice"] = PageParams.GetValue<decimal>("costprice", 0);
            hRQStartData["blockno"] = PageParams.GetValue<string>("blockno", string.Empty);
            hRQStartData["prodate"] = PageParams.GetValue<string>("prodate", string.Empty);
            hRQStartData["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);
            hRQStartData["type"] = PageParams.GetValue<int>("type", 0);
            hRQStartData["operatorid"] = UserInfo.UserID;
            hRQStartData["snno"] = "";
            hRQStartData["vchtype"] = (int)vchType;

            IList sndetails = Service.LoadBrGridOutputData(hRQStartData);
            // Only a non-empty previous list is merged; ChooseType_Change passes null or an empty
            // list to get the service rows unchanged.
            if (gridData != null && gridData.Count > 0)
            {
                MageGirdData(gridData, sndetails);
            }
            string sltypeid = PageParams.GetValue<string>("sltypeid",string.Empty);
            Form.Grid.Refresh(sndetails);
            SetQty();
            if (sndetails.Count > 0)
            {
                Form.Grid.IsReadOnly = false;
            }
            else
            {
                Form.Grid.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Shows passed rows without any service call: only checked rows, or every row for
        /// VchType.序列号入库 in mode S, and with entermode InitSL only rows of the page sltypeid. Both
        /// counters are refreshed; the accept count changes only when the accept column exists
        /// (mode F).
        /// </summary>
        private void LoadDataGoods()
        {
            IList sndetails = (IList)PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();
            string mode = PageParams.GetValue<string>("mode","");
            string entermode = PageParams.GetValue<string>("entermode", "");
            if (sndetails != null && sndetails.Count > 0)
            {
                foreach (IHashObject item in sndetails)
                {
                    if (entermode == "InitSL")
                    {
                        if (item.GetValue<string>("sltypeid", string.Empty) == PageParams.GetValue<string>("sltypeid", string.Empty))
                        {
                            // && binds tighter than ||, so the test reads: checked, or
                            // (VchType.序列号入库 and mode S).
                            if (item.GetValue<bool>("checked")|| vchType == VchType.序列号入库 && mode == "S")
                            {
                                HashObject hObject = new HashObject();
                                item.CopyTo(hObject);
                                gridData.Add(hObject);
                            }
                        }
                    }
                    else
                    {
                        if (item.GetValue<bool>("checked") || vchType == VchType.序列号入库 && mode == "S")
                        {
                            HashObject hObject = new HashObject();
                            item.CopyTo(hObject);
                            gridData.Add(hObject);
                        }
                    }                    
                }
            }
            Form.Grid.Refresh(gridData);  //【核实商品】体现已经核实的序列号
            this.SetQty();
            this.SetQty("accept");
        }

        /// <summary>
        /// 拼音盘点
        /// </summary>
        private void LoadBrGridPhysicalData()
        {
            IList sndetails = PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();
            string entermode = PageParams.GetValue<string>("entermode", "");
            if (sndetails != null && sndetails.Count > 0)
            {
                foreach (IHashObject item in sndetails)
                {
                    if (entermode == "InitSL")
                    {
                        if (item.GetValue<string>("sltypeid", string.Empty) == PageParams.GetValue<string>("sltypeid", string.Empty) && item.GetValue<bool>("checked"))
                        {
                            HashObject hObject = new HashObject();
                            item.CopyTo(hObject);
                            gridData.Add(hObject);
                        }
                    }
                    else
                    {
                        if (item.GetValue<bool>("checked"))
                        {
                            HashObject hObject = new HashObject();
                            item.CopyTo(hObject);
                            gridData.Add(hObject);
                        }
                    }
                }
            }
            //添加拼音产生序列号
            IHashObject hRQStartData = new HashObject();
            int goodsOrderId = PageParams.GetValue<int>("goodsorderid");
            if (vchType == VchType.序列号入库 && goodsOrderId == 0)
            {
                goodsOrderId = -1;
            }
            hRQStartData["goodsorderid"] = goodsOrderId;
            hRQStartData["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            hRQStartData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            hRQStartData["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
            hRQStartData["type"] = PageParams.GetValue<string>("type", string.Empty);
            hRQStartData["operatorid"] = UserInfo.UserID;
            hRQStartData["snno"] = "";
            hRQStartData["flag"] = "";
            hRQStartData["view"] = vchType == VchType.序列号入库 ? "V" : PageParams.GetValue<string>("view", string.Empty);
            Service.LoadBrGridPhysicalData(hRQStartData, delegate(IList data)
            {
                IList phySnData = new HashObjectList();
                string sltypeid = PageParams.GetValue<string>("sltypeid", string.Empty);
                foreach (IHashObject item in data)
                {
                    HashObject hObject = new HashObject();
                    item.CopyTo(hObject);
                    if (entermode == "InitSL")
                    {
                        if (item.GetValue<string>("sltypeid", string.Empty) == sltypeid || string.IsNullOrEmpty(sltypeid) || sltypeid == "00000")
                        {
                            phySnData.Add(hObject);
                        }
                    }
                    else
                    {
                        phySnData.Add(hObject);
                    }                    
                }
                if (gridData != null && gridData.Count > 0)
                {
                    MageGirdData(gridData, phySnData);
                }
                Form.Grid.Refresh(phySnData); //【序列号选择品盘】  待选择序列号账外盘点
                SetQty();
            });
        }

        /// <summary>
        /// 添加拼音产生序列号
        /// </summary>
        /// <param name="ATypeid"></param>
        private void LoadBrGridGoodsData(string ATypeid = "")
        {
            IList sndetails = PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();
            string mode = PageParams.GetValue<string>("mode", "");
            if (sndetails == null || sndetails.Count == 0)
            {
                IHashObject hRQStartData = new HashObject();
                hRQStartData["goodsorderid"] = PageParams.GetValue<int>("goodsorderid");
                hRQStartData["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                hRQStartData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                hRQStartData["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                hRQStartData["type"] = PageParams.GetValue<string>("type", string.Empty);
                hRQStartData["operatorid"] = UserInfo.UserID;
                hRQStartData["snno"] = "";
                hRQStartData["flag"] = "";
                hRQStartData["view"] = PageParams.GetValue<string>("view", string.Empty);
                if (mode == "D2")
                {
                    Service.LoadBrGridPYGoodsData(hRQStartData, delegate(IList data)
                    {
                        Form.Grid.Refresh(data);
                        SetQty();
                    });
                }
                else
                {
                    Service.LoadBrGridGoodsData(hRQStartData, delegate(IList data)
                    {
                        string entermode = PageParams.GetValue<string>("entermode", string.Empty);
                        if (entermode == "InitSL")
                        {
                            string sltypeid = PageParams.GetValue<string>("sltypeid", string.Empty);
                            if (!string.IsNullOrEmpty(sltypeid))
                            {
                                // With InitSL and a location set, otherSnData starts as a clone of
                                // the whole result and Remove is then called with each row that
                                // goes to the grid, which replaces anything LoadGridData put into
                                // otherSnData.
                                HashObjectList pickData = new HashObjectList();
                                otherSnData = ClientBillUtils.Clone(data);
                                foreach (IHashObject item in data)
                                {
                                    if (item.GetValue<string>("sltypeid", string.Empty) == sltypeid)
                                    {
                                        pickData.Add(item);
                                        otherSnData.Remove(item);
                                    }
                                }
                                Form.Grid.Refresh(pickData);
                            }
                            else
                                Form.Grid.Refresh(data);
                        }
                        else
                            Form.Grid.Refresh(data);
                        SetQty();
                    });
                }
            }
            else
            {
                LoadDataGoods();
            }
            
        }

        /// <summary>
        /// 采购拼音序列号获取方式：自动分配
        /// </summary>
        private void LoadBrGridPYIniallot(string ATypeid = "")
        {
            IList sndetails = PageParams.GetValue<IList>("sndetails");
            IList gridData = new List<IHashObject>();
            if (sndetails != null && sndetails.Count > 0)
            {
                foreach (IHashObject item in sndetails)
                {
                    if (item.GetValue<bool>("checked") || vchType == VchType.序列号入库)
                    {
                        if (item.GetValue<string>("sltypeid", string.Empty) == PageParams.GetValue<string>("sltypeid", string.Empty))
                        {
                            HashObject hObject = new HashObject();
                            item.CopyTo(hObject);
                            gridData.Add(hObject);
                        }
                    }
                }
            }
            if (Form.ChooseType.SelectedIndex != 0 && PageParams.GetValue<string>("view", string.Empty) != "V")
            {
                IHashObject poSetsM = new HashObject();
                int goodsOrderId = PageParams.GetValue<int>("goodsorderid");
                // As in LoadBrGridPhysicalData, goodsorderid 0 is sent as -1 for VchType.序列号入库.
                if (vchType == VchType.序列号入库 && goodsOrderId == 0)
                {
                    goodsOrderId = -1;
                }
                poSetsM["goodsorderId"] = goodsOrderId;
                poSetsM["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                poSetsM["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                poSetsM["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                poSetsM["costprice"] = PageParams.GetValue<decimal>("costprice", 0);
                poSetsM["blockno"] = PageParams.GetValue<string>("blockno", string.Empty);
                poSetsM["prodate"] = PageParams.GetValue<string>("prodate", string.Empty);
                poSetsM["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);
                poSetsM["type"] = PageParams.GetValue<int>("type", 0);
                poSetsM["operatorid"] = UserInfo.UserID;
                poSetsM["snno"] = "";
                Service.LoadBrGridPYIniallot(poSetsM, delegate(IList data)
                {
                    if (gridData != null && gridData.Count > 0)
                    {
                        MageGirdData(gridData, data);
                    }
                    Form.Grid.Refresh(data);
                    SetQty();
                });
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 移除行颜色标志
        /// </summary>
        /// <param name="gridData"></param>
        private void RemoveRowfontcolor(IList gridData)
        {
            foreach (IHashObject item in gridData)
            {
                item.Remove("rowfontcolor");
            }
        }

        /// <summary>
        /// 合并两个存有序列号的list
        /// </summary>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        public void MageGirdData(IList oldData, IList newData)
        {
            HashObjectList noList = new HashObjectList();
            string mode = PageParams.GetValue<string>("mode", "");
            foreach (IHashObject item in oldData)
            {
                if (item.GetValue<bool>("checked", false) || mode == "D" || mode == "D2" || mode == "C")
                {
                    bool flag = true;
                    foreach (IHashObject newitem in newData)
                    {
                        if (item.GetValue<string>("snno").ToLower().Equals(newitem.GetValue<string>("snno").ToLower()))
                        {
                            // The marker is cleared before CopyTo, so a matched row loses any blue
                            // or red colour it carried from before.
                            item["rowfontcolor"] = "";
                            if (mode == "D" || mode == "D2" || mode == "C")
                            {
                                item["checked"] = true;
                            }
                            item.CopyTo(newitem);
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        item["checked"] = true;
                        noList.Add(item);
                    }
                }
            }
            foreach (IHashObject item in noList)
            {
                item["rowfontcolor"] = "B";
                newData.Add(item);
            }
        }

        public void MageGridData(IList odlData, IList NewData)
        {
        }

        /// <summary>
        /// Ignores the call when nothing is selected; after deleting, the qty label is set straight
        /// to the number of rows left, ticked or not, instead of going through SetQty.
        /// </summary>
        internal void DoDeleteCur(object sender, EventArgs e)
        {
            if (Form.Grid.SelectedRowIndex < 0 || Form.Grid.SelectedRowData == null)
            {
                return;
            }
            CheckChoose(Form.Grid.SelectedRowData, false, false);
            Form.Grid.DeleteSelectedRow();
            Form.qty.Text = (Form.Grid.SaveData()).Count.ToString();
            Form.Grid.Focus();
        }

        /// <summary>
        /// Keyboard delete does nothing in view V or for vchtypes in snCodeInputVchtypes,
        /// VchType.配货通知单 and VchType.要货单; otherwise it works like the delete-current button.
        /// </summary>
        internal void DoShortDel(object sender, EventArgs e)
        {
            string view = PageParams.GetValue<string>("view", "");
            VchType vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            if (view == "V")
            {
                return;
            }
            if (VchTypeHelper.snCodeInputVchtypes(vchType) || VchTypeHelper.CheckExists(vchType, VchType.配货通知单, VchType.要货单))
            {
                return;
            }
            DoDeleteCur(sender, e);
        }

        #region 区分是出库单据
        /// <summary>
        /// Only modes I, K and P count as incoming; every other mode, including an empty one, is
        /// treated as outgoing. The outgoing branch accepts serials not in the list only as blue
        /// isnew rows, limits remark editing to such rows, and adds the warehouse and location
        /// columns.
        /// </summary>
        private bool CheckIsOutBill()
        {
            string cmode = PageParams.GetValue<string>("mode", "");
            //录入[sn11]
            if (cmode == "I" || cmode == "K" || cmode == "P")
            {
                return false;
            }
              return true;            
        }
        #endregion

        /// <summary>
        /// An empty grid returns without asking; otherwise the grid is cleared only after the user
        /// confirms.
        /// </summary>
        internal void DoDeleteAll(object sender, EventArgs e)
        {
            IList data = Form.Grid.SaveData();
            if (data.Count <= 0)
            {
                return;
            }
            MessageBoxConfirmClosedHandler callback = delegate(bool ok)
            {
                if (ok)
                {
                    Form.Grid.Refresh(null);
                    SetQty();
                }
            };
            GraspMessageBox.Confirm("是否删除全部序列号？", callback);
        }

        internal void DoAfterReset(object sender, EventArgs e)
        {
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");
            bool IsVisable = true;
            if (mode == "I" || mode == "K" || mode == "P" || mode == "F" || PageParams.GetValue<string>("view", "") == "V")
            {
                IsVisable = false;
            }
            Form.Grid.FindColumn("checked").IsVisible = IsVisable;
        }

        /// <summary>
        /// Ticks every row through CheckedRow and recounts the column in use, checked or accept.
        /// </summary>
        internal void DoChooseAll(object sender, EventArgs e)
        {
            CheckedRow(true);
            SetQty(checkColName);
        }

        /// <summary>
        /// Unticking passes CheckChoose without any checks, so every row is cleared.
        /// </summary>
        internal void DoClearAll(object sender, EventArgs e)
        {
            CheckedRow(false);
            SetQty(checkColName);
        }

        /// <summary>
        /// Writes the tick back to each row by its __rowIndex. When ticking, the first row whose
        /// warehouse or location differs from an already ticked row makes CheckChoose alert and
        /// return false; the loop then stops, leaving earlier rows ticked and later ones unchanged.
        /// </summary>
        private void CheckedRow(bool selected)
        {
            IList gridData = Form.Grid.SaveData();
            if (gridData.Count == 0)
            {
                return;
            }
            foreach (IHashObject data in gridData)
            {

                if (!CheckChoose(data, selected, false))
                {
                    break;
                }

                data[checkColName] = selected;
                Form.Grid.ModifyRowData(data.GetValue<int>("__rowIndex", 0), data);
            }
        }

        /// <summary>
        /// Opens the import dialog and, when the user confirms it, reads the file text, builds rows
        /// for the serials and passes them to InsertDataToGrid. Nothing is added to the grid in
        /// this handler itself.
        /// </summary>
        internal void DoInputSn(object sender, EventArgs e)
        {
            ImportSnCodeAction action = new ImportSnCodeAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                bool isNew = false;
                IHashObject curData = new HashObject();
                // CRLF pairs become the chosen separator and NUL characters are dropped before
                // splitting, so line breaks and the separator both end a serial; blank pieces are
                // skipped below after trimming.
                string[] strs = action.FileText.Replace("\r\n", action.SplitStr.ToString()).Replace("\0", "").Split(action.SplitStr);
                IList data = new List<IHashObject>();

                // data is still empty here, so the limit applies to the raw number of pieces,
                // blanks included: more than 1000 stops the import.
                UIUtils.CheckError(data.Count + strs.Length > 1000, "序列号个数超过最大限制1000个，导入失败！");

                for (int i = 0; i < strs.Length; i++)
                {
                    string snNo = strs[i].Trim();
                    if (snNo == "")
                    {
                        continue;
                    }
                    else
                    {
                        #region 销售出库单据
                        // Outgoing modes: an unknown serial becomes a blue isnew row with the page
                        // warehouse and location and sets isNew; a serial already in the grid is
                        // copied in and its grid row's checked value is worked out again. Incoming
                        // modes add only unknown serials and drop repeats without a message.
                        if (CheckIsOutBill())
                        {
                            HashObject hData = new HashObject();
                            if (!IsRepeatSnCode(snNo, ref curData))//修改点
                            {
                                hData.Add("snno", snNo);
                                hData.Add("isnew", true);
                                hData.Add("rowfontcolor", "B");//textColor
                                hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                                hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                                hData.Add("checked", CheckChoose(hData,true,false,false));
                                data.Add(hData);
                                isNew = true;
                            }
                            else
                            {
                                curData.CopyTo(hData);
                                curData["checked"] = CheckChoose(hData,true,false,false);
                                data.Add(hData);
                            }
                        }
                        #endregion
                        else
                        {
                            if (!IsRepeatSnCode(snNo, ref curData))
                            {
                                HashObject hData = new HashObject();
                                hData.Add("snno", snNo);
                                hData.Add("sndemo", "");
                                hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                                hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                                hData.Add("checked", CheckChoose(hData,true,false,false));
                                data.Add(hData);
                            }
                        }
                    }
                }
                // If any serial was unknown, mode F refuses the whole import with a message. Other
                // modes ask: Yes inserts all built rows, and No only reports completion, so known
                // serials from the file are not ticked either.
                if (isNew)
                {

                    string cmode = PageParams.GetValue<string>("mode", "");
                    if (cmode == "F")
                    {
                        //验收的时候 软件会自动把不存在的序列号 过滤掉 【不存在的序列号】
                        MessageBoxShowClosedHandler showCallback = delegate()
                        {
                            Form.inputStart.Value = "";
                            Form.inputStart.Focus();
                        };
                        GraspMessageBox.Show("有不存在的序列号！", showCallback);
                        return;
                    }

                    MessageBoxConfirmClosedHandler callback = delegate(bool ok1)
                    {
                        if (ok1)
                        {
                            InsertDataToGrid(data);
                        }
                        else
                        {
                            GraspMessageBox.Show("序列号导入完毕！");
                        }
                    };
                    GraspMessageBox.Confirm("有不存在的序列号,是否添加?", callback);
                }
                else
                {
                    InsertDataToGrid(data);
                }
            };
        }

        /// <summary>
        /// Appends rows from index onward through InsertDataToGridByBill. A serial longer than 50
        /// units by Text_Length pauses the loop with a question: OK cuts it to subLength
        /// characters, inserts it and restarts the loop at the same index, while Cancel ends the
        /// import with no completion message. The completion message and recount come when the last
        /// index is reached.
        /// </summary>
        public void InsertDataToGrid(IList data, int index = 0)
        {
            if (data.Count == 0)
            {
                GraspMessageBox.Show("序列号导入完毕！");
                SetQty();
                return;
            }
            for (int i = index; i < data.Count; i++)
            {
                // NUL characters are removed again, because rows passed in directly by callers may
                // still carry them.
                var snNo = (data[i] as IHashObject).GetValue<string>("snno", "").Replace("\0", "");
                if (!string.IsNullOrEmpty(snNo))
                {
                    int subLength = 0;
                    MessageBoxConfirmClosedHandler callback = delegate(bool ok)
                    {
                        if (ok)
                        {
                            (data[i] as IHashObject)["snno"] = (snNo = snNo.Substring(0, subLength));
                            InsertDataToGridByBill(data[i] as IHashObject);
                            InsertDataToGrid(data, i);
                        }
                    };
                    int length = Text_Length(snNo, ref subLength);
                    if (length > 50)
                    {
                        GraspMessageBox.Confirm(string.Format("序列号【{0}】超过长度或分隔符选择不正确！\r\n 您要继续导入吗？\r\n[确定] - 阶段当前序列号继续导入、\r\n[取消] - 退出序列号导入", snNo.Substring(0, subLength) + "..."), callback);
                        return;
                    }
                    InsertDataToGridByBill(data[i] as IHashObject);
                }
                if (i == data.Count - 1)
                {
                    GraspMessageBox.Show("序列号导入完毕！");
                    SetQty();
                }
            }
        }

        /// <summary>
        /// Counts 2 units for each character whose UTF-8 form takes more than one byte and 1 unit
        /// otherwise, and stores in textIndex the first index where the running total reaches
        /// maxLength. Example: 26 CJK characters total 52; the total reaches 50 at index 24, so
        /// textIndex is 24 and truncation keeps 24 characters, 48 units.
        /// </summary>
        public int Text_Length(string Text, ref int textIndex, int maxLength = 50)
        {
            int lenghtCount = 0;
            bool one = true;
            for (int i = 0; i < Text.Length; i++)
            {
                byte[] bytea = System.Text.UTF8Encoding.UTF8.GetBytes(Text.Substring(i, 1));
                if (bytea.Length > 1)
                {
                    lenghtCount += 2;
                }
                else
                {
                    lenghtCount += 1;
                }

                if (lenghtCount >= maxLength)
                {
                    if (one)
                    {
                        one = false;
                        textIndex = i;
                    }
                }
            }

            return lenghtCount;
        }

        /// <summary>
        /// Checks for repeats against the grid again at insert time. Outgoing modes append a new
        /// serial or work out the existing row's tick again and write it back; incoming modes
        /// append only serials not yet present.
        /// </summary>
        public void InsertDataToGridByBill(IHashObject data)
        {
            IHashObject curData = new HashObject();
            #region 销售出库单据
            if (CheckIsOutBill())
            {
                if (!IsRepeatSnCode(data.GetValue<string>("snno", string.Empty), ref curData))//修改点
                {
                    Form.Grid.AppendRowData(data);
                }
                else
                {
                    curData["checked"] = CheckChoose(curData,true,false,false);
                    Form.Grid.ModifyRowData(curData.GetValue<int>("__rowIndex", 0), curData);
                }
            }
            #endregion
            else
            {
                if (!IsRepeatSnCode(data.GetValue<string>("snno", string.Empty), ref curData))
                {
                    Form.Grid.AppendRowData(data);
                }
            }
        }

        /// <summary>
        /// Closes the dialog with results. Outside modes D, D2, K and P a qty label above 1000
        /// blocks it. Modes K and P stop here when CheckSnCodeRepeart finds repeats. ReturnData
        /// then becomes the grid rows plus otherSnData, filtered to checked rows in D, D2 and C.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            string mode = PageParams.GetValue<string>("mode", "");
            //选择界面点击确定前序列号的个数
            UIUtils.CheckError(mode != "D" && mode != "D2" && mode != "K" && mode != "P" &&
                  FormatData.ObjToDecimal(Form.qty.Text) > 1000, "单个商品序列号不能超过1000！");
            
            if (mode == "K" || mode == "P")
            {
                if (CheckSnCodeRepeart())
                {
                    return;
                }
            }
            ReturnData = Form.Grid.SaveData();

            if (otherSnData != null && otherSnData.Count > 0)
            {
                foreach (var item in otherSnData)
                {
                    ReturnData.Add(item);
                }
            }

            if (mode == "D" || mode == "D2" || mode == "C")
            {
                IList list = new List<IHashObject>();
                foreach (IHashObject data in ReturnData)
                {
                    if (data.GetValue<bool>("checked", false))
                    {
                        list.Add(data);
                    }
                }
                ReturnData = list;
            }

            // When no row is ticked, an empty HashObject takes its place, so OtherInfo receives
            // empty strings from the GetValue defaults.
            var snoData = ClientBillUtils.TransformList(ReturnData).FirstOrDefault(s => s.GetValue<bool>(checkColName, false));
            if (snoData == null)
            {
                snoData = new HashObject();
            }
            {
                if (snoData != null)
                {
                    OtherInfo["ktypeid"] = snoData.GetValue<string>("ktypeid", string.Empty);
                    OtherInfo["sltypeid"] = snoData.GetValue<string>("sltypeid", string.Empty);
                }
                else
                {
                    OtherInfo["ktypeid"] = string.Empty;
                    OtherInfo["sltypeid"] = string.Empty;
                }

                // The recount makes the qty label current before it is parsed; Convert.ToInt32
                // expects both labels to hold whole numbers.
                SetQty();
                ReturnQty = Convert.ToInt32(Form.qty.Text);
                ReturnAccQty = Convert.ToInt32(Form.accqty.Text);
                //弹出的里面使用的pageparams
                if (Form.ChooseType.IsVisible)
                {
                    // The chosen dropdown index is passed on in PageParams under iniType whenever
                    // the dropdown is shown.
                    PageParams.Add("iniType", Form.ChooseType.SelectedIndex);
                }

                Form.DoOk();
            }
        }

        /// <summary>
        /// Rebuilds the grid columns for the current mode and view. ConfigID is 645 for K, 643 or
        /// 644 for D, D1 and C, 646 for I, and 647 or 648 for S and F, with the V view taking the
        /// first of each pair; other modes such as P and D2 keep 0. Every later test on the checked
        /// column depends on the visibility rule set here.
        /// </summary>
        private void InitColumns()
        {
            string mode = PageParams.GetValue<string>("mode", "");
            string view = PageParams.GetValue<string>("view", "");

            int id = 0;
            if (mode == "K")//实盘录入
            {
                id = 645;
            }
            if (mode == "D" || mode == "D1" || mode == "C")
            {
                if (view == "V")
                {
                    id = 643;
                }
                else
                {
                    id = 644;
                }
            }
            if (mode == "I")//入库录入 
            {
                id = 646;
            }
            if (mode == "S" || mode == "F")
            {
                if (view == "V")
                {
                    id = 647;
                }
                else
                {
                    id = 648;
                }
            }

            /* id 取值说明
     * 645    实盘话录入 
     * 646    采购、配送入库序列号录入 
     * 648    选择除了[盘点录入]、[删改单据选择]、[购进选择]以外的选择序列号
     * 644    删改单据、购进选择中选择序列号
     * 647    查看序列号 */
            Form.Grid.Columns.Clear();
            Form.Grid.ConfigID = id;

            bool v;
            // The serial column is listed first and its Change handler does duplicate checks and
            // blank-row deletion.
            Column snnoColumn = HHColumn.TextColumn("序列号", "snno", true, v = false, HorizontalAlignment.Left, 0);
            snnoColumn.Change += new EventHandler<ColumnChangeEventArgs>(column_Change);
            Form.Grid.Columns.Add(snnoColumn);

            Column demoColumn = HHColumn.TextColumn("序列号备注", "sndemo", true, v = false, HorizontalAlignment.Left, 255);
            demoColumn.Change += new EventHandler<ColumnChangeEventArgs>(demoColumn_Change);
            Form.Grid.Columns.Add(demoColumn);

            bool IsVisable = true;
            if (mode == "I" || mode == "K" || mode == "P" || mode == "F" || PageParams.GetValue<string>("view", "") == "V")
            {
                IsVisable = false;
            }
            Form.Grid.IsReadOnly = (view == "V");
            // The checked column is always added, hidden where not used, so FindColumn("checked")
            // finds it in every mode and SetQty counts rows instead of ticks while it is hidden.
            var checkColumn = new MultiSelectColumn { DataField = "checked", Caption = "选择", IsReadOnly = (view == "V"), IsVisible = IsVisable };
            checkColumn.Change += new EventHandler<ColumnChangeEventArgs>(checkcolumn_Change);
            Form.Grid.Columns.Add(checkColumn);
            if (mode == "F")
            {
                var accColumn = new MultiSelectColumn { DataField = "accept", Caption = "验收", IsReadOnly = (view == "V"), IsVisible = true };
                accColumn.Change += new EventHandler<ColumnChangeEventArgs>(acccolumn_Change);
                Form.Grid.Columns.Add(accColumn);
            }
            //出库检查所属仓库信息
            if (CheckIsOutBill() && mode != "F" && !VchTypeHelper.IsRetailVchtypes(vchType) && vchType != VchType.门店要货申请 && vchType != VchType.即时要货申请)
            {
                Form.Grid.Columns.Add(HHColumn.KtypeColumn("kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                if (SysCon.UseStockLocation)//检测是否启用货位
                {
                    Form.Grid.Columns.Add(HHColumn.SLtypeColumn("slfullname", "", "sltypeid", true, true, false, false, false));
                }
            }
            // A hidden sltypeid column is added in every mode so the value stays on each row for
            // CheckChoose and for the returned data.
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("sltypeid", false, true));
            Form.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(Grid_RowEnterPress);
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(DoGridSelectedRowDeleting);
        }

        /// <summary>
        /// Cancels every row deletion that reaches it through SelectedRowDeleting.
        /// </summary>
        private void DoGridSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Enter flips the selected row's tick and recounts when the checked column is visible,
        /// then moves focus: from sndemo to checked, from checked to the next row's sndemo, and
        /// from any other column to this row's sndemo. On the last row, e.Cancel keeps the grid
        /// from moving on by itself.
        /// </summary>
        private void Grid_RowEnterPress(object sender, CancelEventArgs e)
        {
            Column checkedColumn = Form.Grid.FindColumn("checked");
            bool checkedColumnIsVisible = checkedColumn != null && checkedColumn.IsVisible;
            if (checkedColumnIsVisible)
            {
                var RowData = Form.Grid.SelectedRowData;
                if (RowData == null || RowData.Count == 0)
                {
                    return;
                }
                RowData["checked"] = !(RowData.GetValue<bool>("checked", false));
                Form.Grid.ModifySelectedRowData(RowData);
                SetQty();
            }
            IList gridData = Form.Grid.SaveData();
            if (Form.Grid.FocusedColumn == null)
            {
                return;
            }
            switch (Form.Grid.FocusedColumn.DataField)
            {
                case "sndemo":
                    if (checkedColumnIsVisible)
                    {
                        Form.Grid.FocusSelectedRowColumn("checked");
                        return;
                    }
                    if (Form.Grid.SelectedRowIndex == gridData.Count - 1)
                    {
                        e.Cancel = true;
                        Form.Grid.FocusSelectedRowColumn("sndemo");
                    }
                    else
                    {
                        Form.Grid.FocusNextRowColumn("sndemo");
                    }
                    return;
                case "checked":
                    if (Form.Grid.SelectedRowIndex == gridData.Count - 1)
                    {
                        e.Cancel = true;
                        Form.Grid.FocusSelectedRowColumn("sndemo");
                    }
                    else
                    {
                        Form.Grid.FocusNextRowColumn("sndemo");
                    }
                    return;
            }

            Form.Grid.FocusSelectedRowColumn("sndemo");
        }

        /// <summary>
        /// A remark entered on a row with no serial removes that row, so no empty-serial rows build
        /// up.
        /// </summary>
        private void demoColumn_Change(object sender, ColumnChangeEventArgs e)
        {
            if (e.RowData == null || string.IsNullOrEmpty((e.RowData as IHashObject).GetValue<string>("snno", string.Empty)))
            {
                Form.Grid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Skips one snno change: it is raised while the duplicate message is pending, so the
        /// change caused by restoring the old value is ignored instead of being checked again; the
        /// message callback clears it afterwards.
        /// </summary>
        bool isOnColChange = false;
        private void column_Change(object sender, ColumnChangeEventArgs e)
        {
            if (isOnColChange)
            {
                isOnColChange = false;
                return;
            }
            // A blank serial deletes the row; the recount is queued on the dispatcher so it runs
            // after the deletion has been processed.
            if (e.Value.ToString().Trim() == "")
            {
                Form.Grid.DeleteSelectedRow();
                Form.Dispatcher.BeginInvoke(() => SetQty());
                return;
            }
            IHashObject curData = new HashObject();
            // The row being edited is excluded from the search. Example: the serial of row index 0
            // typed on row index 3 gives a message naming rows 1 and 4, and closing it restores
            // the old value and moves focus to sndemo.
            if (IsRepeatSnCode(e.Value.ToString(), ref curData, e.RowIndex))
            {
                isOnColChange = true;
                MessageBoxShowClosedHandler callback = delegate()
                {
                    e.Value = e.OldValue;
                    (e.RowData as IHashObject)["snno"] = e.OldValue;
                    Form.Grid.ModifyRowData(e.RowIndex, e.RowData);
                    Form.Grid.FocusSelectedRowColumn("sndemo");
                    isOnColChange = false;
                };
                string str = string.Format("第{0}行序列号与第{1}行序列号重复！", curData.GetValue<int>("__rowIndex", 0) + 1, e.RowIndex + 1);
                GraspMessageBox.Show(str, callback);
            }
            SetQty();
        }

        private void checkcolumn_Change(object sender, ColumnChangeEventArgs e)
        {
            IList data = Form.Grid.SaveData();
            // Passing isAfter true makes CheckChoose untick the row again and write it back when
            // its warehouse or location differs from the other ticked rows; unticking always
            // passes.
            if (((IHashObject)e.RowData).GetValue<bool>("checked", false))
            {
                CheckChoose(e.RowData as IHashObject, true, true);
            }
            else
            {
                CheckChoose(e.RowData as IHashObject, false, true);
            }
            int num = 0; foreach (IHashObject item in data)
            {
                if (item.GetValue<bool>("checked", false))
                {
                    num = num + 1;
                }
            }
            SetQty();
        }

        private void acccolumn_Change(object sender, ColumnChangeEventArgs e)
        {
            SetQty("accept");
        }

        /// <summary>
        /// Turns range input on or off: the end box is shown and the start box is relabelled for
        /// range input, and the end box is cleared either way.
        /// </summary>
        internal void batchInput_Change(object sender, EventArgs e)
        {
            if (Form.batchInput.IsChecked)
            {
                Form.inputEnd.IsVisible = true;
                Form.inputStart.Label = "起";
            }
            else
            {
                Form.inputEnd.IsVisible = false;
                Form.inputStart.Label = "录入";
            }
            Form.inputEnd.Text = "";
            Form.inputStart.Focus(true);
        }

        internal void inputStart_EnterPress(object sender, EnterPressEventArgs e)
        {
            // Single input: an empty box keeps focus (queued so it runs after the key is handled)
            // and anything else is added. Range input: Enter moves on to the end box.
            if (!Form.batchInput.IsChecked)
            {
                //不是批量输入
                if (Form.inputStart.Text == "")
                {
                    Form.Dispatcher.BeginInvoke(() => { Form.inputStart.Focus(); });
                    return;
                }
                AppendSnCodeToGrid();
            }
            else
                Form.inputEnd.Focus();
        }

        /// <summary>
        /// Adds the typed serial, or the start-to-end range, to the grid. In D and D2 it first sets
        /// status R so Grid_AfterDataBind stops ticking every row on later binds. Outgoing modes
        /// tick known serials and offer to add unknown ones; incoming modes add new serials and
        /// reject repeats.
        /// </summary>
        private void AppendSnCodeToGrid()
        {
            string cmode = PageParams.GetValue<string>("mode", "");

            if (cmode == "D" || cmode == "D2")
            {
                PageParams["status"] = "R";
            }
            IList data = Form.Grid.SaveData();
            IHashObject curData = new HashObject();
            string starStr = Form.inputStart.Value.ToString();
            string endStr = Form.inputEnd.Value.ToString();
            bool isNew = false;
            if (Form.batchInput.IsChecked)
            {
                // Range rules: both ends have the same length, are not equal, end in digits and
                // share the same prefix. Example: AB0098 to AB0102 gives prefix AB and numbers 98
                // to 102, and the five serials are padded back to four digits, AB0098 to AB0102.
                UIUtils.CheckError(starStr.Length != endStr.Length, "起止序列号长度不同，不能批量处理");

                UIUtils.CheckError(starStr == endStr, "输入的起止序列号不符合批量处理规则！");

                var reg = new System.Text.RegularExpressions.Regex(@"\d*$");
                UIUtils.CheckError(string.IsNullOrEmpty(reg.Match(starStr).Value) || string.IsNullOrEmpty(reg.Match(endStr).Value), "输入的起止序列号不符合批量处理规则！");

                long startNum = 0, endNum = 0;
                string repStar = "", repEnd = "";
                // Trailing digits too long for Int64 make the conversion throw, which is reported
                // as a range-rule error. The prefix is cut at the last place the digit text
                // occurs, so A1B1 gives the prefix A1B.
                try
                {
                    startNum = Convert.ToInt64(reg.Match(starStr).Value);
                    endNum = Convert.ToInt64(reg.Match(endStr).Value);
                    repStar = starStr.Substring(0, starStr.LastIndexOf(reg.Match(starStr).Value));
                    repEnd = endStr.Substring(0, endStr.LastIndexOf(reg.Match(endStr).Value));
                }
                catch (Exception)
                {
                    UIUtils.CheckError(true, "输入的起止序列号不符合批量处理规则！");
                }

                UIUtils.CheckError(repStar != repEnd, "输入的起止序列号不符合批量处理规则！");

                // The ends may be typed in either order; generation always runs from the smaller
                // number up.
                var minNum = startNum > endNum ? endNum : startNum;
                var maxNum = startNum > endNum ? startNum : endNum;

                GraspMessageBox.Ask("确定输入起止无误,并开始批量生成了吗？", new string[] { "是(Y)", "否(N)" }, true, delegate(int ok)
                {
                    // Index 1 is the No button, so only a Yes answer goes on to generate.
                    if (ok == 1)
                        return;
                    // The span test allows at most 1001 serials, for example 1 to 1001. In mode I,
                    // the span plus the rows already in the grid must stay below 1000.
                    UIUtils.CheckError((maxNum - minNum) > 1000, "序列号个数超过最大限制1000个,生成失败！");
                    if (PageParams.GetValue<string>("mode", "") == "I")
                    {
                        UIUtils.CheckError((maxNum - minNum) + data.Count >= 1000, "序列号个数超过最大限制1000个,生成失败！");
                    }
                    int startCount = data.Count;
                    for (long i = minNum; i <= maxNum; i++)
                    {
                        string str = repStar + i.ToString("d" + reg.Match(endStr).Value.Length);
                        //销售出库
                        if (CheckIsOutBill())
                        {
                            // Outgoing modes: a serial not in the grid sets isNew but is added as
                            // a blue isnew row only outside mode F. A serial already present has
                            // its tick set, unless CheckChoose alerts about a different warehouse
                            // or location, which stops generation at that point.
                            if (!IsRepeatSnCode(str, ref curData))//修改点
                            {
                                isNew = true;
                                if (cmode != "F")//非验收
                                {
                                    HashObject hData = new HashObject();
                                    hData.Add("snno", str);
                                    hData.Add("sndemo", "");
                                    hData.Add("isnew", true);
                                    hData.Add("rowfontcolor", "B");
                                    hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                                    hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                                    hData.Add("checked", CheckChoose(hData,true,false,false));
                                    data.Add(hData);
                                }
                            }
                            else
                            {
                                Form.Grid.FindRowData(curData.GetValue<int>("__rowIndex", 0));
                                if (!CheckChoose(curData, true))
                                    break;
                                else
                                {
                                    curData[checkColName] = true;
                                }
                            }
                        }
                        else
                        {
                            // Incoming modes add only serials not yet in the grid; repeats in the
                            // range are skipped without a message.
                            if (!IsRepeatSnCode(str, ref curData))
                            {
                                HashObject hData = new HashObject();
                                hData.Add("snno", str);
                                hData.Add("sndemo", "");
                                hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                                hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                                hData.Add("checked", CheckChoose(hData,true,false,false));
                                data.Add(hData);
                            }
                        }
                    }
                    if (ok == 0)
                    {
                        if (isNew)
                        {
                            // Mode F shows the known serials ticked and reports that unknown ones
                            // were left out, then recounts the accept column and clears both
                            // boxes.
                            if (cmode == "F")
                            {
                                Form.Grid.Refresh(data);
                                //验收的时候 软件会自动把不存在的序列号 过滤掉【已过滤不存在的序列号】
                                MessageBoxShowClosedHandler showCallback =
                                delegate()
                                {
                                    SetQty("accept");
                                    Form.inputStart.Value = "";
                                    Form.inputEnd.Value = "";
                                    Form.inputStart.Focus();
                                };
                                GraspMessageBox.Show("已过滤不存在的序列号！", showCallback as MessageBoxShowClosedHandler);
                            }
                            else
                            {
                                // Other outgoing modes ask whether unknown serials should be
                                // added; Yes binds everything built, while No first removes the
                                // isnew rows generated in this pass.
                                MessageBoxConfirmClosedHandler callback = delegate(bool ok1)
                                {
                                    if (ok1)
                                    {
                                        Form.Grid.Refresh(data);
                                        SetQty();
                                        Form.inputStart.Value = "";
                                        Form.inputEnd.Value = "";
                                    }
                                    else
                                    {
                                        // On "No", drops the rows flagged isnew that were
                                        // generated now. Rows from earlier input are kept.
                                        for (int i = data.Count - 1; i >= startCount; i--)
                                        {
                                            var item = (IHashObject)data[i];
                                            if (item.GetValue<bool>("isnew", false))
                                            {
                                                data.Remove(item);
                                            }
                                        }
                                        Form.Grid.Refresh(data);
                                        SetQty();
                                        Form.inputStart.Value = "";
                                        Form.inputEnd.Value = "";
                                    }
                                };
                                GraspMessageBox.Confirm("有不存在的序列号,是否添加?", callback);
                            }
                        }
                        else
                        {
                            Form.Grid.Refresh(data);
                            SetQty(checkColName);
                            Form.inputStart.Value = "";
                            Form.inputEnd.Value = "";
                        }
                    }
                });
            }
            else if (CheckIsOutBill())
            {
                //销售、配送出库
                if (!IsRepeatSnCode(starStr, ref curData))//修改点
                {
                    if (cmode == "C" || cmode == "F")
                    {
                        MessageBoxShowClosedHandler showCallback = delegate()
                        {
                            Form.inputStart.Value = "";
                            Form.inputStart.Focus();
                        };
                        GraspMessageBox.Show("该序列号不存在！", showCallback as MessageBoxShowClosedHandler);
                        return;
                    }

                    MessageBoxConfirmClosedHandler callback = delegate(bool ok1)
                    {
                        if (ok1)
                        {
                            HashObject hData = new HashObject();
                            hData.Add("snno", starStr);
                            hData.Add("sndemo", "");
                            hData.Add("isnew", true);
                            hData.Add("rowfontcolor", "B");
                            hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                            hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                            hData.Add("checked", CheckChoose(hData,true,false,false));
                            Form.Grid.AppendRowData(hData);
                            SetQty();
                            Form.inputStart.Value = "";
                        }
                    };
                    GraspMessageBox.Confirm("该序列号不存在，是否加入列表？", callback);
                }
                else
                {
                    curData[checkColName] = CheckChoose(curData,true,false,true);
                    Form.Grid.ModifyRowData(curData.GetValue<int>("__rowIndex", 0), curData);
                    Form.inputStart.Value = "";
                }
            }
            else
            {
                // Single incoming serial: a repeat is reported and the box cleared; a new one is
                // appended with the page warehouse and location.
                if (IsRepeatSnCode(starStr.ToString(), ref curData))
                {
                    MessageBoxShowClosedHandler callback = delegate()
                    {
                        Form.inputStart.Value = "";
                        Form.inputStart.Focus();
                    };
                    GraspMessageBox.Show("序列号重复！", callback);
                    return;
                }
                else
                {
                    IHashObject hData = new HashObject();
                    hData.Add("snno", starStr);
                    hData.Add("sndemo", "");
                    hData.Add("ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty));
                    hData.Add("sltypeid", PageParams.GetValue<string>("sltypeid", string.Empty));
                    hData.Add("checked", CheckChoose(hData,true,false,false));
                    Form.Grid.AppendRowData(hData);
                    Form.inputStart.Value = "";
                }
            }
            // Recounts the column in use; for range input this runs as soon as the question is
            // shown, and the handlers above recount again after the answer.
            SetQty(checkColName);
        }

        internal void inputEnd_EnterPress(object sender, EnterPressEventArgs e)
        {
            // Refocuses only when both boxes are empty; any other content goes on to
            // AppendSnCodeToGrid, which checks the range rules.
            if (Form.inputStart.Text == "" && Form.inputEnd.Text == "")
            {
                Form.Dispatcher.BeginInvoke(() => { Form.inputEnd.Focus(); });
                return;
            }
            AppendSnCodeToGrid();
        }

        /// <summary>
        /// Compares serials ignoring case, so sn01 and SN01 count as a repeat. A rowindex other
        /// than -1 leaves out the row with that __rowIndex, so the row being edited does not match
        /// itself. The first match is returned through curData as the grid's own row object.
        /// </summary>
        private bool IsRepeatSnCode(string snCode, ref IHashObject curData, int rowindex = -1)
        {
            IList dataArry = Form.Grid.SaveData();
            bool IsRepen = false;
            foreach (HashObject data in dataArry)
            {
                if ((data.GetValue<int>("__rowIndex", -1) != rowindex) || rowindex == -1)
                {
                    if (data.GetValue<string>("snno", string.Empty).ToLower() == snCode.ToLower() )//小写
                    {
                        IsRepen = true;
                        curData = data;
                        return IsRepen;
                    }
                }
            }
            return IsRepen;
        }
        #endregion

        /// <summary>
        /// Colours a row from its rowfontcolor: B, set on merged-in and hand-added rows, draws
        /// blue; R, set by CheckSnCodeRepeart, draws red; anything else keeps the default.
        /// </summary>
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowdata = (IHashObject)e.RowData;
            if (rowdata == null)
            {
                return;
            }
            string color = rowdata.GetValue<string>("rowfontcolor", "");
            if (color == "B")//蓝色
            {
                e.TextColor = "blue";
            }
            if (color == "R")//红色
            {
                e.TextColor = "red";       
            }
        }

        /// <summary>
        /// 设置计数
        /// </summary>
        /// <param name="colNmae"></param>
        private void SetQty(string colNmae = "checked")
        {
            Column checkColumn = Form.Grid.FindColumn(colNmae);
            if (checkColumn == null)
            {
                return;
            }
            IList gridData = Form.Grid.SaveData();
            //序列号的计算控件
            Label Label = colNmae == "checked" ? Form.qty : Form.accqty;
            int cnt = 0;
            if (!Form.Grid.FindColumn(colNmae).IsVisible)
            {
                Label.Text = gridData.Count.ToString();
                return;
            }
            foreach (IHashObject item in gridData)
            {
                if (item.GetValue<bool>(colNmae, false))
                {
                    cnt++;
                }
            }
            Label.Text = cnt.ToString();
        }

        /// <summary>
        /// Counts rows in any list whose checked value is true, without looking at the grid or
        /// column visibility.
        /// </summary>
        public static int GetQty(IList returnData)
        {
            int cnt = 0;
            foreach (var item in returnData)
            {
                if ((item as IHashObject).GetValue<bool>("checked", false))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// When selection is about to move off a row whose serial CustomString.Empty reports as
        /// empty, that row is deleted and the count refreshed.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            if (CustomString.Empty(rowData.GetValue<string>("snno")))
            {
                grid.DeleteSelectedRow();
                SetQty();
            }
        }

        /// <summary>
        /// Fills a bill row's warehouse and location from a serial lookup result, only where the
        /// row's field is still empty. For the four transfer vchtypes the second-side fields
        /// ktypeid2 and sltypeid2 are written; otherwise ktypeid and sltypeid. bindKtype false
        /// skips the warehouse but still fills the location, and a null result changes nothing.
        /// </summary>
        public static void SetKAndSltype(VchType vchType, IHashObject rowData, IHashObject result, bool bindKtype = true)
        {
            if (result == null)
            {
                return;
            }
            if (vchType == VchType.变价调拨单 || vchType == VchType.同价调拨单 || vchType == VchType.门店调拨单 || vchType == VchType.调拨出库单)
            {
                if (string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid2", string.Empty)))
                {
                    if (bindKtype)
                    {
                        string ktypeid = result.GetValue<string>("ktypeid", string.Empty);
                        rowData["ktypeid2"] = ktypeid;
                        ClientBillUtils.SetKtype2Value(rowData, ktypeid);
                    }
                }
                // The location is filled only when stock locations are enabled and the vchtype is
                // in StockLocationVchtypes.
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(vchType) && string.IsNullOrEmpty(rowData.GetValue<string>("sltypeid2", string.Empty)))
                {
                    string sltypeid = result.GetValue<string>("sltypeid", string.Empty);
                    rowData["sltypeid2"] = sltypeid;
                    ClientBillUtils.SetSLtype2Value(rowData, sltypeid);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid", string.Empty)))
                {
                    if (bindKtype)
                    {
                        string ktypeid = result.GetValue<string>("ktypeid", string.Empty);
                        rowData["ktypeid"] = ktypeid;
                        ClientBillUtils.SetKtypeValue(rowData, ktypeid);
                    }
                }
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(vchType) && string.IsNullOrEmpty(rowData.GetValue<string>("sltypeid", string.Empty)))
                {
                    string sltypeid = result.GetValue<string>("sltypeid", string.Empty);
                    rowData["sltypeid"] = sltypeid;
                    ClientBillUtils.SetSLtypeValue(rowData, sltypeid);
                }
            }
        }

        /// <summary>
        /// Keeps all ticked rows in one warehouse and location. It returns true when unticking,
        /// when the column in use is missing or hidden, or when every ticked row matches data; the
        /// warehouse is compared before the location. Example: ticked rows in k1/s1 and data in
        /// k1/s2 give the location alert and false. With isAfter, data is unticked and written to
        /// the selected row, so callers pass the selected row.
        /// </summary>
        public bool CheckChoose(IHashObject data, bool ischeck, bool isAfter = false, bool showMessage = true)
        {
            if (!ischeck)
            {
                return true;
            }
            if (Form.Grid.FindColumn(checkColName) == null)
            {
                return true;
            }
            if (Form.Grid.FindColumn(checkColName).IsVisible)
            {
                IList List = Form.Grid.SaveData();
                foreach (var item in List)
                {
                    if ((item as IHashObject).GetValue<bool>(checkColName, false))
                    {
                        if ((item as IHashObject).GetValue<string>("ktypeid", string.Empty) != data.GetValue<string>("ktypeid", string.Empty))
                        {
                            if (isAfter)
                            {
                                data[checkColName] = false;
                                Form.Grid.ModifySelectedRowData(data);
                            }
                            if (showMessage)
                            {
                                UIUtils.CheckAlert(true, "一次只能选择一个仓库的序列号！");
                            }
                            return false;
                        }
                        if ((item as IHashObject).GetValue<string>("sltypeid", string.Empty) != data.GetValue<string>("sltypeid", string.Empty))
                        {
                            if (isAfter)
                            {
                                data[checkColName] = false;
                                Form.Grid.ModifySelectedRowData(data);
                            }
                            if (showMessage)
                            {
                                UIUtils.CheckAlert(true, "一次只能选择一个货位的序列号！");
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #region [ 序列号重复检查 ]
        /// <summary>
        /// 检查录入的序列号是否与已保存的单据重复
        /// </summary>
        /// <returns></returns>
        private bool CheckSnCodeRepeart()
        {
            string cmode = PageParams.GetValue<string>("mode", "");
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
            string ktypeid = PageParams.GetValue<string>("ktypeid", string.Empty);
            string goodsorderid = PageParams.GetValue<string>("goodsorderid", string.Empty);
            IList data = Form.Grid.SaveData();
            if (data == null || data.Count == 0)
            {
                return false;
            }
            foreach (IHashObject item in otherSnData)
            {
                foreach (IHashObject a in data)
                {
                    if (a.GetValue<string>("snno", string.Empty) == item.GetValue<string>("snno", string.Empty))
                    {
                        UIUtils.CheckError(true, "输入的序列号有重复");
                    }
                }
            }
            int result = Service.CheckSnCodeRepeart(goodsorderid, ptypeid, ktypeid, cmode, data);
            //返回0表示序列号未有重复
            if (result > 0)
            {
                EventHandler callback = null;
                var action = new ShowErrorAction();
                action.PageParams["tmpId"] = 100;
                action.PageParams["erroNum"] = 100;
                if (cmode == "K" || cmode == "P")
                {
                    action.PageParams["ktypeid"] = ktypeid;
                }
                action.ExecuteModal();
                // Outside mode P, once the error list closes, grid rows whose serial appears in
                // its ReturnData are marked R and the grid is bound again, so DoRowRendering draws
                // them red.
                if (cmode != "P")
                {
                    //拼音采购不存在没盘点的序列号  不需要采购
                    callback = delegate(object send, EventArgs e)
                    {
                        IList list = action.ReturnData;
                        foreach (IHashObject item in list)
                        {
                            foreach (IHashObject a in data)
                            {
                                if (a.GetValue<string>("snno", string.Empty).Equals(item.GetValue<string>("snno", string.Empty)))
                                {
                                    a["rowfontcolor"] = "R";
                                }
                            }
                        }
                        Form.Grid.Refresh(data);
                    };
                    action.Form.Closed += callback;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}

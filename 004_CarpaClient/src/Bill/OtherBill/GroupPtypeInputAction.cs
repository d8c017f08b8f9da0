/*
 * Runs the edit screen for a combination suite: a header describing the suite and a grid of
 * component products with quantity, unit price and line total. Initialize and InitForm read the
 * open state from the page parameters, then load either a blank suite or an existing one through
 * the service proxy. Edits then flow both ways: changing a row's qty, price or total recomputes
 * the row (DoChange), the grid's summed total feeds the header price (CalcPrice), and typing a
 * header price spreads it back over the rows by stored ratios (DoPriceChange). Saving runs
 * CheckData, writes the header with ItemSaleInsert, then deletes and re-inserts every detail row
 * under the returned suite id. FCompEdited, lvFlag, fIsTypeis and billOpenState/billCurrentState
 * are shared state that these handlers read and set in turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
using Proxy = CarpaServer.Bill.OtherBill.Proxy;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;
using CarpaClient;
using AppUtils = CarpaClient.AppUtilsClient;
using CarpaServer.Common.Proxy;
using GraspControls.Tc;
using GraspControls;
using CarpaClient.Common;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// 保存/修改 销售套件操作类
    /// </summary>
    public class GroupPtypeInputAction : PageAction<GroupPtypeInputForm, Proxy.GroupPtypeInputServiceProxy>
    {
        /// <summary>
        /// Empty means the suite has not been saved yet; SaveData chooses dealmode "A" or "M" from
        /// it and then replaces it with the id the server returns, which SaveDetail needs.
        /// </summary>
        string fIsTypeis = "";//销售套件ID
        string fInputID = "";//操作员ID

        /// <summary>
        /// gaml加载
        /// </summary>
        /// <param name="form">窗体</param>
        public GroupPtypeInputAction(GroupPtypeInputForm form) : base(form) { }

        public GroupPtypeInputAction() { }

        protected override GroupPtypeInputForm CreateForm()
        {
            // Builds the form from its gaml layout when the action is created without a form
            // instance.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GroupPtypeInputForm>("Bill/OtherBill/GroupPtypeInput.gaml");
        }

        #region 初始化
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first so Form and PageParams are ready before InitForm reads
            // them.
            base.Initialize();

            // InitForm sets billOpenState from the page parameters and loads the data, so the
            // browse check below sees the real open state.
            InitForm();

            // Records the permission item and its type on the form's fields; DoFormLoading checks
            // the same GroupItemLimit item separately for export.
            Form.limit.Value = OperatorLimit.GroupItemLimit;
            Form.limittype.Value = OperatorLimit.Browse;
            // Browse mode forces the current state to browse so later handlers such as DoCloseing
            // never offer to save.
            if (billOpenState == BillOpenState.Browse)
            {
                billCurrentState = BillCurrentState.BrowseState;
            }

            ReportCommon.GridRowDeleted(Form.Grid);
            // Hooks Enter and mode-refresh callbacks onto whichever product and batch selector
            // columns exist on the grid at this point.
            RegisterModeEvent();
            Form.Grid.AllowExpression = false;

            //事件先后顺序别搞错啊
            Form.FullName.Change += FullName_Change;
            // Every header text field shares one handler, so an edit to any of them marks the form
            // as edited for the close prompt and refreshes the pinyin code from the full name.
            Form.UserCode.Change += FullName_Change;
            Form.BarCode.Change += FullName_Change;
            Form.Standard.Change += FullName_Change;
            Form.IsType.Change += FullName_Change;
            Form.Uname.Change += FullName_Change;
            Form.Summery.Change += FullName_Change;
            Form.Price.Change += FullName_Change;
            // Any change to a grid column summary recomputes the header price from the summed
            // total.
            Form.Grid.SummaryChanged += new EventHandler(this.Grid_Change);
            // Adds the print entry each time the grid's context menu is built.
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
            // Runs before the selected row changes, giving DoSelectionBeforeChanged the chance to
            // clear or delete the row being left.
            Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
            // Blocks editing of the batch columns on rows whose product does not use them.
            Form.Grid.CellBeginEdit += DoCellBeginEdit;
        }

        /// <summary>
        /// 网格CellBeginEdit事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Set before any early return, so even a cancelled edit counts as a change for the
            // close prompt.
            FCompEdited = true;
            // Batch columns are only added in version 4 (see DoFormLoading), so other versions
            // have nothing to check here.
            if (SysData.TraDevVersion != 4)
            {
                return;
            }
            IHashObject fNewData = Form.Grid.SelectedRowData;
            // An empty or unselected row has no product id to test, so the edit is allowed.
            if (fNewData == null || fNewData.Count == 0)
            {
                return;
            }
            //明细码及批次
            if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
            {
                // Rows whose product is not batch-managed may not open the batch code or name
                // cell; for example, a plain product row rejects a click on kwusercode.
                if (!ClientBillUtils.IsKwManCode(fNewData.GetValue("ptypeid", string.Empty)))
                {
                    // Cancelling here keeps the cell closed; nothing else in the row is touched.
                    e.Cancel = true;
                }
            }
        }

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Menu entries are described as data (text, shortcut, group start, enabled) and turned
            // into MenuItem objects in the loop, so new entries only need a new HashObject here
            // and a case in GridPopopMenuClick.
            IList<IHashObject> fItemList = new List<IHashObject>();
            fItemList.Add(
                new HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" },
                    new object[] { "打印(P)", Shortcut.F11, true, true })
            );

            PopupMenu fPopupMenu = e.PopupMenu;
            for (int fI = 0; fI < fItemList.Count; fI++)
            {
                IHashObject fOneItem = fItemList[fI];
                MenuItem fMenuitem = new MenuItem();
                fMenuitem.BeginGroup = fOneItem.GetValue<bool>("begingroup");
                fMenuitem.Text = fOneItem.GetValue<string>("text");
                fMenuitem.Shortcut = fOneItem.GetValue<Shortcut>("shortcut");
                // The descriptions never set isvisible, so the default of true applies and each
                // item shows.
                fMenuitem.IsVisible = fOneItem.GetValue<bool>("isvisible", true);
                fMenuitem.IsEnabled = fOneItem.GetValue<bool>("IsEnabled");
                // All generated items share one click handler, which tells them apart by their
                // text.
                fMenuitem.Click += new EventHandler(GridPopopMenuClick);
                // The item remembers which grid opened the menu.
                fMenuitem.Tag = e.TargetGrid.Name;
                // The grid can raise this event more than once, so an entry already in the menu is
                // not added a second time.
                if (!ClientBillUtils.CheckContainsMenuItem(fPopupMenu, fMenuitem))
                {
                    fPopupMenu.Items.Add(fMenuitem);
                }
            }
        }

        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem fClickMenu = sender as MenuItem;
            // Matching is on the displayed text, so the case label must stay identical to the text
            // given in DoPopopMenuLoaded.
            switch (fClickMenu.Text)
            {
                case "打印(P)":
                    // Reuses the form's print button, so printing from the menu and the toolbar
                    // run the same code.
                    Form.Print.DoClick();
                    break;
            }
        }

        /// <summary>
        /// 初始化窗体字段
        /// </summary>
        public void InitForm()
        {
            // This screen always works with vchtype 0; the value is only passed through to the
            // load methods.
            vchtype = 0;
            // The caller decides the mode through the bosstate page parameter; it also drives
            // LoadBillData's read-only choice.
            billOpenState = PageParams.GetValue<BillOpenState>("bosstate");
            if (billOpenState == BillOpenState.insert)
            {
                // A new suite starts with no id, which makes LoadBillData take its blank branch
                // and SaveData use dealmode "A".
                fIsTypeis = "";
                // Clears header fields left from a previous entry, which matters when DoConfirm
                // calls InitForm again after saving a new suite.
                FormClearNdx();
            }
            else
            {
                // Modify and browse open an existing suite by the id the caller supplied; if
                // missing, it falls back to empty and loads like a new one.
                fIsTypeis = PageParams.GetValue<string>("istypeid", "");
            }

            // Loads header and detail, then sets state and read-only mode.
            LoadBillData(vchtype, fIsTypeis);

            if (billOpenState != BillOpenState.insert)
            {
                // LoadBillNdx leaves FNdxDataFlag at 0 when the server returned nothing or flagged
                // the suite deleted, so an existing suite that fails to load stops here with a
                // message.
                UIUtils.CheckError(FNdxDataFlag == 0, "该记录已被删除或数据不完整，请检查！");
            }
        }

        #endregion

        #region 快捷键

        /// <summary>
        /// 窗体Loading时候进行价格运算规则的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // The header price shows as many decimals as the tax setting, with ten more digits of
            // precision allowed for the whole number.
            Form.Price.DecimalScale = CarpaClient.DitDefInfo.DitTax;
            Form.Price.DecimalPrecision = CarpaClient.DitDefInfo.DitTax + 10;
            Form.Price.NumberType = Galbenia.Windows.Controls.NumberType.Double;
            // Typing a header price spreads it across the rows through DoPriceChange.
            Form.Price.Change += new EventHandler(this.DoPriceChange);

            Form.Grid.ConfigID = 1030;

            // Both product columns get this same mode object below, so changes UpdateTcMode makes
            // to its Units through either column affect both.
            ptypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.KtypeId = "";

            // A read-only column tied to ptypeid; pusercode, pfullname and unit2 are listed as its
            // disabled fields.
            XWBaseInfoColumn column = new XWBaseInfoColumn
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname,unit2",
                IsReadOnly = true,
                OnlyExpandVisible = true
            };
            Form.Grid.Columns.Add(column);

            //商品编号列
            GraspXWSelectorColumn pusercode = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "商品编号",
                DataField = "pusercode",
                Width = 120,
            };
            // Selector picks can return many rows; TcSelectorSelected adds them through
            // AfterPTypeSelector.
            pusercode.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(this.TcSelectorSelected);
            Form.Grid.Columns.Add(pusercode);

            //商品全名列
            GraspXWSelectorColumn pfullname = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "商品名称",
                DataField = "pfullname",
                Width = 150,
            };
            pfullname.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(this.TcSelectorSelected);
            Form.Grid.Columns.Add(pfullname);

            #region 批次码和明细码列
            // Batch code and name columns exist only in version 4; DoCellBeginEdit, TcSearch and
            // the selection handlers check the same version before touching them.
            if (SysData.TraDevVersion == 4)
            {
                // Both batch columns share one cloned kwtype mode, so the ptypeid that
                // UpdateTcMode writes into its Param through either column is seen by both.
                GraspControls.Tc.SelectorMode kwMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();

                //批次码
                GraspXWSelectorColumn kwusercode = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ModeName = "",
                    Caption = SysData.KwTypeName + "编号",
                    DataField = "kwusercode",
                    Width = 120,
                };
                kwusercode.Mode = kwMode;
                // Picking a batch only moves focus on to qty; the selector column fills the batch
                // fields itself.
                kwusercode.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(this.TcKwSelectorSelected);
                Form.Grid.Columns.Add(kwusercode);

                //批次全名
                GraspXWSelectorColumn kwfullname = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ModeName = "",
                    Caption = SysData.KwTypeName + "全名",
                    DataField = "kwfullname",
                    Width = 150,
                };
                kwfullname.Mode = kwMode;
                kwfullname.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(this.TcKwSelectorSelected);
                Form.Grid.Columns.Add(kwfullname);
            }
            #endregion

            //单位
            Column unitColumn = HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0);
            Form.Grid.Columns.Add(unitColumn);

            //数量
            Column qtyColumn = HHColumn.BillQtyColumn("数量", "qty", true, false);
            // Quantity is summed; the sum is checked in CheckData against the limit and against
            // zero.
            qtyColumn.SummaryKind = ColumnSummaryKind.Sum;
            // Qty, price and total edits all go through DoChange, which recomputes whichever of
            // the other two depends on the edited field.
            qtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(this.DoChange);

            //单价
            Column priceColumn = HHColumn.BillPriceColumn("单价", "price", true, false);
            priceColumn.Change += new EventHandler<ColumnChangeEventArgs>(this.DoChange);

            //金额
            Column totalColumn = HHColumn.BillTotalColumn("金额", "total", true, false);
            // The summed total is what CalcPrice copies into the header price.
            totalColumn.SummaryKind = ColumnSummaryKind.Sum;
            totalColumn.Change += new EventHandler<ColumnChangeEventArgs>(this.DoChange);

            Form.Grid.Columns.Add(qtyColumn);
            Form.Grid.Columns.Add(priceColumn);
            Form.Grid.Columns.Add(totalColumn);

            //备注
            Form.Grid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, false, HorizontalAlignment.Left, 0));

            // Hidden lv column holds each row's share of the suite total with 8 decimals;
            // DoPriceChange uses it to split a typed header price back over the rows.
            Column lvColumn = new GraspExpressionTextColumn()
            {
                Caption = "lv",
                DataField = "lv",
                DecimalScale = 8,
                DisplayEmptyForZero = true,
                SummaryKind = ColumnSummaryKind.None,
                Width = 120,
                IsReadOnly = true,
                IsVisible = false,
            };
            Form.Grid.Columns.Add(lvColumn);

            //TC模式设置
            (Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
            (Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;

            // Without the preview permission for this item, grid export is turned off.
            if (!LimitUtils.Limit((int)OperatorLimit.GroupItemLimit, OperatorLimit.Preview, 0))
            {
                Form.Grid.AllowExport = false;
            }
        }

        /// <summary>
        /// 查询后处理委托事件
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Enter in a selector yields one row, wrapped in a list so it takes the same path as a
            // multi-row pick.
            IHashObjectList lDataList = new HashObjectList();
            lDataList.Add(data);
            AfterPTypeSelector(lDataList);

            // After the row is added, focus moves to the batch code when a batch is still needed,
            // otherwise to qty.
            if (SysData.TraDevVersion == 4)
            {
                IHashObject currCanProduceRow = Form.Grid.SelectedRowData;
                // Only a batch-managed product whose row has no kwtypeid yet needs a batch, so a
                // row that already has one goes straight to qty.
                if ((currCanProduceRow != null) && ClientBillUtils.IsKwManCode(currCanProduceRow.GetValue("ptypeid", string.Empty)) && string.IsNullOrEmpty(currCanProduceRow.GetValue("kwtypeid", string.Empty)))
                {
                    // Focus moves through the dispatcher, so it happens after the current Enter
                    // key handling finishes rather than being taken back by it.
                    Form.Grid.Dispatcher.BeginInvoke(
                        () =>
                        {
                            var col = (GraspXWSelectorColumn)Form.Grid.FindColumn("kwusercode");
                            // The batch selector's edit box is made editable before focusing, so
                            // the user can type a batch code at once.
                            col.Selector.OwningEdit.IsReadOnly = false;
                            Form.Grid.FocusSelectedRowColumn("kwusercode");
                        }
                    );
                }
                else
                {
                    Form.Grid.Dispatcher.BeginInvoke(
                        () =>
                        {
                            Form.Grid.FocusSelectedRowColumn("qty");
                        }
                    );
                }
            }
            else
            {
                Form.Grid.Dispatcher.BeginInvoke(
                    () =>
                    {
                        Form.Grid.FocusSelectedRowColumn("qty");
                    }
                );
            }
        }

        public void TcKwSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Once a batch is chosen, the next value to enter is the quantity.
            Form.Grid.FocusSelectedRowColumn("qty");
        }

        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The rows picked in the selector window come from its action's ReturnRowDataList;
            // nothing picked means nothing to add.
            IHashObjectList fDataList = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if ((fDataList == null) || (fDataList.Count == 0))
            {
                return;
            }
            // The picked list goes through SalesCommon.GetOnlyChiled before the rows are added.
            fDataList = SalesCommon.GetOnlyChiled(fDataList);

            // Adds the picked products and shows any rejection messages.
            AfterPTypeSelector(fDataList);

            if (SysData.TraDevVersion == 4)
            {
                IHashObject currCanProduceRow = Form.Grid.SelectedRowData;
                // Unlike TcSearch, this focuses kwusercode for every batch-managed product,
                // whether or not the row already has a batch.
                if ((currCanProduceRow != null) && ClientBillUtils.IsKwManCode(currCanProduceRow.GetValue("ptypeid", string.Empty)))
                {
                    Form.Grid.FocusSelectedRowColumn("kwusercode");
                }
                else
                {
                    Form.Grid.FocusSelectedRowColumn("qty");
                }
            }
            else
            {
                Form.Grid.FocusSelectedRowColumn("qty");
            }
        }

        /// <summary>
        /// 商品选择框选择后的数据处理
        /// </summary>
        internal void AfterPTypeSelector(IList data)
        {
            // Null or empty input adds nothing and shows nothing.
            if ((data == null) || (data.Count == 0))
            {
                return;
            }
            // The flag is set just before it is tested, so selections always take the multi-row
            // path that writes each accepted product into its own grid row.
            multFlag = true;
            // Adding products counts as an edit for the close prompt.
            FCompEdited = true;
            if (multFlag)//为---生成多行模式
            {
                HashObjectList fDataList = new HashObjectList();
                HashObjectList fShowList = new HashObjectList();
                // Each picked product is either accepted into fDataList or queued in fShowList
                // with a cmode that ShowError turns into a message; checks run in order, so a
                // product matching several gets the first message only.
                foreach (HashObject fOneRow in data)
                {
                    // costmode 3 is read from the cached product base info, not from the picked
                    // row; such products are queued with cmode 0.
                    if (3 == int.Parse(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", fOneRow["ptypeid"].ToString(), "costmode").ToString()))//是手工指定法的列
                    {
                        IHashObject lShowRow = new HashObject();
                        lShowRow["pfullname"] = fOneRow.GetValue("pfullname", string.Empty);
                        lShowRow["cmode"] = 0;
                        fShowList.Add(lShowRow);
                    }
                    else if (1 == fOneRow.GetValue("pgmancode", 0))
                    {
                        IHashObject lShowRow = new HashObject();
                        lShowRow["pfullname"] = fOneRow.GetValue("pfullname", string.Empty);
                        lShowRow["cmode"] = 1;
                        fShowList.Add(lShowRow);
                    }
                    else if (1 == fOneRow.GetValue("snmancode", 0))
                    {
                        IHashObject lShowRow = new HashObject();
                        lShowRow["pfullname"] = fOneRow.GetValue("pfullname", string.Empty);
                        lShowRow["cmode"] = 2;
                        fShowList.Add(lShowRow);
                    }
                    else if (fOneRow.GetValue<int>("sonnum") == 0)//判断是套餐，跳过
                    {
                        // Only products whose sonnum is 0 become grid rows; a product with a
                        // nonzero sonnum that passed the checks above is left out without a
                        // message.
                        IHashObject fNewRow = ToNewRow(fOneRow);
                        fDataList.Add(fNewRow);
                    }
                }
                // Writes the accepted rows into the grid starting at the selected row.
                AddGridData(fDataList);

                // Starts the message chain at index 0; focus moves only after the last message.
                ShowError(fShowList, 0);
            }
            else
            {
                IHashObject fNewRow = ToNewRow((HashObject)data[0]);
                Form.Grid.ModifySelectedRowData(fNewRow);
            }
        }

        private void ShowError(IHashObjectList errorList, int rowCount)
        {
            // Shows the message at rowCount and hands MessageBox a callback that calls this method
            // with the next index, so messages appear one at a time; for three rejected products
            // it shows three messages, then runs the else branch.
            if (errorList.Count - 1 >= rowCount)
            {
                string fShortName = "";
                // cmode 0, 1 and 2 map to the three rejection texts set in AfterPTypeSelector; any
                // other value would show an empty message.
                switch (errorList[rowCount].GetValue<int>("cmode", 0))
                {
                    case 0:
                        fShortName = "不支持手工指定法商品！";
                        break;
                    case 1:
                        fShortName = "不支持明细码商品！";
                        break;
                    case 2:
                        fShortName = "不支持序列号商品！";
                        break;
                }
                string msg = fShortName;
                Galbenia.Windows.Common.MessageBox.Show(msg,
                    ()=> {
                        ShowError(errorList, rowCount + 1);
                    }
                    );
            }
            else
            {
                // With no messages left, focus moves on the same way as TcSelectorSelected: batch
                // code for batch-managed products in version 4, qty otherwise.
                if (SysData.TraDevVersion == 4)
                {
                    IHashObject currCanProduceRow = Form.Grid.SelectedRowData;
                    if ((currCanProduceRow != null) && ClientBillUtils.IsKwManCode(currCanProduceRow.GetValue("ptypeid", string.Empty)))
                    {
                        Form.Grid.FocusSelectedRowColumn("kwusercode");
                    }
                    else
                    {
                        Form.Grid.FocusSelectedRowColumn("qty");
                    }
                }
                else
                {
                    Form.Grid.FocusSelectedRowColumn("qty");
                }
            }
        }

        /// <summary>
        /// 转新行
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private IHashObject ToNewRow(IHashObject row)
        {
            // Copies only the product and batch identity fields; every other field of the picked
            // row is rebuilt below.
            IHashObject fNewRow = new HashObject();
            fNewRow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            fNewRow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            fNewRow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            fNewRow["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            fNewRow["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
            fNewRow["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);

            // Every new row uses unit code 0, and its unit name is looked up for that code.
            fNewRow["ucode"] = 0;
            fNewRow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", fNewRow.GetValue<string>("ptypeid"), fNewRow.GetValue<int>("ucode"));

            // The new row has no qty yet, so the check reads 0 and the quantity is always 1.
            decimal fQty = fNewRow.GetValue<decimal>("qty", 0) == 0 ? 1 : row.GetValue<decimal>("qty", 0);
            fNewRow["qty"] = FormatData.FormatPrice(fQty);

            // The unit price for unit code 0 comes from the server; with qty 1 and price 8.5 the
            // row gets total 8.5 after formatting.
            var fPrice = (decimal)Service.GetUnitPrice(row.GetValue<string>("ptypeid", string.Empty), 0);
            fNewRow["price"] = FormatData.FormatPrice(fPrice);
            fNewRow["total"] = FormatData.FormatTotal(fQty * fPrice);

            // Refreshes the header price from the grid's current summed total.
            CalcPrice();

            return fNewRow;
        }

        /// <summary>
        /// 增加表格数据
        /// </summary>
        internal void AddGridData(IList list)
        {
            // An empty list leaves the grid and the temporary-disabled flag untouched.
            if (list.Count == 0)
            {
                return;
            }

            // The form stays disabled while rows are written so other handlers do not react to
            // each intermediate write; every exit below clears the flag again.
            Form.IsTemporaryDisabled = true;
            // Rows are written from the selected row downward, replacing whatever those rows held;
            // with row 3 selected and two products, rows 3 and 4 are overwritten.
            int fRowIdx = Form.Grid.SelectedRowIndex;
            foreach (HashObject row in list)
            {
                try
                {
                    // CheckCanAppend may throw; the flag is restored before rethrowing so the form
                    // is not left disabled.
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }

                // Remembers whether the product's own code is blank, so DoSelectionBeforeChanged
                // can keep a row that shows a name but no code.
                row["pusercodeempty"] = (row["pusercode"].ToString() == string.Empty);
                // Writing stops at the grid's row count; products beyond the last row are not
                // added.
                if (fRowIdx >= Form.Grid.RowCount)
                {
                    break;
                }
                // All three branches write the row the same way; the limits 500 and 499 match the
                // 500-row default that SetReadOnly sets for edit mode.
                if (fRowIdx < 500 && fRowIdx < Form.Grid.RowCount - 1)
                {
                    Form.Grid.ModifyRowData(fRowIdx, row, true);
                }
                else if (fRowIdx == 499 && fRowIdx == Form.Grid.RowCount - 1)
                {
                    Form.Grid.ModifyRowData(fRowIdx, row, true);
                }
                else
                {
                    Form.Grid.ModifyRowData(fRowIdx, row, true);
                }
                fRowIdx++;
            }
            // Rows changed, so the stored lv ratios no longer match; the next header price edit
            // recomputes them.
            lvFlag = false;
            // Rows are written, so the form is enabled again.
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// 明细列改变事件;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoChange(object sender, ColumnChangeEventArgs e)
        {
            FCompEdited = true;
            // The grid is taken from the column that raised the change; the selected row is the
            // one edited.
            XWGrid fBindGrid = ((Column)sender).OwningGrid as XWGrid;
            int rowIndex = fBindGrid.SelectedRowIndex;
            IHashObject fNewData = fBindGrid.SelectedRowData;
            // Changes on empty or product-less rows are ignored, so no calculation happens before
            // a product is chosen.
            if (fNewData == null || fNewData.Count == 0)
            {
                return;
            }

            string fPtypeId = fNewData.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(fPtypeId))
            {
                return;
            }

            string fDataField = ((Column)sender).DataField;
            // If the stored value equals the old one nothing changed, and the row is not
            // recalculated; this also stops the writes below from recalculating again.
            if (fNewData.GetValue<string>(fDataField, string.Empty) == e.OldValue.ToString())
            {
                return;
            }

            // Blank cells count as 0 instead of being converted, so an empty price, qty or total
            // does not fail the conversion.
            decimal priceVal = string.IsNullOrEmpty(fNewData.GetValue<string>("price", string.Empty)) ? 0 : fNewData.GetValue<decimal>("price", 0);
            decimal qtyVal = string.IsNullOrEmpty(fNewData.GetValue<string>("qty", string.Empty)) ? 0 : fNewData.GetValue<decimal>("qty", 0);
            decimal totalVal = string.IsNullOrEmpty(fNewData.GetValue<string>("total", string.Empty)) ? 0 : fNewData.GetValue<decimal>("total", 0);
            // Service-type products may have no quantity; the branches below treat their qty as 1
            // in that case.
            PtypeType fPtypeType = (PtypeType)AppUtilsClient.GetPtypeType(fPtypeId);

            if (CustomString.Empty(fPtypeId))
            {
                return;
            }
            //计算最终的金额
            if (fDataField == "total")
            {
                decimal fqty;
                // A total without a quantity cannot give a price, so the old total is restored and
                // the user is asked for the quantity first.
                if (qtyVal == 0 && fPtypeType != PtypeType.Serve)
                {
                    fNewData["total"] = e.OldValue;
                    fBindGrid.ModifyRowData(rowIndex, fNewData, true);
                    GraspMessageBox.Show("请先录入数量！");
                    return;
                }
                else
                {
                    // Service products with qty 0 divide by 1; for example total 30 with qty 0 on
                    // a service row gives price 30.
                    fqty = qtyVal == 0 && fPtypeType == PtypeType.Serve ? 1 : qtyVal;
                }
                // Price follows the edited total; total 50 with qty 4 gives price 12.5.
                priceVal = FormatData.FormatPrice(totalVal / fqty);
                fNewData["price"] = priceVal;
                fBindGrid.ModifySelectedRowData(fNewData);
                // Row amounts changed, so the lv ratios must be recomputed before the next header
                // price split.
                lvFlag = false;
            }
            else if (fDataField == "qty")
            {
                decimal fqty;
                // A product of price and qty above 1,000,000,000 in absolute value is refused and
                // the edited qty is put back.
                if (Math.Abs(priceVal * qtyVal) > 1000000000m)
                {
                    fNewData[fDataField] = e.OldValue;
                    fBindGrid.ModifySelectedRowData(fNewData);
                    GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }
                else
                {
                    fqty = qtyVal == 0 && fPtypeType == PtypeType.Serve ? 1 : qtyVal;
                }

                // Total follows qty; price 12.5 and qty 4 give total 50, and a service row with
                // qty 0 gets total equal to its price.
                totalVal = FormatData.FormatTotal(priceVal * fqty);
                fNewData["total"] = totalVal;
                fBindGrid.ModifySelectedRowData(fNewData);
                lvFlag = false;
            }
            else if (fDataField == "price")
            {
                decimal fqty;

                // Same limit as for qty: a price that would push the amount above 1,000,000,000 is
                // rolled back.
                if (Math.Abs(priceVal * qtyVal) > 1000000000m)
                {
                    fNewData[fDataField] = e.OldValue;
                    fBindGrid.ModifySelectedRowData(fNewData);
                    GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }
                else
                {
                    fqty = qtyVal == 0 && fPtypeType == PtypeType.Serve ? 1 : qtyVal;
                }

                // Total follows price, times qty or 1 for a service row without a quantity.
                totalVal = FormatData.FormatTotal(priceVal * fqty);
                fNewData["total"] = totalVal;
                fBindGrid.ModifySelectedRowData(fNewData);
                lvFlag = false;
            }
        }

        #endregion

        #region 基础档案加载

        /// <summary>
        /// 加载销售专家
        /// </summary>
        public void LoadBillData(int vchtype, string isTypeid)
        {
            // The field is set first because every step below, and later SaveData, reads
            // fIsTypeis.
            fIsTypeis = isTypeid;
            // A new suite gets a zero price and an empty detail list instead of a server call.
            if (fIsTypeis == "")
            {
                fInputID = UserInfo.UserID;
                Form.Price.Value = 0;
                Form.Grid.DataSource = new ArrayList();
            }
            else
            {
                // Header and detail load separately; the detail fills the grid in a callback.
                LoadBillNdx(vchtype, isTypeid);
                LoadBillDetail(vchtype, isTypeid);
            }

            bool lFinishedFlag;
            // Insert and modify both end in the insert state with editable fields; browse and any
            // other state end read-only.
            switch (billOpenState)
            {
                case BillOpenState.insert:
                    billCurrentState = BillCurrentState.InsertState;
                    lFinishedFlag = false;
                    break;
                case BillOpenState.Modify:
                    billCurrentState = BillCurrentState.InsertState;
                    lFinishedFlag = false;
                    break;
                case BillOpenState.Browse:
                    billCurrentState = BillCurrentState.BrowseState;
                    lFinishedFlag = true;
                    break;
                default:
                    billCurrentState = BillCurrentState.BrowseState;
                    lFinishedFlag = true;
                    break;
            }
            // Read-only mode also sets the grid's default row count (1 or 500).
            SetReadOnly(lFinishedFlag);

            // Logs entering for a new suite, viewing for an existing one.
            if (fIsTypeis == "")
            {
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "进入", "", 0);
            }
            else
            {
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "", 0);
            }

            // Loading fills controls and raises their change handlers, so the edited flag is
            // cleared last to start from an unedited state.
            FCompEdited = false;
        }

        public void LoadBillNdx(int vchtype, string isTypeid)
        {
            // Starts from not found; only a non-empty server answer sets it to 1.
            FNdxDataFlag = 0;
            FormClearNdx();

            var args = new HashObject();
            // Header query: the suite id goes in id, and mid stays empty.
            args["qrytype"] = "ITEMSALE_INPUT_M";
            args["id"] = isTypeid;
            args["mid"] = "";
            args["parm1"] = "";
            args["parm2"] = "";
            args["wheresql"] = "";

            // The header comes back as one HashObject of field values.
            IHashObject reParam = Service.GroupPtypeQryNdx(args);

            if (reParam != null && reParam.Count > 0)
            {
                // Data was found, so InitForm's check passes unless the deleted flag below resets
                // it.
                FNdxDataFlag = 1;

                //如果服务器返回已被删除，则返回码为0
                if (reParam.GetValue<int>("deleted", 0) == 1)
                {
                    // A deleted suite still fills the fields, but InitForm will stop with the
                    // deleted-or-incomplete message.
                    FNdxDataFlag = 0;
                }

                Form.FullName.Text = reParam.GetValue<string>("isfullname", "");
                Form.ISNamePy.Text = reParam.GetValue<string>("isnamepy", "");//拼音简码
                Form.BarCode.Text = reParam.GetValue<string>("barcode", "");
                Form.IsType.Text = reParam.GetValue<string>("type", "");
                Form.UserCode.Text = reParam.GetValue<string>("isusercode", "");
                Form.Standard.Text = reParam.GetValue<string>("standard", "");
                Form.Uname.Text = reParam.GetValue<string>("uname", "");
                // The price arrives as a string; a missing value is read as "0", then formatted as
                // a price.
                Form.Price.Value = DecimalExt.toString(FormatData.FormatPrice(decimal.Parse(reParam.GetValue<string>("price", "0"))));
                Form.Summery.Text = reParam.GetValue<string>("iscomment", "");
            }
        }

        public void LoadBillDetail(int vchtype, string isTypeid)
        {
            var args = new HashObject();
            // Detail query: here the suite id goes in mid, and rows are ordered by d.ordid, the
            // position SaveDetail writes.
            args["qrytype"] = "ITEMSALEDETAIL_INPUT_D";
            args["id"] = "";
            args["mid"] = isTypeid;
            args["parm1"] = "";
            args["parm2"] = "";
            args["wheresql"] = " order by d.ordid";

            // The detail rows arrive in a callback; the grid is bound there, after the ratios are
            // added.
            Service.GroupPtypeQryDel(args,(reParam) => {
                if (reParam.Count != 0)
                {
                    // The sum of qty times price across all loaded rows is the base for each row's
                    // share.
                    decimal fSelectTotalTemp = GetSelTotal("price", reParam);
                    foreach (IHashObject fHashObject in reParam)
                    {
                        // Each row gets its share before binding, so DoPriceChange can split a new
                        // header price without recomputing ratios.
                        fHashObject["lv"] = GetBl(fHashObject,reParam, fSelectTotalTemp);
                    }
                    // Ratios now match the loaded rows; they are kept until a row change clears
                    // this flag.
                    lvFlag = true;
                }
                // Binds even when the result is empty, which clears the grid.
                Form.Grid.DataSource = reParam;
            });
        }

        #endregion

        #region 其他辅助方法

        /// <summary>
        /// Returns the row's share of selTotal: the row's line amount (qty, or 1 for a service row
        /// with qty 0, times price) divided by selTotal, or 0 when selTotal is 0; gridList is not
        /// used.
        /// </summary>
        private decimal GetBl(IHashObject gridRow,IList gridList, decimal selTotal)
        {
            decimal lv = 0;
            if (selTotal == 0)
            {
                lv = 0;
            }
            else
            {
                PtypeType fType = (PtypeType)AppUtilsClient.GetPtypeType(gridRow.GetValue<string>("ptypeid"));
                decimal qty = gridRow.GetValue<decimal>("qty", 0);
                // Service rows without a quantity count as qty 1, matching DoChange and
                // GetSelTotal.
                qty = (fType == PtypeType.Serve && qty == 0) ? 1 : qty;
                // With rows 2 × 10 and a service row 0 × 5, selTotal is 20 + 5 = 25, so the shares
                // are 0.8 and 0.2.
                lv = FormatData.FormatTotal(qty * gridRow.GetValue<decimal>("price", 0)) / selTotal;
            }
            return lv;
        }

        /// <summary>
        /// Sums qty times the named field over every row, using the same service rule as GetBl, so
        /// shares built on this sum add up to 1 before rounding.
        /// </summary>
        private decimal GetSelTotal(string fieldName,IList gridList)
        {
            decimal selectTotal = 0;
            foreach (IHashObject hObject in gridList)
            {
                PtypeType lType = (PtypeType)AppUtilsClient.GetPtypeType(hObject.GetValue<string>("ptypeid"));
                decimal qty = hObject.GetValue<decimal>("qty", 0);
                qty = (lType == PtypeType.Serve && qty == 0) ? 1 : qty;
                // Each line amount goes through FormatTotal before it is added.
                selectTotal += FormatData.FormatTotal(qty * hObject.GetValue<decimal>(fieldName, 0));
            }
            return selectTotal;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void FormClearNdx()
        {
            // Used when a new suite starts and before a header load, so fields from an earlier
            // suite never stay on screen.
            Form.FullName.Text = "";//全名处理
            Form.BarCode.Text = "";//条码
            Form.IsType.Text = "";//类别
            Form.UserCode.Text = "";//编码
            Form.Standard.Text = "";//规格
            Form.Uname.Text = "";//单位
            Form.Price.Text = "";//价格
            Form.Summery.Text = "";//备注
            Form.ISNamePy.Text = "";//拼音简码
        }

        /// <summary>
        /// 设置只读模式
        /// </summary>
        private void SetReadOnly(bool read)
        {
            // One flag switches all header fields and the grid between editable and read-only
            // together.
            Form.FullName.IsReadOnly = read;//全名
            Form.BarCode.IsReadOnly = read;//条码
            Form.IsType.IsReadOnly = read;//类别
            Form.UserCode.IsReadOnly = read;//编码
            Form.Standard.IsReadOnly = read;//规格
            Form.Uname.IsReadOnly = read;//单位
            Form.Price.IsReadOnly = read;//价格
            Form.Summery.IsReadOnly = read;//备注
            Form.Grid.IsReadOnly = read;
            Form.Grid.IsModifyOnly = read;

            // Read-only shows one default row; edit mode provides 500, the same limit AddGridData
            // works with.
            if (read)
            {
                Form.Grid.DefaultRowCount = 1;
            }
            else
            {
                Form.Grid.DefaultRowCount = 500;
            }
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 帮助按钮；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx fHelp = new HelpOcx();
            fHelp.UseHelpChm("组合套件设置");//组合套件设置
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
        {
            // Browse mode never saves.
            if (billOpenState == BillOpenState.Browse)
            {
                return;
            }

            // Moving focus to the OK button first ends any open cell or field edit, so its value
            // is in place before SaveData reads the controls.
            Form.btnDoOk.Focus();
            // SaveData validates and writes header and detail; any error it raises stops here
            // before the state changes below.
            SaveData();//单据保存
            if (billOpenState == BillOpenState.insert)
            {
                // After saving a new suite, InitForm runs again with the same insert state, which
                // clears the form for the next one.
                InitForm();
                Form.FullName.Focus();
                return;
            }
            else
            {
                // A modified suite is saved, switched to browse so closing does not prompt, and
                // the form finishes with DoOk.
                billCurrentState = BillCurrentState.BrowseState;
                Form.DoOk();
            }
        }

        /// <summary>
        /// 选择行变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // An empty selection has nothing to tidy.
            var row = Form.Grid.SelectedRowData;
            if (row == null || row.Count == 0)
            {
                return;
            }

            // 如果商品编号和商品全名为空，则清空该行
            string pUserCode = row.GetValue<string>("pusercode");
            string pfuLLname = row.GetValue<string>("pfullname");
            // A row with neither code nor name holds nothing useful, so all its fields are
            // cleared.
            if (string.IsNullOrEmpty(pUserCode) && string.IsNullOrEmpty(pfuLLname))
            {
                row.Clear();
                Form.Grid.ModifySelectedRowData(row);
                return;
            }

            //商品编码和名称只存在一个 触发事件
            if (string.IsNullOrEmpty(pUserCode) || string.IsNullOrEmpty(pfuLLname))
            {
                // A row showing only a name is kept when AddGridData recorded that the product's
                // code is really blank.
                if (string.IsNullOrEmpty(pUserCode) && row.GetValue<bool>("pusercodeempty", false) && !string.IsNullOrEmpty(pfuLLname))
                {
                    return;
                }
                // Any other half-filled row is deleted, and the ratios are marked stale because
                // rows changed.
                lvFlag = false;
                Form.Grid.DeleteSelectedRow();
                return;
            }

            // Batch fields only exist in version 4.
            if (SysData.TraDevVersion == 4)
            {
                //批次码
                if (string.IsNullOrEmpty(row.GetValue<string>("kwusercode", ""))
                    || string.IsNullOrEmpty(row.GetValue<string>("kwfullname", "")))
                {
                    // Nothing to clear when the product is not batch-managed or the row has no
                    // kwtypeid.
                    if (!ClientBillUtils.IsKwManCode(row.GetValue<string>("ptypeid", string.Empty)) || CustomString.Empty(row.GetValue("kwtypeid", string.Empty)))
                    {
                        return;
                    }
                    // A batch-managed row with a batch id but a blank batch code or name has all
                    // three batch fields cleared, so id and display match.
                    row["kwtypeid"] = "";
                    row["kwusercode"] = "";
                    row["kwfullname"] = "";
                    Form.Grid.ModifySelectedRowData(row);
                }
            }
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        public void DoKeyInsert(object sender, EventArgs e)
        {
            // Inserting rows is not allowed while browsing.
            if (billOpenState == BillOpenState.Browse)
            {
                return;
            }

            //假焦点
            Form.Close.Focus();
            //解决换行解除焦点 再Focus会误触
            Form.Dispatcher.BeginInvoke(
                () => {
                    int fx = Form.Grid.SelectedRowIndex;
                    // An empty row goes in at the selected index and pushes the current row down;
                    // the selection stays on the new row.
                    Form.Grid.InsertRowData(fx, new HashObject());
                    Form.Grid.SelectedRowIndex = fx;
                    Form.Grid.Focus();
                }
            );
        }

        /// <summary>
        /// 表格数据变动事件
        /// </summary>
        internal void Grid_Change(object sender, EventArgs e)
        {
            // Keeps the header price equal to the grid's summed total whenever a summary changes.
            CalcPrice();
        }

        /// <summary>
        /// 名称变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void FullName_Change(object sender, EventArgs e)
        {
            // Any header edit marks the form as edited for the close prompt.
            FCompEdited = true;
            // The pinyin code is always rebuilt from the trimmed full name, whichever field raised
            // the event.
            string lFullname = Form.FullName.Text.TrimStart().TrimEnd();
            Form.ISNamePy.Text = GetBasicInformation.GetPinyinCode(lFullname);
        }

        internal void DoPriceChange(object sender, EventArgs e)
        {
            // The typed header price is the amount to split over the rows.
            decimal total = FormatData.ObjToDecimal(Form.Price.Value);
            // Works on the grid's saved rows and writes back through Refresh at the end.
            IList data = Form.Grid.SaveData();
            if (data.Count == 0)
            {
                return;
            }

            // The base for recomputed ratios is the current qty times price sum.
            decimal SelectTotalTemp = GetSelTotal("price", data);
            decimal allPrice = 0;
            for (int i = 0; i < data.Count; i++)
            {
                HashObject row = data[i] as HashObject;
                // Stored ratios are reused while lvFlag is set; after any row change they are
                // recomputed from current amounts.
                if (!lvFlag)
                {
                    row["lv"] = GetBl(row, data, SelectTotalTemp);
                }
                decimal ibpriceVal = 0;
                decimal lv = row.GetValue<decimal>("lv", 0);
                // The last row takes the remainder, so the row totals always add up to the typed
                // price even after rounding.
                if (i == data.Count - 1)
                {
                    // For a header price of 100 split over shares 1/3 and 2/3, if FormatTotal
                    // rounds to cents the first row gets 33.33 and the last 100 − 33.33 = 66.67.
                    ibpriceVal = total - allPrice;
                }
                else
                {
                    // Every row except the last gets its share of the price, formatted as a total,
                    // and the running sum is kept for the remainder.
                    ibpriceVal = FormatData.FormatTotal(lv * total);
                    allPrice += ibpriceVal;
                }
                row["total"] = ibpriceVal;

                decimal fqty = row.GetValue<decimal>("qty", 0);
                // Unit price follows the new total; a row with qty 0 keeps its old price.
                if (fqty != 0)
                {
                    row["price"] = FormatData.FormatPrice(row.GetValue<decimal>("total", 0) / fqty);
                }
            }

            // The ratios just used stay in force, so repeated price edits reuse them instead of
            // recomputing from totals this split already rounded.
            lvFlag = true;
            Form.Grid.Refresh(data);
        }

        #region 数据处理方法

        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData()
        {
            string recrolltype;
            string amsg = "";

            // All header and row checks run before anything is sent to the server.
            CheckData(out amsg);
            // No id yet means an add; otherwise the existing suite is modified.
            if (fIsTypeis == "")
            {
                recrolltype = "A";
            }
            else
            {
                recrolltype = "M";
            }
            //备注
            string strSummery = Form.Summery.Text;

            var serverParm = new HashObject();

            // These keys are the parameters of the header save call; the ret fields start empty
            // and the result is read back below.
            serverParm["operatorid"] = UserInfo.UserID;
            serverParm["dealmode"] = recrolltype;
            serverParm["istypeid"] = fIsTypeis;
            serverParm["parid"] = "20000";
            serverParm["leveal"] = 2;

            serverParm["barcode"] = Form.BarCode.Text.Trim();
            serverParm["isusercode"] = Form.UserCode.Text.Trim();
            serverParm["isfullname"] = Form.FullName.Text.Trim();
            serverParm["isnamepy"] = Form.ISNamePy.Text.Trim();
            serverParm["standard"] = Form.Standard.Text;
            serverParm["type"] = Form.IsType.Text;
            serverParm["ucode"] = 0;
            serverParm["uname"] = Form.Uname.Text.Trim();
            // An empty or missing header price is saved as 0.
            serverParm["price"] = FormatData.FormatPrice((Form.Price.Value == null || Form.Price.Value.ToString() == "") ? 0 : (decimal)Form.Price.Value);
            serverParm["deleted"] = 0;
            serverParm["iscomment"] = strSummery;
            serverParm["retistypeid"] = "";
            serverParm["retmsg"] = "";
            serverParm["retfocus"] = "";

            // The code and barcode checks below look up the value in the Pos_Dummy_Ptype table
            // through a second service proxy.
            Proxy.BillPosCombPromoServiceProxy ws = new Proxy.BillPosCombPromoServiceProxy();
            // A blank code is not checked for duplicates.
            if (ws.IsExistBasePtype("Pos_Dummy_Ptype", "pusercode", Form.UserCode.Text.Trim()) && Form.UserCode.Text.Trim() != "")
            {
                Form.UserCode.Focus(true);
                UIUtils.CheckError(true, "组合套件的编号不能与组合商品的编号重复！");
            }
            if (ws.IsExistBasePtype("Pos_Dummy_Ptype", "barcode", Form.BarCode.Text.Trim()) && Form.BarCode.Text.Trim() != "")
            {
                Form.BarCode.Focus(true);
                UIUtils.CheckError(true, "组合套件的条码不能与组合商品的条码重复！");
            }
            // Saves the header first, because the detail rows need the id this call returns.
            var reParam = Service.ItemSaleInsert(serverParm);

            // A nonzero result is a failure; -999 also puts focus on the code field before the
            // server message is shown.
            int fResult = reParam.GetValue<int>("result", 0);
            if (fResult != 0)
            {
                if (fResult == -999)
                {
                    Form.UserCode.Focus(true);
                }
                UIUtils.CheckError(true, reParam.GetValue<string>("@retmsg", ""));
            }

            // A new suite gets its server id here; later saves of the same form then count as
            // modifications.
            fIsTypeis = reParam.GetValue<string>("@retistypeid", "");
            //设置父窗体参数-修改成功
            PageParams["isdatasave"] = 1;

            // Details are written only after the header, under the returned id.
            SaveDetail(fIsTypeis);
            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存", "", 0);
        }

        /// <summary>
        /// 保存销售专家明细
        /// </summary>
        public void SaveDetail(string aisTypeid)
        {
            string lptypeid = "";
            int lucode;
            decimal lqty, lprice, ltotal;
            string lcomment = "";
            string lkwtypeid = "";

            // Without a suite id there is nothing to attach details to.
            if (aisTypeid == "")
            {
                return;
            }

            //删除对应明细
            Service.DeleteItemSale(aisTypeid);

            // The old detail rows were deleted first, so every save rewrites the whole list from
            // the current grid.
            IList lDataList = Form.Grid.SaveData();
            for (int i = 0; i < lDataList.Count; i++)
            {
                HashObject lRowData = (HashObject)lDataList[i];
                lptypeid = lRowData.GetValue<string>("ptypeid", "");

                // Rows without a product are skipped, though they still count in the row position
                // used for ordid.
                if (lptypeid == "")
                {
                    continue;
                }
                lkwtypeid = lRowData.GetValue<string>("kwtypeid", "");
                lucode = lRowData.GetValue<int>("ucode", 0);
                // Each value is formatted with its own rule before sending, so stored qty, price
                // and total use the standard precision.
                lqty = FormatData.FormatQty(lRowData.GetValue<decimal>("qty", 0));
                lprice = FormatData.FormatPrice(lRowData.GetValue<decimal>("price", 0));
                ltotal = FormatData.FormatTotal(lRowData.GetValue<decimal>("total", 0));
                lcomment = lRowData.GetValue<string>("comment", "");

                var newargs = new HashObject();

                newargs["operatorid"] = UserInfo.UserID;
                newargs["istypeid"] = aisTypeid;
                newargs["ptypeid"] = lptypeid;

                newargs["kwtypeid"] = lkwtypeid;
                newargs["ucode"] = lucode;
                newargs["qty"] = lqty;
                newargs["price"] = lprice;
                newargs["total"] = ltotal;
                newargs["comment"] = lcomment;
                // ordid is the row's position in the grid data; LoadBillDetail orders by it, so
                // the saved order is restored on reload.
                newargs["ordid"] = i;
                newargs["retmsg"] = "";

                var reParam = Service.ItemSaleDetailInsert(newargs);

                // Any row failing on the server shows its message; rows sent before it are already
                // written.
                if (reParam.GetValue<int>("result", 0) != 0)
                {
                    UIUtils.CheckError(true, reParam.GetValue<string>("@retmsg", ""));
                }

                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存", "", 0);
            }
        }

        /// <summary>
        /// 检查数据的有效性
        /// </summary>
        /// <param name="amsg"></param>
        public void CheckData(out string amsg)
        {
            // Each failed check focuses the relevant control and passes its message to
            // UIUtils.CheckError; amsg holds the last message built.
            amsg = "";
            string ls_barcode = "";

            //检查套件名称
            if (Form.FullName.Text.Trim() == "")
            {
                // The suite's full name is required.
                amsg = Form.FullName.Label + "不能为空！";
                Form.FullName.Focus();
                UIUtils.CheckError(true, amsg);
            }

            //检查套件编号
            if (Form.UserCode.Text.Trim() == "")
            {
                // The suite's code is required.
                amsg = Form.UserCode.Label + "不能为空！";
                Form.UserCode.Focus();
                UIUtils.CheckError(true, amsg);
            }

            ls_barcode = Form.BarCode.Text.Trim();
            //检查条码
            if (ls_barcode != "")
            {
                // A non-empty barcode is looked up in xw_PtypeBarCode, so the suite cannot reuse a
                // product barcode.
                Proxy.BillPosCombPromoServiceProxy ws = new Proxy.BillPosCombPromoServiceProxy();
                Boolean lIs_Result = ws.IsExistBasePtype("xw_PtypeBarCode", "BarCode", ls_barcode);
                if (lIs_Result)
                {
                    amsg = "组合套件的条码不能与商品基本信息中条码重复！";
                    Form.BarCode.Focus();
                    UIUtils.CheckError(true, amsg);
                }
            }

            //检查表格是否有效行
            if (GridIsEmpty(Form.Grid, "ptypeid"))
            {
                // At least one row must have a product id; GridIsEmpty gives the answer.
                amsg = "表格无有效数据！";
                Form.Grid.Focus();
                UIUtils.CheckError(true, amsg);
            }

            #region 行数据检查
            string lcptypeid = "";
            string lkwid = "";
            IList lDataList = Form.Grid.SaveData();
            for (int i = 0; i < lDataList.Count; i++)
            {
                IHashObject row = (IHashObject)lDataList[i];
                // __rowIndex locates the grid row for focus and messages; rows without it count as
                // row 0.
                int icrow = row.GetValue<int>("__rowIndex", 0);
                lcptypeid = row.GetValue<string>("ptypeid", "");
                lkwid = row.GetValue<string>("kwtypeid", "");

                // Rows without a product are skipped in every row check, as in SaveDetail.
                if (lcptypeid == "")
                {
                    continue;
                }

                Proxy.GroupPtypeInputServiceProxy checkService = new Proxy.GroupPtypeInputServiceProxy();
                // A component product that the server reports as deleted cannot be saved; the
                // message uses its cached full name.
                if (checkService.Ischeckdel("P", lcptypeid))
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = icrow;
                    UIUtils.CheckError(true, string.Format("商品{0}已经被删除,不能保存！", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", lcptypeid, "pfullname")));
                }

                // The same check with Ischeckcalss rejects products the server reports as
                // classified.
                if (checkService.Ischeckcalss("P", lcptypeid))
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = icrow;
                    UIUtils.CheckError(true, string.Format("商品{0}已经被分类,不能保存！", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", lcptypeid, "pfullname")));
                }

                // The server also reports the product's cost mode; costmode 3 is refused here as
                // AfterPTypeSelector refuses it at selection.
                IList fCheek = Service.CheekItemSale(lcptypeid);
                if (fCheek != null && fCheek.Count > 0)
                {
                    IHashObject fOneRow = (IHashObject)fCheek[0];
                    if (fOneRow.GetValue<int>("costmode") == 3)
                    {
                        UIUtils.CheckError(true, string.Format("商品{0}为手工指定法商品,不能保存！", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", lcptypeid, "pfullname")));
                    }
                }

                var lunit = row.GetValue<int>("unit", 0);
                // The unit is checked only when the row has a nonzero unit field.
                if (lunit != 0)
                {
                    var serviceP = new CarpaServer.Other.Proxy.BombillInputServiceProxy();
                    if (!serviceP.IsExistUnit(lcptypeid, lunit))
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = icrow;
                        UIUtils.CheckError(true, string.Format("商品单位不存在,不能保存！"));
                    }
                }

                //数量
                PtypeType fType = (PtypeType)AppUtilsClient.GetPtypeType(lcptypeid);
                var lqty = row.GetValue<decimal>("qty", 0);
                // Quantity must be above zero except for service products, which may be saved with
                // 0 or less.
                if (lqty <= 0 && fType != PtypeType.Serve)
                {//数量为0 出错
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = icrow;
                    Form.Grid.FocusSelectedRowColumn("qty");
                    UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量不能为零或负数！", icrow + 1));
                }

                // Converts qty with the row's unitrate through CalcRunner.CalcBaseQty and refuses
                // a negative result.
                if (Common.CalcRunner.CalcBaseQty(lqty, row.GetValue<decimal>("unitrate", 0)) < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = icrow;
                    UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", icrow + 1));
                }

                //价格
                var lprice = row.GetValue<decimal>("price", 0);
                // A negative price is refused; this and the total check use the list index i,
                // while the checks above use __rowIndex.
                if (lprice < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = i;
                    Form.Grid.FocusSelectedRowColumn("price");
                    UIUtils.CheckError(true, string.Format("第{0}行录入错误，单价不能为负数！", i + 1));
                }

                //金额
                var ltotal = row.GetValue<decimal>("total", 0);
                if (ltotal < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = i;
                    Form.Grid.FocusSelectedRowColumn("total");
                    UIUtils.CheckError(true, string.Format("第{0}行录入错误，金额不能为负数！", i + 1));
                }

                //检查非套餐是否有重复
                string lcptypeid2 = "", lckwid2 = "";
                // Compares the row with every earlier row; the same product, unit and batch id
                // twice is refused, so rows are unique by those three values.
                for (int j = 0; j < i; j++)
                {
                    IHashObject row2 = (IHashObject)lDataList[j];
                    int icrow2 = row2.GetValue("__rowIndex", 0);

                    lcptypeid2 = row2.GetValue<string>("ptypeid", "");
                    lckwid2 = row2.GetValue<string>("kwtypeid", "");

                    if (lcptypeid2 == "")
                    {
                        continue;
                    }

                    Int32 Lunit2 = row2.GetValue("unit", 0);//单位
                    // Rows with the same product but different batch or unit pass, so one product
                    // can appear once per batch.
                    if (lcptypeid == lcptypeid2 && lunit == Lunit2 && lckwid2 == lkwid)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = icrow2;
                        UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品相同，不能保存！", icrow2 + 1, icrow + 1));
                    }
                }
            }
            #endregion

            //检查数量合计
            var lqtysum = Form.Grid.Columns["qty"].SummaryValue;
            // The summed qty and total may not exceed 1,000,000,000, the same limit DoChange
            // applies per row.
            if ((lqtysum > 1000000000m) && (lqtysum != null))
            {
                UIUtils.CheckError(true, "数量合计超过系统允许的值，不能保存！");
            }

            //检查金额合计
            var ltotalsum = Form.Grid.Columns["total"].SummaryValue;
            if ((ltotalsum > 1000000000m) && (ltotalsum != null))
            {
                UIUtils.CheckError(true, "金额合计超过系统允许的值，不能保存！");
            }

            // Refreshes the header price from the grid total before the final sum checks.
            CalcPrice();

            var fQty = Form.Grid.Columns["qty"].SummaryValue;
            // The suite's total qty and total amount must both be above zero.
            if ((fQty <= 0) && (fQty != null))
            {
                UIUtils.CheckError(true, "套件总数量不能为零！");
            }
            var fTotal = Form.Grid.Columns["total"].SummaryValue;
            if ((fTotal <= 0) && (fTotal != null))
            {
                UIUtils.CheckError(true, "套件总价格不能为零！");
            }
        }

        /// <summary>
        /// 计算价格
        /// </summary>
        public void CalcPrice()
        {
            // Copies the grid's summed total into the header price; a zero sum sets the text "0"
            // instead, and an absent sum is also passed to the value branch.
            var tempTotal = Form.Grid.Columns["total"].SummaryValue;
            if (tempTotal != 0 || tempTotal == null)
            {
                Form.Price.Value = DecimalExt.toString(FormatData.FormatPrice(Form.Grid.Columns["total"].SummaryValue));
            }
            else
            {
                Form.Price.Text = "0";
            }
        }

        /// <summary>
        /// 表格有效性判断
        /// </summary>
        /// <param name="grid">检查表格</param>
        /// <param name="typeid">判断列表Id</param>
        /// <returns></returns>
        public Boolean GridIsEmpty(XWGrid grid, String typeid)
        {
            // Returns false as soon as any row has a product id; the typeid argument is not used,
            // and the column is always ptypeid.
            IList data = grid.SaveData();
            foreach (IHashObject fOneRow in data)
            {
                if (fOneRow.GetValue<string>("ptypeid", "") != "")
                {
                    return false;
                }
            }

            return true;
        }

        internal void DoUnitTextLostFocus(object sender, EventArgs e)
        {
            // When the unit field loses focus its text is passed through AppUtilsClient.CopyLeft
            // with length 8 and written back.
            string orgStr = Form.Uname.Text;
            orgStr = AppUtilsClient.CopyLeft(orgStr, 8);
            Form.Uname.Text = orgStr;
        }
        #endregion

        #region 网格模式的转换等相关方法
        /// <summary>
        /// Set by edits, selections and header changes; DoCloseing offers to save only when it is
        /// true, and LoadBillData clears it after loading.
        /// </summary>
        private bool FCompEdited;
        public GroupPtypeListAction listAction;
        /// <summary>
        /// 1 when the header loaded and is not deleted, 0 otherwise; InitForm checks it for
        /// existing suites.
        /// </summary>
        private int FNdxDataFlag = 0;
        /// <summary>
        /// Comes from the page's bosstate parameter; it decides which data is loaded and whether
        /// saving is allowed.
        /// </summary>
        private BillOpenState billOpenState;
        /// <summary>
        /// Insert state for both insert and modify, browse otherwise; DoCloseing uses it to decide
        /// whether to prompt.
        /// </summary>
        private BillCurrentState billCurrentState;
        private int vchtype;
        
        /// <summary>
        /// Refreshes a selector column's search settings each time its selector reports, with
        /// isEnterPrice passed through from that callback.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // fLock is true when the current row has no product name or code, per
            // ClientBillUtils.GetRowIsNull.
            bool fLock = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            //商品全名
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                // Product columns start from SearchType 0 before the choices below.
                column.SearchType = 0;
                // On an empty row the parent, child and counter search units are offered; once a
                // product is in the row they are removed again.
                if (fLock)
                {
                    column.Mode.Units.Add(SelectorUnit.SearchParent);  // 搜索父类
                    column.Mode.Units.Add(SelectorUnit.SearchChild);  // 搜索子类
                    column.Mode.Units.Add(SelectorUnit.SearchCounter);  // 搜索柜组
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.SearchParent);   // 搜索父类
                    column.Mode.Units.Remove(SelectorUnit.SearchChild);   // 搜索子类
                    column.Mode.Units.Remove(SelectorUnit.SearchCounter);   // 搜索柜组
                }

                // When isEnterPrice is set, the code column uses SearchType 10 with BaseUnit 2 and
                // the name column uses SearchType 20.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;//商品编号只输入数字，默认辅单位
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
            }

            if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
            {
                // Batch columns pass the current row's product id to the shared batch mode's
                // Param, or an empty string when the row is not found.
                IHashObject data = ClientBillUtils.GetRowFoTcMode(column);
                var lPtypeId = data == null ? string.Empty : data.GetValue<string>("ptypeid", string.Empty);
                column.Mode.Param["ptypeid"] = lPtypeId;
            }
        }

        private void RegisterModeEvent()
        {
            // Each hookup checks that its column exists, so the batch hooks are skipped when
            // DoFormLoading did not add batch columns.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                // Enter in the product code selector goes to TcSearch, and its mode callback goes
                // to UpdateTcMode for this column.
                var pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercode.Selector as GraspSelector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcSearch);
                (pusercode.Selector as GraspSelector).selectorCollForTc +=
                    (isEnterPrice) =>
                    {
                        UpdateTcMode(pusercode, isEnterPrice);
                    };
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                var pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as GraspSelector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcSearch);
                (pfullname.Selector as GraspSelector).selectorCollForTc +=
                    (isEnterPrice) =>
                    {
                        UpdateTcMode(pfullname, isEnterPrice);
                    };
            }

            // Batch columns get only the mode callback; a batch choice goes through
            // TcKwSelectorSelected instead.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
            {
                var kwusercode = Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
                (kwusercode.Selector as GraspSelector).selectorCollForTc +=
                    (isEnterPrice) =>
                    {
                        UpdateTcMode(kwusercode, isEnterPrice);
                    };
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
            {
                var kwfullname = Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
                (kwfullname.Selector as GraspSelector).selectorCollForTc +=
                    (isEnterPrice) =>
                    {
                        UpdateTcMode(kwfullname, isEnterPrice);
                    };
            }
        }
        #endregion

        internal void DoCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled first; each path below closes with Form.Close(true)
            // itself, either at once or after the user answers.
            e.Cancel = true;
            // Focusing the grid ends any open cell edit before the rows are checked.
            Form.Grid.Focus();

            // The caller can set closeformflag to 1 to close at once without a prompt or log
            // entry.
            if (PageParams.GetValue<int>("closeformflag", 0) == 1)
            {
                Form.Close(true);
                return;
            }
            // Only insert or modify states with at least one product row can prompt; browse or an
            // empty grid closes with a log entry.
            if (billCurrentState == BillCurrentState.InsertState
                && !GridIsEmpty(Form.Grid, "ptypeid"))
            {
                // Unedited data closes without asking.
                if (FCompEdited)
                {
                    Form.Close.Focus();

                    string fMsg = "请选择对数据的处理, 按《ESC》键放弃本次处理！";
                    var fItems = new string[] { "保存单据(S)", "废弃退出(C)" };
                    // Button 0 saves and closes, button 1 discards and closes, and any other
                    // answer (such as Esc) leaves the form open.
                    GraspMessageBox.Ask(fMsg, "提示", fItems, MsgBoxTypeEnum.Question, 0, true, (result) =>
                    {
                        if (result == 0)
                        {
                            // If SaveData raises an error, the form stays open with the user's
                            // data.
                            SaveData();
                            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "退出", "", 0);
                            Form.Close(true);
                        }
                        else if (result == 1)
                        {
                            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "退出", "", 0);
                            Form.Close(true);
                        }
                    }
                    );
                    return;
                }
            }

            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "退出", "", 0);
            Form.Close(true);
        }
        #region 复合领域
        /// <summary>
        /// Shared product selector mode, cloned in DoFormLoading and given to both product columns.
        /// </summary>
        private GraspControls.Tc.SelectorMode ptypeMode;
        /// <summary>
        /// 是否为生成多行模式
        /// </summary>
        private bool multFlag;
        /// <summary>
        /// True while the lv values in the rows match the current rows; set after loading details
        /// or splitting a price, cleared whenever rows or amounts change.
        /// </summary>
        private bool lvFlag;
        #endregion
        #endregion
    }
}

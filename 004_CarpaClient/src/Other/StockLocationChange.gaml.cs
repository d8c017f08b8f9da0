/*
 * Drives a page where goods rows in the main grid get a target storage slot and are then sent to
 * the server to produce a transfer draft. Initialize sets up the header slot selector and hooks
 * the grid's pre-bind step. DoFormLoading builds the grid columns and wires the two target-slot
 * selector columns to DoBindDataSelf, OnSltypeColumnChange and UpdateTcMode. Slots reach rows
 * either through those columns, where BindRowData writes picked slots into consecutive rows from
 * the selected one, or in bulk through DoChangeClick, which copies the header selector's slot onto
 * every checked row. DoCreateDraft validates the checked rows, asks for confirmation and calls the
 * service.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using Carpa.Net;
using System;
using System.Windows;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Other
{
    /// <summary>
    /// Page action that holds the form and its service proxy. Every handler below reads and writes
    /// rows of Form.MainGrid as IHashObject field maps.
    /// </summary>
    public class StockLocationChangeAction : PageAction<StockLocationChangeForm, StockLocationChangeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Must run after base.Initialize so that Form and PageParams are available to
            // initForm.
            initForm();
        }
        /// <summary>
        /// 初始化表格，货位选择器样式，数据交互
        /// </summary>
        private void initForm()
        {
            // The registered "sltype" selector is cloned before it is edited, so removing units
            // and setting KtypeId here changes only the header ChangeType control's copy. The
            // page's "ktypeid" parameter, or an empty string when it is absent, becomes the
            // warehouse the selector works with.
            SelectorMode slTypeMode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            slTypeMode.Units.Remove(SelectorUnit.KTypeCFullName);
            slTypeMode.Units.Remove(SelectorUnit.KTypeCode);
            slTypeMode.KtypeId = this.PageParams.GetValue<string>("ktypeid", string.Empty);
            Form.ChangeType.Mode = slTypeMode;

            // Comparing with true means expressions are turned off whenever the browse check for
            // permission 441 returns anything other than true.
            if (true != LimitUtils.Limit(441, OperatorLimit.browse, 0))
            {
                Form.MainGrid.AllowExpression = false;
            }
            // Hooked once here, so DoBeforeBind runs before each data bind of the main grid.
            Form.MainGrid.BeforeDataBind += DoBeforeBind;
        }


        /// <summary>
        /// Only for TraDevVersion 1, each product whose cost model is non-zero keeps its side-unit
        /// quantity on its first row, and later rows of the same product have sideqty set to 0. The
        /// grid's "vchtotal" and "balancetotal" fields are then passed to ReplaceToHide on every
        /// bind.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            if (SysData.TraDevVersion == 1)
            {
                // Comma-terminated list of product ids already seen. Trace with P1 twice: at first
                // "," + "" does not contain ",P1,", so the list becomes "P1,". At the second P1,
                // ",P1," contains ",P1,", so that row's sideqty becomes 0.
                string vpIdS = string.Empty;
                System.Collections.IList aLLData = Form.MainGrid.SaveData();
                foreach (IHashObject item in aLLData)
                {
                    string pId = item.GetValue<string>("ptypeid", string.Empty);
                    if ((AppUtilsClient.GetCostModel(pId).ObjToInt32(0) != 0))
                    {
                        if (("," + vpIdS).Contains("," + pId + ","))
                        {
                            item["sideqty"] = 0;//只添加一次，避免双倍
                        }
                        else
                        {
                            vpIdS = vpIdS + pId + ",";
                        }
                    }
                }
            }
            // Runs for every version, after the side-quantity pass.
            CarpaClient.Common.ReportCommon.ReplaceToHide(Form.MainGrid, "vchtotal", "balancetotal");
        }

        /// <summary>
        /// 初始化表格列
        /// </summary>
        internal void DoFormLoading(object sender, System.EventArgs e)
        {
            (Form.MainGrid as DataGrid).ConfigID = 1426;
            // Columns are rebuilt from scratch each time the form loads, so any column defined
            // elsewhere is discarded. The "selected" checkbox column is the flag that
            // DoChangeClick and the select-all handlers read and write.
            Form.MainGrid.Columns.Clear();
            Column mulCol = CarpaClient.Common.HHColumn.MultSelectColumn(true, "选择", "selected");
            mulCol.AllowHide = false;
            Form.MainGrid.Columns.Add(mulCol);
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
            // The location column is added only for TraDevVersion 4. The side-unit quantity column
            // below is always added but is visible only for version 1.
            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            Column qtyCol = CarpaClient.Common.HHColumn.GraspQtyColumn("库存数量", "qty", true, true);
            qtyCol.SummaryKind = ColumnSummaryKind.Sum;
            Form.MainGrid.Columns.Add(qtyCol);
            Column sideqtycol = CarpaClient.Common.HHColumn.QtyColumn("副单位数量", "sideqty", true, true);
            sideqtycol.IsVisible = CarpaClient.SysData.TraDevVersion == 1;
            sideqtycol.SummaryKind = ColumnSummaryKind.Sum;
            Form.MainGrid.Columns.Add(sideqtycol);
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.SLtypeColumn("slusercode,slfullname", "源货位编号,源货位全名", "sltypeid", true, true, false, false, false));
            // Hidden column that holds the target slot id. DoCreateDraft checks this field, and it
            // is cleared together with the visible code and name.
            Column sltypeId = CarpaClient.Common.HHColumn.TextColumn("目标货位ID", "sltypeid2", false, false);
            sltypeId.ColumnName = "sltypeid2";
            Form.MainGrid.Columns.Add(sltypeId);
            
            // Both target columns share this one mode object. InitSeletorMode at the end of this
            // method replaces it on both, and UpdateTcMode rebuilds it per column each time the
            // selector collects.
            SelectorMode slTypeMode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            slTypeMode.Units.Add(SelectorUnit.KTypeCode);
            //编号列
            GraspXWSelectorColumn slusercode = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "目标货位编号",
                DataField = "sl2usercode",
                Width = new DataGridLength(120),
            };
            slusercode.ColumnName = "sl2usercode";
            // ColumnName must match the key that InitSeletorMode looks up ("sl2usercode"), or that
            // method leaves the modes unchanged.
            slusercode.Change += OnSltypeColumnChange;
            slusercode.Mode = slTypeMode;
            (slusercode.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;

            (slusercode.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
            {
                // Before the selector queries, its range is narrowed to the current row's product.
                UpdateTcMode(slusercode, isEnterPrice);
            };
            
            // The name column below is wired exactly like the code column, so picking or clearing
            // through either column gives the same result.
            Form.MainGrid.Columns.Add(slusercode);
            //全名
            GraspXWSelectorColumn slfullname = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "目标货位全名",
                DataField = "sl2fullname",
                Width = new DataGridLength(150),
            };
            slfullname.ColumnName = "sl2fullname";
            slfullname.Change += OnSltypeColumnChange;
            slfullname.Mode = slTypeMode;
            (slfullname.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;
            (slfullname.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
            {
                UpdateTcMode(slfullname, isEnterPrice);
            };
            Form.MainGrid.Columns.Add(slfullname);
            //带批号生产日期有效期
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("生产日期", "outfactorydate", true, true));
            // Batch fields are shown and editable. The three columns after them are added as
            // invisible.
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("有效期至", "usefulenddate", true, true));

            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("批号", "jobnumber", true, true));

            //商品排序码，批号ID，进货日期
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("goodsorder", false, true));
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("goodsbatchid", false, true));
            Form.MainGrid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("buydate", false, true));

            // Must come after both target columns are added, because it finds them by column name.
            InitSeletorMode();

        }//End

        #region 事件

        /// <summary>
        /// 根据目标货位补全目标仓库信息
        /// </summary>  
        internal void DoSltypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Fills in the target warehouse only when one of the "kusercode2" or "kfullname2"
            // fields is being picked. Edits to any other field leave the row as it is.
            GraspXWSelectorEdit edit = (GraspXWSelectorEdit)e.Edit;
            DataGrid grid = edit.Grid as DataGrid;
            IHashObject data = grid.SelectedRowData as IHashObject;
            // With no selected row, a blank HashObject is used, so the lookups below run with an
            // empty slot id.
            if (data == null)
            {
                data = new HashObject();
            }

            if ((edit.DataField == ("kusercode2")) || (edit.DataField == ("kfullname2")))
            {
                string kTypeId = data.GetValue<string>("ktypeid2", "").ToString();
                // An existing target warehouse id is kept. Otherwise the warehouse is taken from
                // the cached "ktypeid" of the row's target slot, and its name and code are copied
                // from the warehouse cache.
                if (string.IsNullOrEmpty(kTypeId))
                {
                    string slTypeId = data.GetValue<string>("sltypeid2", "").ToString();
                    kTypeId = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", slTypeId, "ktypeid").ToString();
                    data["kfullname2"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", kTypeId, "kfullname").ToString();
                    data["kusercode2"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", kTypeId, "kusercode").ToString();
                    data["ktypeid2"] = kTypeId;
                }
            }
        }
        /// <summary>
        /// 货位 变更事件
        /// </summary>  
        internal void OnSltypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (DataGrid)e.Column.OwningGrid;
            // Acts only when the new value is empty (null or ""). A non-empty value goes through
            // the selector binding instead.
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                IHashObject data = grid.SelectedRowData;
                // Clearing either the code or the name clears all three target-slot fields, so the
                // code, name and hidden id cannot disagree.
                if ((e.Column.DataField == "sl2usercode") || (e.Column.DataField == "sl2fullname"))
                {
                    data["sl2fullname"] = string.Empty;
                    data["sl2usercode"] = string.Empty;
                    data["sltypeid2"] = string.Empty;
                }

                // Written back even when the column is not a target-slot column, in which case the
                // row is unchanged.
                grid.ModifySelectedRowData(data);
            }

        }

        #endregion

        #region 货位选择器

        #region  货位选择器首先弹出自定义货位列表

        /// <summary>
        /// 绑定数据到表格
        /// </summary>
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            // Picks the selector returned go into the grid in order from the selected row. A pick
            // is dropped when another row already has the same "slfullname" and "slusercode".
            if (data == null || data.Count == 0)
            {
                return;
            }
            XWGrid grid = Form.MainGrid as XWGrid;
            HashObjectList resultList = new HashObjectList();
            IList<string> errorMsg = new List<string>();//项目重复累计     
            // Snapshot of the rows before anything is written. Duplicates among the picks
            // themselves are therefore not compared with each other.
            IList bigColl = grid.SaveData();//保存现有的
            foreach (IHashObject item in data)
            {
                bool notInsert = false;
                // Picked slots start with quantity 0; BindRowData keeps the quantity of an
                // existing row that they are written into.
                item["qty"] = 0;   //设置数量为0
                foreach (IHashObject item2 in bigColl)//判断 是不是已经存在
                {
                    if ((item.GetValue<string>("slfullname", string.Empty) == item2.GetValue<string>("slfullname", string.Empty)) &&
                        (item.GetValue<string>("slusercode", string.Empty) == item2.GetValue<string>("slusercode", string.Empty))
                        )
                    {

                        // A match on the row being edited is not a conflict, so a slot can be
                        // re-picked for its own row.
                        if (item2.GetValue<int>("__rowIndex", 0) == grid.SelectedRowIndex)//如果和自己是同一行 可以选中
                        {
                            continue;
                        }
                        // Every rejected pick adds one message. The loop stops at the first
                        // conflicting row, so each pick yields at most one message.
                        string msg = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！", "货位", item.GetValue<string>("slfullname", string.Empty));
                        errorMsg.Add(msg);
                        notInsert = true;
                        break;
                    }
                }

                if (!notInsert)
                {
                    resultList.Add(item);
                }

            }
            // Accepted picks are written first, and the queued messages are shown afterwards.
            BindRowData(grid, resultList);
            ShowError(errorMsg, 0);
        }

        /// <summary>
        /// Shows the messages one after another. Each dialog's close callback shows the next index.
        /// Trace with two messages: index 0 is shown, its close shows index 1, and then 2 - 1 &gt;=
        /// 2 is false, so it stops. An empty list shows nothing, because -1 &gt;= 0 is false.
        /// </summary>
        private void ShowError(IList<string> errorList, int rowCount)
        {
            if (errorList.Count - 1 >= rowCount)
            {
                string msg = errorList[rowCount];
                Galbenia.Windows.Common.MessageBox.Show(msg, delegate
                {
                    ShowError(errorList, rowCount + 1);
                });
            }
        }

        /// <summary>
        /// Overwrites existing rows from the selected row index downward, one item per row, and
        /// never adds rows beyond RowCount. Trace: with the selected row at 2, RowCount 4 and three
        /// items, rows 2 and 3 are written and the third item stops the loop.
        /// </summary>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            // Keeps the form disabled while rows are rewritten. It is reset on both the normal
            // path and the CheckCanAppend failure path.
            this.Form.IsTemporaryDisabled = true;
            int gridIndex = grid.SelectedRowIndex;

            foreach (IHashObject item in list)
            {
                // Items with a positive "sonnum" are skipped and do not take up a grid row.
                if (item.GetValue<int>("sonnum", 0) <= 0)
                {
                    try
                    {
                        grid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        // The form is re-enabled before the exception goes up, so a failed check
                        // does not leave the page locked.
                        this.Form.IsTemporaryDisabled = false;
                        throw;
                    }



                    // Items left over after the last row are dropped without a message.
                    if (gridIndex >= grid.RowCount)
                    {
                        break;
                    }

                    // The row's current quantity replaces the 0 set by DoBindDataSelf.
                    IHashObject existingRow = grid.GetRowData(gridIndex);
                    if (existingRow != null)
                    {
                        item["qty"] = existingRow.GetValue<object>("qty", 0);
                    }

                    // All three branches make the same in-place ModifyRowData call for row
                    // gridIndex.
                    if (gridIndex < 500 && gridIndex < grid.RowCount - 1)//这个判断是因为之前创建好的第一行grid.RowCount 是0，添加数据以后变成1，所以这里的grid.RowCount - 1 才不为负
                    {
                        grid.ModifyRowData(gridIndex, item, true);//修改数据，但是不产生新行
                    }
                    else if (gridIndex == 499 && gridIndex == grid.RowCount - 1)
                    {
                        grid.ModifyRowData(gridIndex, item, true);//最后一行填数据数据

                    }
                    else
                    {

                        grid.ModifyRowData(gridIndex, item, true);//其他正常高度修改数据
                    }

                    // Advances to the next row only for items that were written.
                    gridIndex++;
                }
            }
            this.Form.IsTemporaryDisabled = false;
        }

        #endregion

        #region  货位可选择范围更新
        /// <summary>
        /// 目标货位选择器按当前行商品更新可选范围
        /// </summary>        
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // Acts only for columns on the grid named "MainGrid", and only for the target-slot
            // code and name columns.
            if (column.OwningGrid.Name == "MainGrid")
            {
               bool isEnableBatch = CarpaClient.Vch.ClientBillUtils.GetRowIsNull(column, "sl2fullname", "sl2usercode");
               if ((column.DataField == "sl2fullname") || (column.DataField == "sl2usercode"))
               {
                    // A fresh clone is built on every call, so settings from a previous row's
                    // product do not carry over.
                    column.Mode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
                    column.Mode.Units.Add(SelectorUnit.KTypeCode);
                    column.Mode.KtypeId = this.PageParams.GetValue<string>("ktypeid");//设置当前账套ktype

                    // The product of the selected row is passed as "ptypeid". For version 4
                    // products that IsKwManCode accepts, "smode" is "KW"; otherwise it is an empty
                    // string.
                    string pId = Form.MainGrid.SelectedRowData.GetValue<string>("ptypeid", string.Empty);
                    column.Mode.Param["ptypeid"] = pId;
                    if (CarpaClient.SysData.TraDevVersion == 4 && CarpaClient.Vch.ClientBillUtils.IsKwManCode(pId))
                    {
                        column.Mode.Param["smode"] = "KW";
                    }
                    else
                    {
                        column.Mode.Param["smode"] = "";
                    }
                    column.SearchType = 0;
                }
            }            
        }

        /// <summary>
        /// 初始化货位选择器
        /// </summary>
        private void InitSeletorMode()
        {
            // This clone gets KtypeId but not the KTypeCode unit that DoFormLoading added, and it
            // replaces the mode on both target columns.
            SelectorMode slTypeModeBak = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            slTypeModeBak.KtypeId = this.PageParams.GetValue<string>("ktypeid", string.Empty);
            GraspXWSelectorColumn maniSlId = ((Form.MainGrid as DataGrid).Columns["sl2usercode"] as GraspXWSelectorColumn);
            GraspXWSelectorColumn maniSlName = ((Form.MainGrid as DataGrid).Columns["sl2fullname"] as GraspXWSelectorColumn);
            // If either column is missing or not a GraspXWSelectorColumn, both keep their earlier
            // mode.
            if (maniSlId != null && maniSlName != null)
            {
                maniSlId.Mode = maniSlName.Mode = slTypeModeBak;
            }
        }

        #endregion

        #endregion 

        #region Ribbon 事件响应

        /// <summary>
        /// 生成草稿按钮按钮
        /// </summary>
        internal void DoConfirmClick(object sender, System.EventArgs e)
        {
            // The button only forwards to DoCreateDraft.
            DoCreateDraft(sender, e);
        }

        /// <summary>
        /// 生成草稿
        /// </summary>
        internal void DoCreateDraft(object sender, System.EventArgs e)
        {
            // An empty grid, or a failed CheckGridRow check, ends the call without a message.
            if (Form.MainGrid.DataSource.Count <= 0)
            {
                return;
            }

            if (!AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // At least one row must be checked.
            UIUtils.CheckError(Form.MainGrid.SelectedItems.Count < 1, "请勾选要生成草稿数据！");


            System.Collections.IList selectItems = Form.MainGrid.SelectedItems;
            // For each checked row, UIUtils.CheckError gets a true condition, with the product's
            // cached full name in the message, when the row has no target slot id or when the
            // target id equals the source "sltypeid".
            foreach (IHashObject item in selectItems)
            {
                IHashObject ptypeObj = AppUtilsClient.GetbaseInfoCach("ptype", item.GetValue<string>("ptypeid", ""));
                string pfullname = ptypeObj.GetValue<string>("pfullname", "");
                if (item.GetValue<string>("sltypeid2", "") == "")
                {
                    UIUtils.CheckError(true, string.Format("请分配{0}商品目标货位!", pfullname));
                }
                //源货位与目标货位相同时提醒
                if (item.GetValue<string>("sltypeid2", "") == item.GetValue<string>("sltypeid", ""))
                {
                    UIUtils.CheckError(true, string.Format("{0}商品源货位与目标货位相同,请重新选择!", pfullname));
                }
            }
            // Permission 17 with createDraft is checked only after all row checks.
            if (!LimitUtils.Limit(17, OperatorLimit.createDraft, 1))
            {
                return;
            }

            GraspMessageBox.ConfirmOk("此操作将对所选中商品进行货位调整（生成同价调拨单草稿），是否继续？", delegate
            {
                // Rechecked inside the confirmation callback, since the grid can change while the
                // dialog is open.
                UIUtils.CheckError(Form.MainGrid.DataSource.Count <= 0, "数据无效，不能生成草稿！");
                // MacAddress is added to the value returned by Clone instead of directly to
                // PageParams.
                IHashObject pms = this.PageParams.Clone();
                pms["MacAddress"] = AppUtilsClient.MacAddress;
                // Only the checked rows are sent, not the whole grid.
                Service.CreateDraft(pms,
                    Form.MainGrid.SelectedItems, delegate(IHashObject result)
                    {
                        // The service reports its result as a "code" plus a "message". Codes other
                        // than 0, -1 and -2 show nothing.
                        int code = result.GetValue<int>("code");
                        string message = result.GetValue<string>("message");
                        if (code == 0)//生成草稿成功
                        {
                            GraspMessageBox.Show(message, delegate
                                {
                                    // On success, the form is closed through DoOk only after the
                                    // user dismisses the message.
                                    Form.DoOk();
                                });
                        }
                        else if (code == -1)//商品不存在，message 为商品 ID
                        {
                            // For code -1, "message" holds the product id, and its name is looked
                            // up in the client cache.
                            GraspMessageBox.Show(string.Format("商品名为：【{0}】已不存在，可能已被删除或分类", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", message, "pfullname").ToString()));
                        }
                        else if (code == -2)
                        {
                            GraspMessageBox.Show(string.Format("生成草稿！失败，请检查数据是否有效及网络是否正确连接！"));
                        }

                    });
            });
        }

        /// <summary>
        /// 全选
        /// </summary>
        internal void DoSelectAllClick(object sender, System.EventArgs e)
        {
            // Each row's "selected" is set to true and written back by index, so rows stay in
            // place.
            IList grdDate = Form.MainGrid.SaveData();

            for (int i = 0; i < grdDate.Count; i++)
            {
                IHashObject hashOwn = (IHashObject)grdDate[i];
                hashOwn["selected"] = true;
                Form.MainGrid.ModifyRowData(i, hashOwn, true);
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        internal void DoNoSelectClick(object sender, System.EventArgs e)
        {
            // Same as select-all, but the flag is set to false on every row.
            IList grdDate = Form.MainGrid.SaveData();
            for (int i = 0; i < grdDate.Count; i++)
            {
                IHashObject hashOwn = (IHashObject)grdDate[i];
                hashOwn["selected"] = false;
                Form.MainGrid.ModifyRowData(i, hashOwn, true);
            }

        }
        /// <summary>
        /// 点击变更按钮
        /// </summary>
        internal void DoChangeClick(object sender, System.EventArgs e)
        {
            // Nothing happens when the header selector holds no slot id.
            string vtypeId = Form.ChangeType.Value.ToString();
            if (!string.IsNullOrEmpty(vtypeId))
            {
                // The slot's code and name come from the client cache, so all three target fields
                // match the chosen id.
                string userCode = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", vtypeId, "slusercode").ToString();
                string fullName = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", vtypeId, "slfullname").ToString();
                IList grdDate = Form.MainGrid.SaveData();//首先保存在collection
                UIUtils.CheckError((Form.MainGrid.SelectedItems.Count == 0), "请选择分配商品！");
                for (int i = 0; i < grdDate.Count; i++)
                {
                    IHashObject hashOwn = (IHashObject)grdDate[i];
                    // Rows are chosen by their "selected" field, not by grid selection. Unchecked
                    // rows keep their current target slot.
                    if (hashOwn.GetValue<bool>("selected", false) == true)
                    {
                        hashOwn["sltypeid2"] = vtypeId;//设置sltypeid2
                        hashOwn["sl2fullname"] = fullName;
                        hashOwn["sl2usercode"] = userCode;
                        Form.MainGrid.ModifyRowData(i, hashOwn, true);
                    }
                }
            }
        }
        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelp(object sender, System.EventArgs e)
        {
            // Opens the help topic named by this string.
            HelpOcx xhelp = new HelpOcx();
            xhelp.UseHelpChm("分配货位");
        }

        #endregion

        /// <summary>
        /// 构造构造函数
        /// </summary>
        public StockLocationChangeAction(StockLocationChangeForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public StockLocationChangeAction()
            : base()
        {
        }

        /// <summary>
        /// 重载父类的CreateForm函数
        /// </summary>
        /// <returns></returns>
        protected override StockLocationChangeForm CreateForm()
        {
            // Builds the form from the GAML file at this relative path.
            return GamlReader.LoadForm<StockLocationChangeForm>("Other/StockLocationChange.gaml");
        }

        
    }
}

/*
 * Shared helpers for sales and promotion bill screens built on XW/Grasp grids. They edit grid rows
 * while a selection handler is detached, keep the store-side payment row in step with a return
 * total, look up a product's retail price through the bill web service, and build the warehouse,
 * unit and member-card-type range grids. Rows picked in the selector-backed columns flow through
 * AddTcReturnData, which filters out rows with a nonzero sonnum and writes the rest into
 * consecutive grid rows. GetRoleErrMsg checks those grids for duplicate or missing keys, and
 * GetRoleDataForSave turns them into save rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.BillRunner;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    /// <summary>
    /// 销售功能基础类
    /// </summary>
    public static class SalesCommon
    {
        #region 公用函数


        /// <summary>
        /// 获取主表行
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetOnlyChiled(IHashObjectList lists)
        {
            // Walks backwards so that RemoveAt never shifts an index not yet visited. The caller's
            // list is changed in place and the same instance is returned. Null or empty items are
            // kept, and only items whose "sonnum" reads as nonzero are dropped.
            for (int i = lists.Count - 1; i >= 0; i--)
            {
                IHashObject temp = lists[i];
                if (temp != null && temp.Count != 0 && temp.GetValue<int>("sonnum", 0) != 0)
                {
                    lists.RemoveAt(i);
                }
            }
            return lists;
        }
        /// <summary>
        /// 保存表格数据
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static IList SaveData(XWGrid grid, EventHandler even)
        {
            // The same detach, act and reattach pattern is used in the two helpers below. Removing
            // a handler that was never attached does nothing, but the += afterwards still attaches
            // it, so the handler is attached on return even if it was not before.
            grid.SelectionBeforeChanged -= even;//添加行事件后先删除事件，防止行数据未加载完成
            IList list = grid.SaveData();
            grid.SelectionBeforeChanged += even;
            return list;
        }
        /// <summary>
        /// 修改选中行数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="even"></param>
        /// <param name="rowData"></param>
        public static void ModifySelectedRowData(XWGrid grid, EventHandler even, object rowData)
        {
            grid.SelectionBeforeChanged -= even;//添加行事件后先删除事件，防止行数据未加载完成
            grid.ModifySelectedRowData(rowData);
            grid.SelectionBeforeChanged += even;
        }
        /// <summary>
        /// 修改行数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="even"></param>
        /// <param name="i"></param>
        /// <param name="rowData"></param>
        /// <param name="reCalcSummary"></param>
        public static void ModifyRowData(XWGrid grid, EventHandler even, int i, object rowData, bool reCalcSummary = true)
        {
            grid.SelectionBeforeChanged -= even;//添加行事件后先删除事件，防止行数据未加载完成
            grid.ModifyRowData(i, rowData, reCalcSummary);
            grid.SelectionBeforeChanged += even;
        }
        /// <summary>
        /// 将表格设置为指定的行数
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="maxRowCount"></param>
        /// <param name="saveTag"></param>
        public static void SetGridRowCount(XWGrid grid, int maxRowCount, ref bool saveTag)
        {
            // A hidden grid is left untouched.
            if (!grid.IsVisible)
            {
                return;
            }
            // The ref flag is copied and written back unchanged, so the caller sees the same
            // saveTag value after the row calls.
            bool saveTag1 = saveTag;
            int rowCount = grid.RowCount;
            // Each pass appends one empty row and inserts another at the old row count. For
            // example, with RowCount 3 and maxRowCount 6 the loop runs for i = 3 and 4: two
            // passes, four empty rows added.
            for (int i = rowCount; i < maxRowCount - 1; i++)
            {
                grid.AppendRowData(null);
                grid.InsertRowData(rowCount, null);
            }
            saveTag = saveTag1;
        }

        /// <summary>
        /// 处理批发单中收款
        /// </summary>
        /// <param name="grid"></param>
        public static void GridDealPayData(XWGrid grid, decimal returnTotal = 0.0m, int vipPayCount = 0, bool iscarding = false)
        {
            // ridx stays -1 unless a row with the payment account id is found. temp receives a
            // copy of that row, so its Count tells whether a match was made.
            int ridx = -1;
            IHashObject temp = new HashObject();
            IList list = grid.SaveData();
            foreach (IHashObject item in list)
            {
                if (item.GetValue<string>("atypeid") == "0000200006")
                {
                    ridx = item.GetValue<int>("__rowIndex");
                    item.CopyTo(temp);
                    break;
                }
            }
            // With no return total, no VIP payments and no card payment, the payment row is
            // removed if present, and nothing else happens.
            if (returnTotal == 0.0m && vipPayCount == 0 && !iscarding)
            {
                if (temp == null || temp.Count == 0 || ridx == -1)
                {
                    return;
                }
                else
                {
                    grid.DeleteRow(ridx);
                    return;
                }
            }
            // The account's code and name come from the client-side base-info cache for the same
            // account id that was searched for above.
            IHashObject paytype = CarpaClient.AppUtilsClient.GetbaseInfoCach("atype", "0000200006");
            IHashObject row = new HashObject();
            row["atypeid"] = paytype.GetValue<string>("atypeid", string.Empty);
            row["ausercode"] = paytype.GetValue<string>("ausercode", string.Empty);
            // The "（多卡）" suffix is added unless iscarding is true and vipPayCount is 0 or 1. For
            // example, iscarding true with vipPayCount 1 gives no suffix, while iscarding false
            // always gives the suffix.
            row["afullname"] = paytype.GetValue<string>("afullname", string.Empty) + ((!iscarding || vipPayCount > 1) ? "（多卡）" : string.Empty);
            row["total"] = returnTotal;
            // An existing payment row is overwritten in place with a summary recalculation and
            // kept selected, so that it does not end up in the grid twice.
            if (ridx != -1)
            {
                grid.ModifyRowData(ridx, row, true);
                grid.SelectedRowIndex = ridx;
            }
            else
            {
                grid.AppendRowData(row);
                // The new row's index is taken as the number of rows SaveData returned before the
                // append.
                grid.SelectedRowIndex = list.Count;
            }
        }

        public static void GetRetailPrice(IHashObject row)
        {
            decimal retailprice = 0;
            CarpaServer.Bill.Proxy.BillWebServiceProxy proxy = new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            int unit = row.GetValue<int>("unit");
            string exp_param = row.GetValue<string>("expandparam", string.Empty);
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            // Asks for the price with pptype "3" first and falls back to pptype "1" only when the
            // first answer is exactly zero. Both calls pass price type "0001", the row's unit and
            // its expandparam. The result is rounded by FormatData.FormatPrice before it is
            // written to "retailprice".
            retailprice = proxy.GetOnePriceValue(CreatePriceParam("", "3", "0001", ptypeid, "", "", unit, exp_param)).GetValue<decimal>("@pricevalue");
            if (retailprice == 0)
            {
                retailprice = proxy.GetOnePriceValue(CreatePriceParam("", "1", "0001", ptypeid, "", "", unit, exp_param)).GetValue<decimal>("@pricevalue");
            }
            retailprice = FormatData.FormatPrice(retailprice);
            row["retailprice"] = retailprice;
        }

        /// <summary>
        /// Builds the parameter hash sent to GetOnePriceValue. jgtypeid and mdtypeid are always
        /// empty, and the two output fields start at zero.
        /// </summary>
        private static IHashObject CreatePriceParam(string mtypeId, string pptype, string prTypeId, string ptypeId, string btypeId, string ktypeId, int unitId, string expandParam)
        {
            IHashObject rparam = new HashObject();
            rparam["mtypeid"] = mtypeId;
            rparam["pptype"] = pptype;
            rparam["ptypeid"] = ptypeId;
            rparam["unitid"] = unitId;
            rparam["btypeid"] = btypeId;
            rparam["ktypeid"] = ktypeId;
            rparam["jgtypeid"] = string.Empty;
            rparam["mdtypeid"] = string.Empty;
            rparam["prtypeid"] = prTypeId;
            rparam["expandparam"] = expandParam;
            rparam["pricevalue"] = 0m;
            rparam["expandvalue"] = 0m;
            return rparam;
        }
        #endregion

        /// <summary>
        /// 初始化批发入库单/批发出库单/促销单/促销查看 的表格
        /// </summary>
        /// <param name="grid">批发出入库类－单据初始化类（特殊显示）</param>
        public static void DoInitMultiSelGrid(GraspGrid grid)
        {
            // Cloned so that adding BarCode here does not change the mode registered under
            // "kmultselect". Every selector column created below shares this one clone, so unit
            // changes made through any of them are seen by all.
            SelectorMode mode1 = GraspSelectorManager.FindSelector("ktype", "kmultselect").Clone();
            mode1.Units.Add(SelectorUnit.BarCode);
            GraspXWSelectorColumn Column_KUSERCODE, Column_KFULLNAME, Column_BUSERCODE, Column_BFULLNAME;
            // The grid's Name picks the layout. Names other than the three cases get no columns,
            // but they still get the settings after the switch.
            switch (grid.Name)
            {
                case "Grid_KT":
                    grid.ConfigID = 1515;
                    // A read-only id column, shown only in expanded view, holds ktypeid. Because
                    // it is added first, AddTcReturnData and the duplicate check use it as the key
                    // field.
                    XWBaseInfoColumn Column_KTypeId = new XWBaseInfoColumn { TypeName = "ktype", DataField = "ktypeid", DisplayFields = "", DisableFields = "kusercode,kfullname", IsReadOnly = true, OnlyExpandVisible = true };
                    grid.Columns.Add(Column_KTypeId);
                    Column_KUSERCODE = new GraspXWSelectorColumn() { TypeName = "ktype", ModeName = "", Mode = mode1 };
                    {
                        Column_KUSERCODE.Caption = "仓库编号";
                        Column_KUSERCODE.DataField = "kusercode";
                        Column_KUSERCODE.Width = 120;
                        Column_KUSERCODE.AllowHide = false;
                    }
                    AddSelectorColumn(grid, Column_KUSERCODE);
                    Column_KFULLNAME = new GraspXWSelectorColumn() { TypeName = "ktype", ModeName = "", Mode = mode1 };
                    {
                        Column_KFULLNAME.Caption = "仓库全名";
                        Column_KFULLNAME.DataField = "kfullname";
                        Column_KFULLNAME.Width = 150;
                        Column_KFULLNAME.AllowHide = false;
                    }
                    AddSelectorColumn(grid, Column_KFULLNAME);
                    // Before the selection moves, the row being left is deleted if its code or
                    // name is still empty.
                    grid.SelectionBeforeChanged += (s, e) => { DoBeforeChanged(grid, new string[] { "kusercode", "kfullname" }); };
                    break;
                case "Grid_BT":
                    grid.ConfigID = 1516;
                    XWBaseInfoColumn Column_BTypeId = new XWBaseInfoColumn { TypeName = "btype", DataField = "btypeid", DisplayFields = "", DisableFields = "busercode,bfullname", IsReadOnly = true, OnlyExpandVisible = true };
                    grid.Columns.Add(Column_BTypeId);
                    Column_BUSERCODE = new GraspXWSelectorColumn() { TypeName = "btype", ModeName = "", Mode = mode1 };
                    {
                        Column_BUSERCODE.Caption = "单位编号";
                        Column_BUSERCODE.DataField = "busercode";
                        Column_BUSERCODE.Width = 120;
                        Column_BUSERCODE.AllowHide = false;
                    }
                    AddSelectorColumn(grid, Column_BUSERCODE);
                    Column_BFULLNAME = new GraspXWSelectorColumn() { TypeName = "btype", ModeName = "", Mode = mode1 };
                    {
                        Column_BFULLNAME.Caption = "单位全名";
                        Column_BFULLNAME.DataField = "bfullname";
                        Column_BFULLNAME.Width = 150;
                        Column_BFULLNAME.AllowHide = false;
                    }
                    AddSelectorColumn(grid, Column_BFULLNAME);
                    grid.SelectionBeforeChanged += (s, e) => { DoBeforeChanged(grid, new string[] { "busercode", "bfullname" }); };
                    break;
                case "Grid_VT":
                    grid.ConfigID = 1517;
                    // ctguid is the first column here, so it is the key field for card-type rows.
                    grid.Columns.Add(HHColumn.NumberColumn("ctguid", "ctguid", false, true));
                    TextColumn Column_CARDTypeNAME = new TextColumn()
                    {
                        Caption = "会员卡类型",
                        DataField = "cardtypename",
                        IsReadOnly = true,
                        Width = 150,
                        AllowHide = false
                    };
                    // Card types are not typed in. Double-clicking the name cell opens the modal
                    // selector instead.
                    Column_CARDTypeNAME.DoubleClick += (s, e) => { PopupVipCardTypeSelector(grid); };
                    grid.Columns.Add(Column_CARDTypeNAME);
                    break;
            }
            grid.AllowExpression = false;
            ReportCommon.SetReportMode(grid, 0);//数据表格模式
        }
        /// <summary>
        /// 添加一行数据之前处理
        /// </summary>
        /// <param name="grid"></param>
        public static void DoBeforeChanged(GraspGrid grid, string[] keyField)
        {
            // Nothing is done when no row is selected. Otherwise the row is deleted as soon as one
            // key field is empty, and the loop stops there so it cannot delete a second row.
            IHashObject row = (grid as DataGrid).SelectedRowData;
            if (row == null)
            {
                return;
            }
            foreach (string key in keyField)
            {
                if (string.IsNullOrEmpty(row.GetValue<string>(key, "")))
                {
                    (grid as DataGrid).DeleteSelectedRow();
                    break;
                }
            }
        }
        /// <summary>
        /// 删除会员卡类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DeleteVipCardType(object sender, EventArgs e)
        {
            // The grid to act on is carried in the button's Tag. A missing grid or an empty
            // selection makes this a no-op.
            GraspGrid grid = (sender as GraspButton).Tag as GraspGrid;
            if (grid == null || grid.SelectedRowData == null)
            {
                return;
            }
            grid.DeleteSelectedRow();
        }
        /// <summary>
        /// 向tc表格中添加列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        public static void AddSelectorColumn(GraspGrid grid, GraspXWSelectorColumn column)
        {
            //为列添加事件
            column.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            var selector = (GraspSelector)column.Selector;
            // Just before the selector is used, the Ptype and Atype units are added to the shared
            // mode when the selected row is empty, and removed otherwise.
            selector.selectorCollForTc += (isEnterPrice) =>
                {
                    bool isNewRow = grid.SelectedRowData == null || grid.SelectedRowData.Count == 0;
                    if (isNewRow)
                    {
                        column.Mode.Units.Add( SelectorUnit.Ptype );
                        column.Mode.Units.Add(SelectorUnit.Atype);
                    }
                    else
                    {
                        column.Mode.Units.Remove( SelectorUnit.Ptype );
                        column.Mode.Units.Remove(SelectorUnit.Atype);
                    }
                };
            // Pressing Enter in the selector wraps the single result in a list and sends it
            // through the same path as a selector pick, starting at the selected row.
            selector.AfterEnterPress += (e, data) =>
                {
                    HashObjectList value = new HashObjectList();
                    value.Add(data);
                    SalesCommon.AddTcReturnData(e.Grid, value, true);
                };
            grid.Columns.Add(column);
        }
        /// <summary>
        /// 弹出会员类型卡类选择器
        /// </summary>
        /// <param name="grid"></param>
        public static void PopupVipCardTypeSelector(GraspGrid grid)
        {
            // A read-only grid never opens the selector. On OK the chosen card types are appended
            // with realTC false, which skips types already in the grid.
            if (grid.IsReadOnly)
            {
                return;
            }
            var action = new VipCardTypeSelectorAction();
            action.Form.Ok += (s, e) =>
            {
                AddTcReturnData(grid, action.ReturnRowDataList, false);
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// tc选择器返回事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Both the grid and the selected rows are read from the selector edit and its action.
            AddTcReturnData((e.Edit as GraspXWSelectorEdit).Grid,
                (e.Form.Action as TcBasePageAction).ReturnRowDataList, true);
        }
        /// <summary>
        /// tc选中数据添加到行
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="returnList"></param>
        public static void AddTcReturnData(DataGrid grid, IHashObjectList returnList, bool realTC = true)
        {
            // The key for duplicate checks is whatever the first column binds to, for example
            // ktypeid in the warehouse grid.
            string fieldName = grid.Columns[0].DataField;
            IList list = grid.SaveData();
            returnList = GetOnlyChiled(returnList);
            // A selector pick writes from the selected row onward and may overwrite rows. The
            // card-type popup starts just after the rows SaveData returned.
            int nextRowIndex = realTC ? grid.SelectedRowIndex : list.Count;
            IHashObject jumpRow = grid.SelectedRowData;
            // This is computed once before the loop. When the selected row is empty, each item's
            // target index is taken from BillLoopRunner.GetGridNullRow, starting at the current
            // index.
            bool isAllNull = jumpRow == null || jumpRow.Count == 0;
            foreach (IHashObject item in returnList)
            {
                bool isContinue = false;
                if (!realTC)
                {
                    // Only in popup mode are items whose key already appears in the grid skipped.
                    foreach (IHashObject temp in list)
                    {
                        if (temp.GetValue<string>(fieldName) == item.GetValue<string>(fieldName))
                        {
                            isContinue = true;
                            break;
                        }
                    }
                }
                if (isContinue)
                {
                    continue;
                }
                if (isAllNull)
                {
                    nextRowIndex = BillLoopRunner.GetGridNullRow(grid, nextRowIndex);
                }
                // Once the index passes the last row, the method returns and any remaining items
                // are dropped. For example, with RowCount 5 and a filled selected row 3, four
                // picked items fill rows 3 and 4 only.
                if (nextRowIndex > grid.RowCount - 1)
                {
                    return;
                }
                grid.ModifyRowData(nextRowIndex, item, true);
                nextRowIndex++;

            }
        }
        /// <summary>
        /// 获取范围表数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static IList GetRoleDataForSave(DataGrid grid, string guid)
        {
            // Each non-empty key becomes one save row tagged PROMO_ROLE, with the grid's short
            // type code and the key value in vchar1.
            List<IHashObject> list = new List<IHashObject>();
            IList temp = grid.SaveData();
            string dealType = "PROMO_ROLE";
            string dataType = "";
            string keyfiled = "";
            switch (grid.Name)
            {
                case "Grid_KT":
                    dataType = "KT";
                    keyfiled = "ktypeid";
                    break;
                case "Grid_BT":
                    dataType = "BT";
                    keyfiled = "btypeid";
                    break;
                case "Grid_VT":
                    dataType = "VT";
                    keyfiled = "ctguid";
                    break;
            }
            for (int i = 0; i < temp.Count; i++)
            {
                string guidObj = (temp[i] as IHashObject).GetValue<string>(keyfiled, "");
                if (guidObj == "")
                {
                    continue;
                }
                IHashObject row = new HashObject();
                row["DealGUID"] = guid;
                row["DealType"] = dealType;
                row["DataType"] = dataType;
                // ColRowNo is the 1-based position in the SaveData list, counted before empty rows
                // are skipped. So if row 0 is empty and row 1 is filled, the first save row gets
                // ColRowNo 2.
                row["ColRowNo"] = i + 1;
                row["vchar1"] = guidObj;
                list.Add(row);
            }
            return list;
        }
        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static string GetRoleErrMsg(GraspGrid grid, string gridName)
        {
            int count = 0;
            IList temp = (grid as DataGrid).SaveData();
            string keyField = "";
            // The key field mirrors the mapping in GetRoleDataForSave. For any other grid name it
            // stays empty.
            switch (grid.Name)
            {
                case "Grid_KT":
                    keyField = "ktypeid";
                    break;
                case "Grid_BT":
                    keyField = "btypeid";
                    break;
                case "Grid_VT":
                    keyField = "ctguid";
                    break;
            }
            for (int i = 0; i < temp.Count; i++)
            {
                IHashObject item = temp[i] as IHashObject;
                string keyGuid = item.GetValue<string>(keyField, "");
                if (keyGuid == "")
                {
                    continue;
                }
                // __rowIndex is made 1-based for the message.
                int rowIndex = item.GetValue<int>("__rowIndex", 0) + 1;
                // Each filled row is compared with every later row, and the first match ends the
                // check. For example, equal keys at __rowIndex 1 and 4 give "…第5行与第2行重复！", with
                // the later row named first.
                for (int j = i + 1; j < temp.Count; j++)
                {
                    IHashObject childItem = temp[j] as IHashObject;
                    if (childItem.GetValue<string>(keyField, "") == keyGuid)
                    {
                        return string.Format("{0}第{1}行与第{2}行重复！", gridName, childItem.GetValue<int>("__rowIndex", 0) + 1, rowIndex);
                    }
                }
                count++;
            }
            // count only counts filled rows. A grid with no filled keys is rejected, and an empty
            // string means the grid passed both checks.
            if (count == 0)
            {
                return "表格无有效数据！";
            }
            return string.Empty;
        }
    }
}

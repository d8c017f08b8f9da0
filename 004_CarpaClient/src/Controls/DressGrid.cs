/*
 * Shows garment bill lines in three layouts: Master has one row per product with its colour and
 * size quantities in a list field, Standard has one row per product colour with quantities spread
 * over size_0..size_n cells, and Detail has one row per colour and size. Behind every layout,
 * lastList holds one tree per product: product node, then colour nodes under _detailQty, then size
 * nodes under their own _detailQty. ConvertDataSource turns that tree into rows for the current
 * layout, and DoSaveData turns edited rows back into a tree. Switching layout or total view first
 * saves the rows, then rebinds lastList, so edits carry across. Column change handlers run
 * DressCalc on the selected row and write it back. With a Pager, layout, total and sort changes go
 * to the server as RefreshState commands instead.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Controls {
    public partial class DressGrid : XWGrid {

        /// <summary>
        /// designvisible需要本地para
        /// </summary>
        private bool isDisplayChanging = false;

        #region consts

        /// <summary>
        /// Key on a Master row that holds the allot-code record list, one record per colour;
        /// GetAllotCode and SetAllotCode use it in Master, _GetMasterDataFromInternal builds it and
        /// InternalSetAllotCodeData reads it back while saving.
        /// </summary>
        private const string STR__allotCodes = "_allotCodes";
        /// <summary>
        /// Key on a Master row that holds a list of {colour id, size id, qty} entries;
        /// _SetColorSizeQty builds it from the tree, and GetHoInternalFromMaster reads it back when
        /// the row has been modified.
        /// </summary>
        private const string STR_ColorSizeQtyField = "_colorSizeQty";
        /// <summary>
        /// Child list key in the internal tree: on a product node it holds the colour nodes, on a
        /// colour node it holds the size nodes; Master and Standard rows also carry it so an
        /// unmodified row can hand its subtree back unchanged.
        /// </summary>
        private const string STR_DetailListField = "_detailQty";
        /// <summary>
        /// Row flag; when present and false on a Master or Standard row, saving reuses the row's
        /// stored _detailQty subtree instead of rebuilding it from the visible cells. A row without
        /// the key counts as modified.
        /// </summary>
        private const string STR_IsModifyField = "_isModify";
        /// <summary>
        /// Set by most column handlers while in Master layout and stripped by
        /// RemoveMasterInternalModifyFlag before the row is written, so it only lives through one
        /// write; while present and true, _CheckMasterModify leaves the row's qty alone.
        /// </summary>
        private const string STR_IsMasterInternalModify = "_isMasterInternalModify";
        /// <summary>
        /// Set true on each Master row that _GetMasterDataFromInternal builds.
        /// </summary>
        private const string STR_CanModifyField = "_canModify";
        /// <summary>
        /// Master-only quantity column; an edit there on a product with a single colour and size
        /// becomes a one-entry colour/size list (see _DoQtySelectChange).
        /// </summary>
        private const string STR_QtySelectColumn = "qtySelect";
        /// <summary>
        /// Column that DoExpand splits into size_0..size_n sub columns in Standard layout and
        /// collapses in the other layouts.
        /// </summary>
        private const string STR_QtyStandardExpandColumn = "qtyStandardExpand";
        /// <summary>
        /// Key for unique-code entries on a row: in Master each entry has colour, size and code
        /// list; in Standard each entry has size and code list, the colour being the row's own.
        /// </summary>
        private const string STR_UniqueCode = "_uniqueCode";
        /// <summary>
        /// Row type key read by IsTotalRow and the renderers; its values are the INT_ constants
        /// below, written by the Standard converter (2 and 3) or by the server for report rows (1).
        /// </summary>
        private const string STR_TypeField = "_type";
        /// <summary>
        /// Field size_i holds the quantity for the size at index i of the product's cached size
        /// list, so size_0 is the first size, not size id 0.
        /// </summary>
        private const string STR_SizeFieldPrefix = "size_";

        /// <summary>
        /// Values of the _type field. IsTotalRow counts 1 and 3 as total rows; 2 marks the
        /// per-product header row that the Standard total view inserts with size names in its size_
        /// cells.
        /// </summary>
        const int INT_ReportTotalFooter = 1;
        const int INT_TotalFooter = 2;
        const int INT_TotalHeader = 3;
        /// <summary>
        /// 颜色别key名
        /// </summary>
        private const string STR_PCTypeKeyField = "pctypeid";
        /// <summary>
        /// 尺码别key名
        /// </summary>
        private const string STR_PSTypeKeyField = "pstypeid";

        #endregion

        #region privates

        // 记录表格使用表示，当启用配码时明细和标准里面的配码不能编辑；
        // 在主界面编辑配码时，启用标志
        private bool alreadyModify = false;

        /// <summary>
        /// Current layout; starts as Standard and is changed through DisplayMode, which saves and
        /// rebuilds the rows.
        /// </summary>
        private DressDisplayMode displayMode = DressDisplayMode.Standard;
        /// <summary>
        /// Copied from displayMode in Initialize; when multi-edit is off, the grid is editable and
        /// DoSaveData rebuilds the tree only while the layout equals this one.
        /// </summary>
        private DressDisplayMode initDisplayMode;
        /// <summary>
        /// Read by IsReadOnly and DoSaveData; while true, every layout is editable and saved.
        /// </summary>
        private bool allowMultiEdit = true;
        /// <summary>
        /// True while the grid shows the read-only total view with header and subtotal rows;
        /// DoSaveData then returns lastList without reading the rows back.
        /// </summary>
        private bool showTotal = false;

        /// <summary>
        /// Pager下才使用的变量
        /// </summary>
        private DressDbPageSettings dbPageSetting = new DressDbPageSettings();

        #endregion

        #region constructors

        /// <summary>
        /// Runs once for the type, before the first grid is built, and installs the report
        /// interceptor on ReportAction, which is static and so shared by all grids.
        /// </summary>
        static DressGrid() {
            ReportAction.Interceptor = new DressReportInterceptor();
        }


        /// <summary>
        /// Sets fixed grid options and subscribes the grid events that colour total rows, vet
        /// size-cell edits, supply row numbers and re-expand the size columns.
        /// </summary>
        public DressGrid() {

            // 以下两个表格常量，应该在设计时拖动放置，以方便用户调整和设置一些特性
            // 这属性，xml中没有包含，应该也在运行期设计
            this.AllowGrouping = false;
            this.AllowDistributing = false;
            this.AllowCollapse = false;
            this.AllowSort = true;  /* 要求汇总的，不能排序 */
            this.AllowExpression = false;
            this.AllowAddColumn = true;
            this.AllowHideColumn = true;

            // fieldDigits is still empty here because columns are not configured yet;
            // _InitFieldDigits later fills it and builds a new DressCalc, so rounding then follows
            // the column scales.
            dressCalc = new Controls.DressCalc(fieldDigits);

            // Selection changes and grid changes both call DoExpand, so the Standard size headers
            // always show the sizes of the product in the selected row.
            this.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(_DoCellRendering);
            this.SelectionChanged += new EventHandler(_DoSelectionChanged);
            this.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(_DoCellBeginEdit);
            this.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(_DoGetRowNo);
            this.Change += new EventHandler(DoChange);
        }

        #endregion

        #region indexer extender

        /// <summary>
        /// 给定显示对应条件来设置设计时可见列的属性
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="displayMode">该值设置，只对主面板允许，其实也只有主面板需要</param>
        /// <param name="value">值类型，要么为TRUE，要么XWGRID使用面板上的值
        /// 该值设置，只对主面板允许，其实也只有主面板需要</param>
        public void SetColumnVisible(string columnName, DressDisplayMode displayMode, Nullable<bool> value) {

            // The key is the column name followed by the layout name, e.g. "qtySelect" and Master
            // give "qtySelectMaster"; GetColumnDesignVisible builds the same key from the current
            // layout, so an override only takes effect while its layout is shown.
            ColumnNameWidthMode wc = new ColumnNameWidthMode();
            wc.ColumnName = columnName;
            wc.DisplayMode = displayMode;
            wc.IsVisible = value;
            // Both branches store the setting and then reapply it; RefreshColumnVisible does
            // nothing when the value stored for the current layout is null.
            if (columnVisibleSets.ContainsKey(wc.ColumnName + (wc.DisplayMode).ToString())) {
                columnVisibleSets[wc.ColumnName + (wc.DisplayMode).ToString()] = wc;
                RefreshColumnVisible(columnName);
            }
            else {
                columnVisibleSets.Add(wc.ColumnName + (wc.DisplayMode).ToString(), wc);
                RefreshColumnVisible(columnName);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// 通过提供的行号判断是否是汇总行
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns>TRUE:汇总行，FALSE:非汇总行</returns>
        public bool IsTotalRow(int rowIndex) {
            // Reads the row through GetRowData and defers to the static overload, so a null row
            // gives false.
            return IsTotalRow(GetRowData(rowIndex));
        }
        /// <summary>
        /// 判断数据是否是汇总行，通过类型字段来判断，该类型在ConvertData的时候进行赋值
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns>TRUE:汇总行，FALSE:非汇总行</returns>
        public static bool IsTotalRow(IHashObject rowData) {
            if(rowData == null) return false;
            // Only types 3 (subtotal) and 1 (report total footer) count as totals; the Standard
            // header row of type 2 and ordinary rows give false.
            int iType=rowData.GetValue<int>(STR_TypeField);
            if (iType == INT_TotalHeader || iType == INT_ReportTotalFooter) return true;
            return false;
        }
        /// <summary>
        /// 获取某商品的颜色列表
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public System.Collections.IList GetColorList(string ptypeid) {
            // Returns the colour list that cacheWorker holds for the product; the list is filled
            // through ModifyColorSizeCache.
            return cacheWorker.GetColorList(ptypeid);
        }

        /// <summary>
        /// 获取某商品的颜色列表
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public System.Collections.IList GetSizeList(string ptypeid) {
            // Returns the cached size list for the product; its order defines the size_i indexes
            // used in the Standard layout.
            return cacheWorker.GetSizeList(ptypeid);
        }

        /// <summary>
        /// 获取指定颜色列的配码信息
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public IList GetAllotCode(IHashObject rowData) {
            // Allot codes must be enabled first; otherwise the call throws instead of returning an
            // empty list.
            if (!UseAllotCode) {
                throw new InvalidOperationException("当前没有启用配码");
            }
            // A null row gives an empty list rather than an error.
            if (rowData == null) return new HashObjectList();

            // In Detail and Standard each row holds at most one allot code in its own fields, so
            // the result has one record or none.
            if (displayMode == DressDisplayMode.Detail || displayMode == DressDisplayMode.Standard) {
                // A row without an allot id, or with a null id, has no allot code and gives an
                // empty list.
                if (!rowData.ContainsKey(DressClientSettings.AllotCodeIdField)
                    || rowData[DressClientSettings.AllotCodeIdField] == null) {
                    return new HashObjectList();
                }
                IList list = new HashObjectList();
                IHashObject ho = new HashObject();
                // SetAllotCodeData copies id, code, name and qty; a qty of zero or less becomes
                // null in the copy.
                SetAllotCodeData(rowData, ho);
                list.Add(ho);
                return list;
            }
            else if (displayMode == DressDisplayMode.Master) {
                // A Master row that never got an allot list gives an empty list.
                if (!rowData.ContainsKey(STR__allotCodes)) {
                    return new HashObjectList();
                }

                // Returns the stored list itself, so changes to its records change the row.
                return rowData.GetValue<IList>(STR__allotCodes);
            }

            else
                throw new InvalidOperationException();
        }
        /// <summary>
        /// 修改指定颜色的配码信息
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="list"></param>
        public void SetAllotCode(IHashObject rowData, IList list) {

            // Allot codes are rejected when disabled and in Detail, where a row is one colour and
            // size.
            if (!UseAllotCode) {
                throw new InvalidOperationException("当前没有启用配码");
            }
            // 明细下，不能配码
            if (displayMode == DressDisplayMode.Detail) {
                throw new InvalidOperationException("不能对明细进行配码操作");
            }
            // 标准下，一行应该只有一个颜色，这时，一行应该只有一个配码，所以要加限制
            else if (displayMode == DressDisplayMode.Standard) {
                // A null list is ignored in Standard, while Master stores it as given.
                if (list == null) {
                    return;
                }
                // A Standard row is one colour, so exactly one record is accepted; any other count
                // throws.
                if (list.Count != 1) {
                    throw new InvalidOperationException("标准格式下，一行应该只有一条配码记录");
                }
                IHashObject ho = list[0] as IHashObject;
                // Copies the record's id, code, name and qty into the row's own fields.
                SetAllotCodeData(ho, rowData);
            }
            else if (displayMode == DressDisplayMode.Master) {
                // Stores the list reference on the row; InternalSetAllotCodeData copies its
                // records onto the matching colour nodes when the Master rows are saved.
                rowData[STR__allotCodes] = list;
            }
            else throw new InvalidOperationException();
        }

        /// <summary>
        /// 通过提供的行数据，或者其中属于该颜色的唯一码，
        /// 在不同显面板下的特性如下：
        /// 在主枇貊? 返回的结果是所有的配码信息，汇总。比如：通过这一行中的色码配码，条码数量；
        /// 而在明细或者标准面板下：只能返回和本行颜色一致的配码和条码数量
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public IList GetUniqueCodes(IHashObject rowData) {
            // Throws when a Pager is attached or unique codes are disabled.
            CheckUseUniqueCode();

            if (displayMode == DressDisplayMode.Master) {
                // Master rows keep every colour/size code entry under _uniqueCode, so the stored
                // list is returned as is.
                return HashObjectUtils.GetList(rowData, STR_UniqueCode);
            }
            else if (displayMode == DressDisplayMode.Detail) {
                // A Detail row is one colour and size, so one entry is built from the row's
                // colour, size, qty and code list.
                IList list = new HashObjectList();
                IHashObject ho = new HashObject();
                ho[DressClientSettings.ColorIdField] = rowData[DressClientSettings.ColorIdField];
                ho[DressClientSettings.SizeIdField] = rowData[DressClientSettings.SizeIdField];
                ho[DressClientSettings.QtyField] = rowData[DressClientSettings.QtyField];
                // A row without a code list gets a new empty list in the entry, not on the row.
                ho[DressClientSettings.UniqueCodeField] = rowData.GetValue<IList<string>>(DressClientSettings.UniqueCodeField, new List<string>());
                list.Add(ho);
                return list;
            }
            else if (displayMode == DressDisplayMode.Standard) {

                IList list = new HashObjectList();
                IList uniqueCodes = HashObjectUtils.GetList(rowData, STR_UniqueCode);
                // Standard entries carry only a size id; the row's colour id is written into each
                // stored entry, so the caller receives the row's own entry objects with the colour
                // added.
                foreach (IHashObject ho in uniqueCodes) {
                    ho[DressClientSettings.ColorIdField] = rowData[DressClientSettings.ColorIdField];
                    list.Add(ho);
                }
                return list;
            }
            else throw new InvalidOperationException();
        }
        /// <summary>
        /// 获取该数据表格中，是否存在指定的条码
        /// </summary>
        /// <param name="code"></param>
        /// <returns>TRUE:存在条码，FALSE:不存在条码</returns>
        public bool IsUniqueCodeExist(string code) {
            // Scans every row and stops at the first that holds the code; each row check goes
            // through GetUniqueCodes, so the same mode rules and exceptions apply.
            CheckUseUniqueCode();

            for (int i = 0; i < RecordCount; i++) {
                IHashObject rowData = GetRowData(i);
                if (IsUniqueCodeExist(rowData, code)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports whether the row has at least one non-empty code; unlike the other checks it
        /// returns false instead of throwing when unique codes are disabled.
        /// </summary>
        public bool IsUniqueCodeExist(IHashObject rowdata) {
            if (!UseUniqueCode) return false;
            IList list = this.GetUniqueCodes(rowdata);
            if (list == null||list.Count==0) return false;

            foreach (IHashObject uniquehoColor in list) {
                // Each entry's codes are read from its "uniquecode" list; entries with no list or
                // an empty list are skipped.
                IList uniquehoSize = uniquehoColor.GetValue<IList>("uniquecode");
                if (uniquehoSize == null||uniquehoSize.Count==0) {
                    continue;
                  }

                foreach (string code in uniquehoSize) {
                    if (String.IsNullOrEmpty(code)) {
                        continue;
                    }
                    return true;
                }
            }
            return false;
            
        }

        /// <summary>
        /// 删除某条条码，如果删除后条码为0，明细行将被删除
        /// </summary>
        /// <param name="code"></param>
        /// <returns>TRUE:删除了，FALSE：没有办法删除</returns>
        public bool DeleteUniqueCode(string code) {
            // Finds the first row that holds the code, removes it, and then either recalculates
            // that row or deletes it when its qty has fallen to zero.
            CheckUseUniqueCode();
            
            // 默认情况下，条码最多和某一行相关，当删除某一个条码后，如果没有条码了，还存在数量
            // 这时，将删除该行，有些不合理，其实应该删除该行，但现在没有时间添加，充许修改以后的版本增加修改
            bool success = false;
            int deleteIndex = -1;
            for (int i = 0; i < RecordCount; i++) {
                IHashObject rowData = GetRowData(i);
                // Codes are unique across the grid, so only the first matching row is handled.
                if (!IsUniqueCodeExist(rowData, code)) {
                    continue;
                }
                // The per-layout removal also lowers the row's qty by one, and the size cell or
                // colour/size entry that held the code.
                success = DeleteUniqueCode(rowData, code);

                // A row whose qty reaches zero is removed instead of recalculated; the loop breaks
                // and the deletion happens after it.
                if (rowData.GetValue<decimal>(DressClientSettings.QtyField) == 0) {
                    deleteIndex = i;
                    break;
                }

                // QtyChange recomputes the amounts from the lowered qty, and ModifyRowData with
                // needCalc re-sums a Master row's colour/size list before writing it back.
                DressCalc.QtyChange(rowData);
                ModifyRowData(i, rowData, true);
                return success;
            }

            // deleteIndex is only set when the row's qty hit zero; with no match at all nothing is
            // deleted and false is returned.
            if (deleteIndex >= 0) {
                DeleteRow(deleteIndex);
            }

            return success;
        }
        /// <summary>
        /// 添加一个唯一码到指定的颜色的数据记录，返回是否成功
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="colorid"></param>
        /// <param name="sizeid"></param>
        /// <param name="code"></param>
        /// <returns>TRUE:添加成功，FALSE:添加失败</returns>
        public bool AppendUniqueCode(IHashObject rowData, string ptypeid, int colorid, int sizeid, string code) {
            // A code already anywhere in the grid is rejected; the check throws when a Pager is
            // attached or unique codes are disabled. Adding a code does not change any qty.
            if (IsUniqueCodeExist(code)) {
                return false;
            }

            // Master: the code goes into the entry for this colour and size, which is created when
            // missing.
            if (displayMode == DressDisplayMode.Master) {
                // A row without a list gets a new one, which is attached to the row when it is
                // written back below.
                IList uniqueCodes = rowData.GetValue<IList>(STR_UniqueCode, new HashObjectList());
                IHashObject uniqueCode = null;
                foreach (IHashObject item in uniqueCodes) {
                    if (item.GetValue<int>(DressClientSettings.ColorIdField) == colorid && item.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                        uniqueCode = item;
                        break;
                    }
                }

                if (uniqueCode == null) {
                    uniqueCode = new HashObject();
                    uniqueCode[DressClientSettings.ColorIdField] = colorid;
                    uniqueCode[DressClientSettings.SizeIdField] = sizeid;
                    uniqueCodes.Add(uniqueCode);
                }
                // An entry without a code list gets a new one, stored back into the entry after
                // the code is added.
                IList<string> codes = uniqueCode.GetValue<IList<string>>(DressClientSettings.UniqueCodeField) ?? new List<string>();

                codes.Add(code);
                uniqueCode[DressClientSettings.UniqueCodeField] = codes;

                rowData[STR_UniqueCode] = uniqueCodes;
                return true;
            }
            // Standard: entries are keyed by size only, because the row is one colour.
            if (displayMode == DressDisplayMode.Standard) {
                int sizeIndex = this.cacheWorker.GetSizeIndex(ptypeid, sizeid);
                IList uniqueCodes = rowData.GetValue<IList>(STR_UniqueCode);
                if(uniqueCodes==null)
                    uniqueCodes = new HashObjectList();
		        // Finds the entry for this size or appends a new one with an empty code list.
		        IHashObject uniqueCode = this.GetUniqueCode(uniqueCodes, sizeid);
                IList<string> codes = uniqueCode.GetValue<IList<string>>(DressClientSettings.UniqueCodeField) ?? new List<string>();
                codes.Add(code);
                uniqueCode[DressClientSettings.UniqueCodeField] = codes;
                rowData[STR_UniqueCode] = uniqueCodes;
                return true;
            }
            else {
                // Detail: the row itself holds its code list.
                if (displayMode == DressDisplayMode.Detail) {
                    IList<string> codes = rowData.GetValue<IList<string>>(DressClientSettings.UniqueCodeField, new List<string>()) ?? new List<string>();
                    codes.Add(code);
                    rowData[DressClientSettings.UniqueCodeField] = codes;
                    return true;
                }
            }
            // Any other layout adds nothing and returns false.
            return false;
        }
        /// <summary>
        /// Returns the first entry with this size id; when none exists, a new entry with an empty
        /// code list is appended to the given list, so the caller must keep that list on the row.
        /// </summary>
        private IHashObject GetUniqueCode(IList uniqueCodes, int sizeid) {
            foreach (IHashObject item in uniqueCodes) {
                if (item.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                    return item;
                }
            }
            IHashObject codeHo = new HashObject();
            codeHo[DressClientSettings.SizeIdField] = sizeid;
            IList<string> codes = new List<string>();
            codeHo[DressClientSettings.UniqueCodeField] = codes;
            uniqueCodes.Add(codeHo);
            return codeHo;
        }

        /// <summary>
        /// Builds the Standard size cell name, e.g. index 3 gives "size_3"; the outer Format has no
        /// placeholders left, so it returns the inner result unchanged.
        /// </summary>
        private string GetQtyExpandField(int index) {
            return string.Format(string.Format("{0}{1}", STR_SizeFieldPrefix, index), new object[0]);
        }

        /// <summary>
        /// 删除某个记录行上的指定条码，返回是否成功
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool DeleteUniqueCode(IHashObject rowData, string code) {

            // Master: the code is looked up in every colour/size entry of the row.
            if (displayMode == DressDisplayMode.Master) {
                IList uniqueCodes = rowData.GetValue<IList>(STR_UniqueCode);
                // 整体合并了所以尺码的条码，在master删除时，只能修改数量，而不能真正的删除尺码
                foreach (object item in uniqueCodes) {
                    IHashObject hoUnique = (IHashObject)item;
                    IList<string> codes = hoUnique.GetValue<IList<string>>(DressClientSettings.UniqueCodeField) ?? new List<string>();
                    if (codes.Contains(code)) {
                        //删除唯一码，合计唯一码个数，如果为0那么删除唯一码数组
                        codes.Remove(code);
                        //最后对主条码数据进行修改
                        IHashObject hoColorSize = GetMasterColorSizeQty(rowData
                            , hoUnique.GetValue<int>(DressClientSettings.ColorIdField)
                            , hoUnique.GetValue<int>(DressClientSettings.SizeIdField));
                        // Each code counts as one piece, so the colour/size entry and the row qty
                        // both drop by one, e.g. entry 3 and row 5 become 2 and 4.
                        hoColorSize[DressClientSettings.QtyField] = hoColorSize.GetValue<decimal>(DressClientSettings.QtyField) - 1;
                        rowData[DressClientSettings.QtyField] = rowData.GetValue<decimal>(DressClientSettings.QtyField) - 1;
                        return true;
                    }
                }
                return false;
            }

            // Standard: the entry's size id is turned into its index in the product's size list,
            // and that size_i cell drops by one along with the row qty.
            if (displayMode == DressDisplayMode.Standard) {
                IList uniqueCodes = rowData.GetValue<IList>(STR_UniqueCode);
                foreach (Object item in uniqueCodes) {
                    IHashObject hoCode = (IHashObject)item;
                    IList<string> codes = hoCode.GetValue<IList<string>>(DressClientSettings.UniqueCodeField) ?? new List<string>();
                    if (codes.Contains(code)) {
                        codes.Remove(code);
                        // E.g. a size at index 2 of the product's size list gives the field
                        // size_2, whose value goes from 4 to 3.
                        string qty = GetQtyExpandField(cacheWorker.GetSizeIndex(rowData.GetValue<string>(DressClientSettings.PtypeIdField)
                            , hoCode.GetValue<int>(DressClientSettings.SizeIdField)));
                        rowData[qty] = rowData.GetValue<decimal>(qty) - 1;
                        rowData[DressClientSettings.QtyField] = rowData.GetValue<decimal>(DressClientSettings.QtyField) - 1;
                        hoCode[DressClientSettings.UniqueCodeField] = codes;
                        return true;
                    }
                }
                return false;
            }

            // Detail: the row's own code list and qty are changed.
            if (displayMode == DressDisplayMode.Detail) {
                IList<string> codes = rowData.GetValue<IList<string>>(DressClientSettings.UniqueCodeField, new List<string>());
                if (codes.Contains(code)) {
                    codes.Remove(code);
                    rowData[DressClientSettings.QtyField] = rowData.GetValue<decimal>(DressClientSettings.QtyField) - 1;
                    return true;
                }
                return false;
            }
            // Reached only for a layout value outside the three handled.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 获取主枇袷桓龅难虬氲乃械拇
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="colorid"></param>
        /// <param name="sizeid"></param>
        /// <returns></returns>
        private IHashObject GetMasterColorSizeQty(IHashObject rowData, int colorid, int sizeid) {
            // Returns the row's colour/size entry for this pair, or appends a new empty entry and
            // stores the list back on the row.
            IList datas = rowData.GetValue<IList>(STR_ColorSizeQtyField);
            foreach (IHashObject ho in datas) {
                if (ho.GetValue<int>(DressClientSettings.ColorIdField) == colorid && ho.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                    return ho;
                }
            }
            IHashObject hoNew = new HashObject();
            hoNew[DressClientSettings.ColorIdField] = colorid;
            hoNew[DressClientSettings.SizeIdField] = sizeid;
            datas.Add(hoNew);
            rowData[STR_ColorSizeQtyField] = datas;
            return hoNew;
        }

        /// <summary>
        /// 取得隐藏的unique code属性，并建立空属性值，如果不存在数组
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private List<string> InternalGetUniqueCodes(IHashObject rowData) {
            List<string> uniqueCodes = rowData.GetValue<List<string>>(STR_UniqueCode);
            if (uniqueCodes == null) {
                uniqueCodes = new List<string>();
            }
            return uniqueCodes;
        }

        private void InternalSetUniqueCodes(IHashObject rowData, IList<string> codes) {
            rowData[STR_UniqueCode] = codes;
        }

        /// <summary>
        /// A Pager grid is checked first, then the unique-code switch; both failures throw.
        /// </summary>
        private void CheckUseUniqueCode() {

            if (HasPager) {
                throw new InvalidOperationException("报表没有唯一码。");
            }

            if (!UseUniqueCode) {
                throw new InvalidOperationException("当前没有启用唯一码。");
            }
        }

        /// <summary>
        /// 判断条码是否存在遍历在这行记录的主枇趿煊? 最底层
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool IsUniqueCodeExist(IHashObject rowData, string code)
        {
            // Exact string match against each entry's code list; entries with no list or an empty
            // list are skipped.
            IList list = this.GetUniqueCodes(rowData);
            if (list == null)
                return false;
		
            foreach(IHashObject uniquehoColor in list)
	        {
                IList<string> uniquehoSize = uniquehoColor.GetValue<IList<string>>(DressClientSettings.UniqueCodeField);
				if (uniquehoSize == null
					||uniquehoSize.Count==0)
					continue;
				
			    foreach(string s in uniquehoSize )
			    {
				    if (code == s)
				        return true;
                }
	        }
            return false;
        }

        /// <summary>
        /// Writes the selected row back without the Master re-summing step.
        /// </summary>
        public void ModifySelectedRowData(object rowData) {
            ModifySelectedRowData(rowData, false);
        }

        /// <summary>
        /// 从上次修改的数据中获取最近的修改行，修改对应行里面属性为另外一个，同事充许进行计算相关属性
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="needCalc"></param>
        public void ModifySelectedRowData(object rowData, bool needCalc) {
            // Order: mirror ids into base-info keys, mark the row modified, re-sum in Master when
            // asked, strip the one-shot flag, write, then re-expand the size headers.
            FixRowData(rowData);
            IHashObject oldData = base.SelectedRowData;
            IHashObject newData = rowData as IHashObject;
            // alreadyModify makes the next DoSaveData rebuild lastList from the rows instead of
            // returning it unchanged.
            alreadyModify = true;
            newData[STR_IsModifyField] = true;
            if (needCalc) {
                _CheckMasterModify(oldData, newData);
            }
            // The internal-modify flag only has to survive until this point, so it is removed
            // before the row is stored.
            RemoveMasterInternalModifyFlag(newData);
            base.ModifySelectedRowData(newData);
            // The edited row may now belong to another product, so the Standard size headers are
            // rebuilt for the selection.
            DoExpand();
        }
        /// <summary>
        /// 修正修改数据，有些以前的版本会出现以下情况
        /// 当用户更改色码商品或色码颜色，
        /// 1、颜色尺码颜色和尺码不联动：如刚刚改一个商品黑色L码，联动sugar勋色dx码；如果这时用户再改色码颜色/商品，也不会联动，应该联动成fendou绿色s等。再次bug，
        /// 2、修改主面板的时候，没有修改尺码颜色和尺码ID，
        /// 因为业务数据库中这两列值为新数据，由于以前版本可以不更新，勋色林，这样经常造成不剑再次，
        /// 这里补一下，取值时如果，再次字段没有数据，则使用登记断的ID检切
        /// </summary>
        /// <param name="data"></param>
        private void FixRowData(object data) {
            // Only grids with base-info columns need the mirrored keys; other grids leave the row
            // as it is.
            if (!this.UseBaseInfoColumn) {
                return;
            }

            var rowData = data as IHashObject;
            if ( rowData == null) {
                return;
            }
            object o;
            if (rowData.TryGetValue(DressClientSettings.ColorIdField, out o)) {
                // Copies the colour id into the pctypeid key, left-padded with zeros to 5
                // characters: 12 becomes "00012", a longer id stays as is, and a null value gives
                // "00000" because Convert.ToString returns an empty string for null.
                rowData[STR_PCTypeKeyField] = Convert.ToString(o).PadLeft(5, '0');
            }
            if (rowData.TryGetValue(DressClientSettings.SizeIdField, out o)) {
                // Same padding for the size id into the pstypeid key.
                rowData[STR_PSTypeKeyField] = Convert.ToString(o).PadLeft(5, '0');
            }
        }

        /// <summary>
        /// Writes a row back by index without the Master re-summing step.
        /// </summary>
        public void ModifyRowData(int rowIndex, object rowData) {
            ModifyRowData(rowIndex, rowData, false);
        }

        /// <summary>
        /// 修改某行数据
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="rowData"></param>
        /// <param name="needCalc"></param>
        public void ModifyRowData(int rowIndex, object rowData, bool needCalc) {
            // Same order as ModifySelectedRowData, but the row is addressed by index, which lets
            // non-selected rows be updated.
            FixRowData(rowData);
            var oldData = GetRowData(rowIndex);
            IHashObject newData = rowData as IHashObject;
            alreadyModify = true;
            newData[STR_IsModifyField] = true;
            if (needCalc)
            {
                _CheckMasterModify(oldData, newData);
            }
            RemoveMasterInternalModifyFlag(newData);
            base.ModifyRowData(rowIndex, newData, true); // 如果计算，刷新，增加参数可以使程序快
            DoExpand();
        }

        /// <summary>
        /// Only Master rows are re-summed: the row's qty is set to the sum of its colour/size
        /// entries and the amounts are recomputed from it.
        /// </summary>
        private void _CheckMasterModify(IHashObject rowData, IHashObject newData) {
            // 修改数量后，不能再在master下修改，假设该master已经有明细数量并且与总数不一样，
            // 这时先计算master，改变数量 ，再改变明细中数量，这时八大主表db基本数据显示不相等（技术上）；进而引发
            // 一些业务逻辑错误
            if (!DressDisplayMode.Master.Equals(displayMode)) {
                return;
            }
            // Marks the row modified so saving rebuilds its subtree from the colour/size list.
            newData[STR_IsModifyField] = true;
            IList lstColorSize = newData.GetValue<IList>(STR_ColorSizeQtyField);
            if (lstColorSize == null) {
                return;
            }
            // A row carrying the internal-modify flag keeps its qty and amounts as they are.
            bool flag = GetIsMasterInternalModify(newData);
            if (flag) {
                return;
            }
            // E.g. entries with qty 2, 3 and 0 set the row qty to 5 before QtyChange recomputes
            // the amounts.
            decimal dQty = 0;
            foreach (IHashObject item in lstColorSize) {
                dQty += item.GetValue<decimal>(DressClientSettings.QtyField);
            }
            newData[DressClientSettings.QtyField] = dQty;
            DressCalc.QtyChange(newData);
        }

        /// <summary>
        /// 获取记忆当前是否可修改master下产生的数据
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private bool GetIsMasterInternalModify(IHashObject rowData) {
            // A row without the flag counts as not modified internally.
            if (!rowData.ContainsKey(STR_IsMasterInternalModify)) {
                return false;
            }
            return rowData.GetValue<bool>(STR_IsMasterInternalModify);
        }

        private void RemoveMasterInternalModifyFlag(IHashObject newData) {
            if (newData.ContainsKey(STR_IsMasterInternalModify))
            {
                newData.Remove(STR_IsMasterInternalModify);
            }
        }

        /// <summary>
        /// Marks the grid modified so the new row is included when DoSaveData rebuilds lastList.
        /// </summary>
        public void AppendRowData(object rowData) {
            FixRowData(rowData);
            alreadyModify = true;
            base.AppendRowData(rowData);
        }

        /// <summary>
        /// Appends the rows an import returns (each filled by the server for this grid's mode);
        /// a row that carries its item's colour and size lists puts them in the cache first, as
        /// the bill's own item fill does.
        /// </summary>
        public void ImportGoods(IList goodsList) {
            // Each row is appended one at a time, so every row goes through FixRowData and marks
            // the grid modified.
            if (goodsList == null) return;
            foreach (IHashObject row in goodsList) {
                IList colorList = row.GetValue<IList>("_colorList");
                if (colorList != null) {
                    // The cache is filled before the row is appended, so converters and size
                    // expansion can find the item's colours and sizes.
                    ModifyColorSizeCache(row.GetValue<string>("typeid"), colorList, row.GetValue<IList>("_sizeList"));
                }
                AppendRowData(row);
            }
        }

        /// <summary>
        /// Moves the focus to a column of the row at rowIndex (a row past the end is the last
        /// row) and starts editing the cell when it is editable.
        /// </summary>
        public void FocusRowColumn(int rowIndex, string columnNameOrDataField) {
            // Selects the row without the base's extra handling (second argument false), then
            // focuses and edits the named column.
            SetSelectedRowIndex(rowIndex, false);
            FocusSelectedRowColumn(columnNameOrDataField);
        }

        /// <summary>
        /// Starts editing the cell of the row at rowIndex in the named column.
        /// </summary>
        public void StartEdit(int rowIndex, string columnNameOrDataField) {
            // Same as FocusRowColumn; both select the row and start editing the cell.
            FocusRowColumn(rowIndex, columnNameOrDataField);
        }

        /// <summary>
        /// Starts editing again the cell that holds the focus in the selected row.
        /// </summary>
        public void EditSelectedCell() {
            Column column = FocusedColumn;
            if (column == null) return;
            // Prefers the column name and falls back to its data field when the name is empty.
            FocusSelectedRowColumn(string.IsNullOrEmpty(column.ColumnName) ? column.DataField : column.ColumnName);
        }

        /// <summary>
        /// Inserts at the given index and marks the grid modified, like AppendRowData.
        /// </summary>
        public void InsertRowData(int rowIndex, object rowData) {
            FixRowData(rowData);
            alreadyModify = true;
            base.InsertRowData(rowIndex, rowData);
        }

        /// <summary>
        /// Deleting an empty row does not count as a change; deleting any other row makes the next
        /// save rebuild lastList.
        /// </summary>
        protected override void DoBeforeDeleteRow(int rowIndex) {
            if (!IsEmptyRow(rowIndex)) {
                // 修改已经在操作中进行修改可以，不需要显示父类中
                alreadyModify = true;
            }
            base.DoBeforeDeleteRow(rowIndex);
        }
        #endregion

        /// <summary>
        /// Adds the current layout as its integer value and the total-view flag to the info hash
        /// the base returns.
        /// </summary>
        protected override IHashObject DoRequireClientInfo() {
            IHashObject hoInfo = base.DoRequireClientInfo();
            hoInfo["DressDisplayMode"] = (int)displayMode;
            hoInfo["ShowTotal"] = showTotal;
            return hoInfo;
        }

        /// <summary>
        /// A config reset can change column settings, so the current layout's visibility rules and
        /// size expansion are applied again.
        /// </summary>
        protected override void DoAfterResetConfig() {
            base.DoAfterResetConfig();

            _SetColumnShow(displayMode);

            DoExpand();
        }

        /// <summary>
        /// Always asks the base to reload the summary after a refresh.
        /// </summary>
        protected override bool LoadSummaryAfterRefreshState() {
            // 唯一码更换条码导致有footer时数据没有更新的问题，还不知道为什么
            // 另外color和size不更新
            return true;
        }


        #region showtotal属性

        /// <summary>
        /// 获取或者设置是否显示汇总功能
        /// 该功能改变表明后的汇总数据，也不能更改，这类数据包括
        /// 1：单据总数
        /// 2：汇总的内容
        /// 3：表格内容
        /// </summary>
        public bool ShowTotal {
            // Returns the stored flag; IsReadOnly also reports true while it is set.
            get { return showTotal; }
            set {
                // Before Initialize only the flags are stored; sorting is turned off and the grid
                // made read-only for the total view.
                if (showTotal == value) return;
                if (!IsInitialized) {
                    showTotal = value;
                    AllowSort = !value;
                    IsReadOnly = value;
                    return;
                }

                // With a Pager the server rebuilds the total view, so the change is sent as a
                // command.
                if (HasPager) {
                    SetPagerTotal(value);
                    return;
                }

                isDisplayChanging = true;
                // The rows must be saved while the old view is still active: once showTotal is
                // true, DoSaveData returns lastList untouched and any unsaved edits would be lost.
                this.SaveData();
                showTotal = value;
                IsReadOnly = value;
                // Applies the column layout and rebinds lastList, which now builds header and
                // subtotal rows because showTotal changed.
                RefershShowMode();
                this.DoExpand();
                isDisplayChanging = false;
            }
        }

        /// <summary>
        /// Sends UpdateShowTotalMode with the new value and the focused column's field, so the
        /// server can rebuild the page with or without totals.
        /// </summary>
        private void SetPagerTotal(bool value) {
            isDisplayChanging = true;
            IHashObject ho = new HashObject();
            ho["Command"] = "UpdateShowTotalMode";
            ho["Data"] = value;

            // An empty field is sent when no column has focus.
            string field = FocusedColumn == null ? string.Empty : FocusedColumn.DataField;
            ho["Field"] = field;
            ClearSortFlag();
            Pager.AutoDisableFormWhenLoading = true;
            if (FocusedColumn == null) {
                Pager.RefreshState(ho);
            }
            else {
                // Focus returns to the same field once the server has answered; column reordering
                // is allowed again when leaving the total view.
                Pager.RefreshState(ho, () => {
                    isDisplayChanging = false;
                    FocusSelectedRowColumn(field);
                    if (!value) AllowReorder = true;
                });
            }
            // The flag and sorting switch at once, before the server answers.
            showTotal = value;
            AllowSort = !value;
        }

        private string GetTotalField(string field) {
            bool firstIsVisible = false;
            string firstVisibleField = string.Empty;
            if (String.IsNullOrEmpty(field)) return string.Empty;
            foreach (Column column in Columns) {
                if (!String.IsNullOrEmpty(column.DataField) && column.DataField.Equals(field)) {
                    if (column.IsVisible) {
                        return field;
                    }
                }
                else {
                    if (!firstIsVisible && column.IsVisible && !String.IsNullOrEmpty(column.DataField)) {
                        firstIsVisible = true;
                        firstVisibleField = column.DataField;
                    }
                }
            }
            return firstVisibleField;
        }

        #endregion

        #region isreadonly属性

        /// <summary>
        /// 获取或者设置整个内容是否为只能读取，即将表格强行处于显示的状态，当然提供参数检验的还是会起作用，即使你强制是只读
        ///  这个只是允许标志，有的时候由于设置了ShowTotal标志，显示总数据，这时克望是只能读取的，但当前标志不一定为false，这时IsReadOnly将返回True
        /// 这是设计根本。
        /// </summary>
        public bool IsReadOnly {
            // Read-only in the total view; otherwise, when multi-edit is off, read-only whenever
            // the layout differs from the one at init, e.g. init Standard and now Master gives
            // true.
            get {
                return showTotal ? true : (allowMultiEdit ? base.IsReadOnly : (displayMode != initDisplayMode ? true : base.IsReadOnly));
            }
            // Sets only the base flag; the getter's total-view and layout rules still apply on top
            // of it.
            set {
                base.IsReadOnly = value;
            }
        }

        #endregion

        #region displaymode属性

        public DressDisplayMode DisplayMode {
            get { return displayMode; }
            // Returns at once when the layout does not change.
            set {
                if (displayMode == value) return;
                // Before Initialize the layout is only stored; Initialize then takes it as the
                // initial layout.
                if (!IsInitialized) {
                    displayMode = value;
                    return;
                }

                // With a Pager the columns are switched first and the server is asked to send rows
                // for the new layout.
                if (HasPager) {
                    isDisplayChanging = true;
                    _SetColumnShow(value);
                    displayMode = value;
                    var ho = new HashObject();
                    ho["Command"] = "UpdateMode";
                    ho["Data"] = value;
                    // Sort markers are cleared because the rows are reloaded from the server.
                    ClearSortFlag();
                    Pager.AutoDisableFormWhenLoading = true;
                    Pager.RefreshState(ho, () => {
                        isDisplayChanging = false;
                    });
                    return;
                }

                isDisplayChanging = true;

                //现在原始数据限制各种修改，这意思不说是修改数据，就是单独加一个，减一个也不行，永保险起见减少导致其它必然结果可能的处理，
                //所以修改为了防止错误只更新改名，不对数据进行任何操作

                ////需求要求考通过保存数据，保存数据表格数据，当相关数据（初始化赋值）清空时保存数据；
                base.SaveData();


                // The layout changes only after base.SaveData, so the edited rows are turned into
                // lastList by the old layout's converter.
                displayMode = value;
                // Shows the new layout's columns and rebinds lastList, building rows with the new
                // layout's converter.
                RefershShowMode();
                // Cleared so UpdateRowIndex numbers the tree again for the new layout's row shape.
                isAlreadyUpdateRowIndex = false;
                DoExpand();
                isDisplayChanging = false;
            }
        }

        #endregion

        #region initdisplaymode属性

        /// <summary>
        /// The layout captured in Initialize; used with AllowMultiEdit to decide editability and
        /// saving.
        /// </summary>
        public DressDisplayMode InitDisplayMode {
            get { return initDisplayMode; }
        }

        #endregion

        #region allowmultiedit属性

        /// <summary>
        /// Exposes the multi-edit switch that IsReadOnly and DoSaveData read.
        /// </summary>
        public bool AllowMultiEdit {
            get { return allowMultiEdit; }
        }

        #endregion

        #region DressCalc

        private IDressCalc dressCalc;

        /// <summary>
        /// Calculator used by every column handler and by _GenerateTotal; _InitFieldDigits assigns
        /// a new DressCalc, replacing any value set before it runs.
        /// </summary>
        public IDressCalc DressCalc {
            get { return dressCalc; }
            set {
                // A null calculator is refused with InvalidProgramException.
                if (value == null) {
                    throw new InvalidProgramException("二次开发错误，DressCalc不能为NULL");
                }
                dressCalc = value;
            }
        }

        #endregion

        #region isdebugging属性

        private bool isDebugging;

        /// <summary>
        /// 检查参数对错增加显示
        /// </summary>
        internal bool IsDebugging {
            // While true, _PretreatmentDataSource runs a second pass that builds size nodes marked
            // with a "G" key.
            get { return isDebugging; }
            set { isDebugging = value; }
        }

        #endregion

        #region useuniquecode属性

        private bool useUniqueCode;

        /// <summary>
        /// 获取或设置是否启用唯一条码功能
        /// </summary>
        public bool UseUniqueCode {
            // Switches unique-code handling in the converters, merges and public code methods.
            get { return useUniqueCode; }
            set {
                if (useUniqueCode == value) return;
                useUniqueCode = value;
            }
        }

        #endregion

        #region useallotcode属性

        private bool useAllotCode = false;

        /// <summary>
        /// 使用配码
        /// </summary>
        public bool UseAllotCode {
            // Allot codes and double units exclude each other: while double units are on, this
            // setter forces allot codes off.
            get { return useAllotCode; }
            set {
                if (useDoubleUnitColumn) {
                    useAllotCode = false;
                    return;
                }
                
                if (useAllotCode == value) {
                    return;
                }
                useAllotCode = value;
                // Column visibility is only refreshed once the grid is initialized; before that
                // the layout setup applies it.
                if (!IsInitialized) {
                    return;
                }
                RefreshAllotCodeShow();
            }
        }

        #endregion

        #region usebarCode

        private bool useBarCode = false;

        public bool UseBarCode {
            // While set, the bar-code column is shown only in Detail; the choice is applied when a
            // layout's columns are set up.
            get { return useBarCode; }
            set { useBarCode = value; }
        }

        #endregion

        #region cacheworker属性

        /// <summary>
        /// Holds each product's colour and size lists; converters, size expansion and size-cell
        /// edit checks all read from it.
        /// </summary>
        private DressGridCacheWorker cacheWorker = new DressGridCacheWorker();

        internal DressGridCacheWorker CacheWorker {
            get { return cacheWorker; }
        }

        #endregion

        #region showsizemultiHeader属性

        private bool showSizeMultiHeader = true;
        /// <summary>
        /// 是否显示单位多标题，例如：XS，S，M，L在一组，unit1 与 unit2显示在L的上层
        /// PS:该属性往往是在ShowAllSize之后，因为如需显示该属性，需要把XWGrid的ShowAllSizeInfo设置为True。该标识才起作用
        /// </summary>
        public bool ShowSizeMultiHeader {
            get { return showSizeMultiHeader; }
            set { showSizeMultiHeader = value; }
        }

        #endregion

        #region showallsizes属性

        private bool showAllSizes = true;
        /// <summary>
        /// 获取或设置所有尺码都显示
        /// </summary>
        public bool ShowAllSizes {
            get { return showAllSizes; }
            set { showAllSizes = value; }
        }

        #endregion

        #region usebasecolumn属性

        private bool useBaseInfoColumn = false;

        /// <summary>
        /// 是否启用基础资料。
        /// </summary>
        public bool UseBaseInfoColumn {
            // When set, FixRowData mirrors colour and size ids into the pctypeid and pstypeid
            // keys, each layout toggles those base-info columns, and base-info columns are left
            // out of the field classes.
            get {
                return useBaseInfoColumn;
            }
            set {
                useBaseInfoColumn = value;
            }
        }
        #endregion

        #region 双单位的属性

        private bool useDoubleUnitColumn = false;

        public bool UseDoubleUnitColumn {
            get {
                return useDoubleUnitColumn;
            }
            set {
                // While allot codes are on, double units are forced off.
                if (useAllotCode) {
                    useDoubleUnitColumn = false;
                    return;
                }
                if (useDoubleUnitColumn = value) {
                    return;
                }

                useDoubleUnitColumn = value;
            }
        }

        #endregion

        /// <summary>
        /// Write-only: setting it rebinds the grid with an existing internal tree, e.g. lastList
        /// after a layout change.
        /// </summary>
        private IList InternalDataSource {
            set {
                // The flag must be true during the DataSource assignment so ConvertDataSource
                // skips pretreatment and leaves lastList as it is; it is cleared right after.
                isUseInternalDataSource = true;
                DataSource = value;
                isUseInternalDataSource = false;
            }
        }

        #region 设置隐藏显示的列 SetColumnShow

        /// <summary>
        /// Without a Pager the full layout rules are applied; in every case the base-info columns
        /// named by dbPageSetting follow the layout: Master hides colour and size, Standard shows
        /// colour only, Detail shows both.
        /// </summary>
        private void _SetColumnShow(DressDisplayMode ddm) {
            if (!HasPager)
                _SetColumnShow(ddm, showTotal);
            //xwbasecolumn category is ficures, this categoryfield used to ddm setting
            if (ddm == DressDisplayMode.Master) {
                _SetBasicColumnVisible(dbPageSetting.ColorIdField, false);
                _SetBasicColumnVisible(dbPageSetting.SizeIdField, false);
            } else if (ddm == DressDisplayMode.Standard) {
                _SetBasicColumnVisible(dbPageSetting.ColorIdField, true);
                _SetBasicColumnVisible(dbPageSetting.SizeIdField, false);
            } else if (ddm == DressDisplayMode.Detail) {
                _SetBasicColumnVisible(dbPageSetting.ColorIdField, true);
                _SetBasicColumnVisible(dbPageSetting.SizeIdField, true);
            }
        }

        /// <summary>
        /// 收集业务数据，设置各类面板可看
        /// </summary>
        private void RefershShowMode() {
            // Applies the layout's columns, asks for a new measure, and queues the rebind of
            // lastList on the dispatcher, so the rows are rebuilt after the calling setter has
            // finished.
            _SetColumnShow(displayMode, showTotal);
            InvalidateMeasure();
            Dispatcher.BeginInvoke(() => {
                InternalDataSource = lastList;
            });
        }

        /// <summary>
        /// Picks the column rules for the given layout; a value outside the three throws.
        /// </summary>
        private void _SetColumnShow(DressDisplayMode ddm, bool isTotalMode) {
            if (DressDisplayMode.Master.Equals(ddm)) {
                _SetMasterShow();
            }
            else if (DressDisplayMode.Detail.Equals(ddm)) {
                _SetDetailShow();
            }
            else if (DressDisplayMode.Standard.Equals(ddm)) {
                _SetStandardShow();
            }
            else
                throw new InvalidOperationException("No Define EInternalGridMode");
        }

        #endregion

        /// <summary>
        /// Names of expandable quantity columns; empty outside Standard.
        /// </summary>
        public IDictionary<string, string> ExpandColumns {
            get {
                if (DisplayMode != DressDisplayMode.Standard) {
                    return new Dictionary<string, string>();
                }
                if (HasPager) {

                    // With a Pager, only the quantity fields whose column exists and whose top
                    // parent column is design-visible are returned.
                    return GetValidExpandColumns(dbPageSetting.QtyFieldsDict);
                }
                IDictionary<string, string> dict = new Dictionary<string, string>();
                // Without a Pager the single expand column is returned under the key "size".
                dict.Add("size", STR_QtyStandardExpandColumn);
                return dict;
            }
        }

        /// <summary>
        /// Keeps only entries whose column exists and whose top ancestor column is design-visible.
        /// </summary>
        private IDictionary<string, string> GetValidExpandColumns(IDictionary<string, string> dict) {
            IDictionary<string, string> result = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in dict) {
                Column column = this.Columns[item.Value] as Column;
                if (column == null)
                    continue;
                if (!this.GetParentColumnDesignVisible(column))
                    continue;
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Maps each product id to its size names in Standard layout; null in the other layouts.
        /// </summary>
        public IDictionary<string, IList<string>> PtypeSizeListDict {
            get {
                if (DisplayMode != DressDisplayMode.Standard) {
                    return null;
                }
                if (HasPager) {
                    return _GetSizeInfoDictFromPager();
                }
                return _GetSizeInfoDictFromGrid();
            }
        }

        /// <summary>
        /// Calls SaveData, which may rebuild lastList, then looks up each product's size names
        /// once, however many colour rows it has.
        /// </summary>
        private IDictionary<string, IList<string>> _GetSizeInfoDictFromGrid() {
            IDictionary<string, IList<string>> dict = new Dictionary<string, IList<string>>();
            IList lst = SaveData();
            foreach (IHashObject ho in lst) {
                string ptypeid = ho.GetValue<string>(DressClientSettings.PtypeIdField);
                if (!dict.ContainsKey(ptypeid)) {
                    IList sizeInfoList = cacheWorker.GetSizeList(ptypeid);
                    dict.Add(ptypeid, _GetSizeList(sizeInfoList));
                }
            }
            return dict;
        }

        /// <summary>
        /// Reads the size lists the server put into the Pager query state under "SizeInfoDict"; an
        /// empty map is returned when any part is missing.
        /// </summary>
        private IDictionary<string, IList<string>> _GetSizeInfoDictFromPager() {
            IDictionary<string, IList<string>> dict = new Dictionary<string, IList<string>>();
            if (!HasPager || Pager.QueryState == null) return dict;
            IHashObject ho = (IHashObject)Pager.QueryState;
            if (ho == null) return dict;
            IHashObject dictHo = ho.GetValue<IHashObject>("SizeInfoDict");
            if (dictHo == null) return dict;
            foreach (var item in dictHo) {
                IList lst = (IList)item.Value;
                dict.Add(item.Key, _GetSizeList(lst));
            }
            return dict;
        }

        /// <summary>
        /// Returns the "sizename" value of each size entry in list order; a null list gives an
        /// empty list.
        /// </summary>
        private IList<string> _GetSizeList(IList sizeInfoList) {
            IList<string> lst = new List<string>();
            if (sizeInfoList == null) return lst;
            foreach (var item in sizeInfoList) {
                IHashObject ho = (IHashObject)item;
                lst.Add(ho.GetValue<string>("sizename"));
            }
            return lst;
        }

        #region 二学-pager使用的设置

        /// <summary>
        /// The initial layout is captured after the base has initialized; without a Pager the
        /// column handlers are wired and the layout applied, with a Pager the field names come from
        /// the Pager's data-source settings.
        /// </summary>
        protected override void Initialize() {
            base.Initialize();

            initDisplayMode = displayMode;
            if (!HasPager) {
                _InitColumnEvent();
                _SetColumnShow(displayMode);
            }
            else {
                IHashObject dataSourceSetting = Pager.DataSourceSettings;
                dbPageSetting.PtypeIdField = dataSourceSetting.GetValue<string>("PtypeIdField");
                dbPageSetting.ColorIdField = dataSourceSetting.GetValue<string>("ColorIdField");
                dbPageSetting.SizeIdField = dataSourceSetting.GetValue<string>("SizeIdField");
                IDictionary<string, string> qtyFieldDict = new Dictionary<string, string>();
                // Each configured quantity field name is used as both key and value, e.g. {"a":
                // "qty"} becomes {"qty": "qty"}; two entries with the same field name make
                // Dictionary.Add throw.
                foreach (var item in dataSourceSetting.GetValue<IHashObject>("QtyFieldsDict")) {
                    string trueFieldName = (string)item.Value;
                    qtyFieldDict.Add(trueFieldName, trueFieldName);
                }
                dbPageSetting.QtyFieldsDict = qtyFieldDict;

                // Applied after the field names are known, because the base-info column toggling
                // uses them.
                _SetColumnShow(displayMode);
                SetColumnHeaderEvent();
                SetColumnNotHideAndAdd();
            }
        }

        /// <summary>
        /// Quantity group columns (no data field, name in the quantity map) and columns whose data
        /// field contains the product, colour or size field name cannot be hidden or used to add
        /// columns; the contains test also matches longer names that include those names.
        /// </summary>
        private void SetColumnNotHideAndAdd() {
            foreach (Column item in Columns) {
                if ((string.IsNullOrEmpty(item.DataField))) {
                    if (dbPageSetting.QtyFieldsDict.ContainsKey(item.ColumnName ?? "")) {
                        item.AllowHide = false;
                        item.AllowAddColumn = false;
                    }
                }
                else if (item.DataField.IndexOf(dbPageSetting.PtypeIdField) != -1
                    || item.DataField.IndexOf(dbPageSetting.ColorIdField) != -1
                    || item.DataField.IndexOf(dbPageSetting.SizeIdField) != -1) {
                    item.AllowHide = false;
                    item.AllowAddColumn = false;
                }
            }
        }

        /// <summary>
        /// Header clicks are wired on the parent of each child column, so a group header can sort
        /// on the server.
        /// </summary>
        private void SetColumnHeaderEvent() {
            if (!HasPager) {
                return;
            }
            foreach (Column column in Columns) {
                if (column.Parent == null) {
                    continue;
                }
                column.Parent.HeaderClick += new EventHandler(Column_HeaderClick);
            }
        }

        /// <summary>
        /// Ignored in the total view; only a header whose children include every quantity column
        /// triggers sorting.
        /// </summary>
        private void Column_HeaderClick(object sender, EventArgs e) {
            if (ShowTotal) return;
            Column headerColumn = (Column)sender;
            foreach (var item in dbPageSetting.QtyFieldsDict) {
                Column fieldColumn = Columns[item.Value];
                if (!headerColumn.Children.Contains(fieldColumn)) return;
            }
            // Toggles the order: unsorted or descending becomes ascending, anything else becomes
            // descending.
            if (headerColumn.SortOrder == ColumnSortOrder.None || headerColumn.SortOrder == ColumnSortOrder.Descending) {
                SetOrder(headerColumn, true);
                headerColumn.SortOrder = ColumnSortOrder.Ascending;
                return;
            }
            SetOrder(headerColumn, false);
            headerColumn.SortOrder = ColumnSortOrder.Descending;

        }

        /// <summary>
        /// Sorts on the server by the first child column's data field, then focuses that column
        /// again once the rows are back.
        /// </summary>
        private void SetOrder(Column headerColumn, bool asc) {
            Column column = headerColumn.Children[0];
            IHashObject ho = new HashObject();
            ho["Command"] = "SetOrder";
            ho["Field"] = column.DataField;
            ho["Data"] = asc;
            ClearSortFlag();
            Pager.AutoDisableFormWhenLoading = true;
            Pager.RefreshState(ho, () => {
                FocusSelectedRowColumn(column.DataField);
            });
        }

        /// <summary>
        /// Every column change marks the grid modified; then each calculation field gets its own
        /// handler. A field without a column is skipped by _SetColumnChangeEvent.
        /// </summary>
        private void _InitColumnEvent() {
            foreach (Column column in Columns) {
                column.Change += new EventHandler<ColumnChangeEventArgs>(_DoColumnChange);
            }

            // Quantity-select edits are allowed only for products with one colour and one size,
            // checked each time an edit starts.
            NumberColumn qtyColumn = Columns[STR_QtySelectColumn] as NumberColumn;
            if (qtyColumn != null) {
                qtyColumn.InitEdit += new EventHandler<ColumnInitEditEventArgs>(_DoQtySelectInitEdit);
            }

            _SetColumnChangeEvent(DressClientSettings.PriceField, new EventHandler<ColumnChangeEventArgs>(_DoPriceChange));
            _SetColumnChangeEvent(DressClientSettings.TotalField, new EventHandler<ColumnChangeEventArgs>(_DoTotalChange));
            _SetColumnChangeEvent(DressClientSettings.DiscountField, new EventHandler<ColumnChangeEventArgs>(_DoDiscountChange));
            _SetColumnChangeEvent(DressClientSettings.QtyField, new EventHandler<ColumnChangeEventArgs>(_DoQtyChange));
            _SetColumnChangeEvent(STR_QtyStandardExpandColumn, new EventHandler<ColumnChangeEventArgs>(_DoQtyStandardChange));
            _SetColumnChangeEvent(STR_QtySelectColumn, new EventHandler<ColumnChangeEventArgs>(_DoQtySelectChange));
            _SetColumnChangeEvent(DressClientSettings.DiscountPriceField, new EventHandler<ColumnChangeEventArgs>(_DoDiscountPriceChange));
            _SetColumnChangeEvent(DressClientSettings.DiscountTotalField, new EventHandler<ColumnChangeEventArgs>(_DoDiscountTotalChange));
            _SetColumnChangeEvent(DressClientSettings.VipDiscountField, new EventHandler<ColumnChangeEventArgs>(_DoVipDiscountChange));
            _SetColumnChangeEvent(DressClientSettings.ConvertField, new EventHandler<ColumnChangeEventArgs>(_DoConvertChange));
            _SetColumnChangeEvent(DressClientSettings.BargainTotalField, new EventHandler<ColumnChangeEventArgs>(_DoBarginTotalChange));
            _SetColumnChangeEvent(DressClientSettings.TaxRateField, new EventHandler<ColumnChangeEventArgs>(_DoTaxRateChange));
            _SetColumnChangeEvent(DressClientSettings.Tax_TotalField, new EventHandler<ColumnChangeEventArgs>(_DoTax_TotalChange));
        }

        /// <summary>
        /// Marks the grid modified so the next save rebuilds lastList.
        /// </summary>
        private void _DoColumnChange(object sender, ColumnChangeEventArgs e) {
            alreadyModify = true;
        }

        /// <summary>
        /// Looks the column up by name and subscribes the handler only when it exists.
        /// </summary>
        private void _SetColumnChangeEvent(string columnName, EventHandler<ColumnChangeEventArgs> handler) {
            Column column = FindColumn(columnName);
            if (column != null) {
                column.Change += handler;
            }
        }

        #endregion

        /// <summary>
        /// Any grid change rebuilds the size expansion for the selected product.
        /// </summary>
        private void DoChange(object sender, EventArgs e) {
            DoExpand();
        }

        #region 表格事件

        #region Calculated定义

        /// <summary>
        /// Raised after each column handler with the row index, a clone of the row before
        /// calculation and the row after.
        /// </summary>
        public event RowCalculatedEventHandler RowCalculated;

        protected void OnRowCalculated(object sender, RowCalculatedEventArgs e) {
            if (RowCalculated != null) {
                RowCalculated(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Each calculation handler follows one pattern: clone the row, let DressCalc adjust it,
        /// mark it modified, write it back, then raise RowCalculated with both versions.
        /// </summary>
        private void _DoPriceChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            DressCalc.PriceChange(rowData);
            rowData[STR_IsModifyField] = true;
            // In Master the row gets the internal-modify flag; ModifySelectedRowData strips it
            // again while writing.
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// Unlike the other amount handlers, the discount handler does not set the internal-modify
        /// flag.
        /// </summary>
        private void _DoDiscountChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            DressCalc.DiscountChange(rowData);
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoVipDiscountChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            DressCalc.VipDiscountChange(rowData);
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// A Qty cell edit only needs QtyChange; the write-back skips the Master re-summing step.
        /// </summary>
        private void _DoQtyChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            DressCalc.QtyChange(rowData);
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// Standard: after a size cell edit, the row qty becomes the sum of all size_ cells before
        /// the amounts are recomputed.
        /// </summary>
        private void _DoQtyStandardChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            // 将标准情况下的汇总到数据行一份
            decimal sumSize = 0;
            // E.g. size_0 = 2, size_1 = "3" and size_2 = null sum to 5; values that do not parse
            // count as 0.
            foreach (var item in rowData) {
                if (item.Key.StartsWith(STR_SizeFieldPrefix)) {
                    decimal c = _GetObjectValue(item.Value);
                    sumSize += c;
                }
            }

            rowData[DressClientSettings.QtyField] = sumSize;

            // 开始计算，需要注意的是以上没有加标志，所以以下计算是在和本行数据有悲情况下进行；
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.QtyChange(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// Runs when a quantity-select cell starts editing and decides whether it stays read-only.
        /// </summary>
        private void _DoQtySelectInitEdit(object sender, ColumnInitEditEventArgs e) {
            // A read-only grid always makes the cell read-only.
            if (IsReadOnly) {
                e.IsReadOnly = true;
                return;
            }

            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null) {
                return;
            }

            string ptypeid = rowData.GetValue<string>(DressClientSettings.PtypeIdField);
            // Rows without a product id are left editable.
            if (ptypeid == null) {
                return;
            }

            // Only products with a single colour and size can take a direct quantity; the others
            // must be edited in another layout.
            if (this.cacheWorker.IsSingleColorSize(ptypeid)) {
                return;
            }
            e.IsReadOnly = true;
        }
        //主槊姹入改变时，直接修量的功能，该功能支持本批里面只有一个配码的情况，所以目前只有在主界面下生效
        private void _DoQtySelectChange(object sender, ColumnChangeEventArgs e) {
            // Master only; an empty value is treated as quantity 0, and the cell is then shown
            // blank instead of 0.
            if (!DressDisplayMode.Master.Equals(displayMode))
                return;
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) {
                _DoQtySelectChange(sender, e, 0, true);
                IHashObject rowData = SelectedRowData;
                return;
            }
            _DoQtySelectChange(sender, e, Convert.ToDecimal(e.Value), false);
        }

        private void _DoTotalChange(object sender, ColumnChangeEventArgs e) {
            var rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            var hoold = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.TotalChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, hoold, rowData));
        }

        /// <summary>
        /// Products with several colours or sizes are ignored; for a single colour and size the row
        /// gets a one-entry colour/size list with the new quantity.
        /// </summary>
        private void _DoQtySelectChange(object sender, ColumnChangeEventArgs e, decimal dQtyNew, bool displayZeroForNull) {
            IHashObject rowData = GetRowData(e.RowIndex);
            IHashObject orginalRow = rowData.Clone();
            string ptypeid = rowData.GetValue<string>(DressClientSettings.PtypeIdField);
            if (!cacheWorker.IsSingleColorSize(ptypeid)) {
                return;
            }

            // Index 0 of the cached colour and size lists gives the product's only colour and
            // size.
            int colorid = this.cacheWorker.GetColorID(ptypeid, 0);
            int sizeid = this.cacheWorker.GetSizeID(ptypeid, 0);
            IList list = new HashObjectList();
            IHashObject hoInfo = new HashObject();
            hoInfo[DressClientSettings.ColorIdField] = colorid;
            hoInfo[DressClientSettings.SizeIdField] = sizeid;
            hoInfo[DressClientSettings.QtyField] = dQtyNew;
            list.Add(hoInfo);
            rowData[STR_ColorSizeQtyField] = list;
            // needCalc makes _CheckMasterModify set the row qty to the entry's qty and recompute
            // the amounts, e.g. typing 4 gives qty 4.
            ModifyRowData(e.RowIndex, rowData, true);
            // After an empty input the cell is cleared again and written through the base, so the
            // recalculation does not run a second time.
            if (displayZeroForNull && dQtyNew == 0) {
                IHashObject rowData1 = GetRowData(e.RowIndex);
                rowData1[e.Column.DataField] = null;
                base.ModifyRowData(e.RowIndex, rowData1, true);
            }
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }
        private void _DoDiscountPriceChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.DiscountPriceChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoDiscountTotalChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.DiscountTotalChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoConvertChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.ConvertChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoBarginTotalChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.BargainTotalChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoTaxRateChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.TaxRateChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        private void _DoTax_TotalChange(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = SelectedRowData;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            DressCalc.Tax_TotalChange(rowData);
            SetIsMasterInternalModify(rowData);
            ModifySelectedRowData(rowData);
            OnRowCalculated(sender, new RowCalculatedEventArgs(e.RowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// Sets the flag true in Master and false in other layouts; the write-back removes it in
        /// both cases.
        /// </summary>
        private void SetIsMasterInternalModify(IHashObject rowData) {
            if(DisplayMode == DressDisplayMode.Master) {
                rowData[STR_IsMasterInternalModify] = true;
            } else {
                rowData[STR_IsMasterInternalModify] = false;
            }
        }

        /// <summary>
        /// Master rows keep the default numbering; with a Pager in the total view the number comes
        /// from the server's "_rowNo" field.
        /// </summary>
        private void _DoGetRowNo(object sender, DataGridGetRowNoEventArgs e) {
            if (DressDisplayMode.Master.Equals(displayMode)) {
                return;
            }
            IHashObject rowData = e.RowData as IHashObject;
            if (HasPager && showTotal) {
                e.RowNo = rowData.GetValue<string>("_rowNo");
                return;
            }
        }

        /// <summary>
        /// Pager rows can get both the report-total colouring and the layout's own colouring.
        /// </summary>
        private void _DoCellRendering(object sender, DataGridCellRenderingEventArgs e) {
            if (e.RowData == null) {
                return;
            }
            if (HasPager) {
                _DoCellRenderingPager(sender, e);
            }
            if (DressDisplayMode.Detail.Equals(displayMode)) {
                _DoCellRenderingDetail(sender, e);
            }
            else if (DressDisplayMode.Standard.Equals(displayMode)) {
                _DoCellRenderingStandard(sender, e);
            }
        }

        /// <summary>
        /// In Standard and Detail, report total footer rows (type 1) get their own text and
        /// background colours.
        /// </summary>
        private void _DoCellRenderingPager(Object sender, DataGridCellRenderingEventArgs e) {
            if (displayMode != DressDisplayMode.Standard && displayMode != DressDisplayMode.Detail) return;
            IHashObject rowData = (IHashObject)e.RowData;
            if (!rowData.ContainsKey(STR_TypeField)) {
                return;
            }
            if (rowData.GetValue<int>(STR_TypeField) == INT_ReportTotalFooter) {
                e.TextColor = "#336699";
                e.BackColor = "#f0f0f0";
            }
        }

        /// <summary>
        /// Detail: only rows whose type is 3 get the background colour.
        /// </summary>
        private void _DoCellRenderingDetail(Object sender, DataGridCellRenderingEventArgs e) {
            IHashObject rowData = (IHashObject)e.RowData;
            if (!rowData.ContainsKey(STR_TypeField)) {
                return;
            }
            if (rowData.GetValue<int>(STR_TypeField) == INT_TotalHeader) {
                e.BackColor = "#f0f0f0";
            }
        }

        /// <summary>
        /// 只有明细标准格式I需要，而且明细，一行只有一种颜色，所以，可以通过类型判断是汇总行还是明细行；
        /// </summary>
        /// <param name="e"></param>
        private void _DoCellRenderingStandard(Object sender, DataGridCellRenderingEventArgs e) {
            // Standard: subtotal rows (type 3) are coloured across the row; header rows (type 2)
            // only in their size_ cells.
            IHashObject rowData = (IHashObject)e.RowData;
            if (!rowData.ContainsKey(STR_TypeField)) {
                return;
            }

            if (rowData.GetValue<int>(STR_TypeField) == INT_TotalHeader) {
                e.BackColor = "#f0f0f0";
            }

            if (rowData.GetValue<int>(STR_TypeField) == INT_TotalFooter && e.Column.DataField != null && e.Column.DataField.StartsWith(STR_SizeFieldPrefix)) {
                e.BackColor = "#f0f0f0";
            }
        }

        /// <summary>
        /// A new selection may be another product, so the size headers are rebuilt.
        /// </summary>
        private void _DoSelectionChanged(object sender, EventArgs e) {
            DoExpand();
        }

        /// <summary>
        /// Pager grids skip these checks; the total view refuses every edit.
        /// </summary>
        private void _DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
            if (HasPager) return;
            if (showTotal) {
                e.Cancel = true;
                return;
            }
            if (DressDisplayMode.Standard == displayMode) {
                _DoCellBeginEditOnStandard(sender, e);
            }
        }

        /// <summary>
        /// Stops edits of size cells that lie past the row's product's size count, which appear
        /// when another product has more sizes.
        /// </summary>
        private void _DoCellBeginEditOnStandard(Object sender, DataGridCellBeginEditEventArgs e) {
            string fieldName = e.Column.DataField;
            if (!fieldName.StartsWith(STR_SizeFieldPrefix)) {
                return;
            }

            // E.g. "size_4" gives index 4; a suffix that is not a number leaves the edit alone.
            fieldName = fieldName.Substring("size_".Length);
            int sizeIndex;
            if (!int.TryParse(fieldName, out sizeIndex)) {
                return;
            }

            int fromIndex;
            int toIndex;
            // A row without a product cannot be edited; otherwise the block's first row gives the
            // product id.
            if (!_GetProductIndex(e.RowIndex, out fromIndex, out toIndex)) {
                e.Cancel = true;
                return;
            }
            IHashObject rowData = GetRowData(fromIndex);
            string ptypeid = rowData.GetValue<string>(DressClientSettings.PtypeIdField);
            IList sizeInfoList = cacheWorker.GetSizeList(ptypeid);
            if (sizeInfoList == null) {
                e.Cancel = true;
                return;
            }
            // E.g. a product with 4 sizes allows size_0 to size_3, and size_4 is cancelled.
            if (sizeIndex >= sizeInfoList.Count) {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// With a Pager the server's quantity fields are expanded; otherwise non-Standard layouts
        /// collapse the expand column, the total view gets plain size fields, and normal Standard
        /// gets size names from the selected product.
        /// </summary>
        public void DoExpand() {
            if (HasPager) {
                DoPagerExpand();
                return;
            }
            if (DisplayMode != DressDisplayMode.Standard) {
                ExpandColumn(STR_QtyStandardExpandColumn, new HashObject());
            }
            else if (showTotal) {
                _DoGroupExpand();
            }
            else _DoStandardExpand();
        }
        /// <summary>
        /// 二学-，在标准格式下的汇总第一层，开始展开
        /// </summary>
        private void DoPagerExpand() {
            // Pager: Standard expands every quantity field, the other layouts collapse them.
            if (displayMode == DressDisplayMode.Standard) {
                _DoStandardPagerExpand();
            }
            else _CancelStandardPagerExpand();
        }

        /// <summary>
        /// The column count is the largest size list in lastList, and the header names come from
        /// the last row at or above the selection that carries "_sizeInfoList". E.g. rows with 3,
        /// none and 5 sizes and row 1 selected give 5 columns named after row 0's sizes.
        /// </summary>
        private void _DoStandardPagerExpand() {
            int maxSizeCount = 0;
            int rowIndex = -1;
            IList lst = lastList ?? new HashObjectList();
            IList nowSizeList = new HashObjectList();
            foreach (var item in lst) {
                rowIndex++;
                IHashObject ho = (IHashObject)item;
                if (!ho.ContainsKey("_sizeInfoList")) continue;
                IList sizeInfoList = ho.GetValue<IList>("_sizeInfoList");
                if (sizeInfoList == null) continue;
                if (rowIndex <= SelectedRowIndex) {
                    nowSizeList = sizeInfoList;
                }
                if (sizeInfoList.Count > maxSizeCount) {
                    maxSizeCount = sizeInfoList.Count;
                }
            }

           _DoStandardPagerExpand(maxSizeCount, nowSizeList);
        }

        /// <summary>
        /// Expanding with an empty hash collapses each quantity field back to one column.
        /// </summary>
        private void _CancelStandardPagerExpand() {
            foreach (var item in dbPageSetting.QtyFieldsDict) {
                ExpandColumn(item.Value, new HashObject());
            }
        }

        /// <summary>
        /// Every quantity column is made unhideable; columns whose top parent is hidden in design
        /// are not expanded.
        /// </summary>
        private void _DoStandardPagerExpand(int maxSizeCount, IList nowSizeList) {
            foreach (var item in dbPageSetting.QtyFieldsDict) {
                IHashObject ho = _GetStandardPagerExpandInfo(maxSizeCount, nowSizeList, item.Value);
                Column column = Columns[item.Value];
                column.AllowHide = false;
                if (GetParentColumnDesignVisible(column)) {
                    ExpandColumn(item.Value, ho);
                }
            }
        }

        //父类的父类的父类.。。。的父类的设计visible为False，那么这列应该隐藏
        private bool GetParentColumnDesignVisible(Column column) {
            if (column == null)
                return false;
            while (column.Parent != null) {
                column = column.Parent;
            }
            return column.DesignVisible;
        }

        /// <summary>
        /// Builds names "field_i" for each index below the maximum; indexes past the current
        /// product's sizes get blank captions. E.g. field "qty", max 3 and sizes S, M give qty_0 =
        /// S, qty_1 = M, qty_2 = "".
        /// </summary>
        private static IHashObject _GetStandardPagerExpandInfo(int maxSizeCount, IList nowSizeList, string fieldName) {
            IHashObject ho = new HashObject();
            for (int i = 0; i < maxSizeCount; i++) {
                string field = string.Format("{0}_{1}", fieldName, i);
                if (i >= nowSizeList.Count) {
                    ho.Add(field, "");
                    continue;
                }
                string sizeName = (nowSizeList[i] as IHashObject).GetValue<string>("sizename");
                ho.Add(string.Format(field, i), sizeName);
            }
            return ho;
        }

        /// <summary>
        /// E.g. a largest product with 5 sizes and a selected product with 3 give size_0 to size_4,
        /// the last two with blank names; without a selection all captions are blank.
        /// </summary>
        private void _DoStandardExpand() {
            // 首先得到最大列数
            int maxSizeCount = _GetMaxSizeCount();

            IHashObject rowData = SelectedRowData;
            string ptypeid;
            IList sizeInfoList = null;
            if (rowData != null) {
                ptypeid = rowData.GetValue<string>(DressClientSettings.PtypeIdField);
                sizeInfoList = cacheWorker.GetSizeList(ptypeid);
            }


            IHashObject ho = new HashObject();
            for (int i = 0; i < maxSizeCount; i++) {
                string name = _GetSizeNameByIndex(sizeInfoList, i);
                ho.Add(GetQtyExpandField(i), name);
            }
            ExpandColumn(STR_QtyStandardExpandColumn, ho);
        }

        /// <summary>
        /// In the total view the size names sit in each product's header row, so only the field
        /// names are passed.
        /// </summary>
        private void _DoGroupExpand() {
            // 首先得到最大列数
            int maxSizeCount = _GetMaxSizeCount();

            IList sizeNames = new System.Collections.ArrayList();

            for (int i = 0; i < maxSizeCount; i++) {
                sizeNames.Add(GetQtyExpandField(i));
            }

            ExpandColumn(STR_QtyStandardExpandColumn, sizeNames);
        }

        /// <summary>
        /// Largest size count over all rows' products; rows without a product id are skipped.
        /// </summary>
        private int _GetMaxSizeCount() {
            int maxSizeCount = 0;
            for (int i = 0; i < RecordCount; i++) {
                IHashObject rowData = GetRowData(i);
                if (rowData == null) {
                    continue;
                }
                string ptypeid = rowData.GetValue<string>(DressClientSettings.PtypeIdField);
                if (string.IsNullOrEmpty(ptypeid)) continue;
                IList sizeInfoList = cacheWorker.GetSizeList(ptypeid);
                if (sizeInfoList.Count > maxSizeCount) {
                    maxSizeCount = sizeInfoList.Count;
                }
            }
            return maxSizeCount;
        }

        /// <summary>
        /// Collapses the column and binds it back to its own name, so it shows as a single column
        /// again.
        /// </summary>
        private void _CancelColumnExpand(string columnName) {
            Column column = Columns[columnName];
            if (column != null) {
                ExpandColumn(columnName, new HashObject());
                column.DataField = columnName;
            }
        }

        #endregion

        /// <summary>
        /// Non-Pager grids then prepare their fields in a fixed order: data fields first, because
        /// digits and field classes are keyed on them, and field classes before the change handlers
        /// that read them.
        /// </summary>
        protected override void DoConfigColumns() {
            base.DoConfigColumns();
            if (HasPager) {
                return;
            }
            _FixColumnField();
            _InitFieldDigits();
            _InitFieldCollection();
            _InitOtherFieldChangeEvent();
        }

        /// <summary>
        /// 检查或者修正设计时未提供的数据那
        /// </summary>
        private void _FixColumnField() {
            // Number columns without a data field are bound to their column name.
            foreach (Column column in Columns) {
                if (!(column is NumberColumn)) continue;
                if (column.DataField == null) {
                    column.DataField = column.ColumnName;
                }
            }
        }

        #region 老的变量初始化代黑

        //万拇_,_己_＄绞gridu矣玫拇矶
        private IList lastList;
        /// <summary>
        /// True only inside the InternalDataSource setter; tells ConvertDataSource that the list is
        /// already an internal tree.
        /// </summary>
        private bool isUseInternalDataSource = false;

        /// <summary>
        /// Sorts every bound field into a class; the class decides which values are copied, summed
        /// or compared when rows and tree nodes are built.
        /// </summary>
        private IDictionary<string, EFieldType> fieldCollection = new Dictionary<string, EFieldType>();
        /// <summary>
        /// Decimal places per field; DressCalc and _GetDigitsValue round with them, using 4 when a
        /// field is missing.
        /// </summary>
        private Dictionary<string, int> fieldDigits = new Dictionary<string, int>();

        /// <summary>
        /// Columns of fields classed Other also mark the grid modified when they change.
        /// </summary>
        private void _InitOtherFieldChangeEvent() {
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != EFieldType.Other) continue;
                Column c = Columns[item.Key];
                if (c != null) {
                    c.Change += new EventHandler<ColumnChangeEventArgs>(_DoColumnChange);
                }
            }
        }


        private void _CheckColumn() {
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value == EFieldType.Other) continue;
                if (FindColumn(item.Key) == null) {
                    throw new InvalidOperationException(String.Format("二次开发错误，服装表格中必须有{0}列", item.Key));
                }
            }
        }

        /// <summary>
        /// A number column's digits are its DecimalScale, or DecimalDigits when the scale is 0; the
        /// first column found for a field wins. DressCalc is then rebuilt with the filled map.
        /// </summary>
        private void _InitFieldDigits() {
            foreach (Column column in Columns) {
                string fieldName = column.DataField  ?? column.ColumnName;
                if (column is NumberColumn) {
                    NumberColumn numberColumn = column as NumberColumn;
                    if (!fieldDigits.ContainsKey(fieldName)) {
                        int digits = numberColumn.DecimalScale;
                        if (digits == 0) {
                            digits = numberColumn.DecimalDigits;
                        }
                        fieldDigits.Add(fieldName, digits);
                    }
                }
            }
            dressCalc = new Controls.DressCalc(fieldDigits);
        }

        /// <summary>
        /// 初始化服装表格中，不同列的类型，类型包括基本数据，数量数据和金额数据，初始化的时候，将检查服装表格中是否有符合条件的列，
        /// 这些列包括：
        /// ProductIndex是服装码的虢，
        /// 这包括：PtypeID商品I具，PfullName商品全名，PctypeID色码I具，ColorName色码名称，PstypeID色码，用于数字表探，SizeName色码名成
        /// PQtyStandardExpand单位1-24，用于标准格式下的数量展开列，Qty商品数量，Total表格中的金额总额，
        /// 用户可以根据一定的规则来扩展这个数据表格，现在只提供扩展资荆敲此韪艨蜕瞥5以疨iscount，UnitPrice，Qty等第三方数据，只有这样才可维护。详细可参看DressCalc
        /// </summary>
        private void _InitFieldCollection() {
            // The fixed fields are classed first; fields added twice make Dictionary.Add throw.
            fieldCollection.Add(DressClientSettings.PtypeIdField, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.PfullnameField, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.ColorIdField, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.ColorNameField, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.SizeIdField, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.SizeNameField, EFieldType.Basic);
            fieldCollection.Add(STR_QtyStandardExpandColumn, EFieldType.Basic);
            fieldCollection.Add(DressClientSettings.QtyField, EFieldType.Qty);
            fieldCollection.Add(DressClientSettings.TotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.DiscountTotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.ConvertField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.BargainTotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.TaxTotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.Tax_TotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.RetailTotalField, EFieldType.Total);
            fieldCollection.Add(DressClientSettings.DoubleUnitMark, EFieldType.Show);
            fieldCollection.Add(DressClientSettings.DoubleUnitQtySum2, EFieldType.Show);

            fieldCollection.Add(DressClientSettings.BarCode, EFieldType.Show);


            // Fields named by ConfigTotalFields subscribers become totals; a field that already
            // has a class is refused with InvalidProgramException.
            IList<string> fields = GetUserConfigTotalFields();
            foreach (string field in fields) {
                if (String.IsNullOrEmpty(field)) continue;
                if (fieldCollection.ContainsKey(field)) {
                    throw new InvalidProgramException(String.Format("二次开发错误，字段{0}已经包含，不能再设置为合计字段。", field));
                }
                fieldCollection.Add(field, EFieldType.Total);
            }

            // Every remaining bound column becomes Other, except base-info columns while
            // UseBaseInfoColumn is on; Other fields are what splits a product into separate row
            // blocks, e.g. two rows of one product with different remarks stay apart.
            foreach (Column column in Columns) {
                if (string.IsNullOrEmpty(column.DataField)) continue;
                if (UseBaseInfoColumn && column is XWBaseInfoColumn) continue;
                string fieldName = column.DataField ?? column.ColumnName;
                if (!fieldCollection.ContainsKey(fieldName)) {
                    fieldCollection.Add(fieldName, EFieldType.Other);
                }
            }
        }

        /// <summary>
        /// Lets each ConfigTotalFields subscriber append field names to one shared list; with no
        /// subscribers the list is empty.
        /// </summary>
        private IList<string> GetUserConfigTotalFields() {
            Action<IList<string>> handler = this.ConfigTotalFields;
            if (handler == null) return new List<string>();
            IList<string> lst = new List<string>();
            handler(lst);
            return lst;
        }

        /// <summary>
        /// Stores a product's colour and size lists in the cache for converters and size expansion.
        /// </summary>
        public bool ModifyColorSizeCache(string ptypeid, IList colorInfoList, IList sizeInfoList) {
            return cacheWorker.ModifyColorSizeCache(ptypeid, colorInfoList, sizeInfoList);
        }

        #endregion #region 老的变量初始化代黑

        #region <获取实体对象的属性>

        private void _CalcRetailPrice(IHashObject ho) {
            decimal value = ho.GetValue<decimal>(DressClientSettings.RetailTotalField);
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            if (qty == 0) {
                ho[DressClientSettings.RetailPriceField] = 0;
                return;
            }
            ho[DressClientSettings.RetailPriceField] = value / qty;
        }

        /// <summary>
        /// Copies the retail price from the source and sets the target's retail total to price
        /// times the target's qty, rounded with the retail total's digits, e.g. price 12.5 and qty
        /// 3 give 37.5.
        /// </summary>
        private IHashObject _GetRetailValue(IHashObject hoSource, IHashObject hoTarget) {
            decimal value = hoSource.GetValue<decimal>(DressClientSettings.RetailPriceField);
            hoTarget[DressClientSettings.RetailPriceField] = value;
            decimal qty = hoTarget.GetValue<decimal>(DressClientSettings.QtyField);
            decimal price = _GetDigitsValue(value * qty, DressClientSettings.RetailTotalField);
            hoTarget[DressClientSettings.RetailTotalField] = price;
            return hoTarget;
        }

        /// <summary>
        /// Turns a cell value into a decimal: null or text that does not parse gives 0, e.g. "3"
        /// gives 3.
        /// </summary>
        private decimal _GetObjectValue(object o) {
            decimal d = 0;
            if (o == null) {
                return 0;
            }
            if (decimal.TryParse(o.ToString(), out d)) {
                return d;
            }
            return 0;
        }

        /// <summary>
        /// 复制汇总数据
        /// </summary>
        /// <param name="hoOrginal"></param>
        /// <param name="ho"></param>
        /// <returns></returns>
        private IHashObject _GetTotalValue(IHashObject hoOrginal, IHashObject ho) {
            // Copies only Total and Qty fields, and only those the source has, so other target
            // values stay as they are.
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (!hoOrginal.ContainsKey(item.Key)) continue;
                if (item.Value == EFieldType.Total) {
                    ho[item.Key] = hoOrginal[item.Key];
                }
                if (item.Value == EFieldType.Qty) {
                    ho[item.Key] = hoOrginal[item.Key];// 订货数量也要添加进去
                }
            }
            return ho;
        }

        /// <summary>
        /// 复制所有数据
        /// </summary>
        /// <param name="hoOrginal"></param>
        /// <param name="ho"></param>
        /// <returns></returns>
        private IHashObject _GetAllValue(IHashObject hoOrginal, IHashObject ho) {
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value == EFieldType.Basic) continue;
                ho[item.Key] = hoOrginal[item.Key];
            }
            return ho;
        }

        /// <summary>
        /// 复制其它数据
        /// </summary>
        /// <param name="hoOrginal"></param>
        /// <param name="ho"></param>
        /// <returns></returns>
        private IHashObject _GetOtherValue(IHashObject hoOrginal, IHashObject ho) {
            // Copies the Other fields the source has; Basic, Qty, Total and Show fields are not
            // copied.
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != EFieldType.Other) continue;
                if(!hoOrginal.ContainsKey(item.Key))continue;
                ho[item.Key] = hoOrginal[item.Key];
            }
            return ho;
        }

        /// <summary>
        /// Copies every Other field from source to target through HashObjectUtils.
        /// </summary>
        private void SetOtherValue(IHashObject hoSource, IHashObject hoTarget) {
            HashObjectUtils.SetFields(hoSource, hoTarget, GetFields(fieldCollection, EFieldType.Other));
        }

        /// <summary>
        /// 复制商品数据
        /// </summary>
        /// <param name="hoOrginal"></param>
        /// <param name="ho"></param>
        /// <returns></returns>
        private IHashObject _GetPtypeData(IHashObject hoOrginal, IHashObject ho) {
            // Copies product id, full name, size group id and single-unit flag, the fields every
            // node of one product shares.
            string ptypeid = hoOrginal.GetValue<string>(DressClientSettings.PtypeIdField);
            string pfullname = hoOrginal.GetValue<string>(DressClientSettings.PfullnameField);
            string sizeGroupID = hoOrginal.GetValue<string>(DressClientSettings.SizeGroupIDField);
            string singleUnit = hoOrginal.GetValue<string>(DressClientSettings.SingleUnit);
            ho[DressClientSettings.PtypeIdField] = ptypeid;
            ho[DressClientSettings.PfullnameField] = pfullname;
            ho[DressClientSettings.SizeGroupIDField] = sizeGroupID;
            ho[DressClientSettings.SingleUnit] = singleUnit;
            return ho;
        }

        /// <summary>
        /// 复制颜色数据
        /// </summary>
        /// <param name="colorInfoList"></param>
        /// <param name="hoOrginal"></param>
        /// <param name="hoTarget"></param>
        private void SetColorInfo(IList colorInfoList, IHashObject hoOrginal, IHashObject hoTarget) {
            int colorid = hoOrginal.GetValue<int>(DressClientSettings.ColorIdField);
            string colorName = _GetColorName(colorInfoList, colorid);
            hoTarget[DressClientSettings.ColorIdField] = colorid;
            hoTarget[DressClientSettings.ColorNameField] = colorName;
        }


        /// <summary>
        /// Rounds with the field's configured digits, or 4 digits for a field that has none.
        /// </summary>
        private decimal _GetDigitsValue(decimal dValue, String fieldName) {
            int digits;
            if (fieldDigits.ContainsKey(fieldName)) {
                digits = fieldDigits[fieldName];
            }
            else {
                digits = 4;
            }
            decimal value = GetRoundValue(dValue, digits);
            return value;
        }

        private static decimal GetRoundValue(decimal dValue, int digits) {
            decimal value = dValue;
            int _offset = 5;//影响进度的偏差
            // Rounds half away from zero on the absolute value, then puts the sign back, so
            // positive and negative amounts round the same way. The tiny offset 10^-(5+digits)
            // pushes an exact midpoint over the line. With digits 2, 2.345 becomes 2.3450001 and
            // rounds to 2.35, where plain System.Math.Round would give 2.34; -2.345 gives -2.35.
            value = (decimal)System.Math.Sign(dValue) * System.Math.Round(System.Math.Abs(dValue) + Convert.ToDecimal(System.Math.Pow(10, (double)(-_offset - digits))), digits);
            return value;
        }


        /// <summary>
        /// Reads the field as a decimal and rounds it with that field's digits.
        /// </summary>
        private decimal _GetDigitsValue(IHashObject ho, String fieldName) {
            decimal dValue = ho.GetValue<decimal>(fieldName);
            decimal value = _GetDigitsValue(dValue, fieldName);
            return value;
        }

        /// <summary>
        /// Walks a clone so the original can be written during the loop; only values whose runtime
        /// type is decimal are rounded, integers and strings are left alone.
        /// </summary>
        private IHashObject _GetDigitsValue(IHashObject ho) {
            IHashObject newHo = ho.Clone();
            foreach (KeyValuePair<string, object> item in newHo) {
                if (item.Value == null) continue;
                if (item.Value.GetType() != typeof(decimal)) continue;
                ho[item.Key] = _GetDigitsValue(ho, item.Key);
            }
            return ho;
        }

        /// <summary>
        /// Returns the cached size entry for the size id; an unknown id throws.
        /// </summary>
        public IHashObject GetSizeObject(string ptyieid, int sizeid) {
            IList sizeInfoList = cacheWorker.GetSizeList(ptyieid);
            return _GetSizeObject(sizeInfoList, sizeid);
        }
        /// <summary>
        /// The matching entry gets a "sizeindex" key with its 0-based position, e.g. the third
        /// entry gets 2; the cached entry itself is changed.
        /// </summary>
        private static IHashObject _GetSizeObject(IList sizeInfoList, int sizeid) {
            if (sizeInfoList == null) {
                return null;
            }
            for (int i = 0; i < sizeInfoList.Count; i++) {
                IHashObject ho = (IHashObject)sizeInfoList[i];
                if (ho.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                    //商品表中的表示次序，从一开始；这里为了和修改我们自己的计数一致，修改为从0开始计数
                    ho["sizeindex"] = i;
                    return ho;
                }
            }

            throw new Exception(string.Format("SizeList中不存在SizeID为{0}的商品，请确认是否添加。", sizeid));
        }
        /// <summary>
        /// Returns "" for a missing list and null when the size id is not in it.
        /// </summary>
        private string _GetSizeName(IList sizeInfoList, int sizeid) {
            if (sizeInfoList == null) {
                return "";
            }

            string value = null;
            for (int i = 0; i < sizeInfoList.Count; i++) {
                IHashObject hoInfo = (IHashObject)sizeInfoList[i];
                if (hoInfo.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                    value = hoInfo.GetValue<string>(DressClientSettings.SizeNameField);
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Returns "" when the list is missing or the index lies past its end.
        /// </summary>
        private string _GetSizeNameByIndex(IList sizeInfoList, int index) {
            if (sizeInfoList == null) {
                return "";
            }
            if (sizeInfoList.Count <= index) {
                return "";
            }
            IHashObject hoInfo = (IHashObject)sizeInfoList[index];
            string value = hoInfo.GetValue<string>(DressClientSettings.SizeNameField);
            return value;
        }


        /// <summary>
        /// Throws for a null node or a node without a colour id, so colour grouping never runs on
        /// incomplete data.
        /// </summary>
        private int _GetColorID(IHashObject ho) {
            if (ho == null) {
                throw new InvalidOperationException();
            }
            if (!ho.ContainsKey(DressClientSettings.ColorIdField)) {
                throw new InvalidOperationException();
            }
            int colorid = ho.GetValue<int>(DressClientSettings.ColorIdField);
            return colorid;
        }

        /// <summary>
        /// Returns "" for a missing list and null when the colour id is not in it.
        /// </summary>
        private string _GetColorName(IList colorInfoList, int colorid) {
            if (colorInfoList == null) {
                return "";
            }
            string value = null;
            for (int i = 0; i < colorInfoList.Count; i++) {
                IHashObject hoInfo = (IHashObject)colorInfoList[i];
                if (hoInfo.GetValue<int>(DressClientSettings.ColorIdField) == colorid) {
                    value = hoInfo.GetValue<string>(DressClientSettings.ColorNameField);
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// 对于DataSource，得到产品对应的范围，
        /// </summary>
        /// <param name="nowIndex"></param>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        /// <returns></returns>
        private bool _GetProductIndex(int nowIndex, out int fromIndex, out int toIndex) {
            // Finds the block of neighbouring grid rows that form one product: same product id,
            // same allot id when allot codes are on, and same Other fields. E.g. rows A, A, B, B,
            // B and row 3 give 2 to 4. A row without a product id gives false.
            fromIndex = nowIndex;
            toIndex = nowIndex;
            string ptypeid;
            if (!_GetProductID(nowIndex, out ptypeid)) {
                return false;
            }

            string ptypeidCompare;
            while (true) {
                // Steps back one row at a time and undoes the last step at the first row that
                // differs or lies before row 0.
                fromIndex--;
                if (!_GetProductID(fromIndex, out ptypeidCompare)) {
                    fromIndex++;
                    break;
                }
                if (UseAllotCode && !CheckAllotCodeSame(nowIndex, fromIndex)) {
                    fromIndex++;
                    break;
                }
                if (!ptypeid.Equals(ptypeidCompare)) {
                    fromIndex++;
                    break;
                }
                if (!_CheckOtherSame(nowIndex, fromIndex)) {
                    fromIndex++;
                    break;
                }
            }

            while (true) {
                // Same walk forward, stopping before the first differing row or the end of the
                // grid.
                toIndex++;
                if (!_GetProductID(toIndex, out ptypeidCompare)) {
                    toIndex--;
                    break;
                }
                if (UseAllotCode && !CheckAllotCodeSame(nowIndex, toIndex)) {
                    toIndex--;
                    break;
                }
                if (!ptypeid.Equals(ptypeidCompare)) {
                    toIndex--;
                    break;
                }
                if (!_CheckOtherSame(nowIndex, toIndex)) {
                    toIndex--;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares the allot id field of two grid rows.
        /// </summary>
        private bool CheckAllotCodeSame(int indexA, int indexB) {
            return HashObjectUtils.CheckFieldSame(GetRowData(indexA), GetRowData(indexB), DressClientSettings.AllotCodeIdField);
        }

        /// <summary>
        /// 用于商品综合查询报表中，有时不能获取商品ID，所以将不能使用
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        private bool _GetProductID(int index, out string ptypeid) {
            // False for an index outside the grid, a missing row, or an empty product id; these
            // end the product blocks.
            ptypeid = null;
            if (index < 0) {
                return false;
            }
            if (index >= RecordCount) {
                return false;
            }
            IHashObject ho = GetRowData(index);
            if (ho == null) {
                return false;
            }
            ptypeid = ho.GetValue<string>(DressClientSettings.PtypeIdField);
            if (string.IsNullOrEmpty(ptypeid)) {
                return false;
            }
            return true;
        }

        #endregion

        #region <汇总代码合并记录>

        /// <summary>
        /// 将原始记录的数据向目标记录移动，并增加计算，以保证汇总和核对的正确，并且会修改数量
        /// </summary>
        /// <param name="hoTarget"></param>
        /// <param name="hoOrginalSize"></param>
        private void _MergeTotal(IHashObject hoTarget, IHashObject hoOrginalSize) {
            // Adds the source's totals and qty into the target: the target is in the list too, so
            // e.g. totals 10 and 5 give 15, and qty 2 and 1 give 3.
            IList list = new HashObjectList();
            list.Add(hoTarget);
            list.Add(hoOrginalSize);
            _CollectTotal(list, hoTarget, true);
        }

        /// <summary>
        /// 合并对应色码记录，由于因为多次读取数据库，导致产生冗余单据，或者因为修改导致，数据记录又回复原样，但本程序的情况下
        /// 还不认识，所以要进行合并，以达到原始状况；
        /// </summary>
        /// <param name="dataList"></param>
        private IList _MergeSizeList(IList dataList) {
            // Merges only neighbouring size nodes with the same colour and size; e.g. (red,S),
            // (red,S), (red,M), (red,S) gives three nodes, because the last S is not next to the
            // first pair.
            IList<string> fieldsCompare = new List<string>();
            fieldsCompare.Add(DressClientSettings.ColorIdField);
            fieldsCompare.Add(DressClientSettings.SizeIdField);
            IList newList = new HashObjectList();
            for (int i = 0; i < dataList.Count; i++) {
                IHashObject hoSource = dataList[i] as IHashObject;
                if (i == dataList.Count - 1) {
                    newList.Add(hoSource);
                    break;
                }
                IHashObject hoTarget = dataList[i + 1] as IHashObject;
                while (HashObjectUtils.CheckFieldsSame(hoSource, hoTarget, fieldsCompare)) {
                    _MergeTotal(hoSource, hoTarget);
                    // The merged node also takes the other node's codes, appended to its own list.
                    if (UseUniqueCode) {
                        IList<string> uniCodes = hoTarget.GetValue<IList<string>>(DressClientSettings.UniqueCodeField);
                        if (uniCodes != null) {
                            hoSource.GetValue<List<string>>(DressClientSettings.UniqueCodeField).AddRange(uniCodes);
                        }
                    }
                    i++;
                    if (i >= dataList.Count - 1) break;
                    hoTarget = dataList[i + 1] as IHashObject;
                }
                newList.Add(hoSource);
            }
            return newList;
        }

        /// <summary>
        /// 合并代码记录
        /// </summary>
        /// <param name="colorList"></param>
        private IList _MergeColorList(IList colorList) {
            // Neighbouring colour nodes with the same colour id are merged into the first; their
            // sizes are combined by size id.
            IList newList = new HashObjectList();
            for (int i = 0; i < colorList.Count; i++) {
                IHashObject hoSource = colorList[i] as IHashObject;
                if (i == colorList.Count - 1) {
                    newList.Add(hoSource);
                    break;
                }
                IHashObject hoTarget = colorList[i + 1] as IHashObject;
                while (HashObjectUtils.CheckFieldSame(hoSource, hoTarget, DressClientSettings.ColorIdField)) {
                    _MergeColor(hoSource, hoTarget);
                    i++;
                    if (i >= colorList.Count - 1) break;
                    hoTarget = colorList[i + 1] as IHashObject;
                }
                newList.Add(hoSource);
            }
            return newList;
        }

        /// <summary>
        /// 合并记录
        /// </summary>
        /// <param name="hoTarget"></param>
        /// <param name="hoSource"></param>
        private void _MergeColor(IHashObject hoTarget, IHashObject hoSource) {
            // Builds a new size list with the target's sizes first and then the source's, merging
            // equal size ids, and re-sums totals and qty onto the target.
            IList sizeTarget = hoTarget.GetValue<IList>(STR_DetailListField);
            IList sizeSource = hoSource.GetValue<IList>(STR_DetailListField);
            IList sizeNew = new HashObjectList();
          
            _MergeListBySize(sizeNew, sizeTarget);
            _MergeListBySize(sizeNew, sizeSource);

            _CollectTotal(sizeNew, hoTarget, true);
            hoTarget[STR_DetailListField] = sizeNew;
        }

        /// <summary>
        /// 合并尺码
        /// </summary>
        /// <param name="newList"></param>
        /// <param name="aList"></param>
        private void _MergeListBySize(IList newList, IList aList) {
            // Each incoming size is merged into every node of the new list with the same size id,
            // or appended when none matches.
            foreach (IHashObject ho in aList) {
                bool isMerge = false;
                foreach (IHashObject newHo in newList) {
                    if (HashObjectUtils.CheckFieldSame(newHo, ho, DressClientSettings.SizeIdField)) {
                        _MergeTotal(newHo, ho);
                        if(UseUniqueCode) {
                            // When unique codes are on, the incoming node's codes are added to the
                            // merged node's list.
                            List<string> champNewUniq = newHo.GetValue<List<string>>(DressClientSettings.UniqueCodeField, new List<string>());
                            champNewUniq.AddRange(ho.GetValue<List<string>>(DressClientSettings.UniqueCodeField, new List<string>()));
                            newHo[DressClientSettings.UniqueCodeField] = champNewUniq;
                        }
                        isMerge = true;
                    }
                }
                if (!isMerge) {
                    newList.Add(ho);
                }
            }
        }

        /// <summary>
        /// Merges the source product's colours into the target, then its totals and qty.
        /// </summary>
        private void _MergeMasterRecord(IHashObject hoTarget, IHashObject hoSource) {
            // 合并颜色
            IList targetColorSizeList = hoTarget.GetValue<IList>(STR_DetailListField);
            IList sourceColorSizeList = hoSource.GetValue<IList>(STR_DetailListField);
            // The returned list is the target's own colour list with the source colours added, so
            // the target's _detailQty already holds the merge.
            IList optColorSizeList = _MergeColorSizeList(targetColorSizeList, sourceColorSizeList);
            _MergeTotal(hoTarget, hoSource);
            hoTarget[STR_ColorSizeQtyField] = optColorSizeList;
        }

        private IList _MergeColorSizeList(IList targetList, IList sourceList) {
            foreach (IHashObject hoSource in sourceList) {
                bool isMerge = false;
                foreach (IHashObject hoTarget in targetList) {
                    if (HashObjectUtils.CheckFieldSame(hoTarget, hoSource, DressClientSettings.ColorIdField)) {
                        _MergeColor(hoTarget, hoSource);
                        isMerge = true;
                    }
                }
                if (!isMerge) {
                    targetList.Add(hoSource);
                }
            }
            return targetList;
        }


        #endregion

        #region <汇总数据收集和校正机制>

        /// <summary>
        /// Public entry to the same calculation the converters run on each size node.
        /// </summary>
        public void GenerateTotal(IHashObject ho) {
            _GenerateTotal(ho);
        }

        /// <summary>
        /// 生成合计结果在这行
        /// </summary>
        /// <param name="ho"></param>
        private void _GenerateTotal(IHashObject ho) {
            // QtyChange runs first; when Calculating has subscribers they run next and then every
            // decimal on the row is rounded to its field's digits.
            DressCalc.QtyChange(ho);
            Action<IHashObject> handler = this.Calculating;
            if (handler != null) {
                handler(ho);
                _GetDigitsValue(ho);
            }
        }


        /// <summary>
        /// Raised while fields are classified; subscribers add names of extra fields to be summed
        /// as totals.
        /// </summary>
        public event Action<IList<string>> ConfigTotalFields;

        /// <summary>
        /// Raised for each node calculated by _GenerateTotal, after QtyChange, so subscribers can
        /// set their own fields.
        /// </summary>
        public event Action<IHashObject> Calculating;

        /// <summary>
        /// 收集一个字段汇总信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ho"></param>
        private void _CollectTotal(IList list, IHashObject ho) {
            _CollectTotal(list, ho, false);
        }

        /// <summary>
        /// Sums every Total field over the list and overwrites the node's values, and its qty too
        /// when ifCollectQty is set; an empty list sets them all to 0.
        /// </summary>
        private void _CollectTotal(IList list, IHashObject ho, bool ifCollectQty) {
            IDictionary<string, decimal> total = new Dictionary<string, decimal>();
            decimal dQty = 0;
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != EFieldType.Total) continue;
                total.Add(item.Key, 0);
            }

            foreach (IHashObject hoInfo in list) {
                foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                    if (item.Value != EFieldType.Total) continue;
                    total[item.Key] += hoInfo.GetValue<decimal>(item.Key);
                }
                dQty += hoInfo.GetValue<decimal>(DressClientSettings.QtyField);
            }

            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != EFieldType.Total) continue;
                ho[item.Key] = total[item.Key];
            }
            if (ifCollectQty) {
                ho[DressClientSettings.QtyField] = dQty;
            }
        }

        /// <summary>
        /// 矫正
        /// </summary>
        /// <param name="hoLastLayer"></param>
        /// <param name="list"></param>
        private void _CorrectTotal(IHashObject hoLastLayer, IList list) {
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != EFieldType.Total) continue;
                string fieldName = item.Key;

                _CorrectFieldTotal(hoLastLayer, list, fieldName);
            }
        }

        /// <summary>
        /// When the children's sum differs from the parent, the difference goes onto the largest
        /// child, and then down into that child's own children. E.g. parent 10.00 and children
        /// 3.33, 3.33, 3.33 make the first 3.34, since only a strictly larger value replaces the
        /// maximum.
        /// </summary>
        private bool _CorrectFieldTotal(IHashObject hoLastLayer, IList list, string fieldName) {
            IHashObject maxColor = null;
            decimal sum = 0;
            decimal maxValue = decimal.MinValue;
            foreach (IHashObject ho in list) {
                decimal value = ho.GetValue<decimal>(fieldName);
                sum += value;
                if (value > maxValue) {
                    maxValue = value;
                    maxColor = ho;
                }
            }
            decimal lastValue = hoLastLayer.GetValue<decimal>(fieldName);
            if (sum != lastValue) {
                maxColor[fieldName] = maxValue + (lastValue - sum);
                if (maxColor.ContainsKey(STR_DetailListField)) {
                    IList theTempList = maxColor.GetValue<IList>(STR_DetailListField);
                    _CorrectFieldTotal(maxColor, theTempList, fieldName);
                }
                return true;
            }
            else return false;
        }

        #endregion

        #region <验证指定名称函数>

        /// <summary>
        /// Indexes outside the grid give false, which ends a product block.
        /// </summary>
        private bool _CheckOtherSame(int indexA, int indexB) {
            if (indexA < 0 || indexB < 0) {
                return false;
            }
            if (indexA >= RecordCount || indexB >= RecordCount) {
                return false;
            }
            IHashObject rowDataA = GetRowData(indexA);
            IHashObject rowDataB = GetRowData(indexB);
            return _CheckOtherSame(rowDataA, rowDataB);
        }

        /// <summary>
        /// Rows stay in one block only when every Other field matches.
        /// </summary>
        private bool _CheckOtherSame(IHashObject hoA, IHashObject hoB) {
            return HashObjectUtils.CheckFieldsSame(hoA, hoB, GetFields(fieldCollection, EFieldType.Other));
        }

        /// <summary>
        /// Lists the names of fields with the given class, in the order of the field map.
        /// </summary>
        private static IList<string> GetFields(IDictionary<string, EFieldType> fieldCollection, EFieldType fieldType) {
            IList<string> fieldsOther = new List<string>();
            foreach (KeyValuePair<string, EFieldType> item in fieldCollection) {
                if (item.Value != fieldType) continue;
                fieldsOther.Add(item.Key);
            }
            return fieldsOther;
        }

        #endregion

        #region <行定位枇>

        /// <summary>
        /// Node row numbers live under "__rowIndex"; -1 means the node has none.
        /// </summary>
        private int _GetRowNO(IHashObject ho) {
            if (ho.ContainsKey("__rowIndex")) {
                return ho.GetValue<int>("__rowIndex");
            }
            return -1;
        }
        private void _SetRowNO(IHashObject ho, int index) {
            ho["__rowIndex"] = index;
        }
        /// <summary>
        /// Gives the target the source's row number.
        /// </summary>
        private void _SetRowNO(IHashObject hoTarget, IHashObject hoSource) {
            _SetRowNO(hoTarget, _GetRowNO(hoSource));
        }


        private void _SetRowNO(IList list, IHashObject hoSource) {
            int index = _GetRowNO(hoSource);
            _SetRowNO(list, index);
        }

        /// <summary>
        /// Gives every node in the list the same row number.
        /// </summary>
        private void _SetRowNO(IList list, int index) {
            foreach (IHashObject ho in list) {
                _SetRowNO(ho, index);
            }
        }

        /// <summary>
        /// Writes the number onto every size node of every colour in the list.
        /// </summary>
        private void _SetColorRowNO(IList list, int index) {
            foreach (IHashObject ho in list) {
                if (ho.ContainsKey(STR_DetailListField)) {
                    IList lstSize = ho.GetValue<IList>(STR_DetailListField);
                    _SetRowNO(lstSize, index);
                }
            }
        }

        /// <summary>
        /// Writes the number onto all size nodes under a product node.
        /// </summary>
        private void _SetProductRowNO(IHashObject hoInternal, int index) {
            if (hoInternal.ContainsKey(STR_DetailListField)) {
                IList lstColor = hoInternal.GetValue<IList>(STR_DetailListField);
                _SetColorRowNO(lstColor, index);
            }
        }


        #endregion

        #region <调整字段显示>
        /// <summary>
        /// Master shows the quantity-select column and hides colour, size, Qty and the size
        /// expansion; a visibility stored with SetColumnVisible for Master replaces each default
        /// here.
        /// </summary>
        private void _SetMasterShow() {
            RefreshColumnVisible(DressClientSettings.ColorNameField, false);
            RefreshColumnVisible(DressClientSettings.SizeNameField, false);
            if (UseBaseInfoColumn) {
                _SetBasicColumnVisible(STR_PCTypeKeyField, false);
                _SetBasicColumnVisible(STR_PSTypeKeyField, false);
            }
            RefreshColumnVisible(STR_QtySelectColumn, true);
            RefreshColumnVisible(DressClientSettings.QtyField, false);
            RefreshColumnVisible(STR_QtyStandardExpandColumn, false);
            // Quantity select is editable here; its handler limits edits to single colour and size
            // products.
            _SetColumnReadOnly(STR_QtySelectColumn, false);
            _CancelColumnExpand(STR_QtyStandardExpandColumn);
            RefreshAllotCodeShow();
            RefreshDoubleUnitShow();
            RefreshBarCodeColumn();
        }

        /// <summary>
        /// Standard shows colour, Qty and the size expansion; Qty is read-only because it is the
        /// sum of the size cells.
        /// </summary>
        private void _SetStandardShow() {

            RefreshColumnVisible(DressClientSettings.ColorNameField, true);
            RefreshColumnVisible(DressClientSettings.SizeNameField, false);
            if (UseBaseInfoColumn) {
                _SetBasicColumnVisible(STR_PCTypeKeyField, true);
                _SetBasicColumnVisible(STR_PSTypeKeyField, false);
            }
            RefreshColumnVisible(STR_QtySelectColumn, false);
            RefreshColumnVisible(DressClientSettings.QtyField, true);
            RefreshColumnVisible(STR_QtyStandardExpandColumn, true);
            _SetColumnReadOnly(DressClientSettings.QtyField, true);
            RefreshAllotCodeShow();
            RefreshDoubleUnitShow();
            RefreshBarCodeColumn();
        }

        /// <summary>
        /// Detail shows colour, size and an editable Qty; colour and size names are read-only, and
        /// the size expansion is collapsed.
        /// </summary>
        private void _SetDetailShow() {

            RefreshColumnVisible(DressClientSettings.ColorNameField, true);
            RefreshColumnVisible(DressClientSettings.SizeNameField, true);
            if (UseBaseInfoColumn) {
                _SetBasicColumnVisible(STR_PCTypeKeyField, true);
                _SetBasicColumnVisible(STR_PSTypeKeyField, true);
            }
            RefreshColumnVisible(STR_QtySelectColumn, false);
            RefreshColumnVisible(DressClientSettings.QtyField, true);
            RefreshColumnVisible(STR_QtyStandardExpandColumn, false);
            _SetColumnReadOnly(DressClientSettings.ColorNameField, true);
            _SetColumnReadOnly(DressClientSettings.SizeNameField, true);
            _SetColumnReadOnly(DressClientSettings.QtyField, false);
            _CancelColumnExpand(STR_QtyStandardExpandColumn);
            RefreshAllotCodeShow();
            RefreshDoubleUnitShow();
            RefreshBarCodeColumn();
        }

        /// <summary>
        /// Allot columns are shown only in Standard with allot codes on and double units off.
        /// </summary>
        private void RefreshAllotCodeShow() {
            if (UseAllotCode && !useDoubleUnitColumn && displayMode == DressDisplayMode.Standard) {
                RefreshColumnVisible(DressClientSettings.AllotCodeField, true);
                RefreshColumnVisible(DressClientSettings.AllotCodeNameField, true);
                RefreshColumnVisible(DressClientSettings.AllotCodeQtyField, true);
            }
            else {
                RefreshColumnVisible(DressClientSettings.AllotCodeField, false);
                RefreshColumnVisible(DressClientSettings.AllotCodeNameField, false);
                RefreshColumnVisible(DressClientSettings.AllotCodeQtyField, false);
            }
        }

        /// <summary>
        /// Double-unit columns are hidden while allot codes are on or double units are off;
        /// otherwise only the mark column is refreshed from a visibility stored with
        /// SetColumnVisible.
        /// </summary>
        private void RefreshDoubleUnitShow() {
            if (useAllotCode) {
                RefreshColumnVisible(DressClientSettings.DoubleUnitRateField, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnit2Field, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnitQtySum2, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnitMark, false);
            }
            else if (!useDoubleUnitColumn) {
                RefreshColumnVisible(DressClientSettings.DoubleUnitRateField, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnit2Field, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnitQtySum2, false);
                RefreshColumnVisible(DressClientSettings.DoubleUnitMark, false);
            }
            else
                RefreshColumnVisible(DressClientSettings.DoubleUnitMark);
        }

        /// <summary>
        /// Does nothing unless bar codes are on; then the column shows only in Detail.
        /// </summary>
        private void RefreshBarCodeColumn() {
            if (!useBarCode) return;
            RefreshColumnVisible(DressClientSettings.BarCode, displayMode == DressDisplayMode.Detail);
        }
        //XWBaseInfoColumn中详情是XWBaseInfoColumn中的详情参照列和服装的参照块中的内容
        private void _SetBasicColumnVisible(string basicField, bool isVisible) {
            // Takes the first base-info column bound to the field, sets its design visibility and
            // that of each display sub column named "column$field", e.g. column "pct" with display
            // fields "code,name" gives "pct$code" and "pct$name".
            XWBaseInfoColumn column = null;
            foreach (Column item in Columns) {
                if (item is XWBaseInfoColumn && item.DataField == basicField) {
                    column = item as XWBaseInfoColumn;
                    break;
                }
            }
            if (column == null) return;
            column.DesignVisible = isVisible;
             if (string.IsNullOrEmpty(column.DisplayFields)) return;
            string fieldVirtual = string.Empty;
            string[] ss = column.DisplayFields.Split(',');
            foreach (string s in ss) {
                fieldVirtual = string.Format("{0}${1}", column.ColumnName, s);
                _InternalSetColumnVisible(fieldVirtual, isVisible);
            }
            foreach (Column item in Columns) {
                if (item.Caption == "g")
                    Galbenia.Windows.Common.DebugUtils.TraceDump(item);
            }
        }

        private void _InternalSetBasicColumnVisible(Column column, bool isVisible) {
            // here，上面是xwbasecolumn，这里有没有判断
            if (!(column is XWBaseInfoColumn)) return;
            _InternalSetColumnVisible(column, isVisible);
        }


        private bool _CheckInDisplayField(XWBaseInfoColumn column, string dataField) {
            string[] ss = dataField.Split('$');
            if (ss.Length <= 3) {
                // 虚拟列必然大于三，，如product$:A001$G$Color$colorName
                return false;
            }
            string value = ss[3];
            string[] commpares = column.DisplayFields.Split(',');
            for (int i = 0; i < commpares.Length; i++) {
                if (value == commpares[i]) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies only a visibility stored for the current layout; without one the column is left
        /// as it is.
        /// </summary>
        private void RefreshColumnVisible(string columnName) {
            Nullable<bool> nullIsVisible = GetColumnDesignVisible(columnName);
            if (nullIsVisible != null) {
                _InternalSetColumnVisible(columnName, nullIsVisible.Value);
            }
        }

        /// <summary>
        /// A visibility stored for the current layout replaces the given default.
        /// </summary>
        private void RefreshColumnVisible(string columnName, bool isVisible) {
            Nullable<bool> nullIsVisible = GetColumnDesignVisible(columnName);
            if (nullIsVisible != null) {
                isVisible = nullIsVisible.Value;
            }
            _InternalSetColumnVisible(columnName, isVisible);
        }

        private void _InternalSetColumnVisible(string columnName, bool isVisible) {
            Column column = Columns[columnName];
            _InternalSetColumnVisible(column, isVisible);
        }

        /// <summary>
        /// Sets both current and design visibility; a missing column is ignored.
        /// </summary>
        private static void _InternalSetColumnVisible(Column column, bool isVisible) {
            if (column == null) {
                return;
            }
            column.IsVisible = isVisible;
            column.DesignVisible = isVisible;
        }


        /// <summary>
        /// One stored visibility choice: column, layout and a nullable flag where null means no
        /// override.
        /// </summary>
        internal struct ColumnNameWidthMode {
            string columnName;
            DressDisplayMode displayMode;
            Nullable<bool> isVisible;
            public string ColumnName {
                get { return columnName; }
                set { columnName = value; }
            }
            public DressDisplayMode DisplayMode {
                get { return displayMode; }
                set { displayMode = value; }
            }
            public Nullable<bool> IsVisible {
                get { return isVisible; }
                set { isVisible = value; }
            }
        }

        /// <summary>
        /// Stored visibility per column and layout, keyed by column name plus layout name.
        /// </summary>
        private Dictionary<string, ColumnNameWidthMode> columnVisibleSets = new Dictionary<string, ColumnNameWidthMode>();

        /// <summary>
        /// Returns the stored choice for the current layout, or null when none was stored.
        /// </summary>
        private Nullable<bool> GetColumnDesignVisible(string columnName) {
            if (columnVisibleSets.ContainsKey(columnName + (DisplayMode).ToString())) {
                return columnVisibleSets[columnName + (DisplayMode).ToString()].IsVisible;
            }
            return null;
        }

        /// <summary>
        /// A missing column is ignored.
        /// </summary>
        private void _SetColumnReadOnly(string columnName, bool isReadOnly) {
            Column column = Columns[columnName];
            if (column == null) {
                return;
            }
            column.IsReadOnly = isReadOnly;
        }

        #endregion

        #region DoSaveData

        /// <summary>
        /// 有一种情况，如果配码，那么当切换面板时，无法怡当保存数据，那么到时候会带来很多问题，所以这里重载一个
        /// </summary>
        /// <returns></returns>
        protected override IList DoSaveData() {
            // lastList is returned after numbering, without reading the rows back, in the total
            // view, when nothing was changed, or when multi-edit is off and the layout differs
            // from the initial one.
            if (showTotal) {
                UpdateRowIndex();
                return lastList;
            }

            if (!alreadyModify) {
                UpdateRowIndex();
                return lastList;
            }
            if (allowMultiEdit) {
                return _DoSaveData();
            }
            if (displayMode == initDisplayMode) {
                return _DoSaveData();
            }
            UpdateRowIndex();
            return lastList;
        }

        /// <summary>
        /// 把当前面板中的数据转换为内部数据
        /// </summary>
        /// <returns></returns>
        private IList _DoSaveData() {
            // The base returns the visible rows; each layout's converter turns them into a tree
            // per product.
            IList list = base.DoSaveData();
            // A null result clears the modified flag and returns null, and lastList keeps its old
            // tree.
            if (list == null) {
                alreadyModify = false;
                return null;
            }
            switch (displayMode) {
                case DressDisplayMode.Master:
                    lastList = _GetInternalDataFromMaster(list);
                    break;
                case DressDisplayMode.Standard:
                    lastList = _GetInternalDataFromStandard(list);
                    break;
                case DressDisplayMode.Detail:
                    lastList = _GetInternalDataFromDetail(list);
                    break;
                default:
                    throw new InvalidOperationException("未定义的DressDisplayMode枚举值");
            }
            // Mirrors ids into base-info keys on each product node, as on rows.
            foreach (IHashObject ho in lastList) {
                FixRowData(ho);
            }
            // Cleared so later saves return this tree until something is edited again.
            alreadyModify = false;
            return lastList;
        }

        /// <summary>
        /// Set after UpdateRowIndex has numbered the tree once; a layout change clears it.
        /// </summary>
        bool isAlreadyUpdateRowIndex = false;
        /// <summary>
        /// 当不啥子是编辑的情况下，则经过入校gridu选的时候不进行保存，这样造成当用户保存的时候，
        /// 呜降eindex没有得到屁正确得到维护
        /// </summary>
        private void UpdateRowIndex() {
            // Numbers size nodes after the display row they belong to: Master counts products,
            // Standard colours, Detail sizes. E.g. one product with red S, M and blue S gives 1,
            // 1, 1 in Master, 1, 1, 2 in Standard and 1, 2, 3 in Detail; numbering starts at 1 and
            // continues across products.
            if (isAlreadyUpdateRowIndex) {
                return;
            }
            if (lastList == null) {
                return;
            }
            int rowNO = 0;
            foreach (IHashObject hoMaster in lastList) {
                IList colorDetailTrees = hoMaster.GetValue<IList>(STR_DetailListField);
                if (displayMode == DressDisplayMode.Master) {
                    rowNO++;
                }
                foreach (IHashObject hoColor in colorDetailTrees) {
                    IList sizeDetailTrees = hoColor.GetValue<IList>(STR_DetailListField);
                    if (displayMode == DressDisplayMode.Standard) {
                        rowNO++;
                    }
                    foreach (IHashObject hoSize in sizeDetailTrees) {
                        if (displayMode == DressDisplayMode.Detail) {
                            rowNO++;
                        }
                        _SetRowNO(hoSize, rowNO);
                    }
                }
            }
            isAlreadyUpdateRowIndex = true;
        }

        /// <summary>
        /// 从内部数据中也取出数据如数据源中
        /// </summary>
        /// <param name="internalList"></param>
        /// <returns></returns>
        private IList _GetMasterDataFromInternal(IList internalList) {
            // Builds one Master row per product from its Other, product and total fields, a flat
            // colour/size qty list, unique-code entries and one allot record per colour; the tree
            // stays on the row under _detailQty.
            IList masterList = new HashObjectList();
            foreach (IHashObject hoInternal in internalList) {
                IHashObject hoMaster = _GetMainRowData(hoInternal);
                _GetTotalValue(hoInternal, hoMaster);
                IList colorTrees = hoInternal.GetValue<IList>(STR_DetailListField);
                IList colorSizeList = new HashObjectList();
                IList allotCodeLists = new HashObjectList();
                IList uniqueCodeLists = new HashObjectList();
                foreach (IHashObject hoColor in colorTrees) {
                    IList sizeTrees = hoColor.GetValue<IList>(STR_DetailListField);
                    int colorid = hoColor.GetValue<int>(DressClientSettings.ColorIdField);
                    foreach (IHashObject hoSize in sizeTrees) {
                        IHashObject hoColorSize = new HashObject();
                        int sizeid = hoSize.GetValue<int>(DressClientSettings.SizeIdField);
                        decimal qty = hoSize.GetValue<decimal>(DressClientSettings.QtyField);
                        if (UseUniqueCode) {
                            IHashObject hoUnique = new HashObject();
                            hoUnique[DressClientSettings.ColorIdField] = colorid;
                            hoUnique[DressClientSettings.SizeIdField] = sizeid;
                            hoUnique[DressClientSettings.UniqueCodeField] = hoSize.GetValue<IList<string>>(DressClientSettings.UniqueCodeField) ?? new List<string>();
                            uniqueCodeLists.Add(hoUnique);
                        }
                        // Equal colour and size pairs add up into one entry.
                        _SetColorSizeQty(colorSizeList, colorid, sizeid, qty);
                    }

                    // Colours without an allot id get no record.
                    if (!UseAllotCode || !CheckContainsAllotCode(hoColor)) {
                        continue;
                    }
                    IHashObject hoAllot = new HashObject();
                    // A colour that already has a record reuses it, so each colour appears once in
                    // the allot list.
                    foreach (IHashObject hoAllotCode in allotCodeLists) {
                        if (hoAllotCode.GetValue<int>(DressClientSettings.ColorIdField) == colorid) {
                            hoAllot = hoAllotCode;
                        }
                    }
                    hoAllot[DressClientSettings.ColorIdField] = colorid;
                    SetAllotCodeData(hoColor, hoAllot);
                    if (!allotCodeLists.Contains(hoAllot)) {
                        allotCodeLists.Add(hoAllot);
                    }
                }
                // Keeping the tree on the row lets an unmodified row be saved back without
                // rebuilding.
                hoMaster[STR_DetailListField] = colorTrees;
                hoMaster[STR_ColorSizeQtyField] = colorSizeList;
                hoMaster[STR_CanModifyField] = true;
                if (UseUniqueCode) {
                    hoMaster[STR_UniqueCode] = uniqueCodeLists;
                }
                if (UseAllotCode) {
                    hoMaster[STR__allotCodes] = allotCodeLists;
                }

                if (UseDoubleUnitColumn) {
                    // The second-unit quantity is qty times the unit rate, e.g. qty 30 and rate 12
                    // give 360; zero or less becomes null and then no mark is built.
                    var dQty = hoInternal.GetValue<decimal>(DressClientSettings.QtyField) * hoInternal.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                    if (dQty > 0)
                        hoMaster[DressClientSettings.DoubleUnitQtySum2] = dQty;
                    else hoMaster[DressClientSettings.DoubleUnitQtySum2] = null;
                    if (hoMaster[DressClientSettings.DoubleUnitQtySum2] != null) {
                        hoMaster[DressClientSettings.DoubleUnitMark] = GetDBUnitMark(hoMaster);
                    }
                }
                masterList.Add(hoMaster);
            }
            return masterList;
        }

        /// <summary>
        /// Builds the two-unit text. With the single-unit flag, the whole part of qty goes with
        /// unit1 and the fraction times the rate with unit2, e.g. qty 2.5 and rate 12 give 2 unit1
        /// and 6 unit2. Otherwise the whole part of the second-unit sum goes with unit2 and its
        /// fraction divided by the rate with unit1. Zero parts are left out.
        /// </summary>
        private string GetDBUnitMark(IHashObject ho) {
            string strDoubleUnit = string.Empty;
            decimal dUnit1 = 0;
            decimal dUnit2 = 0;
            if (ho.GetValue<bool>(DressClientSettings.SingleUnit)) {
                dUnit1 = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.QtyField)));
                dUnit2 = _GetDigitsValue((ho.GetValue<decimal>(DressClientSettings.QtyField) - dUnit1) * ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField), DressClientSettings.QtyField);
                strDoubleUnit += dUnit1 == 0 ? "" : DecimalExt.toString(dUnit1);
                strDoubleUnit += dUnit1 == 0 ? "" : ho.GetValue<string>("unit1");
                // When the second number has a decimal point, trailing zeros and then the point
                // are trimmed.
                strDoubleUnit += dUnit2 == 0 ? "" : (DecimalExt.toString(dUnit2).Contains(".") ? DecimalExt.toString(dUnit2).TrimEnd('0').TrimEnd('.') : DecimalExt.toString(dUnit2));
                strDoubleUnit += dUnit2 == 0 ? "" : ho.GetValue<string>(DressClientSettings.DoubleUnit2Field);
            }
            else {
                dUnit1 = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.DoubleUnitQtySum2)));
                dUnit2 = _GetDigitsValue((ho.GetValue<decimal>(DressClientSettings.DoubleUnitQtySum2) - dUnit1) / ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField), DressClientSettings.QtyField);
                strDoubleUnit += dUnit1 == 0 ? "" : DecimalExt.toString(dUnit1);
                strDoubleUnit += dUnit1 == 0 ? "" : ho.GetValue<string>(DressClientSettings.DoubleUnit2Field);
                strDoubleUnit += dUnit2 == 0 ? "" : (DecimalExt.toString(dUnit2).Contains(".") ? DecimalExt.toString(dUnit2).TrimEnd('0').TrimEnd('.') : DecimalExt.toString(dUnit2));
                strDoubleUnit += dUnit2 == 0 ? "" : ho.GetValue<string>("unit1");
            }
            return strDoubleUnit;
        }




        /// <summary>
        /// True when the colour node has a non-null allot id.
        /// </summary>
        private static bool CheckContainsAllotCode(IHashObject hoColor) {
            return hoColor.ContainsKey(DressClientSettings.AllotCodeIdField) && hoColor[DressClientSettings.AllotCodeIdField]!=null;
        }

        /// <summary>
        /// 设定维码数据
        /// </summary>
        /// <param name="colorSizeList"></param>
        /// <param name="colorid"></param>
        /// <param name="sizeid"></param>
        /// <param name="dQty"></param>
        private void _SetColorSizeQty(IList colorSizeList, int colorid, int sizeid, decimal dQty) {
            // Adds to an existing entry for the same colour and size, otherwise appends one, e.g.
            // (red,S,2) then (red,S,3) give one entry with 5.
            if (colorSizeList == null) return;
            foreach (IHashObject item in colorSizeList) {
                if (item.GetValue<int>(DressClientSettings.ColorIdField) == colorid && item.GetValue<int>(DressClientSettings.SizeIdField) == sizeid) {
                    item[DressClientSettings.QtyField] = item.GetValue<decimal>(DressClientSettings.QtyField) + dQty;
                    return;
                }
            }
            IHashObject hoColorSize = new HashObject();
            hoColorSize[DressClientSettings.ColorIdField] = colorid;
            hoColorSize[DressClientSettings.SizeIdField] = sizeid;
            hoColorSize[DressClientSettings.QtyField] = dQty;
            colorSizeList.Add(hoColorSize);
        }

        /// <summary>
        /// 取得明细格式数据通过数据源
        /// </summary>
        /// <param name="masterList"></param>
        /// <returns></returns>
        private IList _GetInternalDataFromMaster(IList masterList) {
            // Splits the saved Master rows into product blocks by reading the grid rows, so the
            // list must be in grid row order; each row is numbered i + 1, converted, and the rows
            // of one block are merged into one product tree.
            IList list = new HashObjectList();
            int fromIndex = 0;
            int toIndex = 0;
            // The loop ends at the first row past the end or without a product id.
            for (; _GetProductIndex(fromIndex, out fromIndex, out toIndex); fromIndex = toIndex + 1) {
                //对于每一个产品
                IList internalList = new HashObjectList();
                for (int i = fromIndex; i <= toIndex; i++) {
                    IHashObject rowData = masterList[i] as IHashObject;
                    int rowNO = i + 1;
                    _SetRowNO(rowData, rowNO);
                    IHashObject hoInternal = GetHoInternalFromMaster(rowData);
                    internalList.Add(hoInternal);
                }
                list.Add(GetHoInternalFromProductList(internalList));
            }
            return list;
        }

        /// <summary>
        /// The first node absorbs the rest through _MergeMasterRecord; an empty list throws.
        /// </summary>
        private IHashObject GetHoInternalFromProductList(IList productList) {
            if (productList == null || productList.Count == 0) {
                throw new Exception("合并主数据时出错，没有发现记录。");
            }
            IHashObject hoFirst=productList[0] as IHashObject;
            if (productList.Count == 1) {
                return hoFirst;
            }
            for (int i = 1; i < productList.Count; i++) {
                IHashObject hoAdd = productList[i] as IHashObject;
                _MergeMasterRecord(hoFirst, hoAdd);
            }
            return hoFirst;

        }

        /// <summary>
        /// 从主面板获取一行数据，这行数据实际上是一个色码，但不一定是一个尺码，在明细记录时，首先要表格记录反回该颜色。通过扩展数据来表明
        /// 它是一个色码
        /// </summary>
        /// <param name="hoMaster"></param>
        /// <returns></returns>
        private IHashObject GetHoInternalFromMaster(IHashObject hoMaster) {
            // A modified Master row is rebuilt from its colour/size list: each run of equal
            // colours becomes a colour node, each entry a size node with calculated amounts; an
            // unmodified row reuses its stored tree.
            int rowNO = _GetRowNO(hoMaster);
            IHashObject hoNew = _GetMainRowData(hoMaster);
            _GetTotalValue(hoMaster, hoNew);

            bool flag = _GetModifyState(hoMaster);
            if (flag) {
                IList colorSizeList = _GetColorSizeListFromMasterRow(hoMaster);
                IList internalList = new HashObjectList();
                int fromIndex = 0;
                int toIndex = 0;
                // Only neighbouring entries group, so red, blue, red become three colour nodes.
                for (; _GetColorIndex(colorSizeList, fromIndex, out toIndex); fromIndex = toIndex + 1) {
                    IHashObject hoColor = new HashObject();
                    hoColor[DressClientSettings.ColorIdField] = (colorSizeList[fromIndex] as IHashObject).GetValue<int>(DressClientSettings.ColorIdField);
                    IList sizeList = new HashObjectList();
                    for (int i = fromIndex; i <= toIndex; i++) {
                        IHashObject hoSize = colorSizeList[i] as IHashObject;
                        int colorid = hoSize.GetValue<int>(DressClientSettings.ColorIdField);
                        int sizeid = hoSize.GetValue<int>(DressClientSettings.SizeIdField);
                        decimal dQty = hoSize.GetValue<decimal>(DressClientSettings.QtyField);
                        IHashObject hoInternal = _GetInternalHoSizeFromRow(hoMaster, colorid, sizeid, dQty);
                        sizeList.Add(hoInternal);
                    }
                    _CollectTotal(sizeList, hoColor,true);
                    hoColor[STR_DetailListField] = sizeList;
                    internalList.Add(hoColor);
                }
                // A row with no entries gets a single zero node for the product's first colour and
                // size.
                if (internalList.Count == 0) {
                    internalList = _CreateInitialColorQty(hoMaster);
                }
                else {
                    // Rounding differences between the row totals and the colour sums are pushed
                    // onto the largest colour.
                    _CorrectTotal(hoMaster, internalList);
                }
                _GetRetailValue(hoMaster, hoNew);
                hoNew[STR_DetailListField] = internalList;

                if (UseUniqueCode) {
                    SetMasterUniqueCode(hoNew, hoMaster.GetValue<IList>(STR_UniqueCode));
                }

                if (UseAllotCode) {
                    InternalSetAllotCodeData(internalList, hoMaster);
                }
            }
            else {
                hoNew[STR_DetailListField] = hoMaster.GetValue<IList>(STR_DetailListField);
            }
            // Every size node gets the row's number.
            _SetProductRowNO(hoNew, rowNO);
            return hoNew;
        }

        /// <summary>
        /// Copies each allot record onto the colour nodes with the same colour id; a row without a
        /// list changes nothing.
        /// </summary>
        private void InternalSetAllotCodeData(IList colorList, IHashObject hoMaster) {
            IList allotList = new HashObjectList();
            if (hoMaster.ContainsKey(STR__allotCodes) && hoMaster[STR__allotCodes] != null) {
                allotList = hoMaster.GetValue<IList>(STR__allotCodes);
            }

            if (allotList == null) {
                return;
            }
            foreach (IHashObject hoColor in colorList) {
                foreach (IHashObject hoAllot in allotList) {
                    if (hoAllot.GetValue<int>(DressClientSettings.ColorIdField) == hoColor.GetValue<int>(DressClientSettings.ColorIdField)) {
                        SetAllotCodeData(hoAllot, hoColor);
                    }
                }
            }
        }

        /// <summary>
        /// Puts each code entry onto the size node with the same colour and size.
        /// </summary>
        private void SetMasterUniqueCode(IHashObject rowData, IList unicodeList) {
            if (unicodeList == null) return;
            foreach (IHashObject hoU in unicodeList) {
                SetMasterUniqueCode(rowData, hoU);
            }
        }
        /// <summary>
        /// Entries with no codes are skipped; a code entry whose colour and size have no size node
        /// throws.
        /// </summary>
        private void SetMasterUniqueCode(IHashObject rowData, IHashObject hoUnicode) {
            if ((hoUnicode[DressClientSettings.UniqueCodeField] as IList).Count == 0) {
                return;
            }
            int colorid = hoUnicode.GetValue<int>(DressClientSettings.ColorIdField);
            int sizeid = hoUnicode.GetValue<int>(DressClientSettings.SizeIdField);
            IList datas = rowData.GetValue<IList>(STR_DetailListField);
            foreach (IHashObject hoColor in datas) {
                if (!(hoColor.GetValue<int>(DressClientSettings.ColorIdField) == colorid)) {
                    continue;
                }
                IList colors = hoColor.GetValue<IList>(STR_DetailListField);
                foreach (IHashObject hoSize in colors) {
                    if (!(hoSize.GetValue<int>(DressClientSettings.SizeIdField) == sizeid)) {
                        continue;
                    }
                    hoSize[DressClientSettings.UniqueCodeField] = hoUnicode[DressClientSettings.UniqueCodeField];
                    return;
                }
            }
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// A row without the flag counts as modified, so it is rebuilt.
        /// </summary>
        private bool _GetModifyState(IHashObject hoMaster) {
            bool flag;
            if (hoMaster.ContainsKey(STR_IsModifyField))
                flag = hoMaster.GetValue<bool>(STR_IsModifyField);
            else flag = true;
            return flag;
        }

        /// <summary>
        /// Builds one colour node for the product's first colour holding one zero size node; the
        /// colour's totals come from that node, its qty is set to 0 and then calculated.
        /// </summary>
        private IList _CreateInitialColorQty(IHashObject hoRow) {
            string ptypeid = hoRow.GetValue<string>(DressClientSettings.PtypeIdField);
            int colorid = this.cacheWorker.GetColorID(ptypeid, 0);
            int sizeid = this.cacheWorker.GetSizeID(ptypeid, 0);
            IList list = new HashObjectList();
            IHashObject hoColor = new HashObject();
            hoColor[DressClientSettings.ColorIdField] = colorid;
            IList sizeList = new HashObjectList();
            IHashObject hoSize = _GetInternalHoSizeFromRow(hoRow, colorid, sizeid, 0);
            sizeList.Add(hoSize);
            _CollectTotal(sizeList, hoColor);
            hoColor[STR_DetailListField] = sizeList;
            hoColor[DressClientSettings.QtyField] = 0;
            _GenerateTotal(hoColor);
            list.Add(hoColor);
            return list;
        }

        /// <summary>
        /// A row without a colour/size list gives an empty list, which leads to the zero node.
        /// </summary>
        private static IList _GetColorSizeListFromMasterRow(IHashObject hoMaster) {
            IList list = hoMaster.GetValue<IList>(STR_ColorSizeQtyField);
            if (list == null) {
                return new HashObjectList();
            }
            return list;
        }

        private IList _GetInternalDataFromDetail(IList detailList) {
            IList list = new HashObjectList();

            int rowCount = detailList.Count;
            int fromIndex = 0;
            int toIndex = 0;
            // Splits the Detail rows into product blocks read from the grid and builds one tree
            // per block.
            for (; _GetProductIndex(fromIndex, out fromIndex, out toIndex); fromIndex = toIndex + 1) {

                list.Add(_GetInternalRowFromDetail(detailList, fromIndex, toIndex));
            }
            return list;
        }

        /// <summary>
        /// new
        /// 
        /// </summary>
        /// <param name="detailList">原始影像</param>
        /// <param name="fromIndex">指示了该影像since</param>
        /// <param name="toIndex">指示了该影像to</param>
        /// <returns></returns>
        private IHashObject _GetInternalRowFromDetail(IList detailList, int fromIndex, int toIndex) {
            // Reads the block's rows from the grid; each becomes a size node with its colour,
            // size, totals, codes and row number i + 1.
            IList lstSize = new HashObjectList();
            for (int i = fromIndex; i <= toIndex; i++) {
                IHashObject row = GetRowData(i);
                IHashObject rowNew = new HashObject();
                rowNew[DressClientSettings.ColorIdField] = row.GetValue<string>(DressClientSettings.ColorIdField);
                rowNew[DressClientSettings.SizeIdField] = row.GetValue<string>(DressClientSettings.SizeIdField);
                _GetTotalValue(row, rowNew);
                int rowNO = i + 1;
                if (UseUniqueCode) {
                    rowNew[DressClientSettings.UniqueCodeField] = row.GetValue<IList<string>>(DressClientSettings.UniqueCodeField);
                }
                _SetRowNO(rowNew, rowNO);
                lstSize.Add(rowNew);
            }

            // 合并尺码
            lstSize = _MergeSizeList(lstSize);


            // The product node takes the Other and product fields of the block's first row.
            IHashObject hoTree = _GetHoInternalMainData(fromIndex);
            // 合并颜色列表
            IList lstColor = new HashObjectList();
            int colorFromIndex = 0;
            int colorToIndex = 0;
            // Runs of one colour become colour nodes; a size that repeats inside a run starts a
            // new node, see _GetFixedColorIndex.
            for (; _GetFixedColorIndex(lstSize, colorFromIndex, out colorToIndex); colorFromIndex = colorToIndex + 1) {
                IHashObject hoColor = new HashObject();
                hoColor[DressClientSettings.ColorIdField] = (lstSize[colorFromIndex] as IHashObject).GetValue<int>(DressClientSettings.ColorIdField);
                IList lstSizeL = new HashObjectList();
                for (int i = colorFromIndex; i <= colorToIndex; i++) {
                    IHashObject hoInfo = (lstSize[i] as IHashObject);
                    int sizeid = hoInfo.GetValue<int>(DressClientSettings.SizeIdField);
                    IHashObject hoSize = new HashObject();
                    hoSize[DressClientSettings.SizeIdField] = sizeid;
                    if (UseUniqueCode) {
                        hoSize[DressClientSettings.UniqueCodeField] = hoInfo.GetValue<IList<string>>(DressClientSettings.UniqueCodeField, new List<string>());
                    }
                    _GetTotalValue(hoInfo, hoSize);
                    _SetRowNO(hoSize, hoInfo);
                    lstSizeL.Add(hoSize);
                }
                _CollectTotal(lstSizeL, hoColor,true);
                hoColor[STR_DetailListField] = lstSizeL;
                // Every colour node takes the allot data of the block's first row.
                if (UseAllotCode) {
                    SetAllotCodeData(GetRowData(fromIndex), hoColor);
                }
                lstColor.Add(hoColor);
            }

            // Product totals and qty are the sums over its colours.
            _CollectTotal(lstColor, hoTree,true);
            hoTree[STR_DetailListField] = lstColor;
            return hoTree;
        }

        private static IList<string> GetInternalUniqueCodeDetail(IHashObject hoColorSize) {
            if (hoColorSize.ContainsKey(STR_UniqueCode)) {
                IList<string> uniqueHo = hoColorSize[STR_UniqueCode] as IList<string>;
                return uniqueHo ?? new List<string>();
            }
            return new List<string>();
        }

        /// <summary>
        /// 将类似SSSS，SSMM，SSLL这样的颜色进行划分，分成SS颜色，MM颜色，LL颜色这样的颜色明细，这样数据就松弛化了。
        /// 完成一种算法，获取应该的大小，而不是一次性砸都进行分割返回，
        /// 这样比如，后面可能出现SSSSSMS时，一切继续返回SS颜色，MM颜色，LL颜色这样的，顺序以此为准；
        /// 但与他们的明细无关
        /// 这里只返回出现的第一个颜色分割程序第一个颜色；
        /// </summary>
        /// <param name="colorSizeList"></param>
        /// <param name="colorFromIndex"></param>
        /// <param name="colorToIndex"></param>
        /// <returns></returns>
        private bool _GetFixedColorIndex(IList colorSizeList, int colorFromIndex, out int colorToIndex) {
            // Returns the end of the run of equal colours starting at colorFromIndex, cut before
            // the first repeated size id; e.g. red S, M, S, L gives S, M, and the next call from
            // the second S gives S, L.
            HashSet<int> hashset = new HashSet<int>();
            if (!_GetColorIndex(colorSizeList, colorFromIndex, out colorToIndex)) {
                return false;
            }
            for (int i = colorFromIndex; i <= colorToIndex; i++) {
                int sizeid = (colorSizeList[i] as IHashObject).GetValue<int>(DressClientSettings.SizeIdField);
                if (hashset.Contains(sizeid)) {
                    colorToIndex = i - 1;
                    break;
                }
                hashset.Add(sizeid);
            }
            return true;
        }

        /// <summary>
        /// Splits the Standard rows into product blocks read from the grid and builds one tree per
        /// block.
        /// </summary>
        private IList _GetInternalDataFromStandard(IList standardList) {
            IList list = new HashObjectList();

            int fromIndex = 0;
            int toIndex = 0;
            for (; _GetProductIndex(fromIndex, out fromIndex, out toIndex); fromIndex = toIndex + 1) {
                list.Add(_GetInternalRowFromStandard(standardList, fromIndex, toIndex));
            }
            return list;
        }

        /// <summary>
        /// Each row in the block is numbered i + 1 and becomes a colour node; neighbouring nodes of
        /// one colour are then merged and summed onto the product node.
        /// </summary>
        private IHashObject _GetInternalRowFromStandard(IList standardList, int fromIndex, int toIndex) {
            // 得到容器树干
            IHashObject hoTree = _GetHoInternalMainData(fromIndex);

            IList list = new HashObjectList();
            for (int i = fromIndex; i <= toIndex; i++) {
                IHashObject hoRow = standardList[i] as IHashObject;
                int rowNO = i + 1;
                _SetRowNO(hoRow, rowNO);
                IHashObject hoNew = _GetInternalHoColorFromStandardRow(hoRow);
                list.Add(hoNew);
            }
            // 合并颜色数据
            list = _MergeColorList(list);
            hoTree[STR_DetailListField] = list;
            _CollectTotal(list, hoTree, true);

            return hoTree;
        }

        /// <summary>
        /// 将一个标准 行转换为实际使用行，
        /// </summary>
        /// <param name="hoStandardRow"></param>
        /// <returns></returns>
        private IHashObject _GetInternalHoColorFromStandardRow(IHashObject hoStandardRow) {
            // An unmodified row hands back its stored size nodes, renumbered; a modified row gets
            // one size node per non-zero size_ cell.
            IHashObject hoNew = new HashObject();

            hoNew[DressClientSettings.ColorIdField] = hoStandardRow[DressClientSettings.ColorIdField];

            _GetTotalValue(hoStandardRow, hoNew);
            // 检查该标准行是否已经被修改，如果没有修改，则自动合并内部的详细数据
            // 以Refresh中以前添加进去_ColumnIsModify，
            if (!GetModifyState(hoStandardRow)) {
                IList lstInfos = hoStandardRow.GetValue<IList>(STR_DetailListField);
                _SetRowNO(lstInfos, hoStandardRow);
                hoNew[STR_DetailListField] = lstInfos;
                return hoNew;
            }


            IList list = new HashObjectList();
            // 取得名称为	size_
            foreach (KeyValuePair<string, object> item in hoStandardRow) {
                if (!item.Key.StartsWith(STR_SizeFieldPrefix)) continue;
                decimal dQty = _GetObjectValue(item.Value);
                if (dQty == 0) {
                    continue;
                }
                // The suffix is a position in the product's size list, passed on and turned into a
                // size id by _GetInternalHoSizeFromStandard, e.g. size_2 gives the third size's
                // id.
                int sizeid = Convert.ToInt32(item.Key.Substring("size_".Length));
                IHashObject hoInfo = _GetInternalHoSizeFromStandard(hoStandardRow, dQty, sizeid);
                list.Add(hoInfo);
            }

            // A row with no quantities still keeps one zero node for the first size.
            if (list.Count == 0) {
                // 如果为零，那么插入初始0值
                IHashObject hoInfo = _GetInternalHoSizeFromStandard(hoStandardRow, 0, 0);
                list.Add(hoInfo);
            }
            if (UseAllotCode) {
                SetAllotCodeData(hoStandardRow, hoNew);
            }
            // Rounding differences between the row totals and the size nodes go onto the largest
            // node.
            _CorrectTotal(hoNew, list);
            hoNew[STR_DetailListField] = list;

            return hoNew;
        }

        /// <summary>
        /// A row without the flag counts as modified.
        /// </summary>
        private static bool GetModifyState(IHashObject rowData) {
            bool isModify = true;
            if (rowData.ContainsKey(STR_IsModifyField)) {
                isModify = rowData.GetValue<bool>(STR_IsModifyField);
            }
            return isModify;
        }

        /// <summary>
        /// Standard情形，于硇械牟浑是常规的
        /// </summary>
        /// <param name="hoStandardRow"></param>
        /// <param name="dQty"></param>
        /// <param name="sizeIndex"></param>
        /// <returns></returns>
        private IHashObject _GetInternalHoSizeFromStandard(IHashObject hoStandardRow, decimal dQty, int sizeIndex) {
            // Turns the size position into the size id through the cache; the node then takes the
            // code list of the row's entry with the same size id.
            string ptypeid = hoStandardRow.GetValue<string>(DressClientSettings.PtypeIdField);
            int colorid = hoStandardRow.GetValue<int>(DressClientSettings.ColorIdField);
            int sizeid = this.cacheWorker.GetSizeID(ptypeid, sizeIndex);
            IHashObject hoSize = _GetInternalHoSizeFromRow(hoStandardRow, colorid, sizeid, dQty);
            if (!UseUniqueCode) {
                return hoSize;
            }


            foreach (IHashObject hoUniqueCode in HashObjectUtils.GetList(hoStandardRow, STR_UniqueCode)) {
                if (sizeid == hoUniqueCode.GetValue<int>(DressClientSettings.SizeIdField)) {
                    hoSize[DressClientSettings.UniqueCodeField] = hoUniqueCode[DressClientSettings.UniqueCodeField] ?? new List<string>();

                }
            }
            return hoSize;
        }

        /// <summary>
        /// Copies the row's Other fields, sets the size qty, gives it its share of the convert
        /// amount, calculates, and keeps only Total and Qty fields on the new size node.
        /// </summary>
        private IHashObject _GetInternalHoSizeFromRow(IHashObject hoRow, int colorid, int sizeid, decimal dQty) {
            IHashObject hoOther = _GetOtherValue(hoRow, new HashObject());
            hoOther[DressClientSettings.QtyField] = dQty;
            _ApportionConvert(hoRow, hoOther);
            _GenerateTotal(hoOther);
            // A zero quantity is stored as null after the calculation.
            if (dQty == 0) {
                hoOther[DressClientSettings.QtyField] = null;
            }
            IHashObject hoSize = new HashObject();
            hoSize[DressClientSettings.SizeIdField] = sizeid;
            _GetTotalValue(hoOther, hoSize);
            _SetRowNO(hoSize, hoRow);
            return hoSize;
        }

        /// <summary>
        /// 按比例分摊汇兑量
        /// </summary>
        /// <param name="hoRow"></param>
        /// <param name="hoTarget"></param>
        private void _ApportionConvert(IHashObject hoRow, IHashObject hoTarget) {
            // Shares the row's convert amount by quantity, e.g. row qty 10 with convert 50 and
            // size qty 4 give 20; a row qty of 0 leaves the target unchanged, and a size qty of 0
            // gets 0.
            decimal dSourceQty = hoRow.GetValue<decimal>(DressClientSettings.QtyField);
            decimal dQty = hoTarget.GetValue<decimal>(DressClientSettings.QtyField);
            //对于不为0的色码尺码，那么汇兑量乘以比例
            if (dSourceQty == 0) {
                return;
            }
            //对于颜色尺码都为0的情况，这时将不产生汇兑量；
            if (dQty == 0) {
                hoTarget[DressClientSettings.ConvertField] = 0;
                return;
            }
            decimal dConvert = hoRow.GetValue<decimal>(DressClientSettings.ConvertField);
            decimal dValue = dConvert * dQty / dSourceQty;
            hoTarget[DressClientSettings.ConvertField] = _GetDigitsValue(dValue, DressClientSettings.ConvertField);
        }

        /// <summary>
        /// Starts a node or row with the Other and product fields, the values every level of a
        /// product shares.
        /// </summary>
        private IHashObject _GetMainRowData(IHashObject hoRow) {
            IHashObject hoNew = new HashObject();
            _GetOtherValue(hoRow, hoNew);
            _GetPtypeData(hoRow, hoNew);
            return hoNew;
        }

        /// <summary>
        /// Then Pager不引用
        /// </summary>
        /// <param name="firstIndex"></param>
        /// <returns></returns>
        private IHashObject _GetHoInternalMainData(int firstIndex) {
            // Uses the grid row at firstIndex, so it reads the grid, not a passed list.
            return _GetMainRowData(GetRowData(firstIndex));
        }

        #endregion

        #region <表格加载数据和那么>

        /// <summary>
        /// With a Pager the server rows are kept in lastList and converted by the base; without one
        /// the list is an internal tree that becomes rows for the current layout.
        /// </summary>
        protected override IList ConvertDataSource(IList dataSource) {
            if (HasPager) {
                lastList = dataSource;
                IList res = base.ConvertDataSource(dataSource);
                if (AfterConvertDataDataSource != null) {
                    AfterConvertDataDataSource(res);
                }
                return res;
            }
            IList dataList = new HashObjectList();
            // A null source gives an empty grid and an empty lastList.
            if (dataSource == null) {
                lastList = dataList;
                return dataList;
            }

            IList dsInternal = null;
            // A rebind through InternalDataSource uses the tree as it is and keeps lastList.
            if (isUseInternalDataSource) {
                dsInternal = dataSource;
            }
            else {
                // An external list is prepared first and becomes the new lastList.
                dsInternal = _PretreatmentDataSource(dataSource);
                lastList = dsInternal;
            }

            dataList = DoConvertDataSource(dsInternal);
            if (AfterConvertDataDataSource != null) {
                AfterConvertDataDataSource(dataList);
            }
            return dataList;
        }

        /// <summary>
        /// Raised with the converted rows, in both the Pager and the non-Pager path.
        /// </summary>
        public event Action<IList> AfterConvertDataDataSource;

        /// <summary>
        /// Picks the converter for the current layout and mirrors ids into base-info keys on each
        /// row.
        /// </summary>
        private IList DoConvertDataSource(IList dsInternal) {
            IList list;
            switch (displayMode) {
                case DressDisplayMode.Master:
                    list = _GetMasterDataFromInternal(dsInternal);
                    break;
                case DressDisplayMode.Standard:
                    list = GetStandardListFromInternal(dsInternal, ShowTotal);
                    break;
                case DressDisplayMode.Detail:
                    list = GetDetailListFromInternal(dsInternal, ShowTotal);
                    break;
                default:
                    throw new System.InvalidOperationException("No Define EInternalGridMode");
            }
            if (list == null) {
                return null;
            }

            foreach (IHashObject ho in list) {
                FixRowData(ho);
            }
            return list;
        }

        /// <summary>
        /// 从外部数据创建内部
        /// </summary>
        /// <param name="datasource"></param>
        /// <returns></returns>
        private IList _PretreatmentDataSource(IList datasource) {
            // Changes the incoming tree in place and returns the same list: retail values at
            // product, colour and size level come from the product's retail price, and then retail
            // totals are corrected bottom-up.
            IList list = datasource;

            foreach (IHashObject hoOrginal in datasource) {
                // 处理所有的行
                _GetRetailValue(hoOrginal, hoOrginal);
                IList lstMasterInfo = hoOrginal.GetValue<IList>(STR_DetailListField);
                foreach (IHashObject hoInfo in lstMasterInfo) {

                    _GetRetailValue(hoOrginal, hoInfo);
                    IList lstDetailInfos = hoInfo.GetValue<IList>(STR_DetailListField);

                    foreach (IHashObject hoDetail in lstDetailInfos) {
                        // 处理所有的详细行
                        _GetRetailValue(hoOrginal, hoDetail);
                    }
                    // Each colour's retail total is matched to its sizes first; then the product's
                    // is matched to its colours, which can again push a difference down into the
                    // largest colour's sizes.
                    _CorrectFieldTotal(hoInfo, lstDetailInfos, DressClientSettings.RetailTotalField);
                }
                _CorrectFieldTotal(hoOrginal, lstMasterInfo, DressClientSettings.RetailTotalField);

            }

            // 检查是否是debuging,原来因为传过标志，所以不能直接写在这里的条件语句
            // 该标志现在止在调试dll的时候生成data和data中的列使用。
            if (!IsDebugging) {
                // Without the debugging switch the list is returned here.
                return list;
            }
            foreach (IHashObject hoOrginal in datasource) {


                IList lstMasterInfo = hoOrginal.GetValue<IList>(STR_DetailListField);
                foreach (IHashObject hoInfo in lstMasterInfo) {

                    IList lstDetailInfos = hoInfo.GetValue<IList>(STR_DetailListField);

                    foreach (IHashObject hoDetail in lstDetailInfos) {
                        // Nodes marked "G" get their codes from a comma-separated string, take the
                        // product's Other values, are calculated, and lose the marker; colour and
                        // product sums follow.
                        if (hoDetail.ContainsKey("G")) {
                            // 特殊创建，尝试为二次使用，如果不用这个特殊列为true,将。
                            // 不能产生明细信息，
                            if (UseUniqueCode) {
                                string uniquecode = hoDetail.GetValue<string>(DressClientSettings.UniqueCodeField);
                                IList<string> uniqueCodes = GetUniqueCodes(uniquecode);
                                hoDetail[DressClientSettings.UniqueCodeField] = uniqueCodes;
                            }
                            SetOtherValue(hoOrginal, hoDetail);
                            _GenerateTotal(hoDetail);
                            hoDetail.Remove("G");
                        }
                    }
                    _CollectTotal(lstDetailInfos, hoInfo,true);
                }
                _CollectTotal(lstMasterInfo, hoOrginal,true);
            }

            return list;
        }


        /// <summary>
        /// Splits a comma-separated code string into a list, e.g. "a,b" gives a and b; null or ""
        /// gives an empty list.
        /// </summary>
        private static IList<string> GetUniqueCodes(string str) {
            if (string.IsNullOrEmpty(str)) {
                return new List<string>();
            }
            string[] codes = str.Split(',');
            IList<string> list = new List<string>();
            for (int i = 0; i < codes.Length; i++) {
                list.Add(codes[i]);
            }
            list.Remove(string.Empty);
            return list;
        }

        /// <summary>
        /// 返回该一个颜色值与当前相同的颜色区域
        /// </summary>
        /// <param name="colorSizeList"></param>
        /// <param name="nowIndex"></param>
        /// <param name="toIndex"></param>
        /// <returns></returns>
        private bool _GetColorIndex(IList colorSizeList, int nowIndex, out int toIndex) {
            // Returns the end index of the run of equal colour ids starting at nowIndex, e.g.
            // colours 1, 1, 2 from index 0 give 1 and from index 2 give 2; a null list or an index
            // outside the list gives false.
            toIndex = nowIndex;
            if (colorSizeList == null) {
                return false;
            }
            if (nowIndex < 0) {
                return false;
            }
            int colorid = 0;
            if (colorSizeList.Count <= nowIndex) {
                return false;
            }
            colorid = _GetColorID(colorSizeList[nowIndex] as IHashObject);
            int colorCompare;
            while (++toIndex < colorSizeList.Count) {
                colorCompare = _GetColorID(colorSizeList[toIndex] as IHashObject);
                if (colorCompare != colorid) {
                    break;
                }
            }
            toIndex--;
            return true;
        }

        /// <summary>
        /// For each product: an optional header row (type 2) with size names, one row per colour
        /// node with each size's qty in its size_ cell, and an optional subtotal row (type 3) with
        /// per-size sums over all colours.
        /// </summary>
        private IList GetStandardListFromInternal(IList internalList, bool ShowTotal) {
            IList dataList = new HashObjectList();

            foreach (IHashObject hoSource in internalList) {
                // 每一个master
                string ptypeid = hoSource.GetValue<string>(DressClientSettings.PtypeIdField);
                IList allColorList = cacheWorker.GetColorList(ptypeid) as IList;
                IList allSizeList = cacheWorker.GetSizeList(ptypeid) as IList;

                // 默认得到
                IHashObject hoMain = _GetMainRowData(hoSource);
                if (ShowTotal) {
                    // The header row copies the product fields and puts the size names into
                    // size_0, size_1 and so on.
                    IHashObject q = hoMain.Clone();
                    for (int i = 0; i < allSizeList.Count; i++) {
                        IHashObject sizeInfo = allSizeList[i] as IHashObject;
                        q[GetQtyExpandField(i)] = sizeInfo.GetValue<string>(DressClientSettings.SizeNameField);
                    }
                    q[STR_TypeField] = 2;
                    dataList.Add(q);
                }

                IList sizeList = new HashObjectList();

                IList lstInfo = hoSource.GetValue<IList>(STR_DetailListField);
                foreach (IHashObject hoInfo in lstInfo) {
                    // 每一个color
                    // 再次分配数据针对颜色
                    // 取得ID
                    int colorid = hoInfo.GetValue<int>(DressClientSettings.ColorIdField);

                    string colorName = _GetColorName(allColorList, colorid);


                    IList lstSize = HashObjectUtils.GetList(hoInfo, STR_DetailListField);
                    // Each colour row starts as a copy of the product fields and takes the
                    // colour's totals, id and name.
                    IHashObject hoColor = hoMain.Clone();
                    _GetTotalValue(hoInfo, hoColor);
                    hoColor[DressClientSettings.ColorIdField] = colorid;
                    hoColor[DressClientSettings.ColorNameField] = colorName;
                    //取得商品所有的码子

                    //点将尺码信息放置在这里；
                    // 设置相关信息才到这里面来，在内部
                    IList newList = new HashObjectList();
                    foreach (IHashObject hoSize in lstSize) {
                        // 每一个size
                        int sizeid = hoSize.GetValue<int>(DressClientSettings.SizeIdField);
                        decimal qty = hoSize.GetValue<decimal>(DressClientSettings.QtyField);
                        try {
                            // A size the cache cannot place throws and is skipped, so its quantity
                            // appears in no size cell and not in the subtotal.
                            hoColor[GetQtyExpandField(cacheWorker.GetSizeIndex(allSizeList, sizeid))] = qty;
                        }
                        catch (Exception) {
                            continue;
                        }
                        if (ShowTotal) {
                            IHashObject sizeTotal = hoSize.Clone();
                            sizeTotal[DressClientSettings.ColorIdField] = colorid;
                            sizeList.Add(sizeTotal);
                        }
                        if (UseUniqueCode) {
                            IHashObject unique = new HashObject();
                            unique[DressClientSettings.SizeIdField] = sizeid;
                            unique[DressClientSettings.UniqueCodeField] = hoSize.ContainsKey(DressClientSettings.UniqueCodeField) ? hoSize[DressClientSettings.UniqueCodeField] : new List<string>() as IList<string>;

                            newList.Add(unique);
                        }

                    }

                    if (UseAllotCode) {
                        SetAllotCodeData(hoInfo, hoColor);
                    }
                    if (UseUniqueCode) {
                        hoColor[STR_UniqueCode] = newList;
                    }
                    // The second-unit quantity is the colour qty times the product's unit rate, or
                    // null when that is not above zero.
                    if (UseDoubleUnitColumn) {
                        var dQty = hoInfo.GetValue<decimal>(DressClientSettings.QtyField) * hoSource.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                        if (dQty > 0)
                            hoColor[DressClientSettings.DoubleUnitQtySum2] = dQty;
                        else hoColor[DressClientSettings.DoubleUnitQtySum2] = null;
                    }
                    dataList.Add(hoColor);
                }

                if (ShowTotal) {
                    // 合计行
                    IList totalList = _GetSizeTotalList(sizeList, allSizeList);
                    IHashObject hoTotal = new HashObject();
                    hoTotal[DressClientSettings.PtypeIdField] = ptypeid;
                    hoTotal[DressClientSettings.PfullnameField] = "小计";
                    decimal totalQty = 0;
                    for (int i = 0; i < totalList.Count; i++) {
                        IHashObject sizeTotal = totalList[i] as IHashObject;
                        decimal dQty = sizeTotal.GetValue<decimal>(DressClientSettings.QtyField);
                        totalQty += dQty;
                        hoTotal[GetQtyExpandField(i)] = dQty;
                    }
                    // The subtotal row also takes the product's totals and qty.
                    _GetTotalValue(hoSource, hoTotal);
                    hoTotal[STR_TypeField] = 3;
                    dataList.Add(hoTotal);
                }
            }
            return dataList;
        }

        /// <summary>
        /// Copies allot id, code and name; a quantity above zero is copied, anything else becomes
        /// null.
        /// </summary>
        private void SetAllotCodeData(IHashObject hoSource, IHashObject hoTarget) {
            hoTarget[DressClientSettings.AllotCodeIdField] = hoSource.GetValue<string>(DressClientSettings.AllotCodeIdField);
            hoTarget[DressClientSettings.AllotCodeField] = hoSource.GetValue<string>(DressClientSettings.AllotCodeField);
            hoTarget[DressClientSettings.AllotCodeNameField] = hoSource.GetValue<string>(DressClientSettings.AllotCodeNameField);
            if (hoSource.GetValue<decimal>(DressClientSettings.AllotCodeQtyField) > 0)
                hoTarget[DressClientSettings.AllotCodeQtyField] = hoSource.GetValue<decimal>(DressClientSettings.AllotCodeQtyField);
            else hoTarget[DressClientSettings.AllotCodeQtyField] = null;
        }


        /// <summary>
        /// One entry per cached size: a copy of the size entry with Qty set to that size's sum over
        /// all colours.
        /// </summary>
        private IList _GetSizeTotalList(IList colorSizeList, IList sizeInfoList) {
            IList totalList = new HashObjectList();
            foreach (IHashObject hoInfo in sizeInfoList) {
                // 逐个合计
                IHashObject hoTotal = hoInfo.Clone();
                int sizeid = hoTotal.GetValue<int>(DressClientSettings.SizeIdField);
                decimal dSumQty = GetQtyTotalBySizeId(colorSizeList, sizeid);
                hoTotal[DressClientSettings.QtyField] = dSumQty;
                totalList.Add(hoTotal);
            }
            return totalList;
        }

        /// <summary>
        /// Sums the qty of every entry with the given size id; none gives 0.
        /// </summary>
        private static decimal GetQtyTotalBySizeId(IList colorSizeList, int sizeid) {
            decimal dTotalQty = 0;
            foreach (IHashObject hoColorSize in colorSizeList) {
                if (hoColorSize.GetValue<int>(DressClientSettings.SizeIdField) != sizeid) continue;
                decimal dQty = hoColorSize.GetValue<decimal>(DressClientSettings.QtyField);
                dTotalQty += dQty;
            }
            return dTotalQty;
        }

        /// <summary>
        /// One row per size node with product, colour and size names filled from the cache; in the
        /// total view each product is followed by a subtotal row holding its totals, which has no
        /// _type, so IsTotalRow returns false for it.
        /// </summary>
        private IList GetDetailListFromInternal(IList trees, bool showTotal) {
            IList list = new HashObjectList();
            foreach (IHashObject hoTree in trees) {
                string ptypeid = hoTree.GetValue<string>(DressClientSettings.PtypeIdField);
                IList allColorList = cacheWorker.GetColorList(ptypeid) as IList;
                IList allSizeList = cacheWorker.GetSizeList(ptypeid) as IList;
                
                
                IList allColorSizeList = hoTree.GetValue<IList>(STR_DetailListField);
                foreach (IHashObject hoColorSize in allColorSizeList) {
                    int colorid = hoColorSize.GetValue<int>(DressClientSettings.ColorIdField);
                    IList sizeList = hoColorSize.GetValue<IList>(STR_DetailListField);
                    foreach (IHashObject hoSize in sizeList) {
                        int sizeid = hoSize.GetValue<int>(DressClientSettings.SizeIdField);
                        IHashObject hoRow = _GetMainRowData(hoTree);
                        hoRow[DressClientSettings.ColorIdField] = colorid;
                        hoRow[DressClientSettings.ColorNameField] = _GetColorName(allColorList, colorid);
                        hoRow[DressClientSettings.SizeIdField] = sizeid;
                        hoRow[DressClientSettings.SizeNameField] = _GetSizeName(allSizeList, sizeid);
                        if (UseAllotCode) {
                            SetAllotCodeData(hoColorSize, hoRow);
                        }

                        if (UseUniqueCode) {
                            // The size's code list is copied onto the row through HashObjectUtils.
                            hoRow[DressClientSettings.UniqueCodeField] = HashObjectUtils.GetValue(hoSize, DressClientSettings.UniqueCodeField);
                        }
                        if (UseDoubleUnitColumn) {
                            // The second-unit quantity is the size qty times the product's unit
                            // rate, or null when not above zero.
                            var dQty = hoSize.GetValue<decimal>(DressClientSettings.QtyField) * hoTree.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                            if (dQty > 0)
                                hoRow[DressClientSettings.DoubleUnitQtySum2] = dQty;
                            else hoRow[DressClientSettings.DoubleUnitQtySum2] = null;
                        }
                        _GetTotalValue(hoSize, hoRow);
                        list.Add(hoRow);
                    }
                }
                if (showTotal) {
                    // 合计数据

                    IHashObject hoRow = new HashObject();
                    hoRow[DressClientSettings.PtypeIdField] = hoTree.GetValue<string>(DressClientSettings.PtypeIdField);
                    hoRow[DressClientSettings.PfullnameField] = "小计";
                    _GetTotalValue(hoTree, hoRow);
                    list.Add(hoRow);
                }
            }
            return list;
        }

        #endregion

        private void CheckDisplayChanging() {
            if (isDisplayChanging) {
            }
        }

        /// <summary>
        /// Field names used with a Pager; the defaults match the base-info key names and Initialize
        /// replaces them from the Pager's settings.
        /// </summary>
        private class DressDbPageSettings {
            private string ptypeIdField = "ptypeid";
            private string colorIdField = "pctypeid";
            private string sizeIdField = "pstypeid";
            private IDictionary<string, string> _QtyFieldsDict = new Dictionary<string, string>();

            public string PtypeIdField {
                get { return ptypeIdField; }
                set { ptypeIdField = value; }
            }

            public string ColorIdField {
                get { return colorIdField; }
                set {
                    if (colorIdField == value) return;
                    colorIdField = value;
                }
            }

            public string SizeIdField {
                get { return sizeIdField; }
                set { sizeIdField = value; }
            }

            public IDictionary<string, string> QtyFieldsDict {
                get { return _QtyFieldsDict; }
                set { _QtyFieldsDict = value; }
            }
        }

        /// <summary>
        /// Field classes: Basic fields are never copied by field class, Qty is copied with totals,
        /// Total is copied and summed, Show is classed only so it is not treated as Other, and
        /// Other is copied into nodes and compared to split product blocks.
        /// </summary>
        private enum EFieldType {
            Basic = 0,
            Qty = 1,
            Total = 2,
            Show = 3,
            Other = 4,
        }


    }
}

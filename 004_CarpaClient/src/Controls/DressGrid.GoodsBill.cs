// Written after the calls of the older bill generation (CarpaClient.vch.GoodsBillBase.GridEvents: row delete,
// pack check and cell edit) and the grid's own members beside them (FocusRowColumn, StartEdit,
// _DoQtyStandardChange, SetAllotCode).
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;

namespace CarpaClient.Controls {
    public partial class DressGrid {
        private Galbenia.Windows.Controls.CheckBox useRepeatInputMode;

        /// <summary>
        /// Set by the bill before it rewrites the selected row: the next GrdDataRow_PropertyChanged
        /// takes the row as newly filled (in Standard its quantity is rebuilt from its size cells).
        /// </summary>
        public bool _isAdding;

        /// <summary>
        /// 当前行: the selected row's data, with its index under "rowindex".
        /// </summary>
        public IHashObject _rowData {
            get {
                IHashObject rowData = SelectedRowData == null ? new HashObject() : SelectedRowData.Clone();
                rowData["rowindex"] = SelectedRowIndex;
                return rowData;
            }
        }

        /// <summary>
        /// 重复录入模式: checked, an edit the user confirmed goes on in the grid's own editing;
        /// unchecked (the common input mode) the bill starts the edit through CustomerBeginEdit.
        /// It is the check box of that name on the grid's form (the bill's view); a form without
        /// one leaves the common input mode.
        /// </summary>
        public Galbenia.Windows.Controls.CheckBox ckUseRepeatInputMode {
            get {
                Galbenia.Windows.Controls.CheckBox box = Form == null ? null : Form.FindControl<Galbenia.Windows.Controls.CheckBox>("ckUseRepeatInputMode");
                if (box != null) return box;
                if (useRepeatInputMode == null) useRepeatInputMode = new Galbenia.Windows.Controls.CheckBox();
                return useRepeatInputMode;
            }
        }

        /// <summary>
        /// Moves the focus to the code cell (usercode) of the row at rowIndex of the bill's grid
        /// gridDataField, when that is this grid (a row past the end is the last row).
        /// </summary>
        public void UICodeFocused(int rowIndex, string gridDataField) {
            if (gridDataField != DataField) return;
            FocusRowColumn(rowIndex, "usercode");
        }

        /// <summary>
        /// Starts editing the cell of grid at rowIndex in the column dataField (the common input
        /// mode's edit of a cell the user chose).
        /// </summary>
        public void CustomerBeginEdit(DressGrid grid, int rowIndex, string dataField) {
            grid.StartEdit(rowIndex, dataField);
        }

        /// <summary>
        /// A copy of a row's colour/size quantities in which the entry of the size column sizeField
        /// ("size_N", N the size's index in the selected row's item) holds value (orgQty when value
        /// is no number), and every entry carries packQty as its pack count; with no pack count
        /// left (0 or less) the entries' pack is dropped.
        /// </summary>
        public IList CloneColorSizeQty(IList colorSizeQty, string sizeField, object value, decimal orgQty, decimal packQty) {
            IList result = new HashObjectList();
            if (colorSizeQty == null) return result;
            IHashObject rowData = SelectedRowData;
            string ptypeid = rowData == null ? null : rowData.GetValue<string>("typeid");
            decimal qty;
            if (value == null || !decimal.TryParse(value.ToString(), out qty)) qty = orgQty;
            foreach (IHashObject item in colorSizeQty) {
                IHashObject copy = item.Clone();
                IHashObject size = string.IsNullOrEmpty(ptypeid) ? null : GetSizeObject(ptypeid, copy.GetValue<int>(DressClientSettings.SizeIdField));
                if (size != null && STR_SizeFieldPrefix + size.GetValue<int>("sizeindex") == sizeField) {
                    copy[DressClientSettings.QtyField] = qty;
                }
                copy["packqty"] = packQty;
                if (packQty <= 0) {
                    copy["packid"] = "";
                    copy["packusercode"] = "";
                    copy["packname"] = "";
                }
                result.Add(copy);
            }
            return result;
        }

        /// <summary>
        /// A property of the selected row changed outside the grid's editors: the row is calculated
        /// again as an edit of that column does (the quantity through DressCalc.QtyChange; after
        /// _isAdding, in Standard, the quantity is first the sum of the size cells), written back,
        /// and RowCalculated is raised for the property's column.
        /// </summary>
        public void GrdDataRow_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            IHashObject rowData = SelectedRowData;
            bool isAdding = _isAdding;
            _isAdding = false;
            if (rowData == null) {
                return;
            }
            IHashObject orginalRow = rowData.Clone();
            if (e.PropertyName == DressClientSettings.QtyField) {
                if (isAdding && displayMode == DressDisplayMode.Standard) {
                    decimal sumSize = 0;
                    foreach (var item in rowData) {
                        if (item.Key.StartsWith(STR_SizeFieldPrefix)) {
                            sumSize += _GetObjectValue(item.Value);
                        }
                    }
                    rowData[DressClientSettings.QtyField] = sumSize;
                }
                DressCalc.QtyChange(rowData);
            }
            rowData[STR_IsModifyField] = true;
            alreadyModify = true;
            ModifySelectedRowData(rowData);
            OnRowCalculated(FindColumn(e.PropertyName), new RowCalculatedEventArgs(SelectedRowIndex, orginalRow, rowData));
        }

        /// <summary>
        /// Pastes the rows a code entry returns (each filled by the server for this grid's mode) into
        /// the grid from rowIndex on: an empty row there takes the row, past the records it is
        /// appended; each row's quantity is its own (the server's sum of its entries) or, when it
        /// has none, qty, and is calculated as a quantity edit. A row that carries its item's colour
        /// and size lists puts them in the cache first, as ImportGoods does. The focus goes to the
        /// column columnNameOrDataField of the first pasted row.
        /// </summary>
        public void MatchRowColumnPasteValueWithBestQty(int rowIndex, string columnNameOrDataField, IList rows, int qty) {
            if (rows == null || rows.Count == 0) return;
            int firstIndex = -1;
            foreach (IHashObject row in rows) {
                IList colorList = row.GetValue<IList>("_colorList");
                if (colorList != null) {
                    ModifyColorSizeCache(row.GetValue<string>("typeid"), colorList, row.GetValue<IList>("_sizeList"));
                }
                if (row.GetValue<decimal>(DressClientSettings.QtyField) == 0) {
                    row[DressClientSettings.QtyField] = qty;
                }
                DressCalc.QtyChange(row);
                IHashObject target = rowIndex < RecordCount ? GetRowData(rowIndex) : null;
                if (target != null && string.IsNullOrEmpty(target.GetValue<string>("typeid"))) {
                    ModifyRowData(rowIndex, row);
                } else {
                    AppendRowData(row);
                    rowIndex = RecordCount - 1;
                }
                if (firstIndex < 0) firstIndex = rowIndex;
                rowIndex++;
            }
            FocusRowColumn(firstIndex, columnNameOrDataField);
        }

        /// <summary>
        /// 重新配码: in Standard, with allot codes in use, the selected row's allot code is set again
        /// from its pack (packid, packusercode, packname, packqty; none when the row has no pack).
        /// Master rows keep their allot codes by colour, Detail rows have none.
        /// </summary>
        public void FillAutoPackInfo() {
            IHashObject rowData = SelectedRowData;
            if (rowData == null || !UseAllotCode || displayMode != DressDisplayMode.Standard) {
                return;
            }
            string packid = rowData.GetValue<string>("packid");
            IHashObject allotCode = new HashObject();
            allotCode[DressClientSettings.AllotCodeIdField] = string.IsNullOrEmpty(packid) ? null : packid;
            allotCode[DressClientSettings.AllotCodeField] = rowData.GetValue<string>("packusercode");
            allotCode[DressClientSettings.AllotCodeNameField] = rowData.GetValue<string>("packname");
            allotCode[DressClientSettings.AllotCodeQtyField] = rowData.GetValue<decimal>("packqty");
            IList list = new HashObjectList();
            list.Add(allotCode);
            SetAllotCode(rowData, list);
            ModifySelectedRowData(rowData);
        }
    }
}

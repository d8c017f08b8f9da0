/*
 * Runs a barcode entry dialog for one grid row of a PtypeEditForm. The user types barcodes into
 * BarcodeGrid, and on confirm the server checks them against the barcodes held by the other rows
 * of TargetForm. DoConfirmClick collects this grid's rows and builds the other rows' list through
 * GetOtherBarcode and GetBarcodeList. In the check callback it joins the non-empty barcodes with
 * commas and writes them into the source row. The page parameter "iskwbarcode" switches the dialog
 * to one default row, no Delete button, modify-only editing, and editing only on rows that carry a
 * "kwtypeid". TargetForm must be set before confirm, because both DoConfirmClick and
 * GetOtherBarcode read its grid.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using Carpa.Net;
using Carpa.Collections;
using CarpaClient;

using Controls = Galbenia.Windows.Controls;
using DataGridLength = System.Windows.Controls.DataGridLength;


namespace CarpaClient.Base
{
    /// <summary>
    ///  条码录入界面
    /// </summary>
    public class BarcodeSetAction : PageAction<BarcodeSetForm, CarpaServer.Base.Proxy.BarcodeSetServiceProxy>
    {
        /// <summary>
        /// 来源窗口为： PtypeEditForm
        /// </summary>
        public PtypeEditForm TargetForm { get; set; }

        public BarcodeSetAction(BarcodeSetForm form) : base(form) { }

        public BarcodeSetAction() : base() { }

        #region Override Function

        protected override BarcodeSetForm CreateForm()
        {
            return GamlReader.LoadForm<BarcodeSetForm>("Base/BarcodeSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            ColumnsDisplay();
            // In "iskwbarcode" mode the grid starts with a single row and the Delete button is
            // hidden, so barcodes there can only be changed by editing cells.
            if (PageParams.GetValue<bool>("iskwbarcode", false))
            {
                Form.BarcodeGrid.DefaultRowCount = 1;
                Form.Delete.IsVisible = false;
                Form.Title = "条码录入";
            }
        }

        ///<summary>显示栏目</summary>
        private void ColumnsDisplay()
        {
            // Only the key filter is hooked here; column visibility and widths are set later in
            // OnLoaded.
            Form.BarcodeGrid.KeyDown += new System.Windows.Input.KeyEventHandler(OnBarcodeGridKeyDown);
        }

        private void OnBarcodeGridKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marks four platform key codes as handled so the grid never processes them; every
            // other key passes through unchanged.
            int keycode = e.PlatformKeyCode;
            if (keycode == 221 || keycode == 188 || keycode == 189 || keycode == 229)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Splits a comma-joined string into rows and stops at the first empty
        /// piece. For example, "a,b,,c" gives rows "a" and "b" only.
        /// </summary>
        private IHashObjectList GetBarcodeList(string barcode)
        {
            string s_barcode = string.Empty;
            IHashObjectList barcodeList = new HashObjectList();
            while (true)
            {
                // Takes the text before the first comma, or the whole remainder when no comma is
                // left.
                s_barcode = barcode.IndexOf(",") == -1 ? barcode : barcode.Substring(0, barcode.IndexOf(","));
                if (s_barcode == string.Empty)
                    break;
                // This is the length of the remainder after the piece and its comma. For "a,b" the
                // piece is "a", index is 3-1-1 = 1 and the remainder becomes "b". On the last
                // piece "b" the lengths match, index is 0 and the remainder becomes empty, which
                // ends the loop on the next pass.
                int index = barcode.Length - s_barcode.Length == 0 ? barcode.Length - s_barcode.Length : barcode.Length - s_barcode.Length - 1;
                barcode = barcode.Substring(barcode.IndexOf(",") + 1, index);
                IHashObject barcoderow = new HashObject();
                barcoderow["barcode"] = s_barcode;
                barcodeList.Add(barcoderow);
            }
            return barcodeList;
        }
        #endregion

        #region Event
        ///<summary>按"确认"键</summary>
        internal void DoConfirmClick(object sender, System.EventArgs e)
        {      
            // 校验output数据
            IList barcodeList = Form.BarcodeGrid.SaveData();
            string barcode = string.Empty;
            var proxy = new CarpaServer.Base.Proxy.OperPtypeBarcodeServiceProxy();
            var otherbarcode = GetOtherBarcode();
            IHashObjectList otherBarcodeList; 
            // When no other row holds a barcode, the server check receives null instead of an
            // empty list.
            otherBarcodeList = otherbarcode  == string.Empty ? null : GetBarcodeList(otherbarcode);
            // The write-back happens only inside this callback and only when the check returns
            // true; on false the dialog stays open with its rows unchanged.
            proxy.IsSaveCheck(barcodeList, (IList)otherBarcodeList,
                PageParams.GetValue<string>("typeid", string.Empty), delegate(bool result)
                {
                    if (!result)
                        return;
                    foreach (IHashObject b in barcodeList)
                    {
                        string bar = b.GetValue<string>("barcode", string.Empty);
                        if (bar == string.Empty)
                            continue;
                        barcode = barcode + bar + ",";
                    }
                    // Blank rows are skipped and the trailing comma is dropped, so rows "1", ""
                    // and "2" give "1,2", and all-blank rows give an empty string.
                    barcode = barcode == string.Empty ? barcode : barcode.Substring(0, barcode.Length - 1);
                    // The joined string replaces the barcode of the selected TargetForm row. That
                    // row is written back at the "rowIndex" page parameter before DoOk closes this
                    // dialog.
                    IHashObject dataRow = TargetForm.grid.SelectedRowData;
                    dataRow["barcode"] = barcode;
                    TargetForm.grid.ModifyRowData(PageParams.GetValue<int>("rowIndex"), dataRow, true);
                    Form.DoOk();
                });
        }

        /// <summary>
        /// Joins with commas the non-empty barcodes of every TargetForm row except the one at
        /// "rowIndex". For example, rows "x", "" and "y,z" with rowIndex 0 give "y,z", which
        /// GetBarcodeList later splits into "y" and "z".
        /// </summary>
        private string GetOtherBarcode()
        {
            string barcode = string.Empty;
            IList otherList = TargetForm.grid.SaveData();
            foreach (IHashObject row in otherList)
            {
                if(otherList.IndexOf(row) != PageParams.GetValue<int>("rowIndex"))
                {
                    string barValue = row.GetValue<string>("barcode", string.Empty);
                    if (barValue == string.Empty)
                        continue;
                    barcode = barcode + barValue + ",";
                }
            }
            barcode = barcode == string.Empty ? barcode : barcode.Substring(0,barcode.Length - 1);
            return barcode;
        }

        internal void DoDeleteClick(object sender, System.EventArgs e)
        {
            IHashObject rowData = Form.BarcodeGrid.SelectedRowData;
            // Nothing happens when no row is selected or the selected row has no barcode.
            if (rowData == null || rowData.GetValue<string>("barcode", string.Empty) == string.Empty)
                return;

            GraspMessageBox.Confirm("是否删除当前选中的条码？", delegate(bool Ok)
            {
                if (!Ok)
                    return;
                // The row itself is kept and only its barcode and keyid are blanked, because
                // DoSelectedRowDeleting cancels real row deletion.
                rowData["barcode"] = string.Empty;
                rowData["keyid"] = string.Empty;
                Form.BarcodeGrid.ModifyRowData(Form.BarcodeGrid.SelectedRowIndex, rowData, true);
            });
        }

        internal void DoGridRowEnter(object sender, CancelEventArgs e)
        {
            if (!PageParams.GetValue<bool>("iskwbarcode", false))
            {
                // In the normal mode Enter moves down one row until the selected index is 29,
                // where focus passes to Confirm instead.
                if (Form.BarcodeGrid.SelectedRowIndex == 29)
                {
                    Form.Confirm.Focus(true);
                    return;
                }
                Form.BarcodeGrid.SelectedRowIndex += 1;
                Form.BarcodeGrid.FindColumn("barcode").Focus();
            }
            else
            {
                // In "iskwbarcode" mode the stopping point is the last existing record rather than
                // a fixed index.
                if (Form.BarcodeGrid.SelectedRowIndex == Form.BarcodeGrid.RecordCount -1)
                {
                    Form.Confirm.Focus(true);
                    return;
                }
                Form.BarcodeGrid.SelectedRowIndex += 1;
                Form.BarcodeGrid.FindColumn("barcode").Focus();
            }
        }

        internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Cancels every grid row deletion; DoDeleteClick clears a row's fields instead.
            e.Cancel = true;
        }

        internal void OnLoaded(object sender, System.EventArgs e)
        {
            TextColumn barcodeColumn = (TextColumn)Form.BarcodeGrid.FindColumn("barcode");
            if (barcodeColumn != null)
            {
                // Appends the full-width comma to the barcode column's FilterChars; this class
                // joins and splits barcodes on the ASCII comma.
                barcodeColumn.FilterChars += "，";
            }
            if(!PageParams.GetValue<bool>("iskwbarcode",false))
            {
                // Outside "iskwbarcode" mode the kwusercode and kwfullname columns are hidden and
                // the barcode column is set to a width of 430.
                Column kwusercode = Form.BarcodeGrid.FindColumn("kwusercode");
                kwusercode.IsVisible = false;
                Column kwfullname = Form.BarcodeGrid.FindColumn("kwfullname");
                kwfullname.IsVisible = false;
                Column barcode = Form.BarcodeGrid.FindColumn("barcode");
                barcode.Width = new DataGridLength(430);
            }
            else
            {
                // In "iskwbarcode" mode the grid only allows modifying its existing rows.
                Form.BarcodeGrid.IsModifyOnly = true;
            }
        }
        #endregion

        #region
        internal void DoBarcodeGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Only in "iskwbarcode" mode is editing blocked, and only for a row that is missing or
            // has an empty "kwtypeid".
            if(PageParams.GetValue<bool>("iskwbarcode",false))
            {
                IHashObject rowData = e.RowData as IHashObject;
                if(rowData == null ||rowData.GetValue<string>("kwtypeid", string.Empty) == string.Empty)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion
    }
}

/*
 * Implements a product selector for a DressGrid column. DoButtonClick passes filter text and
 * parsed edit params to the selector page. On selection, DoSelectorSelected copies the chosen row
 * and its color and size lists from the page action into PInfo, ColorList and SizeList before any
 * insert method reads them, then fills the grid by display mode. Master updates one row in place.
 * Standard and Detail first remove the product block around the selection with _DeleteRow, then
 * insert new rows from the returned index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Demo
{
    public class PTypeSelectorDemo : XWSelector
    {
        public PTypeSelectorDemo()
        {
            DefaultAutoFocusNext = true;
            DefaultSelectorPage = "Demo/PTypeSelectorPageDemo.gaml";
        }

        private IList ColorList { get; set; }

        private IList SizeList { get; set; }

        private IHashObject PInfo { get; set; }

        protected override void DoButtonClick()
        {
            base.DoButtonClick();

            var owningEdit = OwningEdit;
            // The filter text is sent only when Enter was pressed after the text changed;
            // otherwise it is null.
            owningEdit.SelectorPageParams["filterstr"] = owningEdit.IsEnterPressed && owningEdit.IsTextChanged ? owningEdit.Text : null;

            // Key "a" is read as a string and key "b" as an int.
            var hoParams = XWSelectorEdit.ParseParams(owningEdit.Params);
            owningEdit.SelectorPageParams["paramA"] = hoParams.GetValue<string>("a");
            owningEdit.SelectorPageParams["paramB"] = hoParams.GetValue<int>("b");
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);

            // Typing exactly "next" sets Cancel on the Enter event after the base handling has
            // run.
            if (OwningEdit.Text == "next")
            {
                e.Cancel = true;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);

            // The page's action must implement IPTypeSelectorPageAction; otherwise action is null
            // and the next line throws.
            var action = e.Form.Action as IPTypeSelectorPageAction;

            PInfo = action.SelectedRowData;

            ColorList = action.ColorList;
            SizeList = action.SizeList;

            var owningGrid = (DressGrid)OwningGrid;
            // A display mode not listed here changes nothing, and the method returns null in every
            // case.
            switch (owningGrid.DisplayMode)
            {
                case DressDisplayMode.Standard:
                    _InsertStandardData();
                    break;
                case DressDisplayMode.Master:
                    _InsertMasterData();
                    break;
                case DressDisplayMode.Detail:
                    _InsertDetailData();
                    break;
            }

            return null;
        }

        private void _InsertMasterData()
        {
            var grid = (DressGrid)OwningGrid;
            var c_ptypeid = PInfo["typeid"].ToString();
            var c_fullname = PInfo["fullname"].ToString();

            var sel_index = grid.SelectedRowIndex;

            int last_insert = grid.SelectedRowIndex;

            XWSelectorColumn col = OwningColumn;
            var grid_data = grid.SelectedRowData;

            string o_c_ptypeid = "";
            // When no row is selected, new row data is created and then handed to
            // ModifySelectedRowData.
            grid_data = grid.SelectedRowData ?? grid.CreateRowData();
            o_c_ptypeid = grid_data.GetValue<string>("ptypeid");

            grid_data["ptypeid"] = c_ptypeid;
            grid_data["fullname"] = c_fullname;
            grid_data["usercode"] = PInfo["usercode"].ToString();
            grid_data["recprice"] = PInfo["recprice"].ToString();
            grid_data["unit1"] = PInfo["unit1"].ToString();
            // The color and size quantities are reset only when the product changes, so
            // reselecting the same product keeps the quantities already entered.
            if (o_c_ptypeid != c_ptypeid)
            {
                grid_data["_colorSizeQty"] = new HashObjectList();
            }

            // Dumps the row before and after the change so the two can be compared in trace
            // output.
            DebugUtils.TraceDump(grid.SelectedRowData);
            grid.ModifySelectedRowData(grid_data);
            DebugUtils.TraceDump(grid.SelectedRowData);
        }

        private void _InsertStandardData()
        {
            var grid = (DressGrid)OwningGrid;
            var c_ptypeid = PInfo["typeid"].ToString();
            var c_fullname = PInfo["fullname"].ToString();

            var sel_index = grid.SelectedRowIndex;

            int last_insert = grid.SelectedRowIndex;

            XWSelectorColumn col = OwningColumn;
            var grid_data = grid.SelectedRowData;

            string o_c_ptypeid = grid_data == null ? "" : grid_data.GetValue<string>("ptypeid");
            // Reselecting the product already on the selected row leaves the grid untouched.
            if (grid_data != null && o_c_ptypeid == c_ptypeid)
            {
            }
            else
            {
                // Removes the old product block and gets the index where the new rows go, or the
                // record count when nothing is selected, which appends them.
                last_insert = _DeleteRow();

                int colorIndex = 0;
                foreach (IHashObject item in ColorList)
                {
                    colorIndex++;
                    string colorid = item.GetValue<string>("colorid");
                    string colorname = item.GetValue<string>("colorname");

                    var c_hoRowData = new HashObject();
                    c_hoRowData["ptypeid"] = c_ptypeid;
                    // Only the first color row carries the product-level fields. Later rows hold
                    // just ptypeid and the color, which is how _DeleteRow tells where a block
                    // starts.
                    if (colorIndex == 1)
                    {
                        c_hoRowData["fullname"] = c_fullname;
                        c_hoRowData["usercode"] = PInfo.GetValue<string>("usercode");
                        c_hoRowData["recprice"] = PInfo["recprice"].ToString();
                        c_hoRowData["unit1"] = PInfo["unit1"].ToString();
                    }
                    c_hoRowData["colorid"] = colorid;
                    c_hoRowData["colorname"] = colorname;

                    foreach (IHashObject size in SizeList)
                    {
                        int sizeid = size.GetValue<int>("sizeid");
                        string sizename = size.GetValue<string>("sizename");
                    }

                    // The post-increment keeps colors in list order: with a returned index of 4,
                    // red goes to row 4 and blue to row 5.
                    grid.InsertRowData(last_insert++, c_hoRowData);
                }
            }
        }

        /// <summary>
        /// Writes one row per color and size pair, so 2 colors and 3 sizes give 6 rows. The product
        /// fields appear on the first row only, and the color name on each color's first size row.
        /// sizeid is read as a string here but as an int in _InsertStandardData.
        /// </summary>
        private void _InsertDetailData()
        {
            var grid = (DressGrid)OwningGrid;
            var i_ptypeid = PInfo["typeid"].ToString();
            var i_fullname = PInfo["fullname"].ToString();

            var sel_index = grid.SelectedRowIndex;

            XWSelectorColumn col = OwningColumn;
            var grid_data = grid.SelectedRowData;

            string o_ptypeid = grid_data == null ? "" : grid_data.GetValue<string>("ptypeid");

            if (grid_data != null && o_ptypeid == i_ptypeid)
            {
            }
            else
            {
                sel_index = _DeleteRow();

                int colorIndex = 0;
                foreach (IHashObject color in ColorList)
                {
                    colorIndex++;
                    string colorid = color.GetValue<string>("colorid");
                    string colorname = color.GetValue<string>("colorname");

                    int sizeIndex = 0;
                    foreach (IHashObject size in SizeList)
                    {
                        sizeIndex++;
                        string sizeid = size.GetValue<string>("sizeid");
                        string sizename = size.GetValue<string>("sizename");

                        var c_hoRowData = new HashObject();
                        c_hoRowData["ptypeid"] = i_ptypeid;
                        if (colorIndex == 1 && sizeIndex == 1)
                        {
                            c_hoRowData["fullname"] = i_fullname;
                            c_hoRowData["usercode"] = PInfo.GetValue<string>("usercode");
                            c_hoRowData["recprice"] = PInfo["recprice"].ToString();
                            c_hoRowData["unit1"] = PInfo["unit1"].ToString();
                        }
                        c_hoRowData["colorid"] = colorid;
                        if (sizeIndex == 1)
                        {
                            c_hoRowData["colorname"] = colorname;
                        }
                        c_hoRowData["sizeid"] = sizeid;
                        c_hoRowData["sizename"] = sizename;

                        grid.InsertRowData(sel_index++, c_hoRowData);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the block of rows around the selection and deletes it, returning the index where
        /// the block began. The block starts at the nearest row at or above the selection that
        /// holds PfullnameField, and ends just before the next such row or at the last record. For
        /// a block of rows 3 to 5 with row 4 selected, rows 5, 4 and 3 are deleted and 3 is
        /// returned.
        /// </summary>
        private int _DeleteRow()
        {
            var grid = (DressGrid)OwningGrid;
            var c_ptypeid = PInfo["typeid"].ToString();
            var c_fullname = PInfo["fullname"].ToString();

            var s_hoData = grid.SelectedRowData;
            if (s_hoData == null)
            {
                return grid.RecordCount;
            }

            var s_ptypeid = s_hoData.GetValue<string>("ptypeid");

            int sel_index = grid.SelectedRowIndex;

            int start_index = sel_index;

            // This relies on some row at or above the selection holding PfullnameField; otherwise
            // start_index drops below 0.
            while (!grid.GetRowData(start_index).ContainsKey(DressClientSettings.PfullnameField)) // 找到起始行
            {
                start_index--;
            }

            int end_index = sel_index;
            while (end_index < grid.RecordCount - 1) // 找到结尾行
            {
                if (grid.GetRowData(end_index + 1).ContainsKey(DressClientSettings.PfullnameField))
                {
                    break;
                }
                end_index++;
            }

            // Deleting from the bottom up keeps the indices of the rows not yet deleted valid;
            // sel_index ends equal to start_index.
            for (int i = end_index; i >= start_index; i--)
            {
                grid.DeleteRow(i);
                sel_index = i;
            }

            return sel_index;
        }
    }
}

/*
 * Runs a demo page for a grid that shows product rows broken down by color and size. When the form
 * is attached, the grid is configured and its options are copied into the matching controls. The
 * grid is filled from test data built in code, and buttons and checkboxes either set grid
 * properties or dump grid contents to the trace output. GetTreeTestData builds nested rows
 * (product, then color, then size cell). For each product it also registers the product's color
 * and size lists with the grid through ModifyColorSizeCache, before the caller binds the rows as
 * DataSource. GetMasterTestData builds the same kind of content as a flat list of color-size cells
 * per product, and every handler works on Form.grid, the one object they all share.
 */
using System;
using System.Windows;
using CarpaClient.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Demo.Proxy;
using System.Collections;

namespace CarpaClient.Demo
{
    /// <summary>
    /// Typed by form and service proxy, so Form exposes this page's controls (grid, ddeDisplayMode,
    /// cbShowTotal, cbUseUniqueCode, cbUseAllowCode and others) as typed members without casts. All
    /// data used here is built locally in this class.
    /// </summary>
    public class DressGridDemoAction : PageAction<DressGridDemoForm, DressGridDemoServiceProxy>
    {
        /// <summary>
        /// Runs the base initialization first, then turns on the grid's debugging mode. Nothing in
        /// this class turns it off again, so it stays on for the page's lifetime.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.IsDebugging = true;
        }

        /// <summary>
        /// Calls the base first and only then reads Form, because every line after it works on the
        /// attached form's controls. Each grid option is set and then copied into the control that
        /// edits it, so the controls open showing the values the grid actually uses.
        /// </summary>
        protected override void SetForm(Form form)
        {
            base.SetForm(form);
            // The footer is switched on here and never changed by any handler below, so it has no
            // matching control.
            Form.grid.ShowFooter = true;
            Form.grid.DisplayMode = DressDisplayMode.Standard;
            // The dropdown's SelectedIndex is taken from the enum's integer value, so the dropdown
            // items must be listed in the same order as the DressDisplayMode members. For example,
            // if Standard is the first member, the dropdown opens on its first item.
            // DoChangeDisplayMode maps the selection back the other way.
            Form.ddeDisplayMode.SelectedIndex = Form.grid.DisplayMode.ToInt();
            Form.grid.UseUniqueCode = true;
            // Mirrors the unique-code option into its checkbox; DoChangeUseUniqueCode later copies
            // the checkbox state back into the grid.
            Form.cbUseUniqueCode.IsChecked = Form.grid.UseUniqueCode;
            Form.grid.UseAllotCode = true;
            // cbUseAllowCode is the control that mirrors UseAllotCode. DoChangeUseAllotCode reads
            // the new value from its sender rather than from this field.
            Form.cbUseAllowCode.IsChecked = Form.grid.UseAllotCode;
        }

        /// <summary>
        /// Dumps whatever SaveData returns to the trace output, so the shape the grid hands back
        /// after edits can be inspected. The grid's rows are not changed.
        /// </summary>
        internal void DoShowData(object sender, EventArgs e) {
            DebugUtils.TraceDump(Form.grid.SaveData());
        }

        internal void DoPriceChange(object sender, ColumnChangeEventArgs e) {
        }

        internal void DoQtyChange(object sender, ColumnChangeEventArgs e)
        {
        }

        /// <summary>
        /// Converts the dropdown's Value back to the enum with ToEnum, the counterpart of the ToInt
        /// used in SetForm. Selecting an item changes the grid's display mode immediately, with no
        /// reload of data.
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (Form.ddeDisplayMode.Value).ToEnum<DressDisplayMode>();
        }

        /// <summary>
        /// Replaces the grid's rows with freshly built test data. GetTreeTestData refreshes the
        /// grid's color and size cache for each product while it builds the rows, so the cache is
        /// already filled when DataSource is assigned.
        /// </summary>
        public void DoLoadData(object sender, EventArgs e)
        {
            Form.grid.DataSource = GetTreeTestData();
        }

        /// <summary>
        /// Round trip: takes the grid's saved data and binds it straight back. Anything SaveData
        /// drops or reshapes shows up on screen after the click, which makes the saved form
        /// testable as input.
        /// </summary>
        public void DoSaveAddLoad(object sender, EventArgs e)
        {
            var d = Form.grid.SaveData();
            Form.grid.DataSource = d;
        }

        /// <summary>
        /// Builds three product rows as a three-level tree. Each product row holds a list of color
        /// rows under "_detailQty", and each color row holds a list of size cells with quantities,
        /// also under "_detailQty". Color and size entries carry only ids; the names come from the
        /// lists passed to ModifyColorSizeCache under that product's id. Calling this therefore
        /// also changes the grid's cache.
        /// </summary>
        internal IList GetTreeTestData()
        {
            // Collects the product rows in the order they are built: 00003, 00002, then 00010.
            IList ret = new HashObjectList();
            // g holds the product id of the product being built. The same value is stored in the
            // row and passed as the cache key, so the two always match.
            var g = string.Empty;
            #region row 1
            g = "00003";
            var c = "ccc";
            var u = "ccc";
            var un = "双";
            // The working lists and rows declared here are reused across all three regions. Each
            // one is replaced by a new instance before it is filled, so no list or row object is
            // shared between two products.
            IList sList = new HashObjectList();
            IList cList = new HashObjectList();
            IList d1List = new HashObjectList();
            IList d2List = new HashObjectList();
            IHashObject dRow = new HashObject();
            IHashObject d2Row = new HashObject();
            IHashObject aRow = new HashObject();
            IHashObject bRow = new HashObject();
            IHashObject cRow = new HashObject();
            IHashObject hRow = new HashObject();
            // row1 is the product row. It carries id, full name, user code, unit, price and
            // discount, and later gets its color rows.
            IHashObject row1 = new HashObject();
            row1[DressClientSettings.PtypeIdField] = g;
            row1[DressClientSettings.PfullnameField] = c;
            // "usercode" and "unit1" are plain string keys rather than DressClientSettings
            // constants. Any grid column bound to them must use exactly the same spelling.
            row1["usercode"] = u;
            row1["unit1"] = un;
            // Price 10 and discount 80 sit once on the product row here, so all color-size cells
            // of this product share them. GetMasterTestData instead repeats them on every cell.
            row1[DressClientSettings.PriceField] = 10;
            row1[DressClientSettings.DiscountField] = 80; 

            // These reassignments replace the lists created just above with new empty ones;
            // filling starts from here.
            sList = new HashObjectList();
            cList = new HashObjectList();
            hRow = new HashObject();
            // Color list for product 00003: six colors, ids 1 to 6. Detail rows refer to a color
            // only by this id, and the name is only for display.
            hRow[DressClientSettings.ColorIdField] = 1;
            hRow[DressClientSettings.ColorNameField] = "红";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 2;
            hRow[DressClientSettings.ColorNameField] = "黄黄黄黄黄黄黄黄黄黄";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 3;
            hRow[DressClientSettings.ColorNameField] = "绿";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 4;
            hRow[DressClientSettings.ColorNameField] = "蓝";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 5;
            hRow[DressClientSettings.ColorNameField] = "白";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 6;
            hRow[DressClientSettings.ColorNameField] = "001";
            cList.Add(hRow);
            hRow = new HashObject();
            // Size list: ids 4 to 14 with names "10" to "20", so id and name are offset by 6.
            // Detail rows must use the id; for example, size id 4 is displayed as "10".
            hRow[DressClientSettings.SizeIdField] = 4;
            hRow[DressClientSettings.SizeNameField] = "10";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 5;
            hRow[DressClientSettings.SizeNameField] = "11";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 6;
            hRow[DressClientSettings.SizeNameField] = "12";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 7;
            hRow[DressClientSettings.SizeNameField] = "13";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 8;
            hRow[DressClientSettings.SizeNameField] = "14";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 9;
            hRow[DressClientSettings.SizeNameField] = "15";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 10;
            hRow[DressClientSettings.SizeNameField] = "16";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 11;
            hRow[DressClientSettings.SizeNameField] = "17";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 12;
            hRow[DressClientSettings.SizeNameField] = "18";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 13;
            hRow[DressClientSettings.SizeNameField] = "19";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 14;
            hRow[DressClientSettings.SizeNameField] = "20";
            sList.Add(hRow);

            // Color rows for product 00003. Each aRow is one color, and its "_detailQty" list
            // holds one bRow per size that has a quantity.
            d2List = new HashObjectList();
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 1;
            d1List = new HashObjectList();
            bRow = new HashObject();
            // Color 1 fills every size id from 4 to 14 with quantities 1 to 11, so its row total
            // is 1+2+…+11 = 66.
            bRow[DressClientSettings.SizeIdField] = 4;
            bRow[DressClientSettings.QtyField] = 1;
            // UniqueCodeField holds several comma-separated codes in one string. Only the first
            // four size cells of color 1 set it; every other cell leaves the field unset.
            bRow[DressClientSettings.UniqueCodeField] = "111,112,113,114";
            // Every size cell built in this method sets "G" to true under a plain string key,
            // including the single cell of product 00010.
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 5;
            bRow[DressClientSettings.QtyField] = 2;
            bRow[DressClientSettings.UniqueCodeField] = "121,122,123,124,125";
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 6;
            bRow[DressClientSettings.QtyField] = 3;
            bRow[DressClientSettings.UniqueCodeField] = "131,132,133,134,135,136";
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 7;
            bRow[DressClientSettings.QtyField] = 4;
            bRow[DressClientSettings.UniqueCodeField] = "141,142,143,144,145,146,147";
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 8;
            bRow[DressClientSettings.QtyField] = 5;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 9;
            bRow[DressClientSettings.QtyField] = 6;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 10;
            bRow[DressClientSettings.QtyField] = 7;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 11;
            bRow[DressClientSettings.QtyField] = 8;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 12;
            bRow[DressClientSettings.QtyField] = 9;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 13;
            bRow[DressClientSettings.QtyField] = 10;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 14;
            bRow[DressClientSettings.QtyField] = 11;
            bRow["G"] = true;
            d1List.Add(bRow);
            // The size list goes under the same "_detailQty" key that the product row uses for its
            // color list. What the key holds therefore depends on the depth at which it is read.
            aRow["_detailQty"] = d1List;
            // Allot code fields sit on the color row, next to its size list. Color 1 gets allot
            // code 0 with quantity 10, while colors 2, 5 and 6 get no allot fields at all.
            aRow[DressClientSettings.AllotCodeIdField] = 0;
            aRow[DressClientSettings.AllotCodeField] = "0";
            aRow[DressClientSettings.AllotCodeNameField] = "配码0";
            aRow[DressClientSettings.AllotCodeQtyField] = 10;
            d2List.Add(aRow);
            aRow = new HashObject();
            // Colors 2 to 6 each fill only one or two sizes; for example, color 2 has size 5 with
            // qty 2 and size 13 with qty 10. Together with color 1, product 00003 totals 66 + 12 +
            // 12 + 12 + 12 + 6 = 120 pieces.
            aRow[DressClientSettings.ColorIdField] = 2;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 5;
            bRow[DressClientSettings.QtyField] = 2;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 13;
            bRow[DressClientSettings.QtyField] = 10;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 3;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 6;
            bRow[DressClientSettings.QtyField] = 3;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 12;
            bRow[DressClientSettings.QtyField] = 9;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            aRow[DressClientSettings.AllotCodeField] = 1;
            aRow[DressClientSettings.AllotCodeIdField] = "1";
            aRow[DressClientSettings.AllotCodeNameField] = "配码1";
            aRow[DressClientSettings.AllotCodeQtyField] = 1;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 4;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 7;
            bRow[DressClientSettings.QtyField] = 4;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 11;
            bRow[DressClientSettings.QtyField] = 8;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            aRow[DressClientSettings.AllotCodeField] = 2;
            aRow[DressClientSettings.AllotCodeIdField] = "2";
            aRow[DressClientSettings.AllotCodeNameField] = "配码2";
            aRow[DressClientSettings.AllotCodeQtyField] = 2;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 5;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 8;
            bRow[DressClientSettings.QtyField] = 5;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 10;
            bRow[DressClientSettings.QtyField] = 7;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            // Color 6 has a single cell, size 9 with qty 6. Every color id used here also appears
            // in cList above, so each detail row can be resolved to a name.
            aRow[DressClientSettings.ColorIdField] = 6;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 9;
            bRow[DressClientSettings.QtyField] = 6;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);

            // The product row gets its color list only after all six colors are built. The
            // product's colors and sizes are then registered under g before the row is appended.
            row1["_detailQty"] = d2List;
            // Registers cList and sList for product id g. This is called once per product with
            // lists built for that product only, so products can differ in their colors, sizes and
            // names.
            Form.grid.ModifyColorSizeCache(g, cList, sList);
            ret.Add(row1);
            #endregion


            #region row 2
            // Product 00002 reuses the variables from the first region, and every list and row is
            // recreated before use.
            g = "00002";
            c = "abc";
            u = "abc";
            un = "件";
            sList = new HashObjectList();
            cList = new HashObjectList();
            d1List = new HashObjectList();
            d2List = new HashObjectList();
            dRow = new HashObject();
            d2Row = new HashObject();
            aRow = new HashObject();
            bRow = new HashObject();
            cRow = new HashObject();
            row1 = new HashObject();
            row1[DressClientSettings.PtypeIdField] = g;
            row1[DressClientSettings.PfullnameField] = c;
            row1["usercode"] = u;
            row1["unit1"] = un;
            // Same price 10 and discount 80 as product 00003, stored once on the product row.
            row1[DressClientSettings.PriceField] = 10;
            row1[DressClientSettings.DiscountField] = 80; 
            sList = new HashObjectList();
            cList = new HashObjectList();
            // Five colors, ids 1 to 5. Id 2 has a different name than it has for product 00003,
            // which works because each product's colors are registered under its own id.
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 1;
            hRow[DressClientSettings.ColorNameField] = "红";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 2;
            hRow[DressClientSettings.ColorNameField] = "紫";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 3;
            hRow[DressClientSettings.ColorNameField] = "绿";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 4;
            hRow[DressClientSettings.ColorNameField] = "蓝";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 5;
            hRow[DressClientSettings.ColorNameField] = "白";
            cList.Add(hRow);
            hRow = new HashObject();
            // Sizes run from id 4 to id 12 (names "10" to "18"), nine sizes in all, two fewer than
            // product 00003.
            hRow[DressClientSettings.SizeIdField] = 4;
            hRow[DressClientSettings.SizeNameField] = "10";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 5;
            hRow[DressClientSettings.SizeNameField] = "11";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 6;
            hRow[DressClientSettings.SizeNameField] = "12";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 7;
            hRow[DressClientSettings.SizeNameField] = "13";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 8;
            hRow[DressClientSettings.SizeNameField] = "14";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 9;
            hRow[DressClientSettings.SizeNameField] = "15";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 10;
            hRow[DressClientSettings.SizeNameField] = "16";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 11;
            hRow[DressClientSettings.SizeNameField] = "17";
            sList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.SizeIdField] = 12;
            hRow[DressClientSettings.SizeNameField] = "18";
            sList.Add(hRow);

            // Color rows for product 00002, built the same way as for the first product but with
            // no unique codes and no allot fields on any color.
            d2List = new HashObjectList();
            aRow = new HashObject();
            // Color 1 fills sizes 4 to 12 with quantities 1 to 9, a row total of 45.
            aRow[DressClientSettings.ColorIdField] = 1;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 4;
            bRow[DressClientSettings.QtyField] = 1;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 5;
            bRow[DressClientSettings.QtyField] = 2;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 6;
            bRow[DressClientSettings.QtyField] = 3;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 7;
            bRow[DressClientSettings.QtyField] = 4;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 8;
            bRow[DressClientSettings.QtyField] = 5;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 9;
            bRow[DressClientSettings.QtyField] = 6;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 10;
            bRow[DressClientSettings.QtyField] = 7;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 11;
            bRow[DressClientSettings.QtyField] = 8;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 12;
            bRow[DressClientSettings.QtyField] = 9;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 2;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 5;
            bRow[DressClientSettings.QtyField] = 2;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            // Colors 3, 4 and 5 repeat the cells of product 00003: sizes 6/12, 7/11 and 8/10, each
            // pair adding up to 12.
            aRow[DressClientSettings.ColorIdField] = 3;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 6;
            bRow[DressClientSettings.QtyField] = 3;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 12;
            bRow[DressClientSettings.QtyField] = 9;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 4;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 7;
            bRow[DressClientSettings.QtyField] = 4;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 11;
            bRow[DressClientSettings.QtyField] = 8;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);
            aRow = new HashObject();
            aRow[DressClientSettings.ColorIdField] = 5;
            d1List = new HashObjectList();
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 8;
            bRow[DressClientSettings.QtyField] = 5;
            bRow["G"] = true;
            d1List.Add(bRow);
            bRow = new HashObject();
            bRow[DressClientSettings.SizeIdField] = 10;
            bRow[DressClientSettings.QtyField] = 7;
            bRow["G"] = true;
            d1List.Add(bRow);
            aRow["_detailQty"] = d1List;
            d2List.Add(aRow);

            // Attaches the color rows and registers this product's colors and sizes before
            // appending it, the same order used for product 00003.
            row1["_detailQty"] = d2List;
            Form.grid.ModifyColorSizeCache(g, cList, sList);
            ret.Add(row1);
            #endregion


            #region row 3
            // Product 00010 has one color (id 1) and one size (id 1), with price 4.56 and discount
            // 50, so the grid gets a product with a single cell.
            g = "00010";
            c = "fsaf";
            u = "fdsafa";
            un = "件";
            row1 = new HashObject();
            sList = new HashObjectList();
            row1[DressClientSettings.PtypeIdField] = g;
            row1[DressClientSettings.PfullnameField] = c;
            row1["usercode"] = u;
            row1["unit1"] = un;
            // Price is a double here, while the two earlier products store the int 10, so the
            // price field holds mixed numeric types across rows.
            row1[DressClientSettings.PriceField] = 4.56;
            row1[DressClientSettings.DiscountField] = 50;
            cList = new HashObjectList();
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.ColorNameField] = "均色";
            cList.Add(dRow);
            sList = new HashObjectList();
            cRow = new HashObject();
            cRow[DressClientSettings.SizeIdField] = 1;
            cRow[DressClientSettings.SizeNameField] = "均码";
            sList.Add(cRow);
            // Here the cache is registered before the detail rows are built, unlike the other two
            // products. Inside this method the order has no effect on binding, because DataSource
            // is only assigned by the caller after the method returns.
            Form.grid.ModifyColorSizeCache(g, cList, sList);

            // The names swap roles here: d1List is the color list and d2List the size list, the
            // reverse of the first two regions.
            d1List = new HashObjectList();
            d2List = new HashObjectList();
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            d2List = new HashObjectList();
            d2Row = new HashObject();
            d2Row[DressClientSettings.SizeIdField] = 1;
            // One cell with quantity 100, so this product totals 100.
            d2Row[DressClientSettings.QtyField] = 100;
            d2Row["G"] = true;
            d2List.Add(d2Row);
            dRow["_detailQty"] = d2List;
            d1List.Add(dRow);

            // The single color row goes under "_detailQty" on the product, the same nesting as the
            // other products.
            row1["_detailQty"] = d1List;
            ret.Add(row1);
            #endregion
            // Returns all three products; DoLoadData binds the list directly as DataSource.
            return ret;
        }

        /// <summary>
        /// Builds products 00003 and 00002 in a flat form. Instead of nested color and size lists,
        /// each product row holds one entry per filled cell under "_colorSizeQty", with color id,
        /// size id, quantity, price and discount. It also registers each product's colors and sizes
        /// through ModifyColorSizeCache, so calling it changes the grid's cache even though it only
        /// returns data.
        /// </summary>
        internal IList GetMasterTestData()
        {
            IList ret = new HashObjectList();
            var g = string.Empty;
            #region row 1
            g = "00003";
            var c = "ccc";
            var u = "ccc";
            var un = "双";
            IList sList = new HashObjectList();
            IList cList = new HashObjectList();
            // dList collects the cell entries of the product being built. dRow, a and b are
            // scratch rows for colors, sizes and cells.
            IList dList = new HashObjectList();
            IHashObject dRow = new HashObject();
            IHashObject hRow = new HashObject();
            IHashObject a = new HashObject();
            IHashObject b = new HashObject();
            // The product row carries only id, name, user code and unit. Price and discount live
            // on the cells instead.
            IHashObject row1 = new HashObject();
            row1[DressClientSettings.PtypeIdField] = g;
            row1[DressClientSettings.PfullnameField] = c;
            row1["usercode"] = u;
            row1["unit1"] = un;
            sList = new HashObjectList();
            cList = new HashObjectList();

            // The colors and sizes match product 00003 in GetTreeTestData, so both data shapes
            // resolve against the same cache contents.
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.ColorNameField] = "红";
            cList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 2;
            dRow[DressClientSettings.ColorNameField] = "黄黄黄黄黄黄黄黄黄黄";
            cList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 3;
            dRow[DressClientSettings.ColorNameField] = "绿";
            cList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 4;
            dRow[DressClientSettings.ColorNameField] = "蓝";
            cList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 5;
            dRow[DressClientSettings.ColorNameField] = "白";
            cList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 6;
            dRow[DressClientSettings.ColorNameField] = "001";
            cList.Add(dRow);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 4;
            a[DressClientSettings.SizeNameField] = "10";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 5;
            a[DressClientSettings.SizeNameField] = "11";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 6;
            a[DressClientSettings.SizeNameField] = "12";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 7;
            a[DressClientSettings.SizeNameField] = "13";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 8;
            a[DressClientSettings.SizeNameField] = "14";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 9;
            a[DressClientSettings.SizeNameField] = "15";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 10;
            a[DressClientSettings.SizeNameField] = "16";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 11;
            a[DressClientSettings.SizeNameField] = "17";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 12;
            a[DressClientSettings.SizeNameField] = "18";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 13;
            a[DressClientSettings.SizeNameField] = "19";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 14;
            a[DressClientSettings.SizeNameField] = "20";
            sList.Add(a);

            // The list is attached to the row here and filled afterwards, while the second product
            // attaches it after filling. Both end with the same entries as long as the row keeps
            // the list reference it was given.
            row1["_colorSizeQty"] = dList;
            dRow = new HashObject();
            // Each entry names its own color and size id. The cells repeat those of the tree data
            // for product 00003, from color 1 size 4 qty 1 through color 6 size 9 qty 6, 120
            // pieces in all.
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 4;
            dRow[DressClientSettings.QtyField] = 1;
            // Price and discount are repeated on every cell rather than stored once on the product
            // row as in GetTreeTestData.
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 5;
            dRow[DressClientSettings.QtyField] = 2;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 6;
            dRow[DressClientSettings.QtyField] = 3;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 7;
            dRow[DressClientSettings.QtyField] = 4;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 8;
            dRow[DressClientSettings.QtyField] = 5;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 9;
            dRow[DressClientSettings.QtyField] = 6;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 10;
            dRow[DressClientSettings.QtyField] = 7;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 11;
            dRow[DressClientSettings.QtyField] = 8;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 12;
            dRow[DressClientSettings.QtyField] = 9;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 13;
            dRow[DressClientSettings.QtyField] = 10;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 1;
            dRow[DressClientSettings.SizeIdField] = 14;
            dRow[DressClientSettings.QtyField] = 11;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 2;
            dRow[DressClientSettings.SizeIdField] = 5;
            dRow[DressClientSettings.QtyField] = 2;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 2;
            dRow[DressClientSettings.SizeIdField] = 13;
            dRow[DressClientSettings.QtyField] = 10;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 3;
            dRow[DressClientSettings.SizeIdField] = 6;
            dRow[DressClientSettings.QtyField] = 3;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 3;
            dRow[DressClientSettings.SizeIdField] = 12;
            dRow[DressClientSettings.QtyField] = 9;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 4;
            dRow[DressClientSettings.SizeIdField] = 7;
            dRow[DressClientSettings.QtyField] = 4;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 4;
            dRow[DressClientSettings.SizeIdField] = 11;
            dRow[DressClientSettings.QtyField] = 8;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 5;
            dRow[DressClientSettings.SizeIdField] = 8;
            dRow[DressClientSettings.QtyField] = 5;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 5;
            dRow[DressClientSettings.SizeIdField] = 10;
            dRow[DressClientSettings.QtyField] = 7;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);
            dRow = new HashObject();
            dRow[DressClientSettings.ColorIdField] = 6;
            dRow[DressClientSettings.SizeIdField] = 9;
            dRow[DressClientSettings.QtyField] = 6;
            dRow[DressClientSettings.PriceField] = 10;
            dRow[DressClientSettings.DiscountField] = 80;
            dList.Add(dRow);


            // Registers the colors and sizes for product 00003 and then appends the row. The cache
            // call does not depend on dList, so its position relative to the cell list does not
            // matter here.
            Form.grid.ModifyColorSizeCache(g, cList, sList);
            ret.Add(row1);
            #endregion


            #region row 2
            // Product 00002 in flat form, with the same five colors and nine sizes as its tree
            // version.
            g = "00002";
            c = "abc";
            u = "abc";
            un = "件";
            sList = new HashObjectList();
            cList = new HashObjectList();
            dList = new HashObjectList();
            a = new HashObject();
            b = new HashObject();
            row1 = new HashObject();
            row1[DressClientSettings.PtypeIdField] = g;
            row1[DressClientSettings.PfullnameField] = c;
            row1["usercode"] = u;
            row1["unit1"] = un;
            sList = new HashObjectList();
            cList = new HashObjectList();
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 1;
            hRow[DressClientSettings.ColorNameField] = "红";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 2;
            hRow[DressClientSettings.ColorNameField] = "紫";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 3;
            hRow[DressClientSettings.ColorNameField] = "绿";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 4;
            hRow[DressClientSettings.ColorNameField] = "蓝";
            cList.Add(hRow);
            hRow = new HashObject();
            hRow[DressClientSettings.ColorIdField] = 5;
            hRow[DressClientSettings.ColorNameField] = "白";
            cList.Add(hRow);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 4;
            a[DressClientSettings.SizeNameField] = "10";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 5;
            a[DressClientSettings.SizeNameField] = "11";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 6;
            a[DressClientSettings.SizeNameField] = "12";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 7;
            a[DressClientSettings.SizeNameField] = "13";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 8;
            a[DressClientSettings.SizeNameField] = "14";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 9;
            a[DressClientSettings.SizeNameField] = "15";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 10;
            a[DressClientSettings.SizeNameField] = "16";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 11;
            a[DressClientSettings.SizeNameField] = "17";
            sList.Add(a);
            a = new HashObject();
            a[DressClientSettings.SizeIdField] = 12;
            a[DressClientSettings.SizeNameField] = "18";
            sList.Add(a);

            // Cells: color 1 fills sizes 4 to 12 (qty 1 to 9, total 45), then colors 2 to 5 have
            // one or two cells each. The product totals 45 + 2 + 12 + 12 + 12 = 83.
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 4;
            b[DressClientSettings.QtyField] = 1;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 5;
            b[DressClientSettings.QtyField] = 2;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 6;
            b[DressClientSettings.QtyField] = 3;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 7;
            b[DressClientSettings.QtyField] = 4;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 8;
            b[DressClientSettings.QtyField] = 5;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 9;
            b[DressClientSettings.QtyField] = 6;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 10;
            b[DressClientSettings.QtyField] = 7;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 11;
            b[DressClientSettings.QtyField] = 8;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 1;
            b[DressClientSettings.SizeIdField] = 12;
            b[DressClientSettings.QtyField] = 9;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 2;
            b[DressClientSettings.SizeIdField] = 5;
            b[DressClientSettings.QtyField] = 2;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 3;
            b[DressClientSettings.SizeIdField] = 6;
            b[DressClientSettings.QtyField] = 3;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 3;
            b[DressClientSettings.SizeIdField] = 12;
            b[DressClientSettings.QtyField] = 9;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 4;
            b[DressClientSettings.SizeIdField] = 7;
            b[DressClientSettings.QtyField] = 4;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 4;
            b[DressClientSettings.SizeIdField] = 11;
            b[DressClientSettings.QtyField] = 8;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 5;
            b[DressClientSettings.SizeIdField] = 8;
            b[DressClientSettings.QtyField] = 5;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);
            b = new HashObject();
            b[DressClientSettings.ColorIdField] = 5;
            b[DressClientSettings.SizeIdField] = 10;
            b[DressClientSettings.QtyField] = 7;
            b[DressClientSettings.PriceField] = 10;
            b[DressClientSettings.DiscountField] = 80;
            dList.Add(b);


            // Here the cache is registered first and the cell list is attached afterwards, the
            // opposite order from product 00003.
            Form.grid.ModifyColorSizeCache(g, cList, sList);
            row1["_colorSizeQty"] = dList;
            ret.Add(row1);
            #endregion

            // Returns two products, fewer than GetTreeTestData, with no product 00010.
            return ret;
        }

        /// <summary>
        /// Copies the checkbox state into ShowTotal. Unlike the other options, SetForm does not set
        /// or mirror this one, so until the box is first clicked the grid keeps whatever default it
        /// has.
        /// </summary>
        internal void DoChangeShowTotal(object sender, EventArgs e)
        {
            var g = Form.grid;
            g.ShowTotal = Form.cbShowTotal.IsChecked;
        }
        
        /// <summary>
        /// Delegates to the grid: the row removed is the one the grid reports as selected, not one
        /// chosen by this code.
        /// </summary>
        internal void DeleteFocusRow(object sender, EventArgs e)
        {
            var g = Form.grid;
            g.DeleteSelectedRow();
        }

        /// <summary>
        /// Reads the checkbox through Form rather than through sender, so the result is the same
        /// whichever control raised the event.
        /// </summary>
        internal void DoChangeUseUniqueCode(object sender, EventArgs e)
        {
            var g = Form.grid;
            g.UseUniqueCode = Form.cbUseUniqueCode.IsChecked;
        }

        /// <summary>
        /// Passes the grid's SelectedRowData instead of an index, so the dump covers whichever row
        /// is selected at the moment of the click. The output goes to the trace only, and the grid
        /// is unchanged.
        /// </summary>
        internal void DoTestUniqueCode(object sender, EventArgs e)
        {
            var g = Form.grid;

            DebugUtils.TraceDump(g.GetUniqueCodes(g.SelectedRowData));
        }

        /// <summary>
        /// Takes the value from the sender, which must be a CheckBox. The control that SetForm
        /// initialised for this option is cbUseAllowCode.
        /// </summary>
        internal void DoChangeUseAllotCode(object sender, EventArgs e)
        {
            var g = Form.grid;
            g.UseAllotCode = (sender as CheckBox).IsChecked;
        }

        /// <summary>
        /// Dumps only the selected row's data as the grid exposes it, while DoShowData dumps the
        /// grid's full saved data.
        /// </summary>
        internal void DoTestSelectedRowData(object sender, EventArgs e)
        {
            var g = Form.grid;
            DebugUtils.TraceDump(g.SelectedRowData);
        }

        /// <summary>
        /// Dumps the allot code the grid returns for the selected row. In the tree test data, only
        /// color rows 1, 3 and 4 of product 00003 carry allot fields.
        /// </summary>
        internal void DoTestAllotCode(object sender, EventArgs e)
        {
            var g = Form.grid;
            DebugUtils.TraceDump(g.GetAllotCode(g.SelectedRowData));
        }

        /// <summary>
        /// Wraps a form that has already been created and hands it to the base class.
        /// </summary>
        public DressGridDemoAction(DressGridDemoForm form) : base(form) { }

        /// <summary>
        /// No form is passed in; the base class is left to obtain one.
        /// </summary>
        public DressGridDemoAction() : base() { }

        /// <summary>
        /// Loads the form from the relative markup path Demo/DressGridDemo.gaml. Every control this
        /// class reads, such as grid, ddeDisplayMode and cbShowTotal, must be declared in that
        /// markup.
        /// </summary>
        protected override DressGridDemoForm CreateForm()
        {
            return GamlReader.LoadForm<DressGridDemoForm>("Demo/DressGridDemo.gaml");
        }
    }
}

/*
 * Keeps the stock-check grid consistent as the user edits cells, picks items in selectors and
 * clicks buttons. Edit handlers read the selected row, recompute its derived fields and write the
 * row back to the grid, and most of them clear notSave. Selector handlers pass the picked items to
 * LoopTcList, which takes one item per call and recurses. For each item it asks the service for
 * book quantity and amount, then overwrites, inserts or refocuses a grid row. CheckedTable and
 * NoCheckTable switch between checked and unchecked goods by setting the "ptypecheck" page
 * parameter before asking the service for data; their callbacks then adjust buttons and columns.
 */
namespace CarpaClient.Report
{
    using Carpa.Collections;
    using Carpa.Net;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using GraspControls;
    using GraspControls.Tc;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using CarpaClient.Vch;
    using Button = Galbenia.Windows.Controls.Button;

    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        /// <summary>
        /// Selector units that UpdateTcMode adds to or removes from cloned selector modes. The two
        /// Ptype units apply to the product selector and the three Kwtype units to the "kwtype"
        /// selector.
        /// </summary>
        private const GraspControls.Tc.SelectorUnit PtypeExtraUnit = (GraspControls.Tc.SelectorUnit)16;
        private const GraspControls.Tc.SelectorUnit PtypeHiddenUnit = (GraspControls.Tc.SelectorUnit)6;
        private const GraspControls.Tc.SelectorUnit KwtypeFirstUnit = (GraspControls.Tc.SelectorUnit)8;
        private const GraspControls.Tc.SelectorUnit KwtypeSecondUnit = (GraspControls.Tc.SelectorUnit)17;
        private const GraspControls.Tc.SelectorUnit KwtypeHiddenUnit = (GraspControls.Tc.SelectorUnit)2;

        /// <summary>
        /// Recomputes a row's derived fields after its checked count changes. For example,
        /// checkednumber 8 with stockqty 10 gives plqty -2, and with price 5 pltotal becomes -10.
        /// When no row is selected, the edited value is replaced by 0.
        /// </summary>
        internal void DoCheckedNumberChange(object sender, ColumnChangeEventArgs e)
        {
            this.notSave = false;
            Carpa.Collections.IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData == null)
            {
                e.Value = 0;
            }
            else
            {
                // A missing checkednumber reads as 0 through the default passed to GetHashObject.
                decimal hashObject = FormatData.GetHashObject<decimal>(selectedRowData, "checkednumber", new decimal(0));
                // A negative count is clamped to zero when pgmancode is 2, or when TraDevVersion
                // is 4 and kwmancode is 1.
                if (((selectedRowData.GetValue<int>("pgmancode", 0) == 2) && (hashObject < new decimal(0))) || ((SysData.TraDevVersion == 4) && (selectedRowData.GetValue<int>("kwmancode", 0) == 1) && (hashObject < new decimal(0))))
                {
                    hashObject = 0m;
                }
                selectedRowData["checkednumber"] = hashObject;
                // The count is also stored as mixed-unit text built by GetBillMixQty from the
                // row's product id.
                selectedRowData["checkedunitqty"] = ClientBillUtils.GetBillMixQty(selectedRowData.GetValue<string>("ptypeid"), -1, new decimal?(hashObject), 1, 0);
                selectedRowData["plqty"] = hashObject - selectedRowData.GetValue<decimal>("stockqty", 0m);
                // In PY mode pltotal is left unchanged, so only plqty follows the new count.
                if (!this.IsPYmode)
                {
                    // Both factors are formatted before they are multiplied, so rounding of
                    // quantity and price happens first.
                    selectedRowData["pltotal"] = FormatData.FormatQty(new decimal?(selectedRowData.GetValue<decimal>("plqty", new decimal(0)))) * FormatData.FormatPrice(new decimal?(selectedRowData.GetValue<decimal>("price", 0m)));
                }
                base.MainForm.Grid.ModifyRowData(base.MainForm.Grid.SelectedRowIndex, selectedRowData, true);
            }
        }

        /// <summary>
        /// Only clears notSave, as the other edit handlers do; no figures are recomputed.
        /// </summary>
        internal void DochecksideqtyChange(object sender, ColumnChangeEventArgs e)
        {
            this.notSave = false;
        }

        /// <summary>
        /// Acts only in the unchecked view, where NoCheckTable has set ptypecheck to 1. In that
        /// view every row gets the check mark in issel.
        /// </summary>
        internal void DoChooseAllClick(object sender, EventArgs e)
        {
            if (base.PageParams.GetValue<int>("ptypecheck") == 1)
            {
                IList dataSource = base.MainForm.Grid.DataSource;
                // The rows are changed in place, so the grid does not redraw them; the refresh of
                // the issel column that follows is what shows the marks.
                ClientBillUtils.TransformList(dataSource).ForEach(d => d["issel"] = "√");
                base.MainForm.Grid.DoRefreshColumnContent(base.MainForm.Grid.FindColumn("issel"));
            }
        }

        /// <summary>
        /// Unlike DoNoCheckClick, this switches back to the checked view without saving first.
        /// </summary>
        internal void DoCheckedTableClick(object sender, EventArgs e)
        {
            this.CheckedTable();
        }

        /// <summary>
        /// Removes the selected row once its product id has been cleared.
        /// </summary>
        internal void DoColChange(object sender, ColumnChangeEventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if ((selectedRowData != null) && string.IsNullOrEmpty(selectedRowData.GetValue<string>("ptypeid")))
            {
                this.notSave = false;
                base.MainForm.Grid.DeleteSelectedRow();
                // If the last row still holds data after the delete, an empty row is appended, so
                // the grid keeps a blank row for the next product.
                if (base.MainForm.Grid.FindRowData(base.MainForm.Grid.RowCount - 1) != null)
                {
                    base.MainForm.Grid.AppendRowData(null);
                }
            }
        }

        /// <summary>
        /// Sets pgqty to pgholinqty minus stockpgholinqty. For example, 12 and 9 give 3.
        /// </summary>
        internal void DoHolInPgQtyChange(object sender, EventArgs e)
        {
            this.notSave = false;
            Carpa.Collections.IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData != null)
            {
                // A value stored as empty text is treated as zero before the typed read, for both
                // fields.
                decimal num = FormatData.FormatQty(new decimal?((selectedRowData.GetValue<string>("pgholinqty", "") == "") ? new decimal(0) : selectedRowData.GetValue<decimal>("pgholinqty", 0m)));
                decimal num2 = FormatData.FormatQty(new decimal?((selectedRowData.GetValue<string>("stockpgholinqty", "") == "") ? new decimal(0) : selectedRowData.GetValue<decimal>("stockpgholinqty", 0m)));
                selectedRowData["pgqty"] = num - num2;
                base.MainForm.Grid.ModifyRowData(base.MainForm.Grid.SelectedRowIndex, selectedRowData, true);
            }
        }

        /// <summary>
        /// Runs once the kw id is cleared. It blanks the kw code and name and zeroes every
        /// quantity, price and amount field, so no figures from the previous location remain; the
        /// product fields are kept.
        /// </summary>
        internal void DoKwColChange(object sender, ColumnChangeEventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if ((selectedRowData != null) && string.IsNullOrEmpty(selectedRowData.GetValue<string>("kwtypeid")))
            {
                this.notSave = false;
                selectedRowData.Clone();
                selectedRowData["kwusercode"] = string.Empty;
                selectedRowData["kwfullname"] = string.Empty;
                selectedRowData["checkednumber"] = 0;
                selectedRowData["stockqty"] = 0;
                selectedRowData["total"] = 0;
                selectedRowData["price"] = 0;
                selectedRowData["unitqty"] = string.Empty;
                selectedRowData["checkedunitqty"] = string.Empty;
                selectedRowData["plqty"] = 0;
                selectedRowData["pltotal"] = 0;
                selectedRowData["jobnumber"] = string.Empty;
                selectedRowData["outfactorydate"] = string.Empty;
                selectedRowData["usefulenddate"] = string.Empty;
                selectedRowData["pretotal"] = 0;
                selectedRowData["isnew"] = 0;
                base.MainForm.Grid.ModifySelectedRowData(selectedRowData);
            }
        }

        /// <summary>
        /// Saves before switching; the unchecked view loads only when SaveData returns true, so
        /// edits are not dropped by the reload.
        /// </summary>
        internal void DoNoCheckClick(object sender, EventArgs e)
        {
            if (this.SaveData(false))
            {
                this.NoCheckTable();
            }
        }

        /// <summary>
        /// Same reset as DoKwColChange, but for a cleared sl id; it also drops the row's sndetails.
        /// </summary>
        internal void DoSLColChange(object sender, ColumnChangeEventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if ((selectedRowData != null) && string.IsNullOrEmpty(selectedRowData.GetValue<string>("sltypeid")))
            {
                this.notSave = false;
                selectedRowData.Clone();
                selectedRowData["slusercode"] = string.Empty;
                selectedRowData["slfullname"] = string.Empty;
                selectedRowData["checkednumber"] = 0;
                selectedRowData["stockqty"] = 0;
                selectedRowData["total"] = 0;
                selectedRowData["price"] = 0;
                selectedRowData["unitqty"] = string.Empty;
                selectedRowData["checkedunitqty"] = string.Empty;
                selectedRowData["plqty"] = 0;
                selectedRowData["pltotal"] = 0;
                selectedRowData["jobnumber"] = string.Empty;
                selectedRowData["outfactorydate"] = string.Empty;
                selectedRowData["usefulenddate"] = string.Empty;
                selectedRowData["pretotal"] = 0;
                selectedRowData["isnew"] = 0;
                selectedRowData["sndetails"] = null;
                base.MainForm.Grid.ModifySelectedRowData(selectedRowData);
            }
        }

        /// <summary>
        /// Starts the page in the checked view ("ptypecheck" 0) and sets up its buttons by check
        /// mode.
        /// </summary>
        private void InitPageData()
        {
            base.PageParams.Add("ptypecheck", "0");
            int num = base.Form.PageParams.GetValue<int>("checkmode");
            // The flag is true for any nonzero checkmode. Then NoCheck and SaveDraft are enabled
            // and AllPartCheck is hidden; checkmode 0 gives the reverse.
            bool flag = 0 != ((num == 0) ? 1 : 0);
            // ChooseAll, CheckToOver and CheckedTable stay disabled until NoCheckTable enables
            // them.
            base.MainForm.FindControl<Button>("ChooseAll").IsEnabled = false;
            base.MainForm.PageTitle.Text = (num == 0) ? "总量盘点模式" : "分量盘点模式";
            base.MainForm.FindControl<Button>("CheckToOver").IsEnabled = false;
            base.MainForm.FindControl<Button>("CheckedTable").IsEnabled = false;
            base.MainForm.FindControl<Button>("NoCheck").IsEnabled = flag;
            base.MainForm.FindControl<Button>("SaveDraft").IsEnabled = flag;
            base.MainForm.FindControl<Button>("AllPartCheck").IsVisible = !flag;
        }

        /// <summary>
        /// Sets the selector mode for the product, kw and sl columns before a lookup. For the
        /// product columns, isEnterPrice switches the search type: 10 with BaseUnit 2 for the code
        /// column, 20 for the name column.
        /// </summary>
        internal void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            if ((column.DisplayField == "pusercode") || (column.DisplayField == "pfullname"))
            {
                if (isEnterPrice)
                {
                    if (column.DisplayField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
                // The registered mode is cloned before its units are changed, so the shared
                // instance in GraspSelectorManager is not altered. In version 4 the unit just
                // added is removed again, together with PtypeHiddenUnit.
                GraspControls.Tc.SelectorMode ptypeMode = GraspSelectorManager.FindSelector("ptype", column.ModeName).Clone();
                ptypeMode.Units.Add(PtypeExtraUnit);
                if (SysData.TraDevVersion == 4)
                {
                    ptypeMode.Units.Remove(PtypeExtraUnit);
                    ptypeMode.Units.Remove(PtypeHiddenUnit);
                }
                column.Mode = ptypeMode.Clone();
            }
            // In version 4 the kw selector is limited by the row's product id, the page's ktypeid,
            // and smode "KWP" in PY mode or "KW" otherwise. When GetRowFoTcMode finds no row, the
            // product id is sent empty.
            if (SysData.TraDevVersion == 4)
            {
                Carpa.Collections.IHashObject rowData = ClientBillUtils.GetRowFoTcMode(column);
                string ptypeId = (rowData == null) ? string.Empty : rowData.GetValue<string>("ptypeid", string.Empty);
                if ((column.DisplayField == "kwusercode") || (column.DisplayField == "kwfullname"))
                {
                    GraspControls.Tc.SelectorMode kwtypeMode = GraspSelectorManager.FindSelector("kwtype", column.ModeName).Clone();
                    kwtypeMode.Units.Add(KwtypeFirstUnit);
                    kwtypeMode.Units.Add(KwtypeSecondUnit);
                    kwtypeMode.Units.Remove(KwtypeHiddenUnit);
                    column.Mode = kwtypeMode.Clone();
                    column.Mode.Param["ptypeid"] = ptypeId;
                    column.Mode.Param["ktypeid"] = base.PageParams.GetValue<string>("ktypeid");
                    column.Mode.Param["smode"] = this.IsPYmode ? "KWP" : "KW";
                }
            }
            // The sl selector is set up only when stock locations are enabled system-wide and the
            // page uses them; its mode is limited to the page's warehouse id.
            if (SysCon.UseStockLocation && this.IsUseSL)
            {
                ClientBillUtils.GetRowFoTcMode(column);
                if ((column.DisplayField == "slusercode") || (column.DisplayField == "slfullname"))
                {
                    GraspControls.Tc.SelectorMode sltypeMode = GraspSelectorManager.FindSelector("sltype", column.ModeName).Clone();
                    sltypeMode.KtypeId = base.PageParams.GetValue<string>("ktypeid");
                    column.Mode = sltypeMode.Clone();
                }
            }
        }

        /// <summary>
        /// Only in the checked view; an empty pick is ignored.
        /// </summary>
        internal void TcSelectedOrEnter(GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            if ((base.PageParams.GetValue<int>("ptypecheck") == 0) && (list.Count >= 1))
            {
                this.GetPtypeListLoop(list);
            }
        }

        /// <summary>
        /// Fills rows from the selected "sl" items, starting at the current row.
        /// </summary>
        internal void TcSLSelectedOrEnter(GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            if (list.Count >= 1)
            {
                int beginRowIndex = base.MainForm.Grid.SelectedRowIndex;
                this.LoopTcList(list, 0, 0, beginRowIndex, "sl");
                // On Enter (isSelected false) the selection returns to the starting row once the
                // grid has finished updating. This is skipped when LoopTcList jumped to a
                // duplicate row, so that row keeps focus.
                if (!isSelected && !this.hasSameRow)
                {
                    base.MainForm.Grid.Dispatcher.BeginInvoke(() =>
                        this.MainForm.Grid.SelectedRowIndex = beginRowIndex);
                }
            }
        }

        /// <summary>
        /// Used only in version 4. Unlike the sl handler, it does not restore the selection
        /// afterwards.
        /// </summary>
        internal void TcKwSelectedOrEnter(GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            if ((SysData.TraDevVersion == 4) && (list.Count >= 1))
            {
                int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
                this.LoopTcList(list, 0, 0, selectedRowIndex, "kw");
            }
        }

        /// <summary>
        /// Handles one picked item per call and recurses with index + 1. After the last item it
        /// calls DoubleAfterShowMxmOrSn. targetIndex counts the rows placed after beginRowIndex.
        /// basetype ("kw" or "sl") is the prefix of the field names, so one body fills either kind
        /// of column.
        /// </summary>
        private void LoopTcList(Carpa.Collections.IHashObjectList selectList, int index, int targetIndex, int beginRowIndex, string basetype)
        {
            // Reset on every call; only the single-item duplicate branch below sets it.
            this.hasSameRow = false;
            if (index == selectList.Count)
            {
                this.DoubleAfterShowMxmOrSn();
            }
            else
            {
                // Each item starts from a copy of the selected row. If that row has no product id,
                // nothing is written and the loop ends without calling DoubleAfterShowMxmOrSn.
                Carpa.Collections.IHashObject rowData = (base.MainForm.Grid.SelectedRowData == null) ? new Carpa.Collections.HashObject() : base.MainForm.Grid.SelectedRowData.Clone();
                string typeId = rowData.GetValue<string>("ptypeid", string.Empty);
                if (!string.IsNullOrEmpty(typeId))
                {
                    Carpa.Collections.IHashObject item = selectList[index];
                    rowData[basetype + "usercode"] = item.GetValue<string>(basetype + "usercode", string.Empty);
                    rowData[basetype + "fullname"] = item.GetValue<string>(basetype + "fullname", string.Empty);
                    rowData[basetype + "typeid"] = item.GetValue<string>(basetype + "typeid", string.Empty);
                    // For "kw", the starting quantity comes from the picked item; for "sl", it is
                    // the row's current stockqty.
                    decimal qty = (basetype == "kw") ? FormatData.FormatQty(new decimal?(item.GetValue<decimal>("qty", new decimal(0)))) : FormatData.FormatQty(new decimal?(rowData.GetValue<decimal>("stockqty", new decimal(0))));
                    decimal total = FormatData.FormatTotal(new decimal?(rowData.GetValue<decimal>("total", new decimal(0))));
                    Carpa.Collections.IHashObject request = new Carpa.Collections.HashObject();
                    request["ptypeid"] = typeId;
                    request["ktypeid"] = base.PageParams.GetValue<string>("ktypeid", string.Empty);
                    request["sltypeid"] = rowData.GetValue<string>("sltypeid", string.Empty);
                    request["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    request["enddate"] = base.PageParams.GetValue<string>("enddate", string.Empty);
                    request["pdmode"] = base.PageParams.GetValue<string>("pdmode", string.Empty);
                    // When costmode is 0, quantity and amount are fetched from the service for
                    // this product, warehouse, location, date and mode, replacing the values
                    // above.
                    if (rowData.GetValue<int>("costmode") == 0)
                    {
                        Carpa.Collections.IHashObject hashObject = base.Service.GetKwtypeQtyTotal(request);
                        qty = FormatData.FormatQty(new decimal?(hashObject.GetValue<decimal>("qty", new decimal(0))));
                        total = FormatData.FormatTotal(new decimal?(hashObject.GetValue<decimal>("total", new decimal(0))));
                    }
                    // The checked count starts equal to the book count, so the difference and its
                    // amount start at zero.
                    rowData["checkednumber"] = qty;
                    rowData["stockqty"] = qty;
                    rowData["plqty"] = 0;
                    rowData["pltotal"] = 0;
                    // A zero quantity forces a zero amount and price, which also avoids dividing
                    // by zero. For example, total 50 and qty 4 give price 12.5.
                    if (qty == 0M)
                    {
                        total = 0M;
                    }
                    rowData["total"] = total;
                    rowData["price"] = (qty == 0M) ? ((decimal)0) : (total / qty);
                    // pretotal is preprice4 times the quantity, formatted as an amount.
                    rowData["pretotal"] = FormatData.FormatTotal(new decimal?((decimal)(rowData.GetValue<decimal>("preprice4") * qty)));
                    string str4 = ClientBillUtils.GetBillMixQty(typeId, -1, new decimal?(qty), 1, 0);
                    string str5 = ClientBillUtils.GetBillMixQty(typeId, -1, new decimal?(qty), 1, 0);
                    rowData["unitqty"] = str4;
                    rowData["checkedunitqty"] = str5;
                    rowData["isnew"] = 0;
                    rowData["sndetails"] = null;
                    // For a costmode item with sonnum 0, the row and the loop state go to
                    // ShowBatchPtype. This call then neither places the row nor recurses.
                    if ((rowData.GetValue<int>("costmode") != 0) && (rowData.GetValue<int>("sonnum") == 0))
                    {
                        this.ShowBatchPtype(selectList, index, targetIndex, beginRowIndex, rowData, basetype);
                    }
                    else
                    {
                        this.SetListValue();
                        int tmpRowIndex = -1;
                        // CheckTypeID gives the index of an existing matching row, or a negative
                        // value if there is none.
                        tmpRowIndex = this.CheckTypeID(rowData);
                        int index2 = tmpRowIndex;
                        if (tmpRowIndex < 0)
                        {
                            // With no match, the item goes to row beginRowIndex + targetIndex. The
                            // first item overwrites the row being edited. Later items overwrite a
                            // row only if it already has the same basetype id; otherwise they are
                            // inserted. For example, starting at row 3 with three items: row 3 is
                            // modified, then rows 4 and 5 are inserted.
                            index2 = beginRowIndex + targetIndex;
                            if ((index2 <= base.MainForm.Grid.DefaultRowCount) || (base.MainForm.Grid.DefaultRowCount <= 1))
                            {
                                Carpa.Collections.IHashObject data = base.MainForm.Grid.FindRowData(index2);
                                if ((index == 0) || ((data != null) && (data.GetValue<string>(basetype + "typeid", string.Empty) == rowData.GetValue<string>(basetype + "typeid", string.Empty))))
                                {
                                    base.MainForm.Grid.ModifyRowData(index2, rowData, true);
                                }
                                else
                                {
                                    base.MainForm.Grid.InsertRowData(index2, rowData);
                                }
                                targetIndex++;
                            }
                            else
                            {
                                // Past DefaultRowCount (when it exceeds 1) the loop stops here
                                // without calling DoubleAfterShowMxmOrSn.
                                return;
                            }
                        }
                        else
                        {
                            // A single pick that matches a row moves selection and focus to that
                            // row's checkednumber and stops. With several picks, the matched row
                            // is not written; only a match at index 0 advances targetIndex.
                            if (selectList.Count == 1)
                            {
                                this.hasSameRow = true;
                                base.MainForm.Grid.Dispatcher.BeginInvoke(delegate {
                                    this.MainForm.Grid.SelectedRowIndex = tmpRowIndex;
                                    this.MainForm.Grid.FocusSelectedRowColumn("checkednumber");
                                });
                                return;
                            }
                            else
                            {
                                if (index == 0)
                                {
                                    targetIndex++;
                                }
                            }
                        }
                        // Serial details are applied at index2, which is the matched row when the
                        // row matched an existing one.
                        if (SysData.TraDevVersion == 3)
                        {
                            // Version 3 only. Items marked "NEW" bring their own serial details;
                            // other items have them filled by SetSnDetailData at the same row.
                            if (item.GetValue<string>("szmode", string.Empty) == "NEW")
                            {
                                IList list = item.GetValue<IList>("sndetails", null);
                                ReportCommon.setsn(base.MainForm.Grid, index2, list);
                            }
                            else
                            {
                                this.SetSnDetailData(index2, true);
                            }
                        }
                        this.LoopTcList(selectList, index + 1, targetIndex, beginRowIndex, basetype);
                    }
                }
            }
        }

        /// <summary>
        /// Sets ptypecheck to "1" before the service call so the service returns the unchecked
        /// goods. The callback locks the product columns, shows issel, hides the pg columns, binds
        /// the data and reloads the grid.
        /// </summary>
        private void NoCheckTable()
        {
            base.PageParams["ptypecheck"] = "1";
            base.Service.GetDataSource(base.PageParams, delegate (IList souce) {
                base.MainForm.Title = this.IsPYmode ? "实物仓库未盘点商品" : "盘亏盘盈未盘点商品";
                // The grid configuration and the title depend on PY mode.
                base.MainForm.Grid.ConfigID = this.IsPYmode ? 0x423 : 0x22e;
                base.MainForm.FindControl<Button>("CheckedTable").IsEnabled = true;
                base.MainForm.FindControl<Button>("ChooseAll").IsEnabled = true;
                base.MainForm.FindControl<Button>("CheckToOver").IsVisible = true;
                base.MainForm.FindControl<Button>("CheckToOver").IsEnabled = true;
                base.MainForm.FindControl<Button>("NoCheck").IsEnabled = false;
                base.MainForm.FindControl<Button>("AddPtype").IsEnabled = false;
                base.MainForm.FindControl<Button>("SaveDraft").IsEnabled = false;
                base.MainForm.FindControl<Button>("Refurbish").IsVisible = false;
                base.MainForm.Grid.FindColumn("ptypeid_pusercode").IsReadOnly = true;
                base.MainForm.Grid.FindColumn("ptypeid_pfullname").IsReadOnly = true;
                this.PgColumnVisible(false);
                this.AddNewColumns(base.PageParams.GetValue<int>("ptypecheck"));
                base.MainForm.Grid.DataSource = souce;
                this.GridLoad();
            });
        }

        /// <summary>
        /// Shows or hides whichever pg columns exist and skips missing ones. stockpgholinqty is
        /// toggled only in version 2.
        /// </summary>
        private void PgColumnVisible(bool isVisible)
        {
            Galbenia.Windows.Controls.Column column = base.MainForm.Grid.FindColumn("stockpgholinqty");
            if ((column != null) && (SysData.TraDevVersion == 2))
            {
                column.IsVisible = isVisible;
            }
            Galbenia.Windows.Controls.Column column2 = base.MainForm.Grid.FindColumn("pgholqty");
            if (column2 != null)
            {
                column2.IsVisible = isVisible;
            }
            Galbenia.Windows.Controls.Column column3 = base.MainForm.Grid.FindColumn("pgholinqty");
            if (column3 != null)
            {
                column3.IsVisible = isVisible;
            }
            Galbenia.Windows.Controls.Column column4 = base.MainForm.Grid.FindColumn("pgdetail");
            if (column4 != null)
            {
                column4.IsVisible = isVisible;
            }
            Galbenia.Windows.Controls.Column column5 = base.MainForm.Grid.FindColumn("pgqty");
            if (column5 != null)
            {
                column5.IsVisible = isVisible;
            }
        }

        /// <summary>
        /// issel is shown only in the unchecked view (ptypecheck 1), and the pg columns only
        /// outside it.
        /// </summary>
        private void AddNewColumns(int ptypecheck)
        {
            bool isVisible = ptypecheck == 1;
            base.MainForm.Grid.FindColumn("issel").IsVisible = isVisible;
            this.PgColumnVisible(!isVisible);
        }

        /// <summary>
        /// Mirrors NoCheckTable for the checked view: product columns become editable, the pg
        /// columns return, and in version 4 the kw columns are shown.
        /// </summary>
        private void CheckedTable()
        {
            base.PageParams["ptypecheck"] = "0";
            base.Service.GetDataSource(base.PageParams, delegate (IList source) {
                base.MainForm.Title = this.IsPYmode ? "实物仓库已盘点商品" : "盘亏盘盈已盘点商品";
                base.MainForm.FindControl<Button>("CheckedTable").IsEnabled = false;
                base.MainForm.FindControl<Button>("ChooseAll").IsEnabled = false;
                base.MainForm.FindControl<Button>("NoCheck").IsEnabled = true;
                base.MainForm.FindControl<Button>("Refurbish").IsVisible = true;
                base.MainForm.FindControl<Button>("SaveDraft").IsEnabled = true;
                base.MainForm.FindControl<Button>("AddPtype").IsEnabled = true;
                base.MainForm.FindControl<Button>("CheckToOver").IsEnabled = false;
                base.MainForm.Grid.FindColumn("ptypeid_pusercode").IsReadOnly = false;
                base.MainForm.Grid.FindColumn("ptypeid_pfullname").IsReadOnly = false;
                if (SysData.TraDevVersion == 4)
                {
                    base.MainForm.Grid.FindColumn("kwtypeid").IsVisible = true;
                    base.MainForm.Grid.FindColumn("kwtypeid_kwusercode").IsVisible = true;
                    base.MainForm.Grid.FindColumn("kwtypeid_kwfullname").IsVisible = true;
                }
                this.PgColumnVisible(true);
                this.AddNewColumns(base.PageParams.GetValue<int>("ptypecheck"));
                base.MainForm.Grid.DataSource = source;
                this.GridLoad();
            });
        }
    }
}

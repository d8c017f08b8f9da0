/*
 * Runs a dialog for entering quantities by color and size for one product line of a document.
 * Initialize reads its settings from ServerContext, wires the Enter handling, and adds one number
 * column per entry in _SizeList to the entry grid and, when the stock panel is visible, to both
 * stock grids. Edits to size cells go through OnDataFiledChange and CheckPackQty to
 * AfterDataFiledChange, which recomputes the row's sum_color. Choosing a pack or changing its
 * quantity refills the size cells from the pack detail through PackSelector_Result.
 * OnCellBeginEdit remembers the color, size and ptypeid of the clicked cell, and StockGroup reuses
 * them; OnOkClick flattens the grid into per-size records in _Result before closing the form.
 */
using System;
using SelneFen.vch;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Selector;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Service;
using System.Windows;
using System.Windows.Input;

namespace CarpaClient.vch
{
    public class SetColorSizeAction : PageAction<SetColorSizeForm, SetColorSizeServiceProxy>
    {
        /// <summary>
        /// Document type code, compared as a string against fixed codes such as "34" or "221".
        /// </summary>
        private string _VchType = "";
        /// <summary>
        /// Column name prefixes: each size column's DataField is a prefix followed by the sizeid,
        /// so one sizeid maps to one entry, one stock and one virtual-stock field.
        /// </summary>
        private string _SizePre = "";
        private string _StockSizePre = "";
        private string _VirtualStockSizePre = "";
        /// <summary>
        /// Only the value 1 turns on the red over-stock marking in OnCellRendering.
        /// </summary>
        private int _CheckStockQty = 0;//库存显示现有量
        /// <summary>
        /// The value 1 moves focus to the OK button when Initialize finishes.
        /// </summary>
        private int _ShowQtyType = 0; //单据明细手动添加数量选择类型  0预订；1现有
        /// <summary>
        /// When true, Enter focuses OK instead of confirming, the pack columns are shown, and size
        /// edits are checked against the chosen pack.
        /// </summary>
        private bool _UseAllotCode = false;//单据配码上码录入方式 默认0单个录入方式
        private string _StrPtypeId = "";
        /// <summary>
        /// OnUnitChange divides by this rate when switching to the second unit and multiplies when
        /// switching back.
        /// </summary>
        private decimal _UnitRate = 1;//单位换算比
        /// <summary>
        /// True when the grid quantities are currently in the unit at rblUnit index 1; OnUnitChange
        /// compares against it to skip repeated selections.
        /// </summary>
        private bool _curUnit = false;//当前选中的计量单位
        /// <summary>
        /// Stays null unless ServerContext has ptypeObj; OnOkClick reads its unit fields whenever
        /// hpUnit is visible.
        /// </summary>
        private IHashObject _ptypeObj = null;

        /// <summary>
        /// Each item is an IHashObject with sizeid and sizename; it drives column creation and
        /// every per-row sum.
        /// </summary>
        private IList _SizeList;
        /// <summary>
        /// These three are set by OnCellBeginEdit and reused by StockGroup; before any prefixed
        /// cell is clicked they keep their defaults of 0, 0 and null.
        /// </summary>
        private int sizeid;
        private int colorid;
        private string ptypeid;
        /// <summary>
        /// Filled by OnOkClick with Sum, packList, returndata and, when a unit choice is shown, the
        /// unit keys.
        /// </summary>
        public IHashObject _Result = new HashObject();
        /// <summary>
        /// Holds the sizeid and colorid of the last clicked prefixed cell before they are converted
        /// to ints.
        /// </summary>
        private IHashObject cellClickValue = new HashObject();
        public SetColorSizeAction(SetColorSizeForm form)
            : base(form)
        {
        }
        public SetColorSizeAction()
        {

        }
        //回车查询配码 调用EnterPress事件 变成制单数量焦点，此处消除回车事件
        private bool isEnter = false;
        // Set once an Enter press has confirmed the dialog, cleared when the key is released.
        private bool _enterHandled = false;

        /// <summary>
        /// Loads the dialog layout from its markup file.
        /// </summary>
        protected override SetColorSizeForm CreateForm()
        {
            return GamlReader.LoadForm<SetColorSizeForm>("vch/SetColorSize.gaml");
        }

        /// <summary>
        /// In pack mode Enter only moves focus to OK. Otherwise the first Enter clicks OK, and the
        /// shared flag keeps Form_KeyDown from clicking again for the same press.
        /// </summary>
        private void col_EnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            if (_UseAllotCode)
                Form.btnOk.Focus();
            else if (!_enterHandled)
            {
                _enterHandled = true;
                Form.btnOk.DoClick();
            }
        }

        /// <summary>
        /// Same rule as col_EnterPress. Because the flag is shared, whichever handler sees the
        /// press first confirms, and the others do nothing until KeyUp clears it.
        /// </summary>
        private void Form_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key != Key.Enter)
                return;
            if (_UseAllotCode)
                Form.btnOk.Focus();
            else if (!_enterHandled)
            {
                _enterHandled = true;
                Form.btnOk.DoClick();
            }


        }

        /// <summary>
        /// A release with no matching handled press is treated as a press, so confirmation still
        /// happens once; the flag is then reset.
        /// </summary>
        private void Form_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;
            if (!_enterHandled)
                Form_KeyDown(sender, e);
            _enterHandled = false;
        }
        /// <summary>
        /// base.Initialize runs first so Form exists before any handlers are attached.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.KeyDown += new KeyEventHandler(Form_KeyDown);
            Form.Grid.KeyDown += new KeyEventHandler(Form_KeyDown);
            // KeyUp acts on Enter only when no earlier handler took the same press, and then
            // clears the flag for the next press.
            Form.Grid.KeyUp += new KeyEventHandler(Form_KeyUp);
            Form.GridStock.KeyDown += new KeyEventHandler(Form_KeyDown);
            Form.GridStock.KeyUp += new KeyEventHandler(Form_KeyUp);
            Form.GridVirtualStock.KeyDown += new KeyEventHandler(Form_KeyDown);
            Form.GridVirtualStock.KeyUp += new KeyEventHandler(Form_KeyUp);

            // Only ptypeObj is checked for existence; every other key is read directly.
            _VchType = ServerContext["VchType"].ToString();
            _SizeList = (IList)ServerContext["SizeList"];
            _SizePre = ServerContext["_SizePre"].ToString();
            _StockSizePre = ServerContext["_StockSizePre"].ToString();
            _VirtualStockSizePre = ServerContext["_VirtualStockSizePre"].ToString();
            _CheckStockQty = Convert.ToInt32(ServerContext["CheckStockQty"]);
            _ShowQtyType = Convert.ToInt32(ServerContext["ShowQtyType"]);
            _StrPtypeId = ServerContext["PTypeId"].ToString();
            _UseAllotCode = Convert.ToBoolean(ServerContext["UseAllotCode"]);
            _UnitRate = Convert.ToDecimal(ServerContext["UnitRate"]);
            _ptypeObj = ServerContext.VariableExists("ptypeObj") ? (IHashObject)ServerContext["ptypeObj"] : null;

            //判断是否启用上码录入
            if (_UseAllotCode)
            {
                // The three pack columns appear only in pack mode.
                Form.Grid.Columns["packusercode"].IsVisible = true;
                Form.Grid.Columns["packname"].IsVisible = true;
                Form.Grid.Columns["packqty"].IsVisible = true;
            }

            // Hiding pcStock here also stops the stock columns from being built in the loop below.
            if (_VchType == "221" && AppUtils.IsJmOperator)
                Form.pcStock.IsVisible = false;

            XWNumberColumn numColumn;
            XWNumberColumn numColumnStock;
            XWNumberColumn numColumnVirtualStock;
            // Each column is inserted before the grid's last column. Inserting sizes A then B into
            // columns [X, Last] gives [X, A, B, Last], so the sizes keep _SizeList order.
            foreach (IHashObject theRow in _SizeList)
            {
                if (Form.pcStock.IsVisible)
                {
                    numColumnStock = new XWNumberColumn();
                    numColumnStock.TypeName = "qty";
                    numColumnStock.DataField = _StockSizePre + theRow.GetValue<string>("sizeid");
                    numColumnStock.Caption = theRow.GetValue<string>("sizename");
                    numColumnStock.SummaryKind = ColumnSummaryKind.Sum;
                    numColumnStock.Width = 60;
                    Form.GridStock.Columns.Insert(Form.GridStock.Columns.Count - 1, numColumnStock);

                    numColumnVirtualStock = new XWNumberColumn();
                    numColumnVirtualStock.TypeName = "qty";
                    numColumnVirtualStock.DataField = _VirtualStockSizePre + theRow.GetValue<string>("sizeid");
                    numColumnVirtualStock.Caption = theRow.GetValue<string>("sizename");
                    numColumnVirtualStock.SummaryKind = ColumnSummaryKind.Sum;
                    numColumnVirtualStock.Width = 60;
                    Form.GridVirtualStock.Columns.Insert(Form.GridVirtualStock.Columns.Count - 1, numColumnVirtualStock);
                }

                // A hidden entry grid still gets its stock columns above; only its own size column
                // is skipped.
                if (!Form.Grid.IsVisible)
                    continue;
                numColumn = new XWNumberColumn();
                numColumn.TypeName = "qty";
                numColumn.DataField = _SizePre + theRow.GetValue<string>("sizeid");
                numColumn.Caption = theRow.GetValue<string>("sizename");
                numColumn.SummaryKind = ColumnSummaryKind.Sum;
                // Only entry columns get Change and EnterPress handlers; stock columns are display
                // only.
                numColumn.Change += new EventHandler<ColumnChangeEventArgs>(OnDataFiledChange);
                numColumn.Width = 60;
                numColumn.EnterPress += new EventHandler<NumberColumnEnterPressEventArgs>(col_EnterPress);
                Form.Grid.Columns.Insert(Form.Grid.Columns.Count - 1, numColumn);
            }
            if (_ShowQtyType == 1)
            {
                Form.btnOk.Focus(true);
            }

            //打开页面默认计量单位
            if (Form.hpUnit.IsVisible)
            {
                // The unit index comes from the page parameter curUnit, and _curUnit is synced to
                // it so the first OnUnitChange converts from the right starting unit.
                Form.rblUnit.SelectedIndex = this.PageParams.GetValue<int>("curUnit");
                _curUnit = Form.rblUnit.SelectedIndex == 1;
            }
            // Starts with the stock detail marked hidden ("0"); OnCellBeginEdit and
            // IsVisibleStockDis both read this value.
            Form.HFIsVisibleDis.Value = new HashObject(new string[] { "IsVisibleDis" }, new object[] { "0" });

            // Only editable pages of the five listed types keep the stock detail buttons and store
            // a business type in PageParams; the detail area starts hidden in both branches.
            if ((!PageParams.GetValue<bool>("readonly", true)) && (_VchType == "34" || _VchType == "11" || _VchType == "222" || _VchType == "218" || _VchType == "212"))
            {
                Form.StockDis.IsVisible = false;
                PageParams["businesstype"] = GetBusinessType(_VchType);
            }
            else
            {
                Form.StockDis.IsVisible = false;
                Form.btnStockDis.IsVisible = false;
                Form.btnStockGroup.IsVisible = false;
            }
        }
        /// <summary>
        /// Paints an entry size cell red when its quantity is greater than the same row's stock for
        /// that size. For example, an entry value of 5 against a stock value of 2 turns red. This
        /// applies only when _CheckStockQty is 1 and the grid is editable.
        /// </summary>
        internal void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            e.TextColor = "black";

            if (_CheckStockQty != 1 || (sender as DataGrid).IsReadOnly)
                return;

            if (e.Column.DataField.IndexOf(_SizePre) < 0)
                return;

            if (e.RowData == null)
                return;

            IHashObject row = e.RowData as IHashObject;
            string dataFiled = e.Column.DataField;
            // The stock field name is built by removing the entry prefix and adding the stock
            // prefix, so both fields share the sizeid suffix.
            string stockDataFiled = _StockSizePre + dataFiled.Substring(_SizePre.Length);

            if (row[dataFiled] == null)
                return;

            if (row.GetValue<decimal>(dataFiled) > row.GetValue<decimal>(stockDataFiled))
                e.TextColor = "red";
        }
        /// <summary>
        /// For document types where CheckVch_QtyMinZero is true, a negative quantity is rejected.
        /// The old value is put back into the row, the grid and the event, and an alert is shown.
        /// Other values go to CheckPackQty.
        /// </summary>
        internal void OnDataFiledChange(object sender, ColumnChangeEventArgs e)
        {
            var theRow = Form.Grid.SelectedRowData;
            string dataFiled = (sender as Column).DataField.ToLower();
            if (VchUtils_VchSet.CheckVch_QtyMinZero(_VchType) && Convert.ToDecimal(e.Value) < 0)
            {
                theRow[dataFiled] = e.OldValue;
                Form.Grid.ModifySelectedRowData(theRow);
                e.Value = e.OldValue;
                UIUtils.CheckAlert(true, "当前单据数量不能小于0！");
            }
            else
            {
                //如果上码 颜色尺码要校验是否配码恢复数量不一致 给用户一个选择项
                CheckPackQty(e.Column.OwningGrid as XWGrid, Form.Grid.SelectedRowIndex, sender, e);
            }
        }
        //改变数量后传出去的行数据
        private void AfterDataFiledChange(IHashObject RowData, ColumnChangeEventArgs e)
        {
            // Adds every non-null size field of the row. For example, sizes holding 2, null and 5
            // give sum_color 7. The row is then written back to the grid.
            decimal theSum = 0;
            foreach (IHashObject theRow in this._SizeList)
            {
                if (RowData[this._SizePre + theRow.GetValue<string>("sizeid")] != null)
                {
                    theSum += RowData.GetValue<decimal>(this._SizePre + theRow.GetValue<string>("sizeid"));
                }
            }
            RowData["sum_color"] = theSum;
            Form.Grid.ModifyRowData(e.RowIndex, RowData, true);
        }
        //判断 颜色尺寸是否改变后， 是否配码恢复数量一致，给用户额外选项
        private void CheckPackQty(XWGrid CurGrid, int rowindex, object sender, ColumnChangeEventArgs e)
        {
            //脱码模式就没这个必要 直接恢复
            if (!_UseAllotCode || e.RowData == null)
            {
                // Without pack mode or row data there is no pack to compare against, so only the
                // sum is recomputed.
                AfterDataFiledChange((IHashObject)e.RowData, e);
                return;
            }
            var rowdata = (e.RowData) as IHashObject;
            string packid = rowdata.GetValue<string>("packid");
            //没配码就没必要了
            if (string.IsNullOrEmpty(packid))
            {
                AfterDataFiledChange((IHashObject)e.RowData, e);
                return;
            }
            // The pack detail is fetched synchronously. If none is found, the method alerts and
            // returns without recomputing the sum.
            IList packList = Service.GetPackDetailByPackID(packid);
            if (UIUtils.CheckAlert(packList == null, "所选配码不存在或已被删除，请重新录入配码!"))
                return;
            bool isPackAlert = false;
            decimal curQty = 0;
            //颜色尺码变更 如果有一个尺码不符合配码数量跳出
            foreach (IHashObject theRow in this._SizeList)
            {
                if (isPackAlert)
                    break;
                // Only the pack item whose pstypeid equals the edited column's sizeid is compared.
                // The limit is that item's qty times the row's packqty, rounded to
                // AppUtils.Pub_Price. For example, qty 2 and packqty 3 give 6, so entering 4
                // triggers the prompt.
                string curField = this._SizePre + theRow.GetValue<string>("sizeid");
                foreach (IHashObject packItem in packList)
                {
                    if (!string.IsNullOrEmpty(theRow.GetValue<string>("sizeid")) &&
                        !string.IsNullOrEmpty(packItem.GetValue<string>("pstypeid")) &&
                        theRow.GetValue<string>("sizeid") == packItem.GetValue<string>("pstypeid") &&
                        curField == e.Column.DataField &&
                        Convert.ToDecimal(e.Value) < DressMath.roundTo(packItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price))
                    {
                        curQty = DressMath.roundTo(packItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price);
                        isPackAlert = true;
                        break;
                    }

                }
            }
            if (isPackAlert)
            {
                string msg = "尺码明细数量小于配码数量，如继续将清空配码信息，是否继续？";
                // Confirming clears all four pack fields, recomputes the sum and moves focus to
                // the pack code. Declining restores the old value, or the pack-derived quantity if
                // there was no old value.
                Galbenia.Windows.Common.MessageBox.Confirm(msg, delegate(bool result)
                {
                    if (result)
                    {
                        rowdata["packid"] = "";
                        rowdata["packusercode"] = "";
                        rowdata["packname"] = "";
                        rowdata["packqty"] = null;
                        AfterDataFiledChange(rowdata, e);
                        CurGrid.Columns["packusercode"].Focus();
                    }
                    else
                    {
                        rowdata[e.Column.DataField] = e.OldValue == null ? (object)curQty : e.OldValue;
                        CurGrid.ModifyRowData(rowindex, (Object)rowdata, true);
                        e.Value = e.OldValue;
                    }
                });
            }
            else
            {
                AfterDataFiledChange(rowdata, e);
            }
        }
        //点击配码 弹出配码列表
        internal void OnPackClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Opens the pack selector restricted to list entries under the current product
            // (_StrPtypeId).
            SelectorColumn theCol = (SelectorColumn)sender;
            if (theCol == null) return;
            var curGrid = theCol.OwningGrid as XWGrid;
            if (curGrid == null) return;
            var data = curGrid.SelectedRowData;
            int rowIndex = curGrid.SelectedRowIndex;
            var param = new HashObject();
            param["isaddnew"] = 1;
            param["selecttype"] = "8";
            param["isonlylist"] = 1;//只允许从列表中选择
            param["parentcontrolid"] = _StrPtypeId;
            //判断是否从回车
            if (isEnter)
            {
                param["filter"] = e.Edit.Text;
            }
            isEnter = false;
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                //回调
                if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                {
                    // Only the first returned pack is used; its otypeid becomes packid.
                    var udata = selecteddata.GetValue<IList>("returndata")[0] as IHashObject;
                    data["packid"] = udata.GetValue<string>("otypeid");
                    data["packusercode"] = udata.GetValue<string>("usercode");
                    data["packname"] = udata.GetValue<string>("fullname");
                    data["packqty"] = udata.GetValue<string>("qty");
                    // Clearing mode sets every size cell to 0 until packqty is entered. The
                    // following OnPackQtyChange then fills the cells from the pack detail.
                    PackSelector_Result(curGrid, rowIndex, data, null, true);
                    curGrid.Columns["packqty"].Focus();
                }

            }, "O", param);
        }
        //录入配码(可回车查询)改变
        internal void OnPackChange(object sender, ColumnChangeEventArgs e)
        {
            // Acts only when the pack code or name goes from non-empty to empty. The pack fields
            // are cleared, the size cells are zeroed, and focus returns to the edited column.
            Column theCol = sender as Column;
            string dataFiled = theCol.DataField.ToLower();
            var curGrid = theCol.OwningGrid as XWGrid;
            IHashObject rowdata = (e.RowData) as IHashObject;
            if (theCol.DataField == "packusercode" || theCol.DataField == "packname")
            {
                //清空配码
                if ((e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) && (e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString())))
                {

                    rowdata["packid"] = "";
                    rowdata["packusercode"] = "";
                    rowdata["packname"] = "";
                    rowdata["packqty"] = null;
                    PackSelector_Result(curGrid, e.RowIndex, rowdata, null, true);
                    curGrid.FocusSelectedRowColumn(theCol.DataField);
                }
            }
        }
        //改变配码数量
        internal void OnPackQtyChange(object sender, ColumnChangeEventArgs e)
        {
            var curGrid = e.Column.OwningGrid as XWGrid;
            if (curGrid == null) return;
            var rowdata = curGrid.SelectedRowData;
            // A null or non-positive pack quantity zeroes the size cells. Otherwise the pack
            // detail is fetched asynchronously, and the cells are filled in the callback.
            if (e.Value == null || Convert.ToDecimal(e.Value) <= 0)
            {
                PackSelector_Result(curGrid, e.RowIndex, rowdata, null, true);
            }
            else
            {
                Service.GetPackDetailByPackID(rowdata.GetValue<string>("packid"),
                    delegate(IList result)
                    {
                        PackSelector_Result(curGrid, e.RowIndex, rowdata, result, false);
                    });
            }
        }
        //配码选择器选择结果
        private void PackSelector_Result(XWGrid curGrid, int rowindex, IHashObject rowdata, IList resultList, bool isClear)
        {
            // Clearing sets every existing size field to 0 and sum_color to 0. Otherwise each size
            // with a matching pack item gets qty times packqty. With packqty 2 and items of qty 1
            // and 3, the two sizes get 2 and 6 and sum_color is 8. Sizes without a matching item
            // keep their values but are left out of the sum.
            decimal theSum = 0;
            foreach (IHashObject theRow in this._SizeList)
            {
                string curField = this._SizePre + theRow.GetValue<string>("sizeid");
                if (isClear)
                {
                    if (rowdata.ContainsKey(curField))
                        rowdata[curField] = 0;
                }
                else
                {
                    foreach (IHashObject packItem in resultList)
                    {
                        if (!string.IsNullOrEmpty(theRow.GetValue<string>("sizeid")) &&
                            !string.IsNullOrEmpty(packItem.GetValue<string>("pstypeid")) &&
                            theRow.GetValue<string>("sizeid") == packItem.GetValue<string>("pstypeid"))
                        {
                            rowdata[curField] = DressMath.roundTo(packItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price); ;
                            theSum += DressMath.roundTo(packItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price);
                        }
                    }
                }

            }
            rowdata["sum_color"] = theSum;
            curGrid.ModifyRowData(rowindex, rowdata, true);
        }

        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            var row = e.RowData as IHashObject;
            // Pack quantity cannot be edited until the row has both a pack code and a pack name.
            if (e.Column.DataField == "packqty")
            {
                if (row == null || string.IsNullOrEmpty(row.GetValue<string>("packusercode", "")) || string.IsNullOrEmpty(row.GetValue<string>("packname", "")))
                {
                    e.Cancel = true;
                    return;
                }
            }
            string businessType = GetBusinessType(_VchType);
            IHashObject strvalue = Form.HFIsVisibleDis.Value as HashObject;
            // While the stock detail is hidden, only the grid named Grid accepts edits; edits in
            // the stock grids are cancelled.
            if (strvalue["IsVisibleDis"].ToString() == "0")
            {
                var grid = sender as XWGrid;
                if (grid.Name == "Grid") return;
                e.Cancel = true;
                return;
            }

            // The first two characters of a prefixed DataField are treated as the prefix and the
            // rest as the sizeid, so for example a field ending in 7 records sizeid 7.
            if (AppUtils.Left(e.Column.DataField.ToString(), 2) == "S_" || AppUtils.Left(e.Column.DataField.ToString(), 2) == "K_" || AppUtils.Left(e.Column.DataField.ToString(), 2) == "V_")
            {
                cellClickValue["sizeid"] = e.Column.DataField.ToString().Substring(2);
                cellClickValue["colorid"] = row["colorid"];

                this.sizeid = cellClickValue.GetValue<int>("sizeid");
                this.colorid = cellClickValue.GetValue<int>("colorid");
                this.ptypeid = PageParams.GetValue<string>("ptypeid");

                // The distribution grids are refreshed only for business types 1 to 3 while the
                // detail is shown, and both grids share the same list.
                if ((businessType == "1" || businessType == "2" || businessType == "3") && strvalue["IsVisibleDis"].ToString() == "1")
                {
                    IList value = Service.refreshStockDistribution(colorid, sizeid, ptypeid, businessType);
                    Form.GridStock2.DataSource = value;
                    Form.GridVirtualStock2.DataSource = value;
                }

                // Prefixed cells in the stock grids can still be clicked to choose a size, but
                // they cannot be edited.
                var grid = sender as XWGrid;
                if (grid.Name == "Grid") return;
                e.Cancel = true;
                return;
            }
        }
        internal void StockGroup(object sender, EventArgs e)
        {
            // Opens the stock group dialog. On Ok, the chosen group is saved for the business
            // type, and the distribution is reloaded for the last clicked color, size and ptypeid.
            StockGroupAction action = new StockGroupAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
            {
                int groupid = Convert.ToInt16(action.Form.groupid.Value);
                var businessType = GetBusinessType(_VchType);
                Service.SetStockGroupTrack(groupid, businessType);
                IList list = Service.refreshStockDistribution(this.colorid, this.sizeid, this.ptypeid, businessType);
                Form.GridStock2.DataSource = list;
                Form.GridVirtualStock2.DataSource = list;
            };
        }
        /// <summary>
        /// Maps the document type to a business type. For example, "218" gives "3", and any
        /// unlisted type gives "0".
        /// </summary>
        public string GetBusinessType(string vchtype)
        {
            string businessType = string.Empty;
            switch (vchtype)
            {
                case "34"://订单
                    businessType = "1";
                    break;
                case "11"://指令
                    businessType = "2";
                    break;
                case "222"://工序领料单
                case "218"://假单
                case "212":////工序退料单
                    businessType = "3";
                    break;
                default:
                    businessType = "0";
                    break;

            }
            return businessType;
        }

        /// <summary>
        /// Flips the stored detail flag between "0" and "1" and shows or hides StockDis to match.
        /// Any value other than "1" counts as hidden.
        /// </summary>
        internal void IsVisibleStockDis(object sender, EventArgs e)
        {
            //在单击现有量右上角小三角通知库存明细区域是否显示
            IHashObject strvalue = Form.HFIsVisibleDis.Value as HashObject;

            if (!string.IsNullOrEmpty(strvalue["IsVisibleDis"].ToString()) && strvalue["IsVisibleDis"].ToString() == "1")
            {
                Form.StockDis.IsVisible = false;
                Form.HFIsVisibleDis.Value = new HashObject(new string[] { "IsVisibleDis" }, new object[] { "0" });
            }
            else
            {
                Form.StockDis.IsVisible = true;
                Form.HFIsVisibleDis.Value = new HashObject(new string[] { "IsVisibleDis" }, new object[] { "1" });
            }
        }
        public void OnOkClick(object sender, EventArgs e)
        {
            // Each non-null size cell of each row becomes one record with its color, size,
            // quantity and pack fields. Two rows with two filled sizes each give four records, and
            // Sum adds all their quantities.
            IList itemList = Form.Grid.SaveData();
            decimal sum = 0;
            IHashObjectList returnValue = new HashObjectList();
            IList packList = new HashObjectList();
            foreach (IHashObject theRow in itemList)
            {
                foreach (IHashObject theSize in this._SizeList)
                {
                    if (theRow[_SizePre + theSize.GetValue<string>("sizeid")] != null)
                    {
                        returnValue.Add(new HashObject(
                            new string[] { "colorid", "sizeid", "qty", "packid", "packusercode", "packname", "packqty" },
                            new object[] { theRow.GetValue<int>("colorid"), theSize.GetValue<int>("sizeid"), theRow.GetValue<decimal>(_SizePre + theSize.GetValue<string>("sizeid")), theRow.GetValue<string>("packid"), theRow.GetValue<string>("packusercode"), theRow.GetValue<string>("packname"), theRow.GetValue<string>("packqty") })
                            );
                        sum += theRow.GetValue<decimal>(_SizePre + theSize.GetValue<string>("sizeid"));
                    }
                }
                //返回配码信息
                if (!string.IsNullOrEmpty(theRow.GetValue<string>("packid")))
                {
                    packList.Add(new HashObject(new string[] { "colorid", "packid", "packusercode", "packname", "packqty" },
                        new object[] { theRow.GetValue<int>("colorid"), theRow.GetValue<string>("packid"), theRow.GetValue<string>("packusercode"), theRow.GetValue<string>("packname"), theRow.GetValue<string>("packqty") }));
                }
            }
            _Result["Sum"] = sum;
            _Result["packList"] = packList.Count > 0 ? packList : null;
            _Result["returndata"] = returnValue;
            // singleunit is true when the second unit is selected. The unit names and rate come
            // from _ptypeObj.
            if (Form.hpUnit.IsVisible)
            {
                _Result["unit1"] = _ptypeObj.GetValue<string>("unit1");
                _Result["unit2"] = _ptypeObj.GetValue<string>("unit2");
                _Result["unitrate"] = _ptypeObj.GetValue<decimal>("unitrate1");
                _Result["singleunit"] = Form.rblUnit.SelectedIndex == 1;
            }
            Form.DoOk();
        }
        /// <summary>
        /// 回车时标记为回车查询配码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnPackEnter(object sender, SelectorEnterPressEventArgs e)
        {
            // Marks the next OnPackClick as coming from Enter, so the typed text is used as the
            // filter.
            isEnter = true;
        }
        //计量单位改变后事件
        internal void OnUnitChange(object sender, EventArgs e)
        {
            // An empty grid returns before _curUnit is updated, so the stored unit stays as it
            // was.
            if (Form.Grid.RecordCount == 0)
                return;
            bool curUnit = Form.rblUnit.SelectedIndex == 1;
            if (curUnit == _curUnit)
                return;
            for (int i = 0; i < Form.Grid.RecordCount; i++)
            {
                var rowdata = Form.Grid.GetRowData(i);
                decimal rowSum = 0;
                foreach (IHashObject theRow in this._SizeList)
                {
                    if (rowdata[this._SizePre + theRow.GetValue<string>("sizeid")] == null)
                        continue;
                    // With _UnitRate 12, switching to the second unit turns 24 into 2, and
                    // switching back turns 2 into 24. Null size cells are skipped and do not count
                    // toward sum_color.
                    if (curUnit)
                        rowdata[this._SizePre + theRow.GetValue<string>("sizeid")] = rowdata.GetValue<decimal>(this._SizePre + theRow.GetValue<string>("sizeid")) / _UnitRate;
                    else
                        rowdata[this._SizePre + theRow.GetValue<string>("sizeid")] = rowdata.GetValue<decimal>(this._SizePre + theRow.GetValue<string>("sizeid")) * _UnitRate;
                    rowSum += rowdata.GetValue<decimal>(this._SizePre + theRow.GetValue<string>("sizeid"));
                }
                rowdata["sum_color"] = rowSum;
                Form.Grid.ModifyRowData(i, rowdata, true);

            }
            // The new unit is recorded only after every row has been converted and written back.
            _curUnit = curUnit;
        }

    }
}

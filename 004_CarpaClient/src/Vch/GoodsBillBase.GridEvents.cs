/*
 * Handles the grid events of a goods bill. It colours cells red when an entered quantity is higher
 * than the cached stock in _StockQty, or when the bill is a red-word bill. It rejects negative
 * quantities and checks size quantities against pack (配码) quantities. It gates which cells may be
 * edited or rows deleted, switches a row between units, and fills in barcodes. State is shared
 * through _BillData, _StockQty, _OldPreferential, _BillService and the owning DressGrid. Unit
 * switching runs in order: OnUnitDoubleClick loads the product asynchronously, then hands the
 * result to UnitChanged.
 */
using System;
using SelneFen.vch;
using System.Windows.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Controls;
using CarpaServer.vch.Proxy;
using CarpaServer.vch;

namespace CarpaClient.vch {
    public partial class GoodsBillBase : IGoodsBill {

        /// <summary>
        /// The colour is set first from the bill state. It is replaced by black once the cell holds
        /// a value, and only the stock comparison below can turn it red again.
        /// </summary>
        public virtual void OnCellRendering(object sender, DataGridCellRenderingEventArgs e) {
            // Red only when _BillRedWord is set and draft is neither 2 nor 4. For example,
            // _BillRedWord true with draft 0 gives red, and with draft 4 gives black.
            e.TextColor = !_BillRedWord || _BillData.GetValue<int>("draft") == 2 || _BillData.GetValue<int>("draft") == 4 ? "black" : "red";
            // Cells without a data field or row keep the bill-level colour set above.
            if (string.IsNullOrEmpty(e.Column.DataField))
                return;
            if (e.RowData == null)
                return;

            DressGrid curGrid = sender as DressGrid;
            // Runs for every row that has data, before the cell-value checks, so it still runs
            // when the current cell is empty.
            Supply_SetColor(curGrid, e);//采购订货差异显示
            string DataField = e.Column.DataField;
            IHashObject rowdata = e.RowData as IHashObject;

            //以数据为实时反查
            if (!rowdata.ContainsKey(DataField) || rowdata[DataField] == null)
                return;
            // A cell holding a value drops the red-word colour, so on a red-word bill only empty
            // cells stay red.
            e.TextColor = "black";
            if (_StockQty == null || _StockQty.Count == 0)
                return;

            //判断 BillForm
            if (VchUtils_VchSet.CheckVch_IsCheckStockQty(_VchType) && _IsRefreshStockQty && _BillData.GetValue<int>("draft") != 2 && _BillData.GetValue<int>("draft") != 4 && curGrid.DataField == (_StockQty_Control["Grid"] as DressGrid).DataField) {
                //判断 Grid //判断列
                if ((curGrid.DisplayMode == DressDisplayMode.Detail && DataField == "qty") || (curGrid.DisplayMode == DressDisplayMode.Standard && DataField.IndexOf("size_") >= 0)) {
                    // A colorid or sizeid of 0 means it could not be resolved, and the check at
                    // the end of this block gives up.
                    string typeid = ""; int colorid = 0; int sizeid = 0;
                    typeid = rowdata.GetValue<string>("typeid");
                    if (string.IsNullOrEmpty(typeid))
                        return;

                    //获取 colorid 以及 sizeid ，同时计算出录入数
                    decimal inputqty = rowdata.GetValue<decimal>(DataField);
                    // In a double-unit grid, a row flagged SingleUnit is scaled by its rate before
                    // comparing. For example, 3 entered at rate 12 is compared as 36.
                    if (curGrid.UseDoubleUnitColumn && rowdata.GetValue<bool>(DressClientSettings.SingleUnit))
                        inputqty = rowdata.GetValue<decimal>(DataField) * rowdata.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                    colorid = rowdata.GetValue<int>("colorid");
                    if (curGrid.DisplayMode == DressDisplayMode.Detail)
                        sizeid = rowdata.GetValue<int>("sizeid");
                    else {
                        // In Standard mode the size comes from the column rather than the row: the
                        // column suffix indexes this type's size list.
                        IList sizeList = curGrid.GetSizeList(typeid);
                        // "size_2" gives index 2, the third size of the type. Convert.ToInt32
                        // throws on a non-numeric suffix.
                        int size_index = Convert.ToInt32(DataField.Substring("size_".Length));
                        // A column beyond the type's size count has no size to look up, so no
                        // stock check is made.
                        if (size_index >= sizeList.Count) {
                            return;
                        }
                        IHashObject sizeObject = sizeList[size_index] as IHashObject;
                        sizeid = sizeObject.GetValue<int>("sizeid");
                    }
                    if (colorid == 0 || sizeid == 0)
                        return;

                    // Stays 0 when no stock entry matches, so any positive quantity on an unlisted
                    // colour/size is shown red.
                    decimal stockQty = 0;
                    IList typeList = _StockQty.GetValue<IList>(typeid);
                    if (typeList != null && typeList.Count > 0) {
                        foreach (IHashObject stockData in typeList) {
                            // Both sides go through ToString, so a stored id matches whether it is
                            // held as a number or as text.
                            if (stockData["colorid"].ToString() == colorid.ToString() && stockData["sizeid"].ToString() == sizeid.ToString()) {
                                stockQty = stockData.GetValue<decimal>("qty");
                                break;
                            }
                        }
                    }

                    //判断颜色尺码对应的的 qty ,如果大于库存，就红底
                    if (inputqty > stockQty && inputqty > 0)
                        e.TextColor = "red";
                }
            }
        }

        /// <summary>
        /// Marks the bill modified on every change. Clearing the code or name column deletes the
        /// row. When the bill type forbids negatives, a quantity column rejects a value below 0 and
        /// then goes on to the pack check.
        /// </summary>
        public virtual void OnGridDataFiledChanged(object sender, ColumnChangeEventArgs e) {
            _BillModified = true;
            Column column = sender as Column;
            // The lower-cased name is used for the quantity-column tests below, while the
            // code/name test uses the original field.
            string DataField = column.DataField.ToLower();
            DressGrid CurGrid = column.OwningGrid as DressGrid;

            if (column.DataField == "usercode" || column.DataField == "fullname") {
                // Only a real clear counts: the new value is empty, the old value was not, and the
                // row already holds a product.
                if ((e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) && (e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString()))//存在删行操作
                    && !string.IsNullOrEmpty((e.RowData as IHashObject).GetValue<string>("typeid"))) {
                    CurGrid.DeleteRow(e.RowIndex);
                    // Deferred with BeginInvoke so refocusing happens after the delete and the
                    // current edit event have finished.
                    CurGrid.Dispatcher.BeginInvoke(new Action(() => { CurGrid.UICodeFocused(CurGrid._rowData.GetValue<int>("rowindex"), CurGrid.DataField); }));
                }
                return;
            }

            // Quantity columns by mode: "qty" in Detail and Master, any "size_" column in
            // Standard.
            if (VchUtils_VchSet.CheckVch_QtyMinZero(_VchType) && ((CurGrid.DisplayMode == DressDisplayMode.Detail && DataField == "qty")
                    || (CurGrid.DisplayMode == DressDisplayMode.Standard && DataField.IndexOf("size_") >= 0)
                    || (CurGrid.DisplayMode == DressDisplayMode.Master && DataField == "qty"))) {
                // Convert.ToDecimal(null) yields 0, so a cleared cell is accepted. A negative
                // value is rolled back both in the row and in e.Value, and the pack check is
                // skipped.
                if (Convert.ToDecimal(e.Value) < 0) {
                    IHashObject rowdata = CurGrid.SelectedRowData;
                    rowdata[DataField] = e.OldValue;
                    CurGrid.ModifySelectedRowData(rowdata);
                    e.Value = e.OldValue;
                    UIUtils.CheckAlert(true, "当前单据数量不能小于0！");
                    return;
                }
                CheckPackQty(CurGrid, e);
            }

        }

        /// <summary>
        /// Only non-Master grids that use allot codes are checked. The pack id comes from the first
        /// allot-code entry, and its detail is fetched from _BillService. In Standard mode it looks
        /// for the edited size column whose pack quantity (pack qty × row packqty, rounded to
        /// Pub_Price) exceeds the new value, and asks before clearing the pack.
        /// </summary>
        private void CheckPackQty(DressGrid CurGrid, ColumnChangeEventArgs e) {
            if (CurGrid.DisplayMode != DressDisplayMode.Master && CurGrid.UseAllotCode && e.RowData != null) {
                IHashObject rowdata = e.RowData as IHashObject;
                IList allotcodelist = CurGrid.GetAllotCode(rowdata);
                if (allotcodelist == null || allotcodelist.Count == 0) return;
                string packid = ((IHashObject)allotcodelist[0]).GetValue<string>("packid");
                if (string.IsNullOrEmpty(packid)) return;
                IList PackDetail = _BillService.GetPackDetailByPackID(packid);
                // A null pack detail goes to the alert branch and nothing more is done. Only
                // Standard mode continues to the size comparison.
                if (UIUtils.CheckAlert(PackDetail == null, "所选配码不存在或已被删除，请重新录入配码!")) {
                } else if (CurGrid.DisplayMode == DressDisplayMode.Standard) {
                    bool isFind = false;
                    IList sizelist = CurGrid.GetSizeList(rowdata.GetValue<string>("typeid"));
                    decimal curQty = 0;
                    foreach (IHashObject sizeObject in sizelist) {
                        if (isFind) break;
                        IHashObject size = size = CurGrid.GetSizeObject(rowdata.GetValue<string>("typeid"), sizeObject.GetValue<int>("sizeid"));
                        if (size == null) continue;
                        // Rebuilds the column name from the size's sizeindex, so the edited column
                        // can be matched to its size.
                        string sizeindex = "size_" + size.GetValue<int>("sizeindex").ToString();

                        foreach (IHashObject pack in PackDetail) {
                            // For example, pack qty 2 × row packqty 3 gives 6: entering 4 in that
                            // size column triggers the prompt, while 6 or more does not.
                            if (!string.IsNullOrEmpty(sizeObject.GetValue<string>("sizeid")) && !string.IsNullOrEmpty(pack.GetValue<string>("pstypeid")) 
                                && sizeObject.GetValue<string>("sizeid") == pack.GetValue<string>("pstypeid") && sizeindex == e.Column.DataField
                                && Convert.ToDecimal(e.Value) < DressMath.roundTo(pack.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price)) {
                                curQty = DressMath.roundTo(pack.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price);
                                isFind = true;
                                break;
                            }
                        }

                    }
                    //数量输入改变之前尺码数量大于计算之后配码数量， 则让用户确认
                    if (isFind)
                    {
                        string Msg = "尺码明细数量小于配码数量，如继续将清空配码信息，是否继续？";

                        //询问用户是否继续操作，如否取消
                        MessageBox.Confirm(Msg, (bool ok) => {
                            if (ok)
                            {//用户选择继续
                                // The current cell value becomes e.Value, so CloneColorSizeQty is
                                // given that value twice. packqty is read after it has been set to
                                // 0.
                                decimal orgqty = rowdata.GetValue<decimal>(e.Column.DataField);
                                e.Value = orgqty;
                                CurGrid._isAdding = true;
                                rowdata.SetValue("packname", "");
                                rowdata.SetValue("packqty", 0);
                                rowdata.SetValue("packid", "");
                                rowdata.SetValue("packnote", "");
                                rowdata.SetValue("colorSizeQty", CurGrid.CloneColorSizeQty(rowdata.GetValue<IList>("oldcolorSizeQty"), e.Column.DataField, e.Value, orgqty, rowdata.GetValue<decimal>("packqty")));
                                
                                CurGrid.ModifySelectedRowData(rowdata);
                                // Raises a "qty" change on the grid so its own handling reruns on
                                // the modified row.
                                CurGrid.GrdDataRow_PropertyChanged(CurGrid, new System.ComponentModel.PropertyChangedEventArgs("qty"));
                                CurGrid.Focus();

                                //重新配码
                                CurGrid.FillAutoPackInfo();
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// For product rows, a column with ReplaceText shows that text instead of its value unless
        /// the row's _nocostlimit flag is true. Rows with no typeid always show their real value.
        /// </summary>
        public virtual void OnGetDataFieldDisplayText(object sender, ColumnGetDisplayTextEventArgs e) {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null || string.IsNullOrEmpty(rowData.GetValue<string>("typeid")))
                return;
            if (!string.IsNullOrEmpty((sender as Column).ReplaceText) && !rowData.GetValue<bool>("_nocostlimit"))
                e.Text = (sender as Column).ReplaceText;
        }

        /// <summary>
        /// Runs a series of vetoes, each of which sets e.Cancel. Nothing resets Cancel to false, so
        /// a cancel from the first order check stands even though that check does not return.
        /// </summary>
        public virtual void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
            DressGrid CurGrid = sender as DressGrid;
            if (CurGrid.IsReadOnly || !CurGrid.IsEnabled)
                return;
            string DataField = e.Column.DataField;
            HashObject data = (HashObject)e.RowData;

            //判断录入顺序
            if (GridChangingNoEnd_OnCheck(CurGrid, e.RowIndex, DataField, true)) {
                e.Cancel = true;
                GridChangingNoEnd_OnPress();
            }

            //折扣显示时不允许编辑
            if (_BillForm.Preferential.Value != null && Convert.ToDecimal(_BillForm.Preferential.Value) != 0 && DataField != "opid") {
                e.Cancel = true;
                return;
            }

            // Code and name columns skip these checks so that an empty row can still receive a
            // product.
            if (DataField != "usercode" && DataField != "fullname") {
                if (data == null || !data.ContainsKey("typeid")) {
                    //其他列且为空时不允许编辑
                    e.Cancel = true;
                    return;
                }
                if (string.IsNullOrEmpty(e.Column.Caption)) {
                    //其他列且为空时不允许编辑
                    e.Cancel = true;
                    return;
                }
                // Pack quantity can only be edited once a pack code has been entered.
                if (data == null || (DataField == "packqty" && string.IsNullOrEmpty(data.GetValue<string>("packusercode")))) {
                    //配码信息为空的不允许编辑
                    e.Cancel = true;
                    return;
                }
            }
            // Rows with unique codes lock their size columns, qty and pack columns, because their
            // quantities come from those codes.
            if (CurGrid.DisplayMode == DressDisplayMode.Standard && DataField.Contains("size_") && CurGrid.IsUniqueCodeExist(data)) {
                e.Cancel = true;
                return;
            }
            if (DataField == "qty") {
                if (CurGrid.IsUniqueCodeExist(data)) {
                    e.Cancel = true;
                    return;
                }
                if (CurGrid.DisplayMode == DressDisplayMode.Master && CurGrid.UseAllotCode) {
                    IList sizeList = CurGrid.GetSizeList(data.GetValue<string>("typeid"));
                    // In Master mode with allot codes, qty is locked for a product with exactly
                    // one size whose sizeid is not 1.
                    if (sizeList != null && sizeList.Count == 1 && ((IHashObject)sizeList[0]).GetValue<int>("sizeid") != 1) {
                        e.Cancel = true;
                        return;
                    }
                }
                if (CurGrid.DisplayMode == DressDisplayMode.Detail && CurGrid.UseAllotCode) {
                    IList allotcodelist = CurGrid.GetAllotCode(data);
                    if (allotcodelist != null && allotcodelist.Count > 0) {
                        bool flag = false;
                        // In Detail mode, one allot-code entry with a non-empty uniquecode list is
                        // enough to lock qty.
                        foreach (IHashObject objpack in allotcodelist) {
                            if (objpack.GetValue<IList>("uniquecode") == null || (objpack.GetValue<IList>("uniquecode")).Count == 0)
                                continue;
                            flag = true;
                            break;
                        }
                        if (flag) {
                            e.Cancel = true; return;
                        }
                    }
                }
            }

            if ((DataField == "packusercode" || DataField == "packname" || DataField == "packqty")) {
                if (CurGrid.IsUniqueCodeExist(data)) {
                    e.Cancel = true;
                    return;
                }
            }

            // Detail rows tied to a pack (packid above 0) cannot be edited at all.
            if (CurGrid.DisplayMode == DressDisplayMode.Detail 
                && data != null && data.ContainsKey("packid") 
                && !string.IsNullOrEmpty(data.GetValue<string>("packid"))
                && data.GetValue<int>("packid") > 0) {
                e.Cancel = true;
                return;
            } else if (!string.IsNullOrEmpty(e.Column.ReplaceText) && e.RowData != null) {//修改值，判断当前录入顺序
                //询问用户是否继续先输入此列
                if (!GridChangingNoEnd_OnCheck(CurGrid, e.RowIndex, DataField, false)) {
                    e.Cancel = true;
                    // Shows a 1-based row number: RowIndex 0 is displayed as row 1.
                    MessageBox.Confirm(string.Format("是否编辑第 {0} 行的 {1} ？", e.RowIndex + 1, e.Column.Caption), (bool ok) => {
                        if (ok)//用户选择继续
                        {
                            // This overload takes the grid, row and field, unlike the
                            // parameterless call used for the first order check.
                            GridChangingNoEnd_OnPress(CurGrid, e.RowIndex, DataField);
                            if (CurGrid.SelectedRowIndex != e.RowIndex)
                                CurGrid.SelectedRowIndex = e.RowIndex;
                            CurGrid.Focus();
                            //通用录入模式
                            if (!CurGrid.ckUseRepeatInputMode.IsChecked) {
                                // Only the common entry mode restarts the edit here. In
                                // repeat-input mode the row is just selected and focused.
                                CurGrid.CustomerBeginEdit(CurGrid, e.RowIndex, DataField);
                                return;
                            }
                        }
                    });
                } else {
                    //再次判断是否允许录入
                    if (GridChangingNoEnd_OnCheck(CurGrid, e.RowIndex, DataField, true)) {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Guards the delete column: Detail rows tied to a pack (packid above 0) cannot be removed.
        /// </summary>
        public virtual void OnRowDeleteClick(object sender, RowDeleteColumnClickEventArgs e) {
            DressGrid CurGrid = e.Column.OwningGrid as DressGrid;
            IHashObject rowData = (HashObject)e.RowData;
            if (rowData == null)
                return;
            if (CurGrid.DisplayMode == DressDisplayMode.Detail
                && rowData.ContainsKey("packid")
                && !string.IsNullOrEmpty(rowData.GetValue<string>("packid",""))
                && rowData.GetValue<int>("packid",0) > 0) {
                MessageBox.Show("明细格式下不能删除存在配码信息的数据！");
                e.Cancel = true;
                return;
            }
        }

        public void OnSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e) {
            // draft is read as text here, with "0" as the default when absent, and the value "4"
            // blocks deleting.
            if (_BillData.GetValue<string>("draft", "0") == "4") {
                e.Cancel = true;
                return;
            }
            //折扣显示时不允许删除
            if (_OldPreferential != 0) {
                e.Cancel = true;
                return;
            }


            DressGrid CurGrid = sender as DressGrid;
            IHashObject rowData = (HashObject)CurGrid.SelectedRowData;
            if (rowData == null)
                return;
            if (CurGrid.DisplayMode == DressDisplayMode.Detail
                && rowData.ContainsKey("packid")
                && !string.IsNullOrEmpty(rowData.GetValue<string>("packid", ""))
                && rowData.GetValue<int>("packid", 0) > 0) {
                MessageBox.Show("明细格式下不能删除存在配码信息的数据！");
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Switches the selected row's unit on double-click, after checks for discount, accept
        /// mode, read-only or disabled grid, double-unit support, a product on the row, and unique
        /// codes.
        /// </summary>
        public virtual void OnUnitDoubleClick(object sender, EventArgs e) {
            //折扣显示时不允许切换单位
            if (_OldPreferential != 0)
                return;

            //挂账界面不允许更改单位
            if (_VchOpenType == VchUtils_OperateBill.VchOpenType.Accept)
                return;

            DressGrid curGrid = (sender as Column).OwningGrid as DressGrid;
            if (curGrid == null)
                return;
            if (curGrid.IsReadOnly || !curGrid.IsEnabled)
                return;
            if (!curGrid.UseDoubleUnitColumn)
                return;
            IHashObject rowdata = curGrid.SelectedRowData;

            if (rowdata == null || !rowdata.ContainsKey("typeid") || string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")))
                return;

            //如果商品存在唯一码信息，则不能切换单位
            if (UIUtils.CheckAlert(curGrid.IsUniqueCodeExist(rowdata), "以唯一码方式录入的商品不能切换单位！"))
                return;

            // A double-click while the service is busy is dropped silently.
            if (_BillService.IsBusy) return;

            // The product is loaded asynchronously. UnitChanged runs only on success with a
            // non-null result, and always recomputes quantities.
            _BillService.GetPtype(rowdata.GetValue<string>("typeid"), (o, arg) => {
                if (arg.Error != null) {
                    UIUtils.ShowError(arg.Error);
                } else {
                    if (arg.ResultValue != null) {
                        UnitChanged(curGrid, rowdata, arg.ResultValue, true);
                    } else {
                        MessageBox.Show("该商品的其他单位数据为空，无法进行单位切换！");
                    }
                }
            });
        }

        //本方法用于设置切换单位之后的影响，方便其他单据更改
        public virtual void UnitChanged(DressGrid curGrid, IHashObject RowData, IHashObject objSelectedUnit, bool reComputeQty) {
            // Nothing happens when the row already has the target's SingleUnit flag. Otherwise the
            // unit fields are copied, prices are multiplied by the new rate, and quantities are
            // divided by it when reComputeQty is set. For example, at rate 12 a price of 5 becomes
            // 60 and a qty of 24 becomes 2.
            decimal Qty = 0;
            //单位改变后系数更改
            if (RowData.GetValue<bool>(DressClientSettings.SingleUnit) == objSelectedUnit.GetValue<bool>(DressClientSettings.SingleUnit))
                return;           
            decimal orUnitRate = RowData.GetValue<decimal>("unitrate");
            decimal curUnitRate = objSelectedUnit.GetValue<decimal>("unitrate");
                RowData["unit1"] = objSelectedUnit.GetValue<string>("unit1");
                RowData["unit2"] = objSelectedUnit.GetValue<string>("unit2");
                RowData["unitrate"] = objSelectedUnit.GetValue<decimal>("unitrate");
                RowData[DressClientSettings.SingleUnit] = objSelectedUnit[DressClientSettings.SingleUnit];

            // A rate of 0 or ±1 on either side skips all scaling: 1 would change nothing, and 0
            // would make the division throw.
            if (Math.Abs(orUnitRate) == 1 || Math.Abs(orUnitRate)== 0 ||
                 Math.Abs(curUnitRate) == 1 || Math.Abs(curUnitRate) == 0) {
                curGrid.ModifySelectedRowData(RowData);
            } else {
                // With a zero quantity, only prices are scaled, even when reComputeQty is set.
                if (RowData.GetValue<decimal>(DressClientSettings.QtyField) == 0) {
                    RowData[DressClientSettings.PriceField] = RowData.GetValue<decimal>(DressClientSettings.PriceField) * curUnitRate;
                    if (RowData.ContainsKey(DressClientSettings.RetailPriceField) && RowData[DressClientSettings.RetailPriceField] != null) {
                        RowData[DressClientSettings.RetailPriceField] = RowData.GetValue<decimal>(DressClientSettings.RetailPriceField) * curUnitRate;
                    }
                    Calc_AllTotal(RowData, true);
                    curGrid.ModifySelectedRowData(RowData);
                } else if (curGrid.DisplayMode == DressDisplayMode.Detail) {
                    // Detail rows hold one quantity, so it is divided directly.
                    if (reComputeQty) RowData[DressClientSettings.QtyField] = RowData.GetValue<decimal>(DressClientSettings.QtyField) / curUnitRate;
                    RowData[DressClientSettings.PriceField] = RowData.GetValue<decimal>(DressClientSettings.PriceField) * curUnitRate;
                    if (RowData.ContainsKey(DressClientSettings.RetailPriceField) && RowData[DressClientSettings.RetailPriceField] != null) {
                        RowData[DressClientSettings.RetailPriceField] = RowData.GetValue<decimal>(DressClientSettings.RetailPriceField) * curUnitRate;
                    }
                    Calc_AllTotal(RowData, true);
                    curGrid.ModifySelectedRowData(RowData);
                } else if (curGrid.DisplayMode == DressDisplayMode.Standard) {
                    if (reComputeQty) {
                        // Standard mode divides each size column and sums them into Qty. Sizes
                        // without a column in the row are neither scaled nor counted.
                        IList sizelist = curGrid.GetSizeList(RowData.GetValue<string>("typeid"));
                        foreach (IHashObject objsize in sizelist) {
                            IHashObject sizeObject = curGrid.GetSizeObject(RowData.GetValue<string>("typeid"), objsize.GetValue<int>("sizeid"));
                            if (sizeObject == null) continue;
                            string ColumnField = "size_" + sizeObject.GetValue<int>("sizeindex").ToString();
                            if (!RowData.ContainsKey(ColumnField)) {
                                continue;
                            }
                            RowData[ColumnField] = RowData.GetValue<decimal>(ColumnField) / curUnitRate;
                            Qty += RowData.GetValue<decimal>(ColumnField);
                        }
                    }
                    RowData[DressClientSettings.PriceField] = RowData.GetValue<decimal>(DressClientSettings.PriceField) * curUnitRate;
                    if (RowData.ContainsKey(DressClientSettings.RetailPriceField) && RowData[DressClientSettings.RetailPriceField] != null) {
                        RowData[DressClientSettings.RetailPriceField] = RowData.GetValue<decimal>(DressClientSettings.RetailPriceField) * curUnitRate;
                    }
                    // With reComputeQty false, Qty stays 0 and the qty field is left as it was.
                    if (reComputeQty) RowData[DressClientSettings.QtyField] = Qty;
                    Calc_AllTotal(RowData, true);
                    curGrid.ModifySelectedRowData(RowData);
                } else if (curGrid.DisplayMode == DressDisplayMode.Master) {
                    if (reComputeQty) {
                        // Master mode scales the hidden colour/size breakdown in place and
                        // rebuilds the total from it.
                        IList cslist = RowData.GetValue<IList>("_colorSizeQty");
                        foreach (IHashObject cs in cslist) {
                            cs[DressClientSettings.QtyField] = cs.GetValue<decimal>(DressClientSettings.QtyField) / curUnitRate;
                            Qty += cs.GetValue<decimal>(DressClientSettings.QtyField);
                        }
                        RowData["_colorSizeQty"] = cslist;
                    }
                    RowData[DressClientSettings.PriceField] = RowData.GetValue<decimal>(DressClientSettings.PriceField) * curUnitRate;
                    if (RowData.ContainsKey(DressClientSettings.RetailPriceField) && RowData[DressClientSettings.RetailPriceField] != null) {
                        RowData[DressClientSettings.RetailPriceField] = RowData.GetValue<decimal>(DressClientSettings.RetailPriceField) * curUnitRate;
                    }
                    if (reComputeQty) RowData[DressClientSettings.QtyField] = Qty;
                    Calc_AllTotal(RowData, true);
                    curGrid.ModifySelectedRowData(RowData);
                }
            }

        }

        /// <summary>
        /// Runs only when the server context sets ShowBarCode and the display-mode selector is on
        /// index 2. All rows are looked up in a single service call using three parallel id lists.
        /// </summary>
        public virtual void QueryBarCode(IList list) {
            if (list == null || list.Count == 0) return;
            if (!_BillForm.ServerContext.VariableExists("ShowBarCode") || !Convert.ToBoolean(_BillForm.ServerContext[("ShowBarCode")]) || (_BillForm.ddeDisplayMode.SelectedIndex != 2))
                return;

            IList typeidlist = new List<string>();
            IList coloridlist = new List<string>();
            IList sizeidlist = new List<string>();
            foreach (object o in list) {
                IHashObject rowdata = (IHashObject)o;
                typeidlist.Add(rowdata.GetValue<string>("typeid"));
                coloridlist.Add(rowdata.GetValue<string>("colorid"));
                sizeidlist.Add(rowdata.GetValue<string>("sizeid"));
            }
            IList BarCodeList = _BillService.QueryBarCode(typeidlist, coloridlist, sizeidlist);

            // Each row takes the first barcode matching its typeid (as ptypeid), colorid and
            // sizeid. Unmatched rows keep whatever barcode they already had.
            foreach (object o in list) {
                IHashObject rowdata = (IHashObject)o;
                foreach (IHashObject barcode in BarCodeList) {
                    if (rowdata.GetValue<string>("typeid") == barcode.GetValue<string>("ptypeid") && rowdata.GetValue<string>("colorid") == barcode.GetValue<string>("colorid") && rowdata.GetValue<string>("sizeid") == barcode.GetValue<string>("sizeid")) {
                        rowdata["barcode"] = barcode["barcode"];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Empty hook; derived bills can override it.
        /// </summary>
        public virtual void OnGridSelectionBeforeChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Empty hook; derived bills can override it.
        /// </summary>
        public virtual void OnGridSelectionChanged(object sender, EventArgs e) {

        }
    }

}

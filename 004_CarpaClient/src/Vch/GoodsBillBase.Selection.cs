/*
 * Handles what happens after goods are picked into a bill's DressGrid, and fills the grid rows. A
 * returned goods selection may first pass through a color and size quantity dialog before it goes
 * to the bill service, whose result goes to GridSelector_GetResult. Pack selection, pack quantity
 * edits and clearing a pack code all end in PackSelector_Result, which rewrites the row's size
 * columns and qty. The color-size dialog writes its result back through CS_DlgIn_Result.
 * _isPackEnter is shared state: OnPackEnterPress sets it, and the next _OnPackClick reads it and
 * resets it.
 */
using System;
using SelneFen.vch;
using Galbenia.Windows.Controls;
using CarpaServer.vch.Proxy;
using Carpa.Collections;
using CarpaClient.Controls;
using System.Collections;
using CarpaClient.Selector;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Net;

namespace CarpaClient.vch
{
    public partial class GoodsBillBase : IGoodsBill
    {
        #region 表格选择
        /// <summary>
        /// 商品选择器返回时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="lstTypeIds"></param>
        public virtual void GridSelector_ReturnSel(object sender, IList lstTypeIds)
        {
            // A null or empty selection ends here, and nothing is queried.
            if (lstTypeIds == null || lstTypeIds.Count == 0) return;

            // The sender must be an XWSelectorEdit whose selector sits in a DressGrid; both casts
            // throw InvalidCastException on any other type.
            XWSelectorEdit SelectorEdit = (XWSelectorEdit)sender;
            DressGrid CurGrid = (DressGrid)SelectorEdit.Selector.OwningGrid;

            // The selector's own page params supply the ktypeid passed on to the color-size
            // selector below.
            IHashObject OrigiPageParams = SelectorEdit.SelectorPageParams;

            // The dialog branch runs only for exactly one item with psonnum 0 and coloridlist not
            // "1", in Standard or Detail mode. For example, two returned items, or a Master grid,
            // skip it and go straight to GridSelector_ReturnSelEx.
            if (lstTypeIds.Count == 1&&
                (lstTypeIds[0] as IHashObject).GetValue<int>("psonnum") == 0 &&
                (lstTypeIds[0] as IHashObject).GetValue<string>("coloridlist") != "1" &&
                (CurGrid.DisplayMode == DressDisplayMode.Standard || CurGrid.DisplayMode == DressDisplayMode.Detail))
            {
                //直接返回

                IHashObject SelectGoodsParams = new HashObject();
                SelectGoodsParams["isvch"] = 1;
                // ktypeid is copied only when the key exists with a non-null value; otherwise it
                // is an empty string.
                SelectGoodsParams["ktypeid"] = OrigiPageParams.ContainsKey("ktypeid") && OrigiPageParams["ktypeid"] != null ? OrigiPageParams["ktypeid"] : "";
                SelectGoodsParams["ptypeid"] = (lstTypeIds[0] as IHashObject).GetValue<string>("ptypeid");

                // For vch type "221" with a Jm operator, the selector opens with QtyShow false and
                // bDisplayStop 0.
                if (_VchType == "221"&&AppUtils.IsJmOperator)
                {
                    SelectGoodsParams["QtyShow"] = false;
                    SelectGoodsParams["bDisplayStop"] = 0;
                }

                // The query is started only from the Ok handler below, so this branch returns
                // without calling GridSelector_ReturnSelEx itself.
                VchPCSelectorVAction selectorAction = new VchPCSelectorVAction();
                selectorAction.PageParams = SelectGoodsParams;
                selectorAction.ExecuteModal();
                selectorAction.Form.Ok += (s, e) =>
                {
                    IList resultTypeIds = new ArrayList();
                    IHashObject SelectorData;
                    string TypeIds = "";

                    VchPCSelectorVForm SelectorForm = (VchPCSelectorVForm)s;
                    SelectorData = SelectorForm.ColorSizeQty;
                    // With no ColorSizeQty, the Ok event is cancelled and no query is made.
                    if (SelectorData == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The list under "details." is tested as a string for content, and
                    // "details.cci" is the fallback; if both are empty, Ok is cancelled.
                    TypeIds = SelectorData.GetValue<string>("details.");
                    if(string.IsNullOrEmpty(TypeIds))
                    {
                        TypeIds = SelectorData.GetValue<string>("details.cci");
                    }

                    if (string.IsNullOrEmpty(TypeIds))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The first entry carries only typeid, teminalprice and p of the picked item,
                    // with no quantity; one entry per size line follows it.
                    IHashObject typeInfo = new HashObject();
                    typeInfo["typeid"] = (lstTypeIds[0] as IHashObject).GetValue<int>("ptypeid").ToString();
                    typeInfo["teminalprice"] = (lstTypeIds[0] as IHashObject).GetValue<decimal>("retailprice").ToString();
                    typeInfo["p"] = (lstTypeIds[0] as IHashObject).GetValue<decimal>("purchaseprice").ToString();
                    resultTypeIds.Add(typeInfo);

                    // Each size line of "details." becomes its own entry with that line's qty and
                    // sizeid.
                    foreach (HashObject colorSizeQty in (ArrayList)SelectorData["details."])
                    {
                        HashObject sizeColor = new HashObject();
                        
                        sizeColor["typeid"] = ((HashObject)lstTypeIds[0])["ptypeid"].ToString();
                        sizeColor["teminalprice"] = ((HashObject)lstTypeIds[0])["retailprice"].ToString();
                        // Allot codes and batch come from the whole selection, so every size entry
                        // gets the same values.
                        sizeColor["al"] = SelectorData["_allotCodes"];
                        sizeColor["qty"] = colorSizeQty["qty"];
                        sizeColor["batch"] = SelectorData["_batch"];
                        sizeColor["p"] = ((HashObject)lstTypeIds[0])["purchaseprice"].ToString();
                        sizeColor["sizeid"] = colorSizeQty["sizeid"];
                        resultTypeIds.Add(sizeColor);
                    }

                    // The captured sender is the original XWSelectorEdit, not the form, so the
                    // next method can reach the grid through it.
                    GridSelector_ReturnSelEx(sender, resultTypeIds); //继续调用下层方法
                };

                return;
            }

            // 选择器返回数据 //
            GridSelector_ReturnSelEx(sender, lstTypeIds);
        }
        /// <summary>
        /// 真实用于商品选择器返回时使用的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="lstTypeIds"></param>
        protected virtual void GridSelector_ReturnSelEx(object sender, IList lstTypeIds)
        {
            // The grid is reached the same way as in GridSelector_ReturnSel, so the same cast
            // rules apply.
            XWSelectorEdit SelectorEdit = (XWSelectorEdit)sender;
            DressGrid CurGrid = (DressGrid)SelectorEdit.Selector.OwningGrid;

            IHashObject Params = new HashObject();
            Params["gridmode"] = CurGrid.DisplayMode;
            Params["griddatafield"] = CurGrid.DataField;

            // If GridSelector_SetParams returns false, the method stops and no service query is
            // sent.
            if (!GridSelector_SetParams(Params))
            {
                return;
            }

            // A VIP id is sent only when the card control is visible and has a value, and the grid
            // is the one stored under _StockQty_Control["Grid"]; otherwise it is "0".
            Params["vipid"] = _BillForm.VipCardId.IsVisible && _BillForm.VipCardId.Value != null && CurGrid == _StockQty_Control["Grid"] ? _BillForm.VipCardId.Value.ToString() : "0";
            Params["types"] = lstTypeIds;
            Params["searchtype"] = "";
            Params["filter"] = "";
            Params["pageparams"] = _BillForm.PageParams;
            // phid comes from the PHID control only while it is visible; otherwise "0".
            Params["phid"] = _BillForm.PHID.IsVisible ? _BillForm.PHID.Value : "0";
            // Last parameter. The whole Params then goes to QueryGridBaseInfo, whose callback
            // passes this grid and the result to GridSelector_GetResult.
            Params["useDBUnit"] = CurGrid.UseDoubleUnitColumn;

            // 服务查询 //
            _BillService.QueryGridBaseInfo(Params, (result) =>
            {
                // 自由处理返回结果 //
                GridSelector_GetResult(CurGrid, result);
            });
        }
        #endregion

        #region 装箱选择
        /// <summary>
        /// 装箱按钮的回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPackEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            // Only sets the flag; the next _OnPackClick reads it to use the typed text as a
            // filter.
            _isPackEnter = true;
        }

        /// <summary>
        /// 按钮装箱点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnPackClick(object sender, EventArgs e)
        {
            // A null sender ends here. Any sender that is not a SelectorColumn throws at the cast.
            SelectorColumn Col = (SelectorColumn)sender;
            if (Col == null) return;

            // Columns whose owning grid is not a DressGrid are ignored.
            DressGrid curGrid = Col.OwningGrid as DressGrid;
            if (curGrid == null) return;

            // The pack is applied to the grid's currently selected row.
            IHashObject rowdata = curGrid.SelectedRowData;

            _OnPackClick(curGrid, rowdata, e);
        }
        /// <summary>
        /// 准备调用装箱选择
        /// </summary>
        /// <param name="curGrid"></param>
        /// <param name="data">当前商品行数据</param>
        private void _OnPackClick(DressGrid curGrid, IHashObject data, EventArgs e)
        {
            // The bill is marked modified as soon as pack selection starts.
            _BillModified = true;

            // The row index is captured now, so the asynchronous callback writes to this row.
            int rowIndex = curGrid.SelectedRowIndex;
            string typeid = data.GetValue<string>("typeid");

            IHashObject pageParam = new HashObject();
            pageParam["isaddnew"] = 1;
            // Selector type "8" is the pack list. parentcontrolid limits it to packs for this
            // row's typeid.
            pageParam["selecttype"] = "8"; //装箱
            pageParam["isonlylist"] = 1;

            //只用单据中的商品
            pageParam["parentcontrolid"] = typeid;
            // After an enter press, e must be a SelectorButtonClickEventArgs; its edit text
            // becomes the selector's filter.
            if (_isPackEnter)
            {
                pageParam["filter"] = ((SelectorButtonClickEventArgs)e).Edit.Text;//开单时编号回车返回调出的商品由装箱选择继续进行
            }
            // The flag is reset on every call, so a later plain click opens the selector without a
            // filter.
            _isPackEnter = false;
            //调出选择
            SelectorUtils.NoControlCallSelector((result) =>
            {
                // The chosen pack details fill the row's size columns, with isClear false.
                PackSelector_Result(curGrid, rowIndex, data, result, false);
            }, "O", pageParam);
        }

        /// <summary>
        /// 装箱输入装箱数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnPackQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // A column outside a DressGrid is ignored; the edit applies to the selected row.
            DressGrid curGrid = e.Column.OwningGrid as DressGrid;
            if (curGrid == null) return;

            IHashObject rowdata = curGrid.SelectedRowData;

            _OnPackQtyChange(curGrid, rowdata, e);
        }

        private void _OnPackQtyChange(DressGrid curGrid, IHashObject rowdata, ColumnChangeEventArgs e)
        {
            _BillModified = true;

            IList oPackList = curGrid.GetAllotCode(rowdata);

            // A null, zero or negative pack quantity clears the size columns and sets qty to 0.
            // For example, 0 clears and 2 refetches.
            if (e.Value == null || Convert.ToDecimal(e.Value) <= 0)
            {
                PackSelector_Result(curGrid, e.RowIndex, rowdata, null, true);
            }
            else
            {
                // Otherwise the pack's details are fetched by the row's packid, and the sizes are
                // refilled asynchronously.
                _BillService.GetPackDetailByPackID(rowdata.GetValue<string>("packid"), (result) =>
                {
                    PackSelector_Result(curGrid, e.RowIndex, rowdata, result, false);
                });
            }
        }

        /// <summary>
        /// 装箱字段修改事件
        /// </summary>
        public virtual void OnPackChange(object sender, ColumnChangeEventArgs e)
        {
            Column Col = sender as Column;
            string datafield = Col.DataField.ToLower();
            DressGrid curGrid = Col.OwningGrid as DressGrid;
            IHashObject rowdata = e.RowData as IHashObject;

            // Only the pack code and pack name columns are handled here.
            if (Col.DataField == "packusercode" || Col.DataField == "packname")
            {
                // Runs only when a non-empty value is cleared. For example, "A01" to "" triggers
                // it; "" to "A01" does not.
                if ((e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) &&
                    (e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString()))
                    )
                {
                    _OnPackChange(curGrid, rowdata, Col, e);
                }
            }
        }

        /// <summary>
        /// 处理装箱字段的修改
        /// </summary>
        /// <param name="CurGrid"></param>
        /// <param name="Col"></param>
        /// <param name="e"></param>
        private void _OnPackChange(DressGrid CurGrid, IHashObject rowdata, Column Col, ColumnChangeEventArgs e)
        {
            // The bill is marked modified before the row's pack data is cleared.
            _BillModified = true; 
            //要清空商品的明细
            if (CurGrid.DisplayMode == DressDisplayMode.Standard)
            {
                // In Standard mode the allot code id, code, name and qty fields are emptied.
                // Master mode clears _allotCodes instead, and Detail mode clears neither.
                rowdata[DressClientSettings.AllotCodeIdField] = "";
                rowdata[DressClientSettings.AllotCodeField] = "";
                rowdata[DressClientSettings.AllotCodeNameField] = "";
                rowdata[DressClientSettings.AllotCodeQtyField] = null;
            }
            if (CurGrid.DisplayMode == DressDisplayMode.Master)
            {
                rowdata["_allotCodes"] = null;
            }

            // Passing isClear true removes every size column and sets qty to 0.
            PackSelector_Result(CurGrid, e.RowIndex, rowdata, null, true);

            // BeginInvoke delays restarting the edit on the same column until the current change
            // handling has finished.
            CurGrid.Dispatcher.BeginInvoke(() =>
            {
                CurGrid.StartEdit(CurGrid.SelectedRowIndex, Col.FieldName);
            });
        }

        /// <summary>
        /// 独立装箱明细的选择结果
        /// </summary>
        /// <param name="resultList"></param>
        private void PackSelector_Result(DressGrid curGrid, int rowIndex, IHashObject rowdata, IList resultList, bool isClear)
        {
            // Running total of all filled size quantities; it stays 0 when isClear is true.
            decimal allQty = 0;

            // Sizes are looked up by the row's typeid.
            IList oSizeList = curGrid.GetSizeList(rowdata.GetValue<string>("typeid"));
            foreach (IHashObject sizeItem in oSizeList)
            {
                IHashObject sizeData = null;
                // If GetSizeObject throws, the user gets an alert, sizeData stays null, and that
                // size is skipped.
                try
                {
                    sizeData = curGrid.GetSizeObject(rowdata.GetValue<string>("typeid"), sizeItem.GetValue<int>("sizeid"));
                }
                catch {
                    UIUtils.CheckAlert(true, "单据中未找到对应的尺码，请确认商品尺码是否有变动");
                }

                if (sizeData == null)
                {
                    continue;
                }

                // Size columns are named by size index. For example, sizeindex 3 gives "size_3".
                string SizeFieldName = "size_" + sizeData.GetValue<int>("sizeindex").ToString();

                if (isClear)
                {
                    // Clearing removes the size field from the row instead of setting it to 0.
                    if (rowdata.ContainsKey(SizeFieldName)) rowdata.Remove(SizeFieldName);
                } 
                else
                {
                    foreach (IHashObject resultItem in resultList)
                    {
                        // A result item matches a size when its non-empty pstypeid equals the
                        // size's non-empty sizeid, compared as strings.
                        if (!String.IsNullOrEmpty(sizeItem.GetValue<string>("sizeid")) &&
                            !String.IsNullOrEmpty(resultItem.GetValue<string>("pstypeid")) &&
                            sizeItem.GetValue<string>("sizeid") == resultItem.GetValue<string>("pstypeid"))
                        {
                            // The pack's per-size qty times the row's packqty is rounded with
                            // AppUtils.Pub_Price. For example, qty 2 and packqty 3 give 6.
                            rowdata[SizeFieldName] = DressMath.roundTo(resultItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price);

                            allQty += DressMath.roundTo(resultItem.GetValue<decimal>("qty") * rowdata.GetValue<decimal>("packqty"), AppUtils.Pub_Price);
                        }
                    }
                }
            }

            // The row total is the sum of the filled sizes. Totals are then recalculated before
            // the row is written back at the captured index.
            rowdata["qty"] = allQty;
            Calc_AllTotal(rowdata, false);
            curGrid.ModifyRowData(rowIndex, rowdata);
        }
        #endregion

        #region  彩色尺码
        /// <summary>
        /// 彩色尺码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void CS_DlgIn(object sender, EventArgs e)
        {
            // Works on the selected row of the grid that owns the clicked column.
            DressGrid CurGrid = (sender as Column).OwningGrid as DressGrid;
            IHashObject rowdata = CurGrid.SelectedRowData;

            SetColorSizeAction pageCS = new SetColorSizeAction();
            IHashObject pageParams = new HashObject();
            pageParams["vchtype"] = _VchType;
            pageParams["ptypeid"] = rowdata["typeid"];
            pageParams["pfullname"] = rowdata["fullname"];
            // The dialog is read-only whenever _BillEditState is negative.
            pageParams["readonly"] = _BillEditState < 0;
            pageParams["griddatafield"] = CurGrid.DataField;
            pageParams["useallotcode"] = CurGrid.UseAllotCode;
            pageParams["useDBUnit"] = CurGrid.UseDoubleUnitColumn;
            pageParams["curUnit"] = rowdata["singleunit"];
            pageParams["DressDisplayMode"] = CurGrid.DisplayMode.ToString();
            pageParams["DisplayInput"] = true;
            if (CurGrid.UseAllotCode)
            {
                // The pack list is passed only when the grid uses allot codes.
                pageParams["packList"] = CurGrid.GetAllotCode(rowdata);
            }

            // Vch types "218" and "212" ask the dialog to check the ktype.
            if (_VchType == "218" || _VchType == "212")
            {
                pageParams["CheckKtype"] = true;
            }

            // If GridSelector_SetParams returns false, the dialog does not open.
            if (!GridSelector_SetParams(pageParams))
            {
                return;
            }

            // Stock checking is on only if this vch type requires it and this grid's DataField
            // matches the stock grid's.
            if (VchUtils_VchSet.CheckVch_IsCheckStockQty(_VchType) && CurGrid.DataField == (_StockQty_Control["Grid"] as DressGrid).DataField)
                pageParams["checkstockqty"] = 1;

            if (CurGrid.DisplayMode == DressDisplayMode.Master)
            {
                // In Master mode, a row with a unique code gets a total-only, non-input dialog
                // with no color-size list.
                if (CurGrid.UseUniqueCode && CurGrid.IsUniqueCodeExist(rowdata))
                {
                    // For vch type "221" with a Jm operator, the dialog is not opened for such
                    // rows.
                    if (_VchType == "221" && AppUtils.IsJmOperator) return;

                    //商品唯一码不为空，只能使用唯一码，只读，错误行列数据
                    pageParams["showqtytype"] = 1;
                    pageParams["cs"] = null;
                    pageParams["DisplayInput"] = false;
                }
                else
                {
                    // A non-zero Preferential switches to total display with no color-size list.
                    // For example, Preferential 5 gives showqtytype 1, and 0 or null gives 0 plus
                    // the row's _colorSizeQty.
                    pageParams["showqtytype"] = _BillForm.Preferential.Value != null && Convert.ToDecimal(_BillForm.Preferential.Value) != 0 ? 1 : 0;
                    pageParams["cs"] = _BillForm.Preferential.Value != null && Convert.ToDecimal(_BillForm.Preferential.Value) != 0 ? null : rowdata["_colorSizeQty"];
                }

                //已上传到ZDT条码单据不可编辑颜色尺码数量
                if (_BillService.BillIsFromZDT(_BillData.GetValue<int>("vchcode", 0)) || _BillData.GetValue<bool>("posupload"))
                {
                    // The dialog is forced read-only when BillIsFromZDT holds for the bill's
                    // vchcode or posupload is set.
                    pageParams["readonly"] = true;
                }
            }
            else
            {
                // 备注： //
                /**********
                 * 
                 * showqtytype 
                 * 0:明细显示 1：总数显示
                 * 
                 *********/

                if (_VchType == "221" && AppUtils.IsJmOperator) return;

                // Non-Master modes always use total display, and the dialog gets no color-size
                // list.
                pageParams["showqtytype"] = 1;
                pageParams["cs"] = null;
            }

            if (CurGrid.DisplayMode == DressDisplayMode.Detail)
            {
                // In Detail mode with total display, the dialog is given the row's own size and
                // color.
                if (pageParams.GetValue<int>("showqtytype") != 0)
                {
                    pageParams["sizeid"] = rowdata["sizeid"];
                    pageParams["colorid"] = rowdata["colorid"];
                }
                else
                {
                    pageParams["sizeid"] = 0;
                    pageParams["colorid"] = 0;
                }
            }

            // Subclasses can change any parameter here, after all defaults are set and just before
            // the dialog opens.
            CS_DlgIn_SetParams(CurGrid, pageParams);

            pageCS.PageParams = pageParams;
            // The dialog opens modally. Only its Ok event writes results back through
            // CS_DlgIn_Result.
            pageCS.ExecuteModal();

            pageCS.Form.Closed += (s, e_) =>
            {
                SetColorSizeForm resultForm = (SetColorSizeForm)s;
                int resultIntNum = (int)Convert.ToSingle(resultForm.DialogResult);
                if (resultIntNum == 0)
                {

                }
            };

            pageCS.Form.Ok += (s, e_) =>
            {
                SetColorSizeForm resultForm = (SetColorSizeForm)s;

                // pageParams is the same object the dialog was opened with, including any changes
                // made by CS_DlgIn_SetParams.
                CS_DlgIn_Result(CurGrid, pageParams, resultForm.ResultCSQty, e_);
            };
        }

        /// <summary>
        /// 彩色尺码在打开之前调用（要求子类重载）
        /// </summary>
        /// <param name="Params"></param>
        public virtual void CS_DlgIn_SetParams(DressGrid CurGrid, IHashObject Params) { }

        /// <summary>
        /// 彩色尺码的结果
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="ResultCSQty"></param>
        public virtual void CS_DlgIn_Result(DressGrid CurGrid, IHashObject Params, IHashObject ResultCSQty, System.ComponentModel.CancelEventArgs e_)
        {
            // Sum becomes the row qty, returndata becomes _colorSizeQty, and packList becomes the
            // allot codes.
            decimal data = ResultCSQty.GetValue<decimal>("Sum");
            IList list = ResultCSQty.GetValue<IList>("returndata");
            IList cs = ResultCSQty.GetValue<IList>("packList");
            IHashObject rowdata = CurGrid.SelectedRowData;

            // The unit flag has changed when the row's SingleUnit flag differs from the dialog's
            // result.
            bool SingleUnitChanged = rowdata.GetValue<bool>(DressClientSettings.SingleUnit) != ResultCSQty.GetValue<bool>(DressClientSettings.SingleUnit);

            rowdata["_colorSizeQty"] = list;
            if (CurGrid.UseAllotCode)
            {
                CurGrid.SetAllotCode(rowdata, cs);
            }
            rowdata["qty"] = data;
            CurGrid.ModifyRowData(CurGrid.SelectedRowIndex, rowdata, true); //防止单位修改后找不见值

            // The selected row is read again after ModifyRowData, and that fresh object is used
            // for the unit or total step.
            IHashObject CurRowdata = CurGrid.SelectedRowData; 
            if (SingleUnitChanged)
            {
                IHashObject UnitData = new HashObject();
                // If the row was single-unit, the units keep their order and the rate is inverted.
                // For example, 12 becomes 1/12. Otherwise the units are swapped and the rate is
                // kept.
                if (rowdata.GetValue<bool>(DressClientSettings.SingleUnit))
                {
                    UnitData["unit1"] = ResultCSQty.GetValue<string>("unit1");
                    UnitData["unit2"] = ResultCSQty.GetValue<string>("unit2");
                    UnitData["unitrate"] = 1 / ResultCSQty.GetValue<decimal>("unitrate");
                    UnitData[DressClientSettings.SingleUnit] = 0;
                }
                else
                {
                    UnitData["unit1"] = ResultCSQty.GetValue<string>("unit2");
                    UnitData["unit2"] = ResultCSQty.GetValue<string>("unit1");
                    UnitData["unitrate"] = ResultCSQty.GetValue<decimal>("unitrate");
                    UnitData[DressClientSettings.SingleUnit] = 1;
                }
                // UnitChanged handles the rest of a unit switch. Without a switch, only totals are
                // recalculated and the row is written back.
                UnitChanged(CurGrid, CurRowdata, UnitData, false);
            }
            else
            {
                Calc_AllTotal(CurRowdata);
                CurGrid.ModifyRowData(CurGrid.SelectedRowIndex, CurRowdata, false);
            }
        }

        /// <summary>
        /// 根据颜色合尺码从 _RowData 中取出对应的颜色尺码的行数据
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="ColorId"></param>
        /// <param name="SizeId"></param>
        /// <returns></returns>
        public virtual object CS_GetCsQty(IHashObject RowData, int ColorId, int SizeId)
        {
            // A row with no color-size list, or a null one, yields null.
            if (!RowData.ContainsKey("_colorSizeQty") || RowData["_colorSizeQty"] == null) return null;

            IList csQtyList = (IList)RowData["_colorSizeQty"];

            // Items must be HashObject. Null items, and items missing colorid or sizeid, are
            // skipped.
            foreach (HashObject item in csQtyList)
            {
                if (item == null) continue;
                if (!item.ContainsKey("colorid") || item["colorid"] == null) continue;
                if (!item.ContainsKey("sizeid") || item["sizeid"] == null) continue;
                // Ids are compared as integers parsed from their text. For example, colorid "3"
                // and sizeid "7" match ColorId 3 and SizeId 7, and the first match's qty is
                // returned.
                if (Convert.ToInt32(item["colorid"].ToString()) == ColorId && Convert.ToInt32(item["sizeid"].ToString()) == SizeId)
                {
                    return item["qty"];
                }
            }
                
            // null also means no entry matched the pair.
            return null;
        }
        #endregion


        #region 数据处理
        /// <summary>
        /// 给指定行数据（几乎为空）赋初值
        /// </summary>
        /// <param name="CurGrid"></param>
        /// <param name="RowData"></param>
        public virtual void RowData_Init(DressGrid CurGrid, IHashObject RowData)
        {
            // 创建列 //
            foreach (Column col in CurGrid.Columns)
            {
                // Columns without a DataField are skipped, and keys already in the row keep their
                // values.
                if (!string.IsNullOrEmpty(col.DataField))
                {
                    if (!RowData.ContainsKey(col.DataField))
                    {
                        switch (col.DataField)
                        {
                            case "discount":
                                // A new discount defaults to the bill's sysdiscount as text, or
                                // "100" when that is absent or null; vipdiscount works the same
                                // way.
                                RowData.Add(col.DataField, _BillData.ContainsKey("sysdiscount") && _BillData["sysdiscount"] != null ? _BillData["sysdiscount"].ToString() : "100");
                                break;
                            case "vipdiscount":
                                RowData.Add(col.DataField, _BillData.ContainsKey("vipdiscount") && _BillData["vipdiscount"] != null ? _BillData["vipdiscount"].ToString() : "100");
                                break;
                            default:
                                // Every other new column field starts as null.
                                RowData.Add(col.DataField, null);
                                break;
                        }
                    }
                }
            }

            // These keys are set to null whatever they held and whatever columns exist.
            RowData["typeid"] = null;
            RowData["colorid"] = null;
            RowData["sizeid"] = null;
            RowData["_colorList"] = null;
            RowData["_sizeList"] = null;
            RowData["_colorSizeQty"] = null;
            RowData["sizenamelist"] = null;
            RowData["supplystate"] = null;
            RowData[DressClientSettings.SingleUnit] = null;
        }

        /// <summary>
        /// 把一行新数据的某字段ResultRowData[DataField]赋回到对应行数据RowData[DataField]之中
        /// </summary>
        /// <param name="CurGrid"></param>
        /// <param name="RowData"></param>
        /// <param name="ResultRowData"></param>
        public virtual void RowData_FillRow(DressGrid CurGrid, IHashObject RowData, IHashObject ResultRowData, IHashObject Params)
        {
            //RowData <== ResultRowData

            string[] keys = new string[RowData.Keys.Count];
            // The keys are copied first, so writes to RowData during filling do not disturb the
            // loop. Only keys already in RowData are filled; extra keys in ResultRowData are
            // ignored.
            RowData.Keys.CopyTo(keys, 0);
            foreach (string DataField in keys)
            {
                RowData_FillField(CurGrid, DataField, RowData, ResultRowData, Params);
            }
        }

        /// <summary>
        /// 把一行新数据的某字段ResultRowData[DataField]赋回到对应行数据RowData[DataField]之中
        /// </summary>
        /// <param name="CurGrid"></param>
        /// <param name="DataField"></param>
        /// <param name="RowData"></param>
        /// <param name="ResultRowData"></param>
        public virtual void RowData_FillField(DressGrid CurGrid, string DataField, IHashObject RowData, IHashObject ResultRowData, IHashObject Params)
        {
            // Field settings come from the server context. aIndex is below 0 when the field has no
            // entry, and then the column checks are skipped.
            IList aFieldInfo = (IList)_BillForm.ServerContext["InfoGridField"];
            int aIndex = VchUtils_Data.GetListIndex(aFieldInfo, "datafield", DataField);

            // The list has commas on both ends so lookups match whole names. For example,
            // ",price," does not match inside ",taxprice,".
            string calcfield = ",";
            calcfield += "tax,taxprice,taxtotal,tax_total,";
            calcfield += "price,total,discount,";
            calcfield += "convert,bargaintotal,salemoney,joincosttotal,joincostprice,costtotal,costprice,";
            calcfield += "custvalue1,custvalue2,custvalue3,custvalue4,custvalue5,custvalue6,";

            if (aIndex >= 0)
            {
                Column col;
                try
                {
                    // A column lookup that throws is treated as no column.
                    col = CurGrid.Columns[DataField];
                }
                catch 
                {
                    col = null;
                }

                // Calculated fields are left untouched for OperType 1 or 2 when their column is
                // missing or hidden.
                if ((col == null || !col.IsVisible) && Params != null && (Params.GetValue<int>("OperType",0) == 1 || Params.GetValue<int>("OperType", 0) == 2) && calcfield.IndexOf("," + DataField + ",") >= 0)
                {
                    return;
                }

            }

            // Copied only when the result has the field. After that, an empty grid or a non-empty
            // value stops here. Otherwise a field whose settings say remember = 1 takes its value
            // from the grid's last row.
            if (ResultRowData.ContainsKey(DataField)) RowData[DataField] = ResultRowData[DataField];

            // 初始化库存、最近等于0的值 //
            if (CurGrid.RecordCount == 0) return;

            // 已经有值不需要赋 //
            if (!String.IsNullOrEmpty(Convert.ToString(RowData[DataField]))) return;

            // 备注：默认调用设置 //
            if (aIndex >= 0 && (aFieldInfo[aIndex] as IHashObject).GetValue<int>("remember") == 1) RowData_Init_RememberCol(CurGrid, RowData, DataField);
        }

        protected virtual void RowData_Init_RememberCol(DressGrid CurGrid, IHashObject RowData, string DataField)
        {
            // The last row is RecordCount - 1, which callers reach only when RecordCount is not 0.
            // For example, 5 rows give index 4.
            RowData[DataField] = CurGrid.GetRowData(CurGrid.RecordCount - 1).GetValue<object>(DataField);
        }
        #endregion
    }
}

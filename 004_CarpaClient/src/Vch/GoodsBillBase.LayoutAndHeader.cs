/*
 * Builds the goods bill's header, grid and menu from configuration lists that the server places in
 * `_BillForm.ServerContext`, and handles the change events of the header fields. `SetVchRedWord`
 * switches the listed header and payment controls between red and black text and hides or shows
 * `tabpage2`. `CreateHead`, `CreateGrid` and `CreateMenu` apply the InfoHeadField, grid-field and
 * InfoMenuField entries to form controls and grid columns. `CreateGrid` also inserts read-only
 * custom-value columns whose double click opens `ShowSelectCustValueForm`. The change handlers
 * share `_BillForm`, `_BillData`, `_BillModified`, `_BillService` and `_VchType`. They update
 * linked controls, such as a warehouse after a BCtype change or a department after an Etype
 * change, and copy an operation type into every grid row once the user confirms.
 */
using System;
using SelneFen.vch;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.vch.Proxy;


using CarpaClient.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.vch
{
    public partial class GoodsBillBase : IGoodsBill
    {
        #region 设置红字
        /// <summary>
        /// Returns at once when the stored flag already equals the request, so calling it twice
        /// with the same value recolors nothing. Otherwise `tabpage2` is shown only for a black
        /// bill, the flag is stored, and each listed header, payment and total control gets the
        /// same color. For example, `SetVchRedWord(true)` on a black bill hides the tab and turns
        /// every listed control "red".
        /// </summary>
        public virtual void SetVchRedWord(bool IsRedWord)
        {
            // The comparison must run before `_BillRedWord` is written two lines below, so it sees
            // the previous state.
            if (this._BillRedWord == IsRedWord) return;
            _BillForm.tabpage2.IsVisible = !IsRedWord;
            _BillRedWord = IsRedWord;

            // The color is chosen once and assigned to every listed control below.
            string color = IsRedWord ? "red" : "black";
            _BillForm.BillDate.TextColor = color;
            _BillForm.Number.TextColor = color;
            _BillForm.BCtype.TextColor = color;
            _BillForm.BCtype2.TextColor = color;
            _BillForm.Etype.TextColor = color;
            _BillForm.Dtype.TextColor = color;
            _BillForm.Btype.TextColor = color;
            _BillForm.Ktype.TextColor = color;
            _BillForm.Ktype2.TextColor = color;
 
            _BillForm.LimitTime.TextColor = color;
            _BillForm.BarterType.TextColor = color;
            _BillForm.Summary.TextColor = color;
            _BillForm.Comment.TextColor = color;
            _BillForm.Preferential.TextColor = color;

            _BillForm.Cash.TextColor = color;
            _BillForm.CashTotal.TextColor = color;
            _BillForm.Bank.TextColor = color;
            _BillForm.BankTotal.TextColor = color;
            _BillForm.Ticket.TextColor = color;
            _BillForm.YUTotal.TextColor = color;
            _BillForm.ReturnTotal_Label.TextColor = color;
            _BillForm.ReturnTotal_Value.TextColor = color;
            _BillForm.StoreMoneyCard_Value.TextColor = color;
        }
        #endregion
        #region 创建表头，根据客户端配置
        /// <summary>
        /// Each entry of the InfoHeadField list names a form control in its "name" key, and
        /// `VchUtils.SetFormControl` applies the rest of the entry to that control. When the
        /// variable is missing or the list is empty, the method returns before `vpHead2` is
        /// touched, so the panel keeps its current visibility.
        /// </summary>
        public virtual void CreateHead()
        {
            if (!_BillForm.ServerContext.VariableExists("InfoHeadField")) return;
            
            IControl ctrl;
            IList lstHead = (IList)_BillForm.ServerContext["InfoHeadField"];
            if (lstHead == null || lstHead.Count == 0) return;
            foreach (IHashObject hoHead in lstHead)
            {
                // `FindControl` gives null when no control has that name. The selector step below
                // checks for null before it casts.
                ctrl = _BillForm.FindControl((hoHead["name"]).ToString()) as IControl;
                VchUtils.SetFormControl(ctrl, hoHead);
                // Each configured selector edit gets `bDisplayStop` set to 0 in its selector page
                // parameters.
                if (ctrl != null && ctrl is XWSelectorEdit)
                {
                    ((ctrl as XWSelectorEdit).SelectorPageParams as IDictionary<string, object>)["bDisplayStop"] = 0;
                }
            }
            // `vpHead2` is shown only after the whole list has been applied.
            VPanel vpHead2 = _BillForm.FindControl("vpHead2") as VPanel;
            vpHead2.IsVisible = true;
        }
        #endregion
        #region 创建表体，根据客户端配置
        /// <summary>
        /// Configures one goods grid in a fixed order. First come the global DressClientSettings
        /// field names, then the size display options, then the color and size cache for rows
        /// already on the bill. After that the captions, visibility and read-only state come from
        /// `lstGridField`, the custom-value columns are inserted, and the input-style flags,
        /// barcode hook and picture hook are set.
        /// </summary>
        public virtual void CreateGrid(DressGrid CurGrid, IList lstGridField)
        {

            // These assignments map the grid's logical fields to this bill's data keys; for
            // example, the product id is read from "typeid" and the tax rate from "tax". They run
            // before the null check further down, so they take effect even when `CurGrid` or
            // `lstGridField` is null.
            DressClientSettings.PtypeIdField = "typeid";
            DressClientSettings.TaxRateField = "tax";
            DressClientSettings.AllotCodeIdField = "packid";
            DressClientSettings.AllotCodeField = "packusercode";
            DressClientSettings.AllotCodeNameField = "packname";
            DressClientSettings.AllotCodeQtyField = "packqty";
            DressClientSettings.SizeGroupIDField = "sizegroupid";

            DressClientSettings.DoubleUnitRateField = "unitrate";
            DressClientSettings.DoubleUnit2Field = "unit2";
            DressClientSettings.DoubleUnitQtySum2 = "qtysum2";
            DressClientSettings.DoubleUnitMark = "unitmark";
            // `ShowSizeMultiHeader` is the inverse of `SizePrintConfig`: a true setting turns the
            // multi-row size header off.
            if (_BillForm.ServerContext.VariableExists("SizePrintConfig"))
            {
                CurGrid.ShowSizeMultiHeader = !(bool)_BillForm.ServerContext["SizePrintConfig"];
            }
            if (_BillForm.ServerContext.VariableExists("SizePrintConfig"))
            {
                CurGrid.ShowSizeMultiHeader = !(bool)_BillForm.ServerContext["SizePrintConfig"];
            }
            // When `EmptySizeConfig` is missing, `ShowAllSizes` is false, so every size is shown
            // only when the server sets it to true.
            if (_BillForm.ServerContext.VariableExists("EmptySizeConfig"))
            {
                CurGrid.ShowAllSizes = (bool)_BillForm.ServerContext["EmptySizeConfig"];
            }
            else
            {
                CurGrid.ShowAllSizes = false;
            }
            // Defaults to 0 when the variable is missing. Near the end of the method, 1 turns on
            // the allot-code columns and 2 the double-unit column; any other value turns on
            // neither.
            int iGoodsInputStyle = 0;
            if (_BillForm.ServerContext.VariableExists("goodsInputStyle"))
            {
                //商品输入方式：0=正常款,1=一货Ｎ码
                iGoodsInputStyle = (int) _BillForm.ServerContext["goodsInputStyle"];
            }
            if (CurGrid == null || lstGridField == null) return;
            // The cache is seeded for a saved bill (nonzero `vchcode`) or when the bill data
            // already holds a non-empty row list under the grid's `DataField`. Each row's `typeid`
            // is registered with its `_colorList` and `_sizeList` through `ModifyColorSizeCache`.
            if (_BillData.GetValue<int>("vchcode") != 0 ||
                ((IDictionary<String, object>) _BillData).ContainsKey(CurGrid.DataField) &&
                _BillData[CurGrid.DataField] != null &&
                _BillData.GetValue<IList>(CurGrid.DataField).Count != 0)
            {
                // The list is checked again because the `vchcode` branch of the condition above
                // does not look at the list at all.
                IList lstColorSize = _BillData.GetValue<IList>(CurGrid.DataField);
                if (lstColorSize != null && lstColorSize.Count > 0)
                    foreach (IHashObject hoColorSize in lstColorSize)
                        CurGrid.ModifyColorSizeCache(hoColorSize["typeid"].ToString(), hoColorSize["_colorList"] as IList,
                                                     hoColorSize["_sizeList"] as IList);
            }
            String strField; int idx;
            IHashObject ho;
            //把表格中可见列的标题设置为自定义的
            foreach (Column clmn in CurGrid.Columns)
            {
                strField = clmn.DataField;
                // Every column that is not an `XWBaseInfoColumn` loses `AllowHide`. This runs
                // before the empty-`DataField` check, so it also covers columns without a data
                // field.
                if (!(clmn is XWBaseInfoColumn))
                    clmn.AllowHide = false;
                if (String.IsNullOrEmpty(strField)) continue;
                // These four fields keep their designed visibility, caption and read-only state;
                // no configuration entry can change them.
                if (strField == "qty" || strField == "typeid"
                    || strField == "pctypeid" || strField == "pstypeid")
                {
                    //数量始终显示
                    continue;
                }
                // A column with no matching "datafield" entry in the configuration keeps its
                // designed settings.
                idx = VchUtils_Data.GetListIndex(lstGridField, "datafield", strField);
                if (idx < 0) continue;
                ho = (HashObject)lstGridField[idx];
                // A column is visible only when both "self" and "display" are true; for example,
                // self=1 with display=0 hides it.
                clmn.IsVisible = Convert.ToBoolean(ho["self"]) && Convert.ToBoolean(ho["display"]);
                // A read-only grid keeps all its configured columns read-only, whatever the
                // entry's "readonly" value is.
                clmn.IsReadOnly = ho.GetValue<bool>("readonly", false) || CurGrid.IsReadOnly;
                clmn.Caption = ho["disname"].ToString();
                // `ReplaceText` is set only when the entry holds a non-empty text, so an empty
                // value leaves any existing replace text in place.
                if (ho.ContainsKey("replacetext") && !String.IsNullOrEmpty(ho["replacetext"].ToString()))
                    clmn.ReplaceText = ho["replacetext"].ToString();
                // These two columns require `LSSJLimit` to be present in ServerContext as a bool.
                // When it is false, their values are shown as "***", which overrides any
                // configured replace text.
                if (clmn.ColumnName == "retailprice" || clmn.ColumnName == "retailtotal")
                {
                    bool LSSJLimit = (bool)_BillForm.ServerContext["LSSJLimit"];
                    if (!LSSJLimit)
                    {
                        clmn.ReplaceText = "***";
                    }
                }
                // A visible `optype` column becomes a drop-down of the OpTypeItems list, showing
                // "opername" and storing "opid", with `_opTypeDefault` as its default. Its caption
                // is the BarterType label without the trailing full-width colon, so "发货类型："
                // becomes "发货类型". When OpTypeItems is missing or null, the drop-down has no
                // source.
                if (clmn.ColumnName == "optype" && clmn.IsVisible)
                {
                    clmn.Caption = _BillForm.BarterType.Label.TrimEnd('：');
                    (clmn as DropDownColumn).DataTextField = "opername";
                    (clmn as DropDownColumn).DataValueField = "opid";
                    (clmn as DropDownColumn).DataSource =
                        _BillForm.ServerContext.VariableExists("OpTypeItems") && _BillForm.ServerContext["OpTypeItems"] != null
                        ? (IList)_BillForm.ServerContext["OpTypeItems"] : null;
                    (clmn as DropDownColumn).DefaultValue = _opTypeDefault;
                }
            }
            // Custom-value columns go in front of the grid's last two columns. Trace with N
            // columns: the first is inserted at N-2; the count becomes N+1 and `spliterCol`
            // becomes 3, so the next one also goes in at index N-2. Each later entry therefore
            // lands left of the earlier ones, and the original last two columns stay at the end.
            int spliterCol = 2;
            //增加客户值列
            foreach (Object obco in lstGridField)
            {
                ho = (IHashObject)obco;
                // Only configuration entries that carry a "custvalue" key produce a column.
                if (!ho.ContainsKey("custvalue")) continue;
                {
                    TextColumn tc = new TextColumn();
                    strField = ho.GetValue<string>("datafield");
                    tc.DataField = strField;
                    // `colField` and `hoCol` are declared inside the loop, so each double-click
                    // handler captures its own entry. `strField` and `ho` are declared outside the
                    // loop and would hold the last entry by the time the handler runs.
                    String colField = strField;
                    IHashObject hoCol = ho;
                    //默认所有列显示客户值，自己勾选或取消
                    tc.IsVisible = ho.GetValue<bool>("self", false) && ho.GetValue<bool>("display", false);
                    // Custom-value cells are read-only; their values change only through the
                    // double-click picker.
                    tc.IsReadOnly = true;
                    tc.Caption = ho["disname"].ToString();
                    String custvalueid = ho.GetValue<String>("custvalueid");
                    // When the bill is opened with the Accept open type, no double-click handler
                    // is attached, so its custom values cannot be picked.
                    if (_VchOpenType != VchUtils_OperateBill.VchOpenType.Accept)
                    {
                        tc.DoubleClick += delegate
                        {
                            // The current value of the selected row is handed to the picker.
                            String strOldCustvalue = (string)CurGrid.SelectedRowData[colField];
                            ShowSelectCustValueForm(custvalueid, strOldCustvalue, delegate(IHashObject hoCustValues)
                            {
                                #region
                                // The picked "reality" is written to the selected row, or an empty
                                // string when the key is missing.
                                CurGrid.SelectedRowData[colField] = hoCustValues.GetValue<string>("reality", "");
                                IList lstLinked = hoCustValues.GetValue<IList>("linkefield");
                                if (lstLinked != null && lstLinked.Count > 0)
                                {
                                    string strData;
                                    foreach (IHashObject hoLinkMap in lstLinked)
                                    {
                                        // Each linked entry with a nonzero "createtype" whose
                                        // "name" matches a grid column fills that column. With
                                        // createtype 1 the picked value is copied; 2 looks up a
                                        // name on the server; 3 takes the name of a configured
                                        // code value. Any other value leaves the column untouched.
                                        if (hoLinkMap != null && hoLinkMap.GetValue<int>("createtype") != 0)
                                        {
                                            if (hoLinkMap.GetValue<int>("createtype") != 0)
                                            {
                                                strData = hoLinkMap.GetValue<string>("name");
                                                if (String.IsNullOrEmpty(strData)) continue;//取不到名称不进行赋值
                                                if (CurGrid.Columns[strData] != null)
                                                {
                                                    //判断是哪一种赋值方式（直赋，取名称，取设置码值名称）
                                                    int createType = hoLinkMap.GetValue<int>("createtype");
                                                    if (createType == 1)
                                                    {//直赋

                                                        // If the assignment throws, the cell keeps its value
                                                        // and the loop continues with the next linked entry.
                                                        try
                                                        {
                                                            CurGrid.SelectedRowData[strData] = hoCustValues["reality"];
                                                        }
                                                        catch { }
                                                    }
                                                    else if (createType == 2)
                                                    {//取名称
                                                        if (hoCol.GetValue<bool>("custvalue")) continue;//如果是客户值列则直接跳过
                                                        // Looks up the target field's own grid
                                                        // configuration. Only fields whose "datatype" is "1"
                                                        // get a name lookup; other data types are left as
                                                        // they are.
                                                        IHashObject gcf = lstGridField[VchUtils_Data.GetListIndex(lstGridField, "datafield", strData)] as IHashObject;
                                                        if (gcf["datatype"].ToString() == "1")
                                                        {
                                                            // The request takes its service code from the link's
                                                            // "filequerycode", uses a single-space where string
                                                            // and the form's page parameters, and passes
                                                            // "fieldvalue" as one pair of [infotype, typeid]
                                                            // taken from the picked values.
                                                            IHashObject hoTemp = new HashObject();
                                                            hoTemp["servicecode"] = hoLinkMap["filequerycode"];
                                                            hoTemp["sqlwherestring"] = " ";
                                                           
                                                            hoTemp["pageparams"] = _BillForm.PageParams;
                                                            hoTemp["optkey"] = 2;//只查询名称
                                                            var lstvalue = new List<List<string>>();
                                                            if (hoCustValues.ContainsKey("reality") && !String.IsNullOrEmpty(hoCustValues.GetValue<string>("reality")))
                                                            {
                                                                var lst = new List<string>();
                                                                lst.Add(hoCustValues["infotype"].ToString());
                                                                lst.Add(hoCustValues["typeid"].ToString());
                                                                lstvalue.Add(lst);
                                                                hoTemp["fieldvalue"] = lstvalue;

                                                                // The lookup is asynchronous. On an error or a null
                                                                // result nothing changes; otherwise the "fieldname"
                                                                // of the first returned entry, when present, is
                                                                // written to the grid's selected row.
                                                                _BillService.CommonHelper_GetCommonNames(hoTemp, (IList obj, Exception error) =>
                                                                {
                                                                    if (error != null || obj == null)
                                                                    {
                                                                        return;
                                                                    }
                                                                    if (obj.Count > 0)
                                                                    {
                                                                        IHashObject hoCustvalues = obj[0] as IHashObject;
                                                                        if (hoCustvalues.ContainsKey("fieldname") && hoCustvalues["fieldname"] != null)
                                                                        {
                                                                            CurGrid.SelectedRowData[strData] = hoCustvalues.GetValue<string>("fieldname");
                                                                        }
                                                                        
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                // With an empty or missing "reality" no lookup is
                                                                // made, and the target simply receives that same
                                                                // value.
                                                                CurGrid.SelectedRowData[strData] = hoCustValues["reality"];
                                                            }
                                                        }

                                                    }
                                                    else if (createType == 3)
                                                    {//取设置码值名称
                                                        // The first entry of custValueCodeValueMap, together
                                                        // with the picked "reality" and "sn", is passed to
                                                        // `GetCustValuesFromId`. The returned name goes into
                                                        // the target cell, and the error callback leaves the
                                                        // cell unchanged.
                                                        IList _lstCodevalueMap = _BillForm.ServerContext.VariableExists("custValueCodeValueMap")
                                                       ? (IList)_BillForm.ServerContext["custValueCodeValueMap"] : null;
                                                        IHashObject _hoCustValueMap = _lstCodevalueMap[0] as IHashObject;
                                                        CarpaServer.Vch.VchHelper.GetCustValuesFromId(hoCustValues.GetValue<string>("reality"), hoCustValues.GetValue<string>("sn"), "", _BillForm.PageParams, _hoCustValueMap, (valueName) =>
                                                        {
                                                            CurGrid.SelectedRowData[strData] = valueName;
                                                        }, (ex) =>
                                                        {
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            });
                        };
                    }
                    // See `spliterCol` above for where each new column lands.
                    CurGrid.Columns.Insert(CurGrid.Columns.Count - spliterCol, tc);
                    spliterCol++;
                }
            }
            // The two modes exclude each other because both are derived from the same style value.
            CurGrid.UseAllotCode = iGoodsInputStyle == 1;
            CurGrid.UseDoubleUnitColumn = iGoodsInputStyle == 2;
            // In double-unit mode a visible unit-mark column is shown only in Master display mode
            // and hidden in Standard and Detail.
            if (CurGrid.UseDoubleUnitColumn && CurGrid.Columns[DressClientSettings.DoubleUnitMark].IsVisible)
            {
                //双计量单位模式
                CurGrid.SetColumnVisible(DressClientSettings.DoubleUnitMark, DressDisplayMode.Master, true);
                CurGrid.SetColumnVisible(DressClientSettings.DoubleUnitMark, DressDisplayMode.Standard, false);
                CurGrid.SetColumnVisible(DressClientSettings.DoubleUnitMark, DressDisplayMode.Detail, false);
            }

            // `UseBarCode` follows the setting, but `QueryBarCode` is subscribed whenever the
            // variable exists, even when it is false.
            if (_BillForm.ServerContext.VariableExists("ShowBarCode"))
            {
                CurGrid.UseBarCode = (bool)_BillForm.ServerContext["ShowBarCode"];
                CurGrid.AfterConvertDataDataSource += QueryBarCode;
            }
            // Picture hints are hooked only when `ShowPic` converts to true.
            if (_BillForm.ServerContext.VariableExists("ShowPic")&&Convert.ToBoolean(_BillForm.ServerContext["ShowPic"]))
            {
                CurGrid.CellMouseEnterHint += OnCellMouseEnterHint;
            }
        }
        #endregion
        #region 创建菜单
        /// <summary>
        /// First applies the InfoMenuField entries to their named controls and shows `hpMenu1` only
        /// when the list has entries. It then shows the load-order, VIP and import buttons
        /// according to the voucher type, and finally calls `YSYF_SetBill`, which runs even when no
        /// menu configuration exists.
        /// </summary>
        public virtual void CreateMenu()
        {
            if (_BillForm.ServerContext.VariableExists("InfoMenuField"))
            {
                IList lstMenu = (IList)_BillForm.ServerContext["InfoMenuField"];
                if (lstMenu != null && lstMenu.Count > 0)
                {
                    IControl ctrl;
                    foreach (IHashObject hoMenu in lstMenu)
                    {
                        ctrl = _BillForm.FindControl((hoMenu["name"]).ToString()) as IControl;
                        VchUtils.SetFormControl(ctrl, hoMenu);
                    }
                    HPanel hpMenu = _BillForm.FindControl("hpMenu1") as HPanel;
                    hpMenu.IsVisible = true;
                }
            }
            // `_VchType` is a numeric string here. These checks only ever make buttons visible;
            // none of them hides a button.
            if (VchUtils_VchSet.GetVch_OrderVchtype(Convert.ToInt32(_VchType)) > 0)//有订货单
                _BillForm.btnLoadOrder.IsVisible = true;
            if (VchUtils_VchSet.CheckVch_IsNeedVip(Convert.ToInt32(_VchType)))//有会员
                _BillForm.btnInputVip.IsVisible = true;
            if (VchUtils_VchSet.CheckVch_IsNeedImportGoods(Convert.ToInt32(_VchType)))//需要导入其它单据
                _BillForm.btnImport.IsVisible = true;

            YSYF_SetBill();
        }
        #endregion 创建菜单
        #region 获取客户端单号
        /// <summary>
        /// Asks the server synchronously for a bill number, using the voucher type, the bill date
        /// and the BCtype2 value when BCtype2 is visible, otherwise the BCtype value, with
        /// "ismustnosame" set to 1. On failure the alert shows "returnmessage" and the current
        /// number stays. On success both the `Number` control and the data controller get the
        /// number, and `IsNewNumber` is set to "1" in both places.
        /// </summary>
        public virtual void OnGetVchNumber(object sender, EventArgs e)
        {
            IHashObject hoProc = new HashObject();
            hoProc["vchtype"] = _VchType;
            hoProc["date"] = _BillForm.BillDate.Value;
            hoProc["bctypeid"] = _BillForm.BCtype2.IsVisible ? _BillForm.BCtype2.Value : _BillForm.BCtype.Value;
            hoProc["ismustnosame"] = 1;
            IHashObject hoResultData = _BillService.GetVchNumber(hoProc);
            // Only a "returndata" of 0 counts as success; any other value stops at the alert.
            var success = hoResultData.GetValue<int>("returndata") == 0;
            if (UIUtils.CheckAlert(!success, hoResultData.GetValue<string>("returnmessage")))
                return;
            _BillForm.Number.Value = hoResultData.GetValue<string>("number");
            _BillForm.DataController.SetValue("number", hoResultData.GetValue<string>("number"));
            _BillForm.IsNewNumber.Value = "1";
            _BillForm.DataController.SetValue("isnewnumber", "1");
        }
        #endregion
        #region 进货主管变化事件
        /// <summary>
        /// 进货主管改事件
        /// </summary>
        public virtual void OnBCtypeChange(object sender, EventArgs e)
        {
            // A change in the `bctypeid3` selector only refreshes the totals through
            // `YSYF_GetBtypeYSYFTotal` and stops, without touching warehouses or operation types.
            if ((sender as XWSelectorEdit).DataField == "bctypeid3")
            {
                YSYF_GetBtypeYSYFTotal();
                return;
            }

            // With BCtype2 shown and BCtype3 hidden, a `bctypeid` change also refreshes those
            // totals, then goes on to the warehouse update.
            if (_BillForm.BCtype2.IsVisible && (sender as XWSelectorEdit).DataField == "bctypeid" && !_BillForm.BCtype3.IsVisible)
            {
                YSYF_GetBtypeYSYFTotal();
            }
            XWSelectorEdit curDSE = sender as XWSelectorEdit;
            // The warehouse to fill is Ktype by default, and Ktype2 when the sender is BCtype2 or
            // the voucher type is 16, 17 or 21.
            string crlName = "Ktype";
            if (curDSE.Name == "BCtype2")
                crlName = "Ktype2";
            if (_VchType == "16" || _VchType == "17" || _VchType == "21")
                crlName = "Ktype2";
            if (curDSE.Value != null && !String.IsNullOrEmpty(curDSE.Value.ToString()))
            {
                String bcTypeId = curDSE.Value.ToString();
                // False only when the selector's Tag contains "|OPERATORID=00000". In that case
                // the default warehouse goes to Ktype, whatever `crlName` was chosen above, and
                // Ktype2 is not filled from "ktype_q".
                bool bIsChangeBCType = curDSE.Tag == null || !curDSE.Tag.ToString().Contains("|OPERATORID=00000") ? true : false;
                // The default warehouse is fetched asynchronously. An error raises an alert and
                // changes nothing, and a null result also leaves the warehouses as they are.
                _BillService.ReturnDefaultKtype(bcTypeId, bIsChangeBCType, (hoDefKtype, exx) =>
                    {
                        if (exx != null)
                        {
                            MessageBox.Alert("获取进货主管的默认仓库出错：" + exx.Message);
                            return;
                        }
                        if (hoDefKtype != null)
                        {
                            NameValueCollection nvcKType = null;
                            // For voucher types 218 and 216, "ktype_q" first fills Ktype2, then
                            // "ktype", when present, replaces it for the target chosen below.
                            // Trace with sender BCtype2 on type 218: Ktype2 gets "ktype_q", then
                            // is overwritten with "ktype". If "ktype" is absent, Ktype2 is set
                            // again from "ktype_q".
                            if (_VchType == "218" || _VchType == "216")
                            {
                                if (hoDefKtype.ContainsKey("ktype_q") && hoDefKtype["ktype_q"] != null)
                                {
                                    nvcKType = (NameValueCollection)hoDefKtype["ktype_q"];
                                    if (bIsChangeBCType)
                                    {
                                        XWSelectorEdit ktypeQ = (XWSelectorEdit)_BillForm.FindControl("Ktype2");
                                        // The collection is keyed by field names. The display
                                        // field in the data controller and the Text both get the
                                        // entry under the selector's `DataField`, while Value gets
                                        // the entry under its `ValueField`.
                                        ktypeQ.Form.DataController.SetValue(ktypeQ.DisplayField, nvcKType[ktypeQ.DataField]);
                                        ktypeQ.Value = nvcKType[ktypeQ.ValueField];
                                        ktypeQ.Text = nvcKType[ktypeQ.DataField];
                                    }

                                }
                                if (hoDefKtype.ContainsKey("ktype") && hoDefKtype["ktype"] != null)
                                    nvcKType = (NameValueCollection)hoDefKtype["ktype"];
                            }
                            else
                            {
                                if (hoDefKtype.ContainsKey("ktype") && hoDefKtype["ktype"] != null)
                                    nvcKType = (NameValueCollection)hoDefKtype["ktype"];
                            }
                            XWSelectorEdit ktype;
                            if (bIsChangeBCType)
                            {
                                ktype = (XWSelectorEdit)_BillForm.FindControl(crlName);
                            }
                            else
                            {
                                ktype = (XWSelectorEdit)_BillForm.FindControl("Ktype");
                            }

                            // With no default warehouse returned, the target selector is cleared
                            // in all three places.
                            if (nvcKType != null)
                            {
                                ktype.Form.DataController.SetValue(ktype.DisplayField, nvcKType[ktype.DataField]);
                                ktype.Value = nvcKType[ktype.ValueField];
                                ktype.Text = nvcKType[ktype.DataField];
                            }
                            else
                            {
                                ktype.Form.DataController.SetValue(ktype.DisplayField, "");
                                ktype.Value = "";
                                ktype.Text = "";
                            }
                        }
                    });
            }
            else
            {
                // An empty BCtype value clears the chosen warehouse at once, without calling the
                // server.
                XWSelectorEdit ktype2 = (XWSelectorEdit)_BillForm.FindControl(crlName);
                ktype2.Form.DataController.SetValue(ktype2.DisplayField, "");
                ktype2.Value = "";
                ktype2.Text = "";
            }

            if (curDSE.Name == "BCtype" && _BillForm.BCtype2.IsVisible) return;//如果进货主管2可用，后面的都不刷新

            // When BarterType is visible, the operation types are reloaded for the selected value.
            // If PHID is visible too, PHID is set to 1, the BarterType label becomes "发货类型：" and
            // the grid's visible `opid` column is renamed to match; a missing or hidden `opid`
            // column ends the method.
            if (_BillForm.BarterType.IsVisible)
            {
                //加载相关业务类型
                LoadOperationInfos(curDSE, _VchType, "", true);
                if (_BillForm.PHID.IsVisible)
                {
                    _BillForm.PHID.Value = 1;
                    //单选发货类型后修改表体列名为：发货类型
                    _BillForm.BarterType.Label = "发货类型：";
                    CarpaClient.Controls.DressGrid curGrid = _BillForm.Grid;

                    Column column = curGrid.Columns["opid"] as DropDownColumn;
                    if (column == null || !column.IsVisible) return;
                    column.Caption = "发货类型";
                }
            }

        }
        #endregion
        #region 职员变更事件，带出部门
        /// <summary>
        /// 职员改变事件
        /// </summary>
        public virtual void OnEtypeChange(object sender, EventArgs e)
        {
            // The bill is marked modified and `_BillData` is replaced with a fresh snapshot from
            // `SaveData`, so the checks below and any later reader of `_BillData` see the current
            // form.
            _BillModified = true;
            _BillData = _BillForm.SaveData();

            // A department that is already filled is never overwritten; only an empty `dtypeid`
            // leads to the lookup.
            if (!String.IsNullOrEmpty(_BillData.GetValue<String>("dtypeid"))) return;

            IHashObject hoProc = new HashObject();
            hoProc["etypeid"] = _BillData.GetValue<String>("etypeid");
            hoProc["pageparams"] = _BillForm.PageParams;
            // The lookup is synchronous. A null or empty result leaves Dtype unchanged.
            IHashObject hoResult = _BillService.QueryBaseInfo_GetDtypeFromEtype(hoProc);
            if (hoResult == null || hoResult.Count == 0) return;
            XWSelectorEdit ddle = (XWSelectorEdit)_BillForm.FindControl("Dtype");
            // The data controller is updated only when the selector has a `DisplayField`; Value
            // and Text are set in either case.
            if (ddle.DisplayField != null)
                ddle.Form.DataController.SetValue(ddle.DisplayField, hoResult.GetValue<String>("dfullname"));
            ddle.Value = hoResult.GetValue<String>("dtypeid");
            ddle.Text = hoResult.GetValue<String>("dfullname");
        }
        #endregion
        #region 仓库变更事件，刷新单据中库存
        /// <summary>
        /// 仓库改变事件
        /// </summary>
        public virtual void OnKtypeChange(object sender, EventArgs e)
        {
            // Compares the full runtime type name as a string. Only a sender of exactly that
            // Button type skips the modified flag; any other sender, including a subclass, marks
            // the bill as changed.
            if (sender.GetType().ToString() != "Carpa.Windows.Controls.Button")
            {
                _BillModified = true;
            }
            // The stock refresh runs for every sender.
            OnRefreshStockQty(sender, e);//刷新库存
        }
        #endregion
        #region 往来单位变更事件，刷新应收应付
        /// <summary>
        /// 往来单位改变事件
        /// </summary>
        public virtual void OnBtypeChange(object sender, EventArgs e)
        {
            // Any change of the business unit marks the bill as modified and recomputes its totals
            // with `YSYF_GetBtypeYSYFTotal`.
            _BillModified = true;
            YSYF_GetBtypeYSYFTotal();
        }
        #endregion

        #region 业务类型改变事件，表格业务类型列跟着发生对应变化
        /// <summary>
        /// OpType改变事件
        /// </summary>
        public virtual void OnOpTypeChange(object sender, EventArgs e)
        {
            // BarterType drives Grid, and any other drop-down drives Grid2. The new value becomes
            // the default of a visible `opid` column right away, even with no rows. With rows
            // present, the user is asked first, and only a confirmation overwrites `opid` in every
            // row of the grid's data source.
            DropDownColumn ddColumn;
            CarpaClient.Controls.DressGrid curGrid = null;
            DropDownEdit curDDE = (DropDownEdit)sender;
            if (curDDE == null) return;
            if (curDDE.Name == "BarterType") curGrid = _BillForm.Grid;
            else curGrid = _BillForm.Grid2;

            ddColumn = curGrid.Columns["opid"] as DropDownColumn;
            if (ddColumn == null || !ddColumn.IsVisible) return;
            ddColumn.DefaultValue = curDDE.Value;
            if (curGrid.RecordCount == 0) return;
            // The label is used without its trailing full-width colon, e.g. "发货类型：" appears as
            // "发货类型".
            MessageBox.Confirm(string.Format("您确定将修改下面表格中所有{0}？",
                curDDE.Label.TrimEnd('：')),
                (confirm) =>
                {
                    if (!confirm) return;
                    IList lstData = curGrid.DataSource as IList;
                    if (lstData != null && lstData.Count > 0)
                        foreach (Object data in lstData)
                            (data as HashObject)["opid"] = ddColumn.DefaultValue;
                });
        }
        #endregion
        #region 调价，加价标志变更事件
        public virtual void OnPHChange(object sender, EventArgs e)//调价单或者 加价单的调价或溢价切换事件
        {
            // Only voucher types 212, 218 and 211 react to this switch; any other type returns at
            // once.
            if (_VchType != "212" && _VchType != "218" && _VchType != "211")
                return;//不加价

            DropDownEdit ddl = (DropDownEdit)sender;

            String strToBCTypeId = "";
            if (_BillForm.BCtype2.Value != null)
                strToBCTypeId = _BillForm.BCtype2.Value.ToString();

            // Without a BCtype2 value an alert is shown, the drop-down falls back to 1 and nothing
            // is loaded.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(strToBCTypeId), "请先选择发货机构！"))
            {
                ddl.Value = 1;
                return;
            }
            // A drop-down value of "2" requests the operation list for type -1; any other value
            // uses the voucher type itself. For example, type 212 with value 1 requests 212.
            _BillService.GetOperationInfos(ddl.Value.ToString() == "2" ? -1 : int.Parse(_VchType), strToBCTypeId, (lstOpInfo, ex) =>
            {
                // A null or empty list leaves the column default and the rows unchanged.
                if (lstOpInfo == null || lstOpInfo.Count == 0) return;
                DropDownColumn ddColumn;
                CarpaClient.Controls.DressGrid curGrid = _BillForm.Grid;
                ddColumn = curGrid.Columns["opid"] as DropDownColumn;
                if (ddColumn == null || !ddColumn.IsVisible) return;
                foreach (IHashObject hoOpInfo in lstOpInfo)
                {
                    if (hoOpInfo == null) continue;
                    // The entry whose "opid" equals the drop-down value gets "operationname"
                    // copied from "opername" and becomes the column default as a whole entry. The
                    // confirmation below writes that whole entry into each row's "opid".
                    if (hoOpInfo.GetValue<int>("opid") == ddl.Value.ToInt32())
                    {
                        hoOpInfo["operationname"] = hoOpInfo.GetValue<string>("opername");
                        ddColumn.DefaultValue = hoOpInfo;
                        break;
                    }
                }

                // With no rows there is nothing to confirm; the new default applies only to rows
                // added later.
                if (curGrid.RecordCount == 0) return;
                MessageBox.Confirm(string.Format("您确定将修改下面表格中所有{0}？",
                    Convert.ToString(ddl.Label).TrimEnd('：')),
                    (confirm) =>
                    {
                        if (!confirm) return;
                        IList lstData = curGrid.DataSource as IList;
                        if (lstData != null && lstData.Count > 0)
                            foreach (Object data in lstData)
                                (data as HashObject)["opid"] = ddColumn.DefaultValue;
                    });
            });
        }
        #endregion
        #region 选择客户值
        // Written after CreateGrid's custom value columns, whose double click calls it: the values of
        // the InfoGridField entry with this custvalueid (its "custvalue" rows) are offered under the
        // column's disname, and the one picked goes to onSelected as "reality".
        protected virtual void ShowSelectCustValueForm(string custvalueid, string oldCustvalue, Action<IHashObject> onSelected)
        {
            // Requires InfoGridField to be present in ServerContext. A `custvalueid` with no
            // matching entry, or an entry without values, returns without showing anything, so the
            // callback is not called.
            IList lstGridField = (IList)_BillForm.ServerContext["InfoGridField"];
            int index = VchUtils_Data.GetListIndex(lstGridField, "custvalueid", custvalueid);
            if (index < 0) return;
            IHashObject hoField = (IHashObject)lstGridField[index];
            IList lstCustValue = hoField.GetValue<IList>("custvalue");
            if (lstCustValue == null || lstCustValue.Count == 0) return;
            List<string> lstValues = new List<string>();
            // Options keep the order of the configured list; a value without a "value" key is
            // offered as an empty string.
            foreach (IHashObject hoValue in lstCustValue)
                lstValues.Add(hoValue.GetValue<string>("value", ""));
            // `result` is an index into the offered options, e.g. picking the second option gives
            // 1 and passes `lstValues[1]` on as "reality".
            MessageBox.Ask(hoField.GetValue<string>("disname"), lstValues.ToArray(), delegate(int result)
            {
                // Closing without a pick changes nothing.
                if (result < 0) return;
                IHashObject hoCustValues = new HashObject();
                hoCustValues["reality"] = lstValues[result];
                onSelected(hoCustValues);
            });
        }
        #endregion
    }
}

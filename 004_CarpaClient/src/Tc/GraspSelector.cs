/*
 * Provides an abstract selector for edits, standing or in grid cells, that looks up base records
 * either from a popup page or directly on Enter, and writes the chosen record back into the edit
 * or the grid row. A subclass supplies a short type code through GetTypeName. That code is cached
 * in baseType and drives every derived field name (sztype, sztypeid, szfullname, szusercode) as
 * well as the cache keys used for matching. DoButtonClick and DoEnterPress both copy grid-column
 * settings onto the edit before reading its mode, so that order must be kept. The isEnterPrice
 * flag carries state between the Enter flow and the button flow. Results come back through
 * DoSelectorSelected when picked from the page, or through DoSelectorEnterPress when typed,
 * optionally via a serial-code popup.
 */
using CarpaServer.Tc.Proxy;
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Other.VipCard;
using CarpaClient.Other.VipGift;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using Newtonsoft.Json.Linq;
using SelneFen.Other.VipCard;

namespace CarpaClient.Tc
{
    /// <summary>
    /// Tc选择器抽象操作类
    /// </summary>
    public abstract class GraspSelector : XWSelector
    {
        /// <summary>
        /// Target column for focus after a grid write; it is used only when non-empty and the grid
        /// has a visible column of that name.
        /// </summary>
        public string focusColumn = "";
        /// <summary>
        /// Page action of the selector form that raised DoSelectorSelected; RequireData reads the
        /// returned rows from it.
        /// </summary>
        protected PageAction action;

        /// <summary>
        /// Parameters copied into each new TcBasePageAction on Enter; "filter" and "basetype" are
        /// overwritten on every press.
        /// </summary>
        private IHashObject param = new HashObject();

        /// <summary>
        /// Receives the edit, the chosen rows and a flag that is true for picks from the selector
        /// page or serial popup and false for an Enter match.
        /// </summary>
        public delegate void BindDataSelf(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected);

        /// <summary>
        /// Called with true at the start of DoEnterPress and with false on a button click made
        /// outside the Enter flow.
        /// </summary>
        public delegate void SelectorCollForTc(bool isEnterPrice);

        public delegate void TcClosed();

        /// <summary>
        /// Runs after an Enter match in the IdEdge and grid paths; the standing-edit path does not
        /// call it.
        /// </summary>
        public delegate void AfterSelectorEnterPress(GraspXWSelectorEdit edit, IHashObject data);


        public AfterSelectorEnterPress AfterEnterPress { get; set; }

        public BindDataSelf bindDataSelf { get; set; }

        public BindDataSelf bindSnSelf { get; set; }

        public SelectorCollForTc selectorCollForTc { get; set; }

        public TcClosed tcClosed { get; set; }

        /// <summary>
        /// Set true when DoEnterPress starts and cleared once the lookup writes a result or is
        /// aborted by mode. If text is empty or no record matches, it stays true, so a later
        /// DoButtonClick uses the edit text as the page filter.
        /// </summary>
        public bool isEnterPrice = false;
        /// <summary>
        /// Refreshed from GetTypeName in Initialize, DoButtonClick and DoEnterPress; the sz*
        /// properties and GetCacheData all read it.
        /// </summary>
        private string baseType;

        public void DoTcClosed()
        {
            if (tcClosed != null) tcClosed();
        }

        /// <summary>
        /// Cache table name for baseType: the four "fd" codes map to fixed names, and any other
        /// code gets "type" appended, e.g. "k" gives "ktype" and "fdc" gives "fixedchangetype".
        /// </summary>
        private string sztype
        {
            get
            {
                switch (baseType)
                {
                    case "fd":
                        return "fixedtype";
                    case "fdc":
                        return "fixedchangetype";
                    case "fdu":
                        return "fixeduseof";
                    case "fda":
                        return "fixedassets";
                }
                return baseType + "type";
            }
        }

        /// <summary>
        /// Id field name for baseType, e.g. "k" gives "ktypeid" and "fdu" gives "fixeduseofid";
        /// results from the server and grid rows are keyed by it.
        /// </summary>
        private string sztypeid
        {
            get
            {
                switch (baseType)
                {
                    case "fd":
                        return "fixedtypeid";
                    case "fdc":
                        return "fixedchangetypeid";
                    case "fdu":
                        return "fixeduseofid";
                    case "fda":
                        return "fixedassetsid";
                }
                return baseType + "typeid";
            }
        }

        /// <summary>
        /// Display-name field for baseType, e.g. "k" gives "kfullname" and "fd" gives
        /// "fixedtypename".
        /// </summary>
        private string szfullname
        {
            get
            {
                switch (baseType)
                {
                    case "fd":
                        return "fixedtypename";
                    case "fdc":
                        return "fixedchangename";
                    case "fdu":
                        return "fixeduseofname";
                    case "fda":
                        return "fixedassetsname";
                }
                return baseType + "fullname";
            }
        }

        /// <summary>
        /// Code field for baseType, e.g. "k" gives "kusercode"; it is used as the display field
        /// when the mode contains CollOrOfferConsignToOut.
        /// </summary>
        private string szusercode
        {
            get
            {
                switch (baseType)
                {
                    case "fd":
                        return "fixedtypecode";
                    case "fdc":
                        return "fixedchangecode";
                    case "fdu":
                        return "fixeduseofcode";
                    case "fda":
                        return "fixedassetscode";
                }
                return baseType + "usercode";
            }
        }

        /// <summary>
        /// 是输入框控件
        /// 根据需求需要修改控件
        /// </summary>
        public GraspXWSelectorEdit edit
        {
            get
            {
                // Hard cast of the owning edit; every member below assumes a GraspXWSelectorEdit.
                return (GraspXWSelectorEdit)OwningEdit;
            }
        }

        public Form Form
        {
            get
            {
                // Null when there is no edit; DoSelectorEnterPress stops early in that case.
                if (edit != null)
                {
                    return edit.Form;
                }
                return null;
            }
        }
        /// <summary>
        /// Sets the default selector page and caches baseType. For "k", "kw" and "sl" in grid mode,
        /// it also decides whether the cell is editable from the current row.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            var isBarCode = false;

            DefaultSelectorPage = "_hh/Tc/TcBasePage.gaml";

            baseType = GetTypeName();

            var grid = (XWGrid)edit.Grid;

            //控制款项往来对象（商编过来的往来对象）过来的卡片不能进行修改
            if ((baseType == "k")
                || (baseType == "kw")
                || (baseType == "sl"))
            {
                if (edit.IsGrid)
                {
                    // "sl" cells on gift-use or card-integration forms keep their editability
                    // untouched.
                    if ((baseType == "sl") && (grid.Form.Action is VipGiftUseAction || grid.Form.Action is VipCardIntegrationChangePtypeAction))
                        return;

                    // Item bills read the "is" fields instead of the "p" fields; the vchtype page
                    // parameter decides which.
                    var searchKey = "pusercode";
                    var showValue = "pfullname";

                    var vchtype = (VchType)grid.Form.PageParams.GetValue<int>("vchtype");
                    if (VchTypeHelper.IsItemBill(vchtype))
                    {
                        searchKey = "isusercode";
                        showValue = "isfullname";
                    }

                    // With no selected row an empty object is used, so the display value reads as
                    // empty and the cell becomes read-only.
                    var rowdata = grid.SelectedRowData ?? new HashObject();
                    // When the grid has either the search or display column, the cell is writable
                    // only if the row already has a display value. For example, pfullname "" makes
                    // IsReadOnly true.
                    foreach (Column col in grid.Columns)
                    {
                        if (col.DataField == searchKey || col.DataField == showValue)
                        {
                            isBarCode = !string.IsNullOrEmpty(rowdata.GetValue<string>(showValue, string.Empty));
                            edit.IsReadOnly = !isBarCode;
                        }
                    }
                }
            }
        }

        protected override void DoButtonClick()
        {
            // Listeners are told false only when this click is not part of an Enter flow.
            base.DoButtonClick();
            if (selectorCollForTc != null && !isEnterPrice)
            {
                selectorCollForTc(false);
            }

            // Must run before GetMode: in grid mode it copies the column's Mode onto the edit, and
            // GetMode reads edit.Mode first.
            ColumnToEdit();
            baseType = GetTypeName();
            var selectorMode = GetMode(edit);
            // The same mode check is repeated in DoEnterPress, so both entry paths apply the
            // NewCardByCK rule.
            UIUtils.CheckError(selectorMode.Units.Contains(SelectorUnit.NewCardByCK), "只能调订单执行");
            string filter;
            if (edit.IsGrid)
            {
                // In a grid, typed text becomes the filter only during the Enter flow and only
                // when the text differs from the cached name. A standing edit uses its text
                // whenever the Enter flow is active. Otherwise the page opens unfiltered.
                filter = (isEnterPrice && IsTextChanged(edit)) ? edit.Text : string.Empty;
            }
            else
            {
                filter = (isEnterPrice) ? edit.Text : string.Empty;
            }
            // Cleared here so a later plain click is not mistaken for part of the Enter flow.
            isEnterPrice = false;

            // These parameters reach the selector page and tell it what to list and how to filter.
            edit.SelectorPageParams["filter"] = filter;
            edit.SelectorPageParams["basetype"] = baseType;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            // Set first so the listener and DoButtonClick see the Enter flow.
            isEnterPrice = true;
            if (selectorCollForTc != null)
            {
                selectorCollForTc(true);
            }
            ColumnToEdit();
            baseType = GetTypeName();
            var selectorMode = GetMode(edit);
            UIUtils.CheckError(selectorMode.Units.Contains(SelectorUnit.NewCardByCK), "只能调订单执行");

            // In these modes Enter is consumed with no lookup, and the flag is reset because no
            // selector will follow.
            if ((selectorMode.Units.Contains(SelectorUnit.EnterTypePrice))
                || selectorMode.Units.Contains(SelectorUnit.EnterTypeExts))
            {
                isEnterPrice = false;
                e.Cancel = true;
                return;
            }

            DoSelectorEnterPress(e, baseType);
        }
        /// <summary>
        /// Resolves typed text to one record without opening the page. It first tries the
        /// serial-code popup, then queries the server and accepts the result only if the text
        /// matches the record's cached names or codes, or the server reports a barcode match. On
        /// success it writes the record and cancels the event.
        /// </summary>
        private void DoSelectorEnterPress(EnterPressEventArgs e, string baseInfoType)
        {

            // For these three form titles, the placeholder text in a standing edit is cleared,
            // which then ends the method at the empty-text check.
            IList<string> selectorlst = new List<string>() { "期初委托商品", "期初受托商品", "期初委外商品" };
            if (selectorlst.Contains(this.Form.Title) && !edit.IsGrid)
            {
                if ((edit as TextEditBase).Text == "全部单位")
                {
                    (edit as TextEditBase).Text = "";
                }
            }
            // Empty text leaves the event uncancelled and isEnterPrice still true.
            if (edit.Text.Trim() == "")
            {
                return;
            }
            // Unchanged text needs no lookup; only a standing edit consumes the key, while a grid
            // lets Enter pass on.
            if (edit.Text != "" && !IsTextChanged(edit))
            {
                if (!edit.IsGrid)
                    e.Cancel = true;
                isEnterPrice = false;
                return;
            }
            // If the serial-code path handled the input, it has already cancelled the event and
            // bound the data.
            if (PopupSNCodeSelecter(e, baseInfoType))
                return;
            var selectorMode = GetMode(edit);
            if (Form == null)
            {
                return;
            }
            //将输入值传给后面Form
            param["filter"] = edit.Text;
            param["basetype"] = baseType;

            // A fresh action per press, with the edit stored in its form Tag, receives the filter
            // and base type.
            var action = new TcBasePageAction();
            action.Form.Tag = edit;
            param.CopyTo(action.PageParams);

            // Synchronous query that returns one record or null; a record with an empty id field
            // counts as no hit.
            var result = action.EnterPressQuery();
            var field = sztypeid;
            var display = selectorMode.Units.Contains(SelectorUnit.CollOrOfferConsignToOut)
                              ? szusercode
                              : szfullname;
            if (result != null && result[field].ToString() != "")
            {
                // Matching is case-insensitive on trimmed text. For example, typing "abc" matches
                // a record whose cached code is "ABC". The barcode flag is consulted only when the
                // text did not match.
                bool IsMatch = IsMatchData(result);
                bool barcodeisexist = false;
                //当从万通助手扫码时，返回barcodematch=1
                if (!IsMatch)
                {
                    barcodeisexist = result.GetValue<int>("barcodematch", -1) == 1;
                }
                // If neither holds, nothing is written and the event stays uncancelled.
                if (IsMatch || barcodeisexist)
                {

                    //键盘录入
                    result = CarpaClient.Common.SelectorUtils.ConverData(result, baseType);

                    // On a barcode hit the scanned text itself becomes ubarcode; otherwise the
                    // server supplies one from ptypeid, ucode and kwtypeid.
                    if (barcodeisexist)
                    {
                        result["ubarcode"] = (edit as EditBase).Text.Trim();
                    }
                    else
                    {
                        //条码和和top选择器录入一致
                        var proxy = new TcBasePageServiceProxy();
                        result["ubarcode"] = proxy.GetBarcodeUnitOne(result.GetValue<string>("ptypeid", ""), result.GetValue<int>("ucode", 0), result.GetValue<string>("kwtypeid", string.Empty));
                    }

                    // IdEdge modes hand the record to the bindDataSelf callback as a one-row list
                    // instead of writing fields here.
                    if (selectorMode.Units.Contains(SelectorUnit.IdEdge))
                    {
                        //处理 多人选
                        if (bindDataSelf != null)
                        {
                            var _list = new HashObjectList();
                            _list.Add(result);
                            bindDataSelf(edit, _list, false);
                            if (!edit.IsGrid && !isEnterPrice)
                                edit.Focus(true);
                        }
                        if (AfterEnterPress != null) AfterEnterPress(edit, result);
                    }
                    else if (edit.IsGrid)
                    {
                        SetGridSelectorEdit(edit, result, display, field);
                        if (AfterEnterPress != null) AfterEnterPress(edit, result);
                        if (focusColumn != "" && edit.Grid.FindColumn(focusColumn) != null && edit.Grid.FindColumn(focusColumn).IsVisible == true)
                        {
                            // Focus is queued on the dispatcher so it runs after the current row
                            // update finishes.
                            edit.Grid.Dispatcher.BeginInvoke(() =>
                            {
                                edit.Grid.FocusSelectedRowColumn(focusColumn);
                            });
                        }

                    }
                    else
                    {
                        // A standing edit takes the id as its value and the display field as its
                        // text.
                        SetSelectorEdit(edit, result[field], (string)result[display]);
                    }

                    edit.EnterRemeber(action.Form, action.Form.Grid, result);

                    // Marks the press as handled so the base class does not go on to its own
                    // handling.
                    isEnterPrice = false;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        ///  编辑，比较文本值是否发生修改
        /// </summary>
        /// <returns></returns>
        public bool IsTextChanged(GraspXWSelectorEdit edit)
        {
            if (edit.Value != null && edit.Value.ToString() != "")
            {
                try
                {
                    var v = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(sztype, edit.Value.ToString(), szfullname).ToString();
                    var isChanged = edit.IsTextChanged || edit.Text != v;
                    return isChanged;
                }
                catch
                {
                    return edit.IsTextChanged;
                }
            }
            return edit.IsTextChanged;
        }

        /// <summary>
        /// 判断是否多条码显示
        /// </summary>
        /// <param name="e"></param>
        /// <param name="baseInfoType"></param>
        /// <returns></returns>
        public bool PopupSNCodeSelecter(EnterPressEventArgs e, string baseInfoType)
        {
            var ret = false;

            // Local parameters passed to the serial lookup; only gift-use forms fill them.
            var param = new HashObject();

            if (baseInfoType != "p") return ret; //只处理商品表
            if (((FrameworkElement)edit).Name != "pusercode") return ret;
            var grid = (XWGrid)edit.Grid;
            if (SysData.TraDevVersion != 3) return ret; //不开启串码功能直接返回false
            var vchtype = (VchType)Form.PageParams.GetValue<int>("vchtype");
            if (Form is VipCardIntegrationChangePtypeForm)
            {
                // Card-integration forms take the bill type from their own VchType control instead
                // of the page parameter.
                vchtype = (VchType)Convert.ToInt32((Form as VipCardIntegrationChangePtypeForm).VchType.Value);
            }
            if (Form is VipGiftUseForm)//礼品兑换单功能可能附带卡状态变化，需要当成销售出库兼容处理
            {
                vchtype = (VchType)Convert.ToInt32((Form as VipGiftUseForm).VchType.Value);
                // Written back to the page parameters because the service call below reads vchtype
                // from them as a string.
                Form.PageParams["vchtype"] = Convert.ToInt32((Form as VipGiftUseForm).VchType.Value);
                param["FIND_TYPE"] = Form.PageParams.GetValue<string>("TC_FIND_TYPE", string.Empty);
                param["FIND_Param1"] = Form.PageParams.GetValue<string>("TC_COND_DATE", string.Empty);
                param["FIND_Param2"] = string.Empty;
            }

            // Bill types that are not job-selecting or are order types skip the popup, as do the
            // listed grid and transfer combinations.
            if (!VchTypeHelper.SelectJobVchtypes(vchtype)) return ret;
            if (VchTypeHelper.OrderVchtypes(vchtype)) return ret;
            if (vchtype == VchType.BJDB && grid.Name == "Grid") return ret;
            if (vchtype == VchType.DB && grid.Name == "Grid2") return ret;
            if (vchtype == VchType.WTDB && grid.Name == "Grid2") return ret;
            var vchtypes = new VchType[2] { VchType.CTDB, VchType.SHDB };
            if (VchTypeHelper.CheckExists(vchtype, vchtypes)) return ret;//商编和商仓调拨不弹

            var selector = new SnCodeSelectorAction();

            // Asks the service for serial records matching the trimmed text; an empty or null
            // answer falls back to the normal Enter lookup.
            var sndata = selector.Service.GetPtypeSNInput(Form.PageParams.GetValue<string>("vchtype"), "", edit.Text.Trim(), param);
            if (sndata == null || sndata.Count == 0)
            {
                return ret;
            }
            // A single hit is marked as checked in a one-entry sndetails list, tagged with the
            // typed code as sncodesp, and bound at once with isSelected true.
            if (sndata.Count == 1)
            {
                foreach (IHashObject item in sndata)
                {
                    var data = new HashObject();
                    data.Add("snno", item["snno"]);
                    data.Add("checked", true);
                    data.Add("sndemo", "");
                    IList<IHashObject> sndetail = new List<IHashObject>();
                    sndetail.Add(data);
                    item["sndetails"] = sndetail;
                }
                var data1 = sndata[0] as IHashObject;
                data1.Add("sncodesp", edit.Text.Trim());
                e.Cancel = true;
                ret = true;
                {
                    if (bindSnSelf != null)
                    {
                        var _list = new HashObjectList();
                        _list.Add(data1);
                        bindSnSelf(edit, _list, true);
                    }
                }
                return ret;
            }
            else
            {
                var selectorMode = GetMode(edit);
                // Several hits go to the modal picker with the data, typed code and bill type; its
                // Ok handler binds ReturnData. The method reports the Enter as handled either way.
                selector.PageParams["snData"] = sndata;

                selector.PageParams["snCode"] = edit.Text.Trim();
                selector.PageParams["vchtype"] = (int)vchtype;
                selector.ExecuteModal();
                selector.Form.Ok += (sender1, e1) =>
                {
                    var rtnData = selector.ReturnData;
                    if (bindSnSelf != null)
                    {
                        var _list = new HashObjectList();
                        _list.Add(rtnData);
                        bindSnSelf(edit, _list, true);
                    }
                };

                e.Cancel = true;
                return ret = true;
            }
        }
        /// <summary>
        /// 设置选择器返回值
        /// </summary>
        /// <param name="e">选择器事件对象</param>
        /// <returns></returns>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var selectorMode = GetMode(edit);
            // Saved so RequireData can read the returned rows from this action.
            action = ((SelectorEventArgs)(e)).Form.Action;
            var list = RequireData();
            if (list == null) return null;
            var field = sztypeid;
            var display = selectorMode.Units.Contains(SelectorUnit.CollOrOfferConsignToOut)
                              ? szusercode
                              : szfullname;
            // For "v" the value field is vchtype rather than the id field.
            if (baseType.Equals("v"))
                field = "vchtype"; //款项
            if (selectorMode.Units.Contains(SelectorUnit.IdEdge))
            {
                //处理 多人选
                if (bindDataSelf != null)
                {
                    bindDataSelf(edit, list, true);
                    if (!edit.IsGrid && !edit.IsEnterPressed)
                        edit.Focus(true);
                }
            }
            else if (edit.IsGrid)
            {
                // Rows fill consecutive grid rows from the selected one. For example, three rows
                // with row 3 selected go to rows 3, 4 and 5.
                var index = 0;
                foreach (var data in list)
                {
                    SetGridSelectorEdit(edit, data, display, field, index);
                    index++;
                }

                if (focusColumn != "" && edit.Grid.FindColumn(focusColumn) != null && edit.Grid.FindColumn(focusColumn).IsVisible == true)
                {
                    edit.Grid.Dispatcher.BeginInvoke(() =>
                    {
                        edit.Grid.FocusSelectedRowColumn(focusColumn);
                    });
                }
            }
            else
            {
                if (baseType.Equals("v"))
                    field = "vchtype"; //款项
                // Each row is written in turn, so with several rows the last one with a different
                // value remains.
                foreach (var el in list)
                {
                    SetSelectorEdit(edit, el[field], el[display].ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Sets value and text on the edit and mirrors them into the form data controller. It
        /// returns early when the string forms of old and new value match; for example, a null
        /// value and "" both become "", so no update happens.
        /// </summary>
        public void SetSelectorEdit(SelectorEdit edit, object value, string text)
        {
            if (edit == null)
            {
                return;
            }
            if (Convert.ToString(edit.Value) == Convert.ToString(value))
            {
                return;
            }
            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            }
            if (edit.DataField != null)
            {
                edit.Form.DataController.SetValue(edit.DataField, value);
            }
        }

        /// <summary>
        /// Copies a record into a grid row. typeName and typeId are the display and id field names
        /// chosen by the caller, and index offsets the target row from the selected one.
        /// </summary>
        public void SetGridSelectorEdit(GraspXWSelectorEdit edit, IHashObject data, string typeName, string typeId, int index = 0)
        {
            var mode = GetMode(edit);
            var grid = (XWGrid)edit.Grid;
            var selectedRowIndex = grid.SelectedRowIndex;
            // Works on a copy so the live row changes only through ModifyRowData.
            var selectedData = grid.SelectedRowData == null ? new HashObject() : grid.SelectedRowData.Clone(); //应该是clone之后的副本
            //一般选择器

            if (mode.Units.Contains(SelectorUnit.NewCardByCKMultFlagKC))
            {
                selectedData[edit.Name] = data[typeName];
                selectedData[edit.Name + "v"] = data[typeId];
                grid.ModifyRowData(selectedRowIndex, selectedData, true);
                return;
            }
            else if (edit.DataField.Contains("ktypeid2")) //调入分仓和平调入的分仓有所区别
            {
                selectedData["ktypeid2usercode"] = data[szusercode];
                selectedData["ktypeid2name"] = data[typeName];
                selectedData["ktypeid2"] = data[typeId];
            }
            else if (edit.DataField.Contains("sl2")) //款项往来对象 自动挖补 做了特殊处理
            {
                selectedData["sl2usercode"] = data[szusercode];
                selectedData["sl2fullname"] = data[typeName];
                selectedData["sltypeid2"] = data[typeId];
            }
            else
            {
                selectedData[szusercode] = data[szusercode];
                selectedData[typeName] = data[typeName];
                selectedData[typeId] = data[typeId];
            }
            //以下处理回车录入，会按相对行数录入数据（刷新报表）
            var vchtype = (VchType)0;

            if (grid.Form.FindControl<HiddenField>("VchType") != null)
            {
                var _vchtype = grid.Form.FindControl<HiddenField>("VchType").Value;
                if (_vchtype is string)
                {
                    vchtype = (VchType)int.Parse(_vchtype.ToString());
                }
                else
                {
                    vchtype = (VchType)_vchtype;
                }

                if (vchtype == VchType.JGDM) return;
            }

            var rowIndex = selectedRowIndex + index;

            // Rows past the end are dropped when the grid has more than one default row. For
            // example, with RowCount 5, selected row 4 and index 2, target row 6 is skipped.
            if ((rowIndex >= grid.RowCount) && (grid.DefaultRowCount > 1)) return;
            //如果表格没数据 按回车录入款项往来数据到表格的第一行
            if (typeId == "kwtypeid" && !VchTypeHelper.IsItemBill(vchtype))
            {
                var oldData = grid.FindRowData(rowIndex);
                if (index == 0 || oldData == null)
                {
                    grid.ModifyRowData(rowIndex, selectedData, true);
                }
                else
                {
                    grid.InsertRowData(rowIndex, selectedData);
                    grid.SelectedRowIndex = selectedRowIndex;
                }
            }
            grid.ModifyRowData(rowIndex, selectedData, true);
        }

        /// <summary>
        /// Prefers the mode already on the edit, falls back to a lookup by TypeName and ModeName,
        /// and throws if neither exists.
        /// </summary>
        private SelectorMode GetMode(GraspXWSelectorEdit edit)
        {
            SelectorMode selectorMode = edit.Mode;
            if (selectorMode == null)
            {
                selectorMode = GraspSelectorManager.FindSelector(edit.TypeName, edit.ModeName);
            }
            if (selectorMode == null)
            {
                throw new Exception("TC类选择模式不应该为null");
            }
            return selectorMode;
        }

        /// <summary>
        /// Subclasses return their type code; with the default "", the derived names become "type",
        /// "typeid" and so on.
        /// </summary>
        protected virtual string GetTypeName()
        {
            return "";
        }

        /// <summary>
        /// Rows returned by the selector page of the last DoSelectorSelected action.
        /// </summary>
        protected IHashObjectList RequireData()
        {
            return (action as TcBasePageAction).ReturnRowDataList;
        }

        /// <summary>
        /// A grid shares one edit across cells, so the owning column's type, mode, grid and search
        /// settings are copied onto it before each use, and the edit is re-rendered. Standing edits
        /// keep their own settings.
        /// </summary>
        private void ColumnToEdit()
        {
            if (!edit.IsGrid)
            {
                return;
            }
            var column = (GraspXWSelectorColumn)OwningColumn;
            edit.TypeName = column.TypeName;
            if (column.DisplayField != null)
            {
                edit.Name = column.DisplayField;
            }
            edit.ModeName = column.ModeName;
            edit.Mode = column.Mode;
            edit.SelfBtID = column.SelfBtID;
            edit.Grid = column.OwningGrid;
            edit.Subjecttype = column.Subjecttype;
            edit.SearchType = column.SearchType;
            edit.ProcName = column.ModeName;
            edit.BaseUnit = column.BaseUnit;
            edit.EnterPressData = column.EnterPressData;
            edit.ListType = column.ListType;
            edit.removeType = column.removeType;
            edit.IsGrid = true;
            edit.DoRendering();
        }

        /// <summary>
        /// 是否匹配
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool IsMatchData(IHashObject data)
        {
            var lstCache = GetCacheData(data);

            var text = edit.Text.Trim();

            return lstCache.Contains(text.ToUpper());
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <returns></returns>
        public IList<string> GetCacheData(IHashObject data)
        {
            IList<string> ret = new List<string>();

            switch (baseType)
            {
                // Products can match on name, code, pnamepy, standard or type.
                case "p":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data.GetValue<string>("ptypeid", "")).ToString(), "pfullname")) ?? "").ToString().ToUpper()); //若为空会报错，导致回车时弹出
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data.GetValue<string>("ptypeid", "")).ToString(), "pusercode")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data.GetValue<string>("ptypeid", "")).ToString(), "pnamepy")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data.GetValue<string>("ptypeid", "")).ToString(), "standard")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data.GetValue<string>("ptypeid", "")).ToString(), "type")) ?? "").ToString().ToUpper());
                    break;
                case "a":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("atype", (data.GetValue<string>("atypeid", "")).ToString(), "afullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("atype", (data.GetValue<string>("atypeid", "")).ToString(), "ausercode")) ?? "").ToString().ToUpper());
                    break;
                case "b":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("btype", (data.GetValue<string>("btypeid", "")).ToString(), "bfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("btype", (data.GetValue<string>("btypeid", "")).ToString(), "busercode")) ?? "").ToString().ToUpper());
                    break;
                case "d":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", (data.GetValue<string>("dtypeid", "")).ToString(), "dfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", (data.GetValue<string>("dtypeid", "")).ToString(), "dusercode")) ?? "").ToString().ToUpper());
                    break;
                case "e":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("etype", (data.GetValue<string>("etypeid", "")).ToString(), "efullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("etype", (data.GetValue<string>("etypeid", "")).ToString(), "eusercode")) ?? "").ToString().ToUpper());
                    break;
                case "k":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", (data.GetValue<string>("ktypeid", "")).ToString(), "kfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", (data.GetValue<string>("ktypeid", "")).ToString(), "kusercode")) ?? "").ToString().ToUpper());
                    break;
                case "r":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", (data.GetValue<string>("rtypeid", "")).ToString(), "rfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", (data.GetValue<string>("rtypeid", "")).ToString(), "rusercode")) ?? "").ToString().ToUpper());
                    break;
                case "z":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ztype", (data.GetValue<string>("ztypeid", "")).ToString(), "zfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ztype", (data.GetValue<string>("ztypeid", "")).ToString(), "zusercode")) ?? "").ToString().ToUpper());
                    break;
                case "m":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("mtype", (data.GetValue<string>("mtypeid", "")).ToString(), "mfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("mtype", (data.GetValue<string>("mtypeid", "")).ToString(), "musercode")) ?? "").ToString().ToUpper());
                    break;
                case "f":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", (data.GetValue<string>("ftypeid", "")).ToString(), "ffullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", (data.GetValue<string>("ftypeid", "")).ToString(), "fusercode")) ?? "").ToString().ToUpper());
                    break;
                case "fm":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fmtype", (data.GetValue<string>("fmtypeid", "")).ToString(), "fmfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fmtype", (data.GetValue<string>("fmtypeid", "")).ToString(), "fmusercode")) ?? "").ToString().ToUpper());
                    break;
                case "c":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ctype", (data.GetValue<string>("ctypeid", "")).ToString(), "cfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("ctype", (data.GetValue<string>("ctypeid", "")).ToString(), "cusercode")) ?? "").ToString().ToUpper());
                    break;
                case "s":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("stype", (data.GetValue<string>("stypeid", "")).ToString(), "sfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("stype", (data.GetValue<string>("stypeid", "")).ToString(), "susercode")) ?? "").ToString().ToUpper());
                    break;
                case "zc":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("zctype", (data.GetValue<string>("zctypeid", "")).ToString(), "zcfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("zctype", (data.GetValue<string>("zctypeid", "")).ToString(), "zcusercode")) ?? "").ToString().ToUpper());
                    break;
                case "fd":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdtype", (data.GetValue<string>("fdtypeid", "")).ToString(), "fdfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdtype", (data.GetValue<string>("fdtypeid", "")).ToString(), "fdusercode")) ?? "").ToString().ToUpper());
                    break;
                case "fdc":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdctype", (data.GetValue<string>("fdctypeid", "")).ToString(), "fdcfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdctype", (data.GetValue<string>("fdctypeid", "")).ToString(), "fdcusercode")) ?? "").ToString().ToUpper());
                    break;
                case "fdu":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdutype", (data.GetValue<string>("fdutypeid", "")).ToString(), "fdufullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("fdutype", (data.GetValue<string>("fdutypeid", "")).ToString(), "fduusercode")) ?? "").ToString().ToUpper());
                    break;
                case "fda":
                    // This code reads name and code straight from the record rather than from the
                    // cache.
                    ret.Add(((data.GetValue<string>("fixedassetsname", "")).ToString().ToUpper()));
                    ret.Add(((data.GetValue<string>("fixedassetscode", "")).ToString().ToUpper()));
                    break;
                case "lx":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("lxtype", (data.GetValue<string>("lxtypeid", "")).ToString(), "lxfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("lxtype", (data.GetValue<string>("lxtypeid", "")).ToString(), "lxusercode")) ?? "").ToString().ToUpper());
                    break;
                case "pp":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", (data.GetValue<string>("pptypeid", "")).ToString(), "ppfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", (data.GetValue<string>("pptypeid", "")).ToString(), "ppusercode")) ?? "").ToString().ToUpper());
                    break;
                case "kw":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", (data.GetValue<string>("kwtypeid", "")).ToString(), "kwfullname")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", (data.GetValue<string>("kwtypeid", "")).ToString(), "kwusercode")) ?? "").ToString().ToUpper());
                    break;
                case "md":
                    // Entries are code first here; order does not matter because IsMatchData only
                    // tests membership.
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("mdtype", (data.GetValue<string>("mdtypeid", "")).ToString(), "mdusercode")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("mdtype", (data.GetValue<string>("mdtypeid", "")).ToString(), "mdfullname")) ?? "").ToString().ToUpper());
                    break;
                case "sl":
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", (data.GetValue<string>("sltypeid", "")).ToString(), "slusercode")) ?? "").ToString().ToUpper());
                    ret.Add(((AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", (data.GetValue<string>("sltypeid", "")).ToString(), "slfullname")) ?? "").ToString().ToUpper());
                    break;
            }

            return ret;
        }
    }
}

/*
 * Base class for selectors that sit in a grid column or an edit box. It either opens a query page
 * or resolves typed text through the form's service, then writes the chosen rows into the owning
 * grid or edit. The constructor asks subclasses for the single and multi page URLs and stores
 * which of them exist in a mode value. Query uses that mode, the typed text and a form-level
 * "flag" hidden field to choose the page and its parameters. An Enter press with changed text
 * queries the service directly and feeds the one row it gets into AfterSelected, while a pick made
 * on the page arrives through DoSelectorSelected. AfterSelected reads the shared ifMult flag, set
 * by Query or DoEnterPress, to choose between filling one value and appending rows, and FillData
 * does the writing through the overridable MergeRowData.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.QP.Base.Proxy;

using CarpaClient.QP.QPSelector;
using CarpaClient.QP.QP_Bill_Selector;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.QP.QP_Bill_Selector
{
    /// <summary>
    /// Subclasses supply the page URLs and page action and may override the parameter, check, fill
    /// and merge hooks.
    /// </summary>
    public abstract class QPBaseSelector : XWSelector
    {
        /// <summary>
        /// Called from the base constructor, so it runs before any subclass constructor body.
        /// </summary>
        protected abstract string GetSingleSelectorPage();
        protected abstract PageAction GetPageAction();

        /// <summary>
        /// Backing field for ifMult: true means rows are appended to the grid, false means one
        /// value or row is replaced.
        /// </summary>
        private bool gjj;

        public bool ifMult
        {
            set { gjj = value; }
            get { return gjj; }
        }

        /// <summary>
        /// Holds the action returned by GetPageAction at construction; DoEnterPress reaches the
        /// form's service through it.
        /// </summary>
        public PageAction Page
        {
            get
            {
                return _PageAction;
            }
        }

        private PageAction _PageAction = null;
        public string _SingleSelectorPage = "";
        private string _MultSelectorPage = "";
        /// <summary>
        /// 0 means there is no separate multi page and the multi URL falls back to the single one;
        /// 1 means both pages are set; 2 means only the multi page is set.
        /// </summary>
        private int _IfNeedMult = 0;

        //调取QPPage
        public QPBaseSelector()
        {
            DefaultCacheSelectorPage = true;
            _PageAction = GetPageAction();
            _SingleSelectorPage = GetSingleSelectorPage();
            // The default GetMultSelectorPage returns the single page, so the mode becomes 1
            // unless a subclass returns an empty string. For example, RATypeColumnSelector returns
            // "" and ends in mode 0, while RITypeColumnSelector keeps the default and ends in mode
            // 1 with both URLs equal.
            string _Temp = GetMultSelectorPage();

            if (string.IsNullOrEmpty(_Temp))
            {
                _Temp = _SingleSelectorPage;
                _IfNeedMult = 0;
            }
            else
            {
                if (string.IsNullOrEmpty(_SingleSelectorPage))
                    _IfNeedMult = 2;
                else
                    _IfNeedMult = 1;
            }
            _MultSelectorPage = _Temp;

            // Construction fails here when both getters returned empty strings.
            if (_MultSelectorPage == "" && _SingleSelectorPage == "")
                throw new System.Exception("还未设置查询页面的url,该信息必须通过GetSingleSelectorPage()或GetMultSelectorPage()设置!");
        }

        protected virtual string GetMultSelectorPage()
        {
            return _SingleSelectorPage;
        }

        //获取其他控件的需要进行判断的要素,此为调取查询对象的单据类型       
        protected virtual IHashObject GetOtherParam()
        {
            return null;
        }

        /// <summary>
        /// Returning false stops both a button click and an Enter press before any page or service
        /// query.
        /// </summary>
        protected virtual bool CheckBeforSelect()
        {
            return true;
        }

        /// <summary>
        /// Typed text is used as the filter only when Enter was pressed and the text changed; in
        /// every other case the filter is empty.
        /// </summary>
        public void Query()
        {
            SelectorEdit edit1 = (SelectorEdit)base.OwningEdit;
            string text = string.Empty;
            if ((edit1.IsEnterPressed && edit1.IsTextChanged))
                text = edit1.Text;
            else
                text = "";

            string GuideFormUrl = "";
            // Mode 2 always opens the multi page. In mode 1 with filter text, the final else also
            // opens the multi page. With empty text or in mode 0, the single page opens in single
            // mode, except the RITypeSelector page, which is opened in multi mode. For example,
            // RITypeColumnSelector on a button click gets RITypeSelector with isMult true.
            if (_IfNeedMult == 2)
            {
                ifMult = true;
                GuideFormUrl = _MultSelectorPage;
                ((SelectorEdit)base.OwningEdit).SelectorPageParams["isMult"] = true;
            }
            else if (text == "" || _IfNeedMult == 0)
            {
                if (_SingleSelectorPage.ToString() == "~/QP/Base/RITypeSelector.gaml")
                {
                    ifMult = true;
                    GuideFormUrl = _SingleSelectorPage;
                    ((SelectorEdit)base.OwningEdit).SelectorPageParams["isMult"] = true;
                }
                else
                {
                    ifMult = false;
                    GuideFormUrl = _SingleSelectorPage;
                    ((SelectorEdit)base.OwningEdit).SelectorPageParams["isMult"] = false;
                }
            }
            else
            {
                ifMult = true;
                GuideFormUrl = _MultSelectorPage;
                ((SelectorEdit)base.OwningEdit).SelectorPageParams["isMult"] = true;
            }

            // The lookup happens only when the selector belongs to a grid. If the grid form's
            // "flag" field holds true, the choice made above is overridden by the employee column
            // page in multi mode.
            HiddenField _RefReceiveBillInfo = null;
            if (this.OwningGrid != null)
                _RefReceiveBillInfo = (HiddenField)((DataGrid)this.OwningGrid).Form.FindControl("flag");
            //用于受理单里面组装受理项目 

            if (_RefReceiveBillInfo != null)
            {
                if (_RefReceiveBillInfo.Value != null)
                {
                    if ((bool)_RefReceiveBillInfo.Value)
                    {
                        ifMult = true;
                        GuideFormUrl = "~/QP/Base/ETypeSelectorColumn.gaml";
                        ((SelectorEdit)base.OwningEdit).SelectorPageParams["isMult"] = true;
                    }
                }
            }
            ((SelectorEdit)base.OwningEdit).SelectorPageParams["type"] = "";
            ((SelectorEdit)base.OwningEdit).SelectorPageParams["parid"] = "";
            ((SelectorEdit)base.OwningEdit).SelectorPageParams["filter"] = text;

            //添加OtherParams
            IHashObject otherhash = GetOtherParam();
            // A null result is swapped for an empty object so CopyTo has a source; the
            // "otherparams" entry below still receives GetOtherParam's own return value.
            if (otherhash == null)
            {
                otherhash = new HashObject();
            }            
            otherhash.CopyTo(((SelectorEdit)base.OwningEdit).SelectorPageParams);

            ((SelectorEdit)base.OwningEdit).SelectorPageParams["otherparams"] = GetOtherParam();

            ((SelectorEdit)base.OwningEdit).SelectorPage = GuideFormUrl;
        }

        /// <summary>
        /// A click only runs the check and Query to set the page URL and parameters; it does not
        /// call the service.
        /// </summary>
        protected override void DoButtonClick()
        {
            if (!CheckBeforSelect())
            {
                return;
            }
            else
                Query();
        }

        /// <summary>
        /// Enter on non-empty, unchanged text is cancelled, so the current value stays. A failed
        /// check keeps focus. Blank text falls back to Query, as a click would. Otherwise the text
        /// is resolved through the service.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Single mode is reset first so that one matched row is filled rather than appended;
            // branches below may switch it back.
            ifMult = false;
            if (base.OwningEdit.Text != "" && !((SelectorEdit)base.OwningEdit).IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            else if (!CheckBeforSelect())
            {
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            else
            {
                HashObject param = new HashObject();
                if (base.OwningEdit.Text.Trim() == "")
                {
                    Query();
                    return;
                }
                param["filter"] = base.OwningEdit.Text;
                param["type"] = "";
                param["parid"] = "";
                // When the form has no BillType field, the coalesced new HiddenField supplies its
                // default Value.
                param["billtype"] = ((HiddenField)base.OwningEdit.Form.FindControl<HiddenField>("BillType") ?? new HiddenField()).Value;

                //添加OtherParams
                IHashObject otherhash = GetOtherParam();
                if (otherhash == null)
                {
                    otherhash = new HashObject();
                }
                otherhash.CopyTo(param);
                param["otherparams"] = GetOtherParam();
                // The service returns one row. A null result, or a row holding only usercode "0",
                // is treated as no match or no permission: the user is alerted and focus stays.
                IHashObject _SelectedRow = ((QP_Selector_ServiceProxy)Page.Form.Service).Query(param);

                if (_SelectedRow == null || (_SelectedRow.Keys.Count == 1 && _SelectedRow.Keys.Contains("usercode") && _SelectedRow["usercode"].ToString() == "0"))
                {
                    UIUtils.CheckAlert(true, "系统没有该信息或您没有该信息的权限！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }

                // When the grid form's "flag" is true, multi mode is set and the method returns
                // without filling anything and without cancelling the Enter.
                HiddenField _RefReceiveBillInfo = null;
                if (this.OwningGrid != null)
                    _RefReceiveBillInfo = (HiddenField)((DataGrid)this.OwningGrid).Form.FindControl("flag");

                if (_RefReceiveBillInfo != null)
                {
                    if (_RefReceiveBillInfo.Value != null)
                    {
                        if ((bool)_RefReceiveBillInfo.Value)
                        {
                            ifMult = true;
                            return;
                        }
                    }
                }

                // A usercode of "*" likewise switches to multi mode and returns without filling.
                // Any other row is wrapped in a one-item list for AfterSelected, the Enter is
                // consumed and focus moves on.
                if (_SelectedRow.Keys.Contains("usercode") && _SelectedRow["usercode"].ToString() == "*")
                {
                    ifMult = true;
                    return;
                }
                else
                {
                    System.Collections.IList _values = new HashObjectList();
                    _values.Add(_SelectedRow);
                    AfterSelected(_values, e);
                    e.Cancel = true;
                    e.FocusNext = true;
                }
            }
        }

        /// <summary>
        /// The selection page's action is cast to IQP_Selector_Action, and the rows it returns go
        /// through the same AfterSelected path as an Enter match. The method returns null.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction _Sender = e.Form.Action;

            System.Collections.IList _SelectedRow = ((IQP_Selector_Action)_Sender).GetReturnRowData();
            AfterSelected(_SelectedRow, e);
            return null;
        }

        /// <summary>
        /// Null data does nothing. In single mode only the first row is used. Notify handlers may
        /// cancel; for Enter and selection arguments a cancel keeps focus, matched by exact type,
        /// so subclasses of those argument types are not caught.
        /// </summary>
        public void AfterSelected(System.Collections.IList data, EventArgs e)
        {
            if (data == null)
                return;
            // Collects distinct "sonmes" and "samemes" texts from notified rows.
            ArrayList _Salemesgs = new ArrayList();
            if (!ifMult)
            {
                IHashObject _ClickRow = (IHashObject)data[0];
                QPSelectorNotifyEventArgs _arg = new QPSelectorNotifyEventArgs(_ClickRow, this);
                base.RaiseSelectorNotify(_arg);

                if (_arg.Cancel)
                {
                    if (e.GetType() == typeof(EnterPressEventArgs))
                        ((EnterPressEventArgs)e).FocusNext = false;
                    else if (e.GetType() == typeof(SelectorSelectedEventArgs))
                        ((SelectorSelectedEventArgs)e).FocusNext = false;
                }
                else
                    FillData(_arg);
            }
            else
            {
                // Each row is notified separately. When a handler cancels, that row is skipped,
                // its messages are collected and the loop continues. For example, with three rows
                // where the second is cancelled, rows one and three are filled.
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject _ClickRow = (IHashObject)data[i];
                    QPSelectorNotifyEventArgs _arg = new QPSelectorNotifyEventArgs(_ClickRow, this);
                    // A one-row result in multi mode replaces the selected grid row instead of
                    // appending. It stops when a handler cancels, on a "sonmes"/"samemes" message or
                    // when sonnum > 0. With no grid nothing is filled at all.
                    if (data.Count == 1)
                    {
                        if (OwningGrid != null)
                        {
                            // A throw from CheckCanAppend ends the whole selection silently,
                            // before any handler is notified.
                            try
                            {
                                ((DataGrid)OwningGrid).CheckCanAppend();
                            }
                            catch (Exception ex)
                            {
                                return;
                            }
                            base.RaiseSelectorNotify(_arg);
                            if (_arg.Cancel)
                                return;

                            //受理页面添加员工模块
                            if (_arg.Data.GetValue<string>("sonmes", "") != "" && _arg.Data.GetValue<string>("sonmes", "") != null)
                            {
                                if (!_Salemesgs.Contains(_arg.Data.GetValue<string>("sonmes", "")))
                                    _Salemesgs.Add(_arg.Data.GetValue<string>("sonmes", ""));
                            }

                            if (_arg.Data.GetValue<string>("samemes", "") != "" && _arg.Data.GetValue<string>("samemes", "") != null)
                            {
                                if (!_Salemesgs.Contains(_arg.Data.GetValue<string>("samemes", "")))
                                    _Salemesgs.Add(_arg.Data.GetValue<string>("samemes", ""));
                            }

                            if (_Salemesgs.Count > 0)
                                return;
                            // The row is marked with iscopy 1 before the sonnum check and the
                            // merge into the selected row.
                            _arg.Data["iscopy"] = 1;
                            if (UIUtils.CheckAlert(_arg.Data.GetValue<int>("sonnum") > 0, "不能添加父类职员!"))
                                return;
                            ((DataGrid)OwningGrid).ModifySelectedRowData(MergeRowDataByOne(_arg.Data));
                        }
                        return;
                    }
                    // Every row except the last gets IsLastData false, so handlers can tell when
                    // the batch ends.
                    if (i < data.Count - 1)
                    {
                        _arg.IsLastData = false;
                    }
                    base.RaiseSelectorNotify(_arg);
                    if (_arg.Cancel)
                    {
                        if (e.GetType() == typeof(EnterPressEventArgs))
                            ((EnterPressEventArgs)e).FocusNext = false;
                        else if (e.GetType() == typeof(SelectorSelectedEventArgs))
                            ((SelectorSelectedEventArgs)e).FocusNext = false;

                        if (_arg.Data.GetValue<string>("sonmes", "") != "" && _arg.Data.GetValue<string>("sonmes", "") != null)
                        {
                            if (!_Salemesgs.Contains(_arg.Data.GetValue<string>("sonmes", "")))
                                _Salemesgs.Add(_arg.Data.GetValue<string>("sonmes", ""));
                        }

                        if (_arg.Data.GetValue<string>("samemes", "") != "" && _arg.Data.GetValue<string>("samemes", "") != null)
                        {
                            if (!_Salemesgs.Contains(_arg.Data.GetValue<string>("samemes", "")))
                                _Salemesgs.Add(_arg.Data.GetValue<string>("samemes", ""));
                        }
                    }
                    else
                        FillData(_arg);
                }
            }
        }

        /// <summary>
        /// Chooses the id and name pair. The default is typeid/fullname; detype "true" switches to
        /// eTypeId/xfullname, otherwise uetype "true" switches to repairmantypeid/efullname, so
        /// detype wins if both are set.
        /// </summary>
        protected virtual void FillData(QPSelectorNotifyEventArgs e)
        {
            //先判断查询选择的是否职员主表或副表
            //查询主表直接赋值
            //查询副表赋值technicianid、repairmantypeid、repairmanname
            string passid = e.Data.GetValue<string>("typeid");
            string rename = e.Data.GetValue<string>("fullname");

            //选择了职员副表
            if (e.Data.GetValue<string>("detype") == "true")
            {
                passid = e.Data.GetValue<string>("eTypeId");
                rename = e.Data.GetValue<string>("xfullname");
            }
            else if (e.Data.GetValue<string>("uetype") == "true")
            {
                passid = e.Data.GetValue<string>("repairmantypeid");
                rename = e.Data.GetValue<string>("efullname");
            }

            // The mode is read from the selector carried in the event arguments. In multi mode
            // with a grid, the merged row is appended once CheckCanAppend passes. Without a grid,
            // the value is written to the edit and the form.
            if (e.Selector.ifMult)
            {
                if (OwningGrid != null)
                {
                    try
                    {
                        ((DataGrid)OwningGrid).CheckCanAppend();
                    }
                    catch (Exception ex)
                    {
                        return;
                    }
                    e.Data["iscopy"] = 1;
                    ((DataGrid)OwningGrid).AppendRowData(this.MergeRowData(e.Data));
                }
                else
                {
                    base.OwningEdit.Value = passid;
                    base.OwningEdit.Text = rename;
                    base.OwningEdit.Form.DataController.SetValue(((SelectorEdit)base.OwningEdit).DisplayField, rename);
                    base.OwningEdit.Form.DataController.SetValue(base.OwningEdit.DataField, passid);
                }
            }
            else
            {
                // In single mode within a column, the selected grid row is replaced when there is
                // one; otherwise a row is appended.
                if (OwningColumn != null)
                {
                    if (((DataGrid)OwningGrid).SelectedRowData != null)
                        ((DataGrid)OwningGrid).ModifySelectedRowData(this.MergeRowData(e.Data));
                    else
                        ((DataGrid)OwningGrid).AppendRowData(this.MergeRowData(e.Data));
                }
                else
                {
                    // The id goes to Value and DataField and the name to Text and DisplayField, so
                    // the edit and the form data stay in step.
                    base.OwningEdit.Value = passid;
                    base.OwningEdit.Text = rename;
                    base.OwningEdit.Form.DataController.SetValue(((SelectorEdit)base.OwningEdit).DisplayField, rename);
                    base.OwningEdit.Form.DataController.SetValue(base.OwningEdit.DataField, passid);
                }
            }
        }

        /// <summary>
        /// The default builds a new object with the same keys and values, so the grid receives its
        /// own object rather than the selector's row; subclasses override this to transform values.
        /// </summary>
        protected virtual IHashObject MergeRowData(IHashObject To)
        {
            IHashObject From = new HashObject();
            foreach (var item in To)
            {
                From[item.Key] = To.GetValue<object>(item.Key);
            }
            return From;
        }

        /// <summary>
        /// Used only on the one-row multi path into ModifySelectedRowData. The default matches
        /// MergeRowData, so subclasses can treat that path separately.
        /// </summary>
        protected virtual IHashObject MergeRowDataByOne(IHashObject To)
        {
            IHashObject From = new HashObject();
            foreach (var item in To)
            {
                From[item.Key] = To.GetValue<object>(item.Key);
            }
            return From;
        }

        //更新缓存
        protected void UpdateCache(XWSelectorColumn _columns, IHashObject RowData)
        {
            if (_columns.Params == null)
                return;
            string[] cachekey = _columns.Params.ToString().Split(',');

            XWClientBaseInfoCache.UpdateCache(cachekey[0], cachekey[1], RowData[cachekey[1]]);
        }
    }
}

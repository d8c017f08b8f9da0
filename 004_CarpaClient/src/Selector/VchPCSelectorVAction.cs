/*
 * Runs a record-picker page that lists rows, filters them by search text, and hands the chosen
 * rows back through Form.DoOk. In multi-select mode, set by whether grid column 0 is visible,
 * checkbox clicks build _lstSelected. In single mode the highlighted row replaces the list. Field
 * names used to read rows come from ServerContext in Initialize, so they must be set before any
 * checkbox or OK handling. Before returning, each selected row's pctypeid is pushed into the
 * client base-info cache.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using CarpaServer.Selector.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 基本信息选择器
    /// </summary>
    public class VchPCSelectorVAction : PageAction<VchPCSelectorVForm, VchPCSelectorVServiceProxy>
    {
        /// <summary>
        /// bIsVch is true only when page parameter isvch is the string "1".
        /// </summary>
        bool bIsVch = false;
        bool bIsSelectMore = false;
        /// <summary>
        /// 类型
        /// </summary>
        private string TypeFlag
        {
            get
            {
                // A null PageParams is replaced by an empty HashObject so the getter never
                // dereferences null.
                IHashObject f = this.PageParams;
                if (f == null)
                    f = new HashObject();
                return f.GetValue<string>("typeflag");
            }
        }

        /// <summary>
        /// 初始化页面事件
        /// in initialize event method
        /// 在页面属性值被初始化之后调用
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Multi-select is inferred from the visibility of the first grid column.
            bIsSelectMore = Form.grid.Columns[0].IsVisible;

            bIsVch = PageParams.ContainsKey("isvch") && PageParams["isvch"].ToString() == "1";

            // Each field name keeps its empty default unless ServerContext supplies it.
            if (Form.ServerContext.VariableExists("returndatafield"))
                _ReturnDataField = Form.ServerContext["returndatafield"].ToString();
            if (Form.ServerContext.VariableExists("returndisplayfield"))
                _ReturnDisplayField = Form.ServerContext["returndisplayfield"].ToString();
            if (Form.ServerContext.VariableExists("returnparentdatafield"))
                _ReturnParentDataField = Form.ServerContext["returnparentdatafield"].ToString();
            if (Form.ServerContext.VariableExists("returnparentdisplayfield"))
                _ReturnParentDisplayField = Form.ServerContext["returnparentdisplayfield"].ToString();
            if (Form.ServerContext.VariableExists("typeidfield"))
                _TypeidField = Form.ServerContext["typeidfield"].ToString();
            if (Form.ServerContext.VariableExists("paridfield"))
                _ParidField = Form.ServerContext["paridfield"].ToString();
            if (Form.ServerContext.VariableExists("sonnumfield"))
                _SonnumField = Form.ServerContext["sonnumfield"].ToString();
            if (Form.ServerContext.VariableExists("InfoGridField"))
            {
                IList gridFields = (IList)Form.ServerContext["InfoGridField"];
                // The server may supply a column layout that replaces the grid's columns.
                vch.VchUtils.SetGridColumn(Form.grid, gridFields, 0);
            }

            //init form
            Form.ResetControls();
        }

        #region form_event

        /// <summary>
        /// 点击复选框事件
        /// </summary>
        /// <param name="sender">事件引发者对象</param>
        /// <param name="e">点击复选框参数</param>
        internal void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Handles a checkbox change on the selected row, using _ReturnDataField and
            // _ReturnDisplayField to read its id and display value.
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            string v_returndatafield = rowdata.GetValue<string>(_ReturnDataField);
            string v_returndisplayfield = rowdata.GetValue<string>(_ReturnDisplayField);

            if (!string.IsNullOrEmpty(v_returndatafield) && !string.IsNullOrEmpty(v_returndisplayfield))
            {
                if (rowdata.GetValue<bool>("checked"))
                {
                    // Checking a row drops every already-selected entry whose id is longer and
                    // starts with the checked id; e.g., checking "0001" removes "00010002" but
                    // keeps "0001" and "0002".
                    if (_lstSelected.Count > 0)
                    {
                        // Iterates over a copied array so entries can be removed from _lstSelected
                        // inside the loop.
                        IHashObject[] arrdt = new HashObject[_lstSelected.Count];
                        _lstSelected.CopyTo(arrdt, 0);
                        foreach (IHashObject _obj1 in arrdt)
                        {
                            string strChildReturnDataField = _obj1.GetValue<string>(_ReturnDataField);
                            if (strChildReturnDataField.Length <= v_returndatafield.Length)
                                continue;

                            if (strChildReturnDataField.Substring(0, v_returndatafield.Length) == v_returndatafield)
                                _lstSelected.Remove(_obj1);
                        }
                    }

                    _lstSelected.Add(rowdata);
                }
                else
                {
                    // Unchecking removes the single entry found by id, if any.
                    int ix = vch.VchUtils_Data.GetListIndex(_lstSelected, _ReturnDataField, v_returndatafield);
                    if (ix >= 0)
                        _lstSelected.RemoveAt(ix);
                }
            }
            else
            {
                // A row lacking either id or display value is refused; its checked flag is flipped
                // back and the change is cancelled.
                UIUtils.CheckAlert(true, "选择的基本信息无效！");

                //处理界面副显
                rowdata["checked"] = !Convert.ToBoolean(rowdata["checked"]);
                e.Cancel = true;
            }
        }

        //回车选中行
        internal void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter and double-click confirm only while the OK button is enabled.
            if (Form.btnOk.IsEnabled)
                doOk(sender, e);
        }

        //双击
        internal void doRowDBClick(object sender, EventArgs e)
        {
            if (Form.btnOk.IsEnabled)
                doOk(sender, e);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender">事件引发者对象</param>
        /// <param name="e">事件参数</param>
        internal void doSearch(object sender, EventArgs e)
        {
            string searchContext = this.Form.txtSearch.Text;

            IHashObject q = new HashObject();
            q["filter"] = searchContext;
            this.Form.grid.Pager.Refresh(q);
        }

        /// <summary>
        /// 处理确定
        /// </summary>
        /// <param name="sender">事件发送者对象</param>
        /// <param name="e">事件参数对象</param>
        internal void doOk(object sender, EventArgs e)
        {
            // In multi-select mode the checked rows are returned as they are; only when none are
            // checked does the highlighted row become the selection.
            if (bIsSelectMore)
            {
                if (_lstSelected.Count == 0)
                {
                    // 获取手工填选的行
                    IHashObject objSelectedRow = this.Form.grid.SelectedRowData;

                    if (objSelectedRow == null)
                    {
                        UIUtils.CheckAlert(true, "请选择基本信息！");
                        return;
                    }
                    _lstSelected.Add(objSelectedRow);
                }
            }
            else
            {
                IHashObject objSelectedRow = this.Form.grid.SelectedRowData;
                if (objSelectedRow == null)
                {
                    UIUtils.CheckAlert(true, "请选择基本信息！");
                    return;
                }
                // Single-select always replaces any earlier selection with the highlighted row.
                _lstSelected.Clear();
                _lstSelected.Add(objSelectedRow);
            }
            
            // The cache is updated before Form.DoOk returns the selection.
            SetClientCache();
            Form.DoOk();
        }

        private void SetClientCache()
        {
            foreach (var item in _lstSelected)
            {
                // Each selected row's pctypeid is sent to the cache under type "pctype" and key
                // field "pctypeid".
                XWClientBaseInfoCache.UpdateCache("pctype", "pctypeid", item.GetValue<string>("pctypeid"));
            }
        }

        internal void OnEnterPress(object sender, EnterPressEventArgs e)
        {
            doSearch(sender, e);
        }

        #endregion

        /// <summary>
        /// _lstSelected holds the rows to return; the field-name strings default to empty until
        /// Initialize reads them from ServerContext.
        /// </summary>
        public IHashObjectList _lstSelected = new HashObjectList();
        public string _ReturnDataField = string.Empty;
        public string _ReturnDisplayField = string.Empty;
        public string _ReturnParentDataField = string.Empty;
        public string _ReturnParentDisplayField = string.Empty;
        public string _TypeidField = string.Empty;
        public string _ParidField = string.Empty;
        public string _SonnumField = string.Empty;

        public VchPCSelectorVAction(VchPCSelectorVForm form) : base(form) { }
        public VchPCSelectorVAction() : base() { }

        protected override VchPCSelectorVForm CreateForm()
        {
            return GamlReader.LoadForm<VchPCSelectorVForm>("Selector/VchPCSelectorV.gaml");
        }
    }
}

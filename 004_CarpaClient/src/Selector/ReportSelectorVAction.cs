/*
 * Drives a selector dialog that lists hierarchical records in a paged grid and returns one or
 * several chosen rows. The user drills down and back up through levels by changing a parent-id
 * query parameter. Initialize reads field names and options from the page parameters and server
 * context, and the grid's events then route into the row, key, check and button handlers here.
 * Level navigation either keeps a stack of earlier parent ids in _lstParid or, when issetfromstore
 * is on, derives the parent by trimming the current id, and doAfterDataBind refreshes the button
 * states after each load. doOk gathers the selection in _lstSelected, fills the form's result
 * fields and builds the hash that AfterClosed receives when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaServer.Selector.Proxy;
using Carpa.Net;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Selector
{
    /// <summary>
    /// Handlers in this class share state: _lstSelected holds checked rows across page loads,
    /// _lstParid holds the back-navigation stack, and the field-name strings decide which row
    /// columns each handler reads.
    /// </summary>
    public class ReportSelectorVAction : PageAction<ReportSelectorVForm, ReportSelectorVServiceProxy>
    {
        /// <summary>
        /// Invoked from the form's Closed handler with the result hash; the third argument is null
        /// if the dialog closes before doOk has built it.
        /// </summary>
        public SelectorActionAfterClosed AfterClosed { get; set; }
        /// <summary>
        /// Result hash built by doOk and passed to AfterClosed; stays null until doOk succeeds.
        /// </summary>
        protected IHashObject _objClosedHanderReturn = ((IHashObject)(null));
        public ReportSelectorVAction(ReportSelectorVForm form) : base(form)
        {
        }

        public ReportSelectorVAction()
        {
        }


        protected override ReportSelectorVForm CreateForm()
        {
            return GamlReader.LoadForm<ReportSelectorVForm>("Selector/ReportSelectorV.gaml");
        }

        /// <summary>
        /// Upper bound on checked rows in multi-select; doCheckSelect refuses a new check once
        /// _lstSelected already holds this many.
        /// </summary>
        protected int nSelectCount = 40;

        /// <summary>
        /// Set from the isvch page parameter; when true, rows with children can't be checked or
        /// returned.
        /// </summary>
        protected bool bIsVch = false;
        /// <summary>
        /// Copied from the visibility of the grid's first column in Initialize; chooses the
        /// multi-select paths in every handler that tests it.
        /// </summary>
        protected bool bIsSelectMore = false;
        /// <summary>
        /// Chooses the navigation mode: true derives the parent by trimming five characters from
        /// the current parid, false uses the _lstParid stack.
        /// </summary>
        protected bool bIsSetFromStore = false;

        /// <summary>
        /// 导航时使用的parid集合
        /// </summary>
        protected IList _lstParid = new List<object>();
        /// <summary>
        /// 复选框选中的数据集合
        /// </summary>
        public IList _lstSelected = new List<object>();
        /// <summary>
        /// Names of row fields read from the server context in Initialize; each stays empty when
        /// its variable is absent, and an empty _SonnumField makes the child-count checks treat
        /// every row as having no children.
        /// </summary>
        public string _ReturnDataField = string.Empty;
        public string _ReturnDisplayField = string.Empty;
        public string _ReturnParentDataField = string.Empty;
        public string _ReturnParentDisplayField = string.Empty;
        public string _TypeidField = string.Empty;
        public string _ParidField = string.Empty;
        public string _SonnumField = string.Empty;

        /// <summary>
        /// Reads typeflag from the page parameters on every access, using an empty hash when
        /// PageParams is null so the lookup has an object to run on.
        /// </summary>
        string TypeFlag
        {
            get
            {
                IHashObject Params = PageParams;
                if (Params == null)
                {
                    Params = new HashObject();
                }
                return Params.GetValue<string>("typeflag");
            }
        }

        /// <summary>
        /// 初始化方法。请在此方法中为表单增加控件事件处理。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //禁用等待
            Service.EnableShowWaiting = false;

            //为了打开快，先启动YiCore
            Service.UUServer(delegate { });

            //添加多选框框架计数数据加载完成后的处理函数
            (this.Form.grid).AfterDataBind += new EventHandler(doAfterDataBind);

            //判断是否允许多选
            bIsSelectMore = (this.Form.grid).Columns[0].IsVisible;

            // Only the exact string "1" turns voucher mode on; any other value or a missing key
            // leaves it off.
            bIsVch = (PageParams.ContainsKey("isvch") && (PageParams["isvch"].ToString() == "1")) ? true : false;

            //获取返回信息
            if (this.Form.ServerContext.VariableExists("returndatafield"))
                _ReturnDataField = ((object)(this.Form.ServerContext["returndatafield"])).ToString();
            if (this.Form.ServerContext.VariableExists("returndisplayfield"))
                _ReturnDisplayField = ((object)(this.Form.ServerContext["returndisplayfield"])).ToString();
            if (this.Form.ServerContext.VariableExists("returnparentdatafield"))
                _ReturnParentDataField = ((object)(this.Form.ServerContext["returnparentdatafield"])).ToString();
            if (this.Form.ServerContext.VariableExists("returnparentdisplayfield"))
                _ReturnParentDisplayField = ((object)(this.Form.ServerContext["returnparentdisplayfield"])).ToString();
            if (this.Form.ServerContext.VariableExists("typeidfield"))
                _TypeidField = ((object)(this.Form.ServerContext["typeidfield"])).ToString();
            if (this.Form.ServerContext.VariableExists("paridfield"))
                _ParidField = ((object)(this.Form.ServerContext["paridfield"])).ToString();
            if (this.Form.ServerContext.VariableExists("sonnumfield"))
                _SonnumField = ((object)(this.Form.ServerContext["sonnumfield"])).ToString();
            // Convert.ToBoolean accepts a bool or the strings "True"/"False"; any other string
            // value throws here.
            if (this.Form.ServerContext.VariableExists("issetfromstore"))
                bIsSetFromStore = Convert.ToBoolean((object)(this.Form.ServerContext["issetfromstore"]));

            //parid集合初始化
            if (this.Form.ServerContext.VariableExists("initlstparid"))
            {
                // The comma-separated list seeds the back-navigation stack in order, so "a,b"
                // pushes a then b and the first Prev returns to b.
                string[] strParidArray = ((object)(this.Form.ServerContext["initlstparid"])).ToString().Split(new char[1] { ',' });
                foreach (string strParid in strParidArray)
                {
                    _lstParid.Add((object)strParid);
                }
            }

            //列加载
            if (this.Form.ServerContext.VariableExists("InfoGridField"))
            {
                IList lstColConfig = (IList)(this.Form.ServerContext["InfoGridField"]);
                // Rebuilds the grid's columns from the supplied configuration list before any data
                // is shown.
                VchUtils.SetGridColumn(this.Form.grid, lstColConfig);
            }

            //查找框赋值
            this.Form.txtSearch.Text = PageParams.GetValue<string>("filter");

            //处理新建按钮
            SetAddButtonEnabled();

            //绑定关闭事件
            Form.Closed += new EventHandler(delegate(object sender, EventArgs e)
            {
                // Hands the current query parameters to the service before the caller's callback
                // runs, whether or not OK was pressed.
                OnSetParid();

                //关闭后处理事件
                if (AfterClosed != null)
                {
                    AfterClosed(sender, e, _objClosedHanderReturn);
                }
            });

            Form.ResetControls();

        }

        /// <summary>
        /// 行双击事件，替换DataGrid的Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowDblClick(object sender, EventArgs e)
        {
            // Drilling down wins over confirming: a double-click opens the next level when Next is
            // enabled and visible, and otherwise confirms if OK is enabled.
            if (this.Form.btnNext.IsEnabled && this.Form.btnNext.IsVisible)
                OnNextLayer(sender, e);
            else if (this.Form.btnOk.IsEnabled)
                doOk(sender, e);
        }

        /// <summary>
        /// 行按键事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnRowKeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
            // PageUp and PageDown mirror the Prev and Next buttons and do nothing while the
            // matching button is disabled or hidden; other keys are ignored here.
            switch (e.Key)
            {
                case Key.PageUp:
                    if (this.Form.btnPrev.IsEnabled && this.Form.btnPrev.IsVisible)
                        OnPrevLayer(sender, e);
                    break;
                case Key.PageDown:
                    if (this.Form.btnNext.IsEnabled && this.Form.btnNext.IsVisible)
                        OnNextLayer(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 行回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same priority as a double-click: Enter drills into a parent row before it tries to
            // confirm.
            if (this.Form.btnNext.IsEnabled && this.Form.btnNext.IsVisible)
                OnNextLayer(sender, e);
            else if (this.Form.btnOk.IsEnabled)
                doOk(sender, e);
        }

        /// <summary>
        /// 行选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSelectionChanged(object sender, EventArgs e)
        {
            IHashObject RowData = this.Form.grid.SelectedRowData;

            // The print option is hidden first and shown again only by SetPrintVisible for a row
            // that qualifies.
            this.Form.IsPrint.IsVisible = false;
            this.Form.labIsPrint.IsVisible = false;
            if (RowData != null)
            {
                // Next is enabled only when the row's child count is above zero, e.g. a value of
                // "3" enables it and "0" disables it.
                this.Form.btnNext.IsEnabled = !string.IsNullOrEmpty(_SonnumField) && Convert.ToInt32(RowData[_SonnumField].ToString()) > 0;
                // OK stays enabled in multi-select; in single-select it is disabled only for a
                // parent row in voucher mode, so a non-voucher selector can return parent rows.
                this.Form.btnOk.IsEnabled = bIsSelectMore || (!(bIsVch && !string.IsNullOrEmpty(_SonnumField) && Convert.ToInt32(RowData[_SonnumField].ToString()) > 0));
                SetPrintVisible(RowData);
            }
            else
            {
                // With no row selected, Next is turned off and the layer buttons' visibility and
                // the Add button are recomputed from the current query.
                this.Form.btnNext.IsEnabled = false;
                SetLayerButtonIsVisible();
                SetAddButtonEnabled();
            }
        }
        private void SetPrintVisible(IHashObject RowData)
        {
            // Both conditions must hold: the row's barname equals the literal shown, and the
            // server context's printno converts to true.
            bool bPrint = RowData.ContainsKey("barname") && RowData["barname"].ToString().Equals("系统码");
            bPrint = bPrint && Convert.ToBoolean(ServerContext["printno"]);
            this.Form.IsPrint.IsVisible = bPrint;
            this.Form.labIsPrint.IsVisible = bPrint;
        }


        /// <summary>
        /// 自动增加行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doGetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            IHashObject RowData = e.RowData as IHashObject;
            if (RowData == null)
                return;

            // Rows with children get two dots appended to their number, so row 3 displays as
            // "3..".
            if (!string.IsNullOrEmpty(_SonnumField) && RowData.GetValue<int>(_SonnumField) > 0)
            {
                e.RowNo = e.RowNo + "..";
            }
        }

        /// <summary>
        /// 多选时，改变复选框时根据需求对复选框注销或者其他操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if (e.RowData == null)
                return;

            IHashObject objSeletedRowData = e.RowData as IHashObject; //选中的行
            string strCurDataFieldValue = objSeletedRowData.GetValue<string>(_ReturnDataField);    //选中行的datafiled列的值
            string strCurDisplayFieldValue = objSeletedRowData.GetValue<string>(_ReturnDisplayField); //选中行的displayfiled列的值


            //凭证选择基本信息的时候，如果存在子节点，那么就不能勾选
            if (bIsVch && !string.IsNullOrEmpty(_SonnumField) && Convert.ToInt32(objSeletedRowData[_SonnumField].ToString()) > 0)
            {
                UIUtils.CheckAlert(true, "只能选择末级基本信息！");
                e.Cancel = true;//勾选失效，不能选中
                return;
            }


            // The checked flag is read as the row's new state: true adds the row to _lstSelected,
            // false removes it.
            if (objSeletedRowData.GetValue<bool>("checked"))
            {
                //多选选择数量超过某个值就提示，默认40
                if (_lstSelected.Count >= nSelectCount)
                {
                    // The limit is tested before overlapping entries are pruned, so at the limit
                    // even a check that would replace existing entries is refused.
                    UIUtils.CheckAlert(true, string.Format("选择基本信息数目不能超过 {0} 个，请确认！", nSelectCount));
                    e.Cancel = true;
                    return;
                }
                else
                {
                    //如果选中的行列表大于0，那么循环判断是否需要删除。这个主要是为了解决全部勾选多层时，如果一个末级与其中任意一个非末级的级次有有重叠，那么则删除非末级并替换
                    if (_lstSelected.Count > 0)
                    {
                        // Iterates over a copy because entries are removed from _lstSelected
                        // inside the loop.
                        IHashObject[] TempArray = new IHashObject[_lstSelected.Count];
                        _lstSelected.CopyTo(TempArray, 0);
                        foreach (IHashObject objLoop in TempArray)
                        {
                            string strLoopDataField = objLoop.GetValue<string>(_ReturnDataField);
                            // Drops every selected entry whose data field is longer than the
                            // current one and starts with it; for example checking "0102" removes
                            // a selected "010203" before "0102" is added.
                            if (strLoopDataField.Length > strCurDataFieldValue.Length && strLoopDataField.Substring(0, strCurDataFieldValue.Length) == strCurDataFieldValue)
                                _lstSelected.Remove(objLoop);
                        }
                    }
                    // Adds the row only if no entry with the same data field value is present, so
                    // the list holds no duplicates.
                    if (VchUtils_Data.GetListIndex(_lstSelected, _ReturnDataField, strCurDataFieldValue) < 0)
                        _lstSelected.Add(objSeletedRowData);
                }
            }
            else
            {
                // Unchecking removes the entry found by data field value; if none is found the
                // list is left unchanged.
                int nTempIndex = VchUtils_Data.GetListIndex(_lstSelected, _ReturnDataField, strCurDataFieldValue);
                if (nTempIndex >= 0)
                    _lstSelected.RemoveAt(nTempIndex);
            }


        }

        /// <summary>
        /// 多选缓存列表回填
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // Nothing to restore when no rows are held in _lstSelected.
            if (this._lstSelected.Count == 0)
                return;

            var itemsSouce = (sender as DataGrid).DataSource;
            // Re-marks rows of the newly bound data whose data field value is in _lstSelected, so
            // checks survive paging, searching and level changes.
            foreach (IHashObject data in (IEnumerable)itemsSouce)
                if (VchUtils_Data.GetListIndex(_lstSelected, _ReturnDataField, data.GetValue<string>(_ReturnDataField)) >= 0)
                    data["checked"] = true;
        }

        /// <summary>
        /// 上一级按钮单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnPrevLayer(object sender, EventArgs e)
        {
            // Ignored while the pager is loading, so navigation never acts on a query that is
            // being replaced.
            if (this.Form.grid.Pager.IsLoading)
                return;

            IHashObject Params = new HashObject();
            // Works on a new hash filled from the current query; only the parid entry is then
            // changed before Refresh.
            VchUtils_Data.CopyHashObject(Params, this.Form.grid.Pager.QueryParams, true);

            string ParidValue = Params.GetValue<string>(_ParidField);

            if (bIsSetFromStore)
            {
                // Store mode trims the last five characters, e.g. "1234567890" becomes "12345"; an
                // id that is empty, shorter than five characters or equal to "00000" is kept as it
                // is.
                if (!string.IsNullOrEmpty(ParidValue) && ParidValue.Length >= 5 && ParidValue != "00000")
                    ParidValue = ParidValue.Substring(0, ParidValue.Length - 5);
            }
            else
            {
                // Stack mode pops the most recently pushed parent id; with an empty stack Prev
                // does nothing.
                if (_lstParid == null || _lstParid.Count == 0)
                    return;
                int nIndex = _lstParid.Count - 1;
                //新的PARID
                ParidValue = _lstParid[nIndex].ToString();
                //移出最后一个
                _lstParid.RemoveAt(nIndex);
            }

            //得到新PARID
            Params[_ParidField] = ParidValue;

            //当前dataGrid刷新一下
            this.Form.grid.Pager.Refresh(Params);
        }

        /// <summary>
        /// 单击下一级按钮的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnNextLayer(object sender, EventArgs e)
        {
            if (this.Form.grid.Pager.IsLoading)
                return;

            IHashObject objSelected = this.Form.grid.SelectedRowData;
            if (null == objSelected)
                return;

            //带选择时，父级被选中则不能下级
            if (bIsSelectMore)
            {
                // In multi-select, Next only opens rows with children and refuses a parent row
                // that is itself checked.
                if (string.IsNullOrEmpty(_SonnumField) || objSelected.GetValue<int>(_SonnumField) == 0)
                    return;

                if (UIUtils.CheckAlert(objSelected.GetValue<bool>("checked"), "父节点已经被选中，不能进入！"))
                    return;
            }

            // Without a type id field name or a non-empty value for it in the row there is no id
            // to descend into.
            if (string.IsNullOrEmpty(_TypeidField) || !objSelected.ContainsKey(_TypeidField) || string.IsNullOrEmpty(objSelected.GetValue<string>(_TypeidField, "")))
                return;

            //调整导航记录
            if (!bIsSetFromStore)
            {
                // Pushes the current parid before navigating so OnPrevLayer can pop back to it;
                // store mode keeps no record because the parent is derived from the id.
                this._lstParid.Add(this.Form.grid.Pager.QueryParams.GetValue<string>(_ParidField, ""));
            }

            //得到查询参数
            IHashObject Params = new HashObject();
            VchUtils_Data.CopyHashObject(Params, this.Form.grid.Pager.QueryParams, true);

            //根据当前选择的行，得到新PARID
            string ParidValue = this.Form.grid.SelectedRowData.GetValue<string>(_TypeidField);
            // The selected row's type id becomes the new parid filter, so the next query asks for
            // rows under that id.
            Params[_ParidField] = ParidValue;

            //当前dataGrid刷新一下
            this.Form.grid.Pager.Refresh(Params);
        }

        /// <summary>
        /// 记录刷新后处理上下级按钮以及限制增加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            string Paridvalue = this.Form.grid.Pager.QueryParams.GetValue<string>(_ParidField);
            if (bIsSetFromStore)
            {
                // In store mode Prev is disabled at the top (empty, shorter than five characters
                // or "00000"), or when CompareParidByAtype finds a loaded row whose parid is in
                // the list for the current selecttype.
                this.Form.btnPrev.IsEnabled = !(string.IsNullOrEmpty(Paridvalue) || Paridvalue.Length < 5 || Paridvalue == "00000" || !CompareParidByAtype());
            }
            else
            {
                // Stack mode enables Prev whenever there is an earlier parent to pop.
                this.Form.btnPrev.IsEnabled = _lstParid != null && _lstParid.Count > 0;
            }

            // Focuses the first row after each non-empty load.
            if (this.Form.grid.RecordCount > 0)
                this.Form.grid.SelectedRowIndex = 0;

            SetLayerButtonIsVisible();

            SetAddButtonEnabled();
        }

        /// <summary>
        /// 根据关键字和框架数据判断 parid 是否 取自  往来单位帐的公司、往来单位、个人分节的数据库。
        /// true 表示 取自往来单位帐，上一级按钮可置灰
        /// </summary>
        /// <returns></returns>
        private bool CompareParidByAtype()
        {
            // Only typeflag "A" has restricted parents; any other flag leaves Prev allowed as far
            // as this check goes.
            if (TypeFlag != "A") return true;

            bool bParidFlag = true;


            // Each selecttype maps to its own list of parent ids; a selecttype not listed leaves
            // the result true.
            switch (this.Form.grid.Pager.QueryParams.GetValue<string>("selecttype"))
            {
                case "1":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "0000100003", //公司往来
                        });
                    break;
                case "2":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "0000100004" 
                        });
                    break;

                case "3":
                case "8":
                    bParidFlag = CompareParidByAtypeEx(new string[] { "00001" });
                    break;

                case "4":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "0000400003",       //部门
                        });
                    break;

                case "9":
                    bParidFlag = CompareParidByAtypeEx(new string[] { "00002" });
                    break;

                case "10":
                    bParidFlag = CompareParidByAtypeEx(new string[] { "00003" });
                    break;

                case "11":
                    bParidFlag = CompareParidByAtypeEx(new string[] { "00004" });
                    break;

                case "13":
                    bParidFlag = CompareParidByAtypeEx(new string[] { "00005" });
                    break;

                case "15":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "0000300003" //公司项目
                        });
                    break;

                case "16":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "0000100002" 
                        });
                    break;
                case "17":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "00001",
                            "000040000300006"
                        });
                    break;
                case "18":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "00001",
                            "000040000300004"
                        });
                    break;
                case "19":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "00001",
                            "000040000300004",
                            "0000200888" //全体往来人员
                        });
                    break;

                case "20":
                    bParidFlag = CompareParidByAtypeEx(
                        new string[] 
                        { 
                            "00001",
                            "000040000300004",
                            "0000100888"  //全体往来单位
                        });
                    break;
            }

            return bParidFlag;
        }

        private bool CompareParidByAtypeEx(string[] paridArray)
        {
            // No loaded rows or no ids means nothing can match, so Prev stays allowed.
            if (this.Form.grid.RecordCount == 0 || paridArray == null || paridArray.Length == 0)
                return true;

            int nRecordCount = this.Form.grid.RecordCount;
            //得到所需要过滤的Parid
            string strParidArray = "";
            // Joins the ids, each followed by a comma, e.g. {"A","B"} gives "A,B,", so a parid is
            // matched by searching for it followed by a comma.
            foreach (string strParidContent in paridArray)
            {
                strParidArray += strParidContent + ",";
            }

            for (int i = 0; i < nRecordCount; i++)
            {
                IHashObject objRowData = this.Form.grid.GetRowData(i);
                if (objRowData == null)
                    continue;

                // A row without parid searches for "," alone, which the joined string always
                // contains, so such a row also makes the result false.
                string strParid = objRowData.GetValue<string>("parid", "");

                if (strParidArray.Contains(strParid + ","))
                    return false;
            }
            return true;

        }

        /// <summary>
        /// 设置上下级按钮的可见性
        /// </summary>
        protected void SetLayerButtonIsVisible()
        {
            // An empty grid hides both layer buttons.
            if (this.Form.grid.RecordCount == 0)
            {
                this.Form.btnPrev.IsVisible = false;
                this.Form.btnNext.IsVisible = false;
                return;
            }

            //用户输入了查询关键字时不允许钻取
            if (!string.IsNullOrEmpty(this.Form.grid.Pager.QueryParams.GetValue<string>("filter")) ||
                (this.Form.grid.Pager.QueryParams.GetValue<string>("isonlylist", "0") == "1"))
            {
                // Both buttons are hidden while a filter is active or isonlylist is "1"; a missing
                // isonlylist counts as "0".
                this.Form.btnPrev.IsVisible = false;
                this.Form.btnNext.IsVisible = false;
            }
            else
            {
                this.Form.btnPrev.IsVisible = true;
                this.Form.btnNext.IsVisible = true;
            }
        }

        /// <summary>
        /// 设置新增按钮状态
        /// </summary>
        protected void SetAddButtonEnabled()
        {
            // Prefers the pager's query parameters and falls back to PageParams if reading them
            // throws; the server context's baselimit hash is then copied into that object before
            // SelectorUtils decides whether Add is enabled.
            IHashObject QueryParams;

            try
            {
                QueryParams = this.Form.grid.Pager.QueryParams;
            }
            catch
            {
                QueryParams = PageParams;
            }
            //把字段设置限制复制过去
            IHashObject baseLimit = ServerContext["baselimit"] as IHashObject;   //凭证字符串	
            //凭证字符串中如果存在字段设置限制信息
            VchUtils_Data.CopyHashObject(QueryParams, baseLimit, true);

            this.Form.btnAdd.IsEnabled = SelectorUtils.AddEnabled(QueryParams);
        }

        protected void OnSetParid()
        {
            // Sends the pager's current query to the service; called from the Closed handler on
            // every close.
            Service.SetParidToStore(this.Form.grid.Pager.QueryParams);
        }

        internal void doSearch(object sender, EventArgs e)
        {
            // In multi-select, searching is refused while any loaded parent row is checked; rows
            // without children are skipped, as is every row when _SonnumField is empty.
            if (bIsSelectMore && this.Form.grid.RecordCount > 0)
            {
                for (int i = 0; i < this.Form.grid.RecordCount; i++)
                {
                    IHashObject ivResult = this.Form.grid.GetRowData(i);
                    if (string.IsNullOrEmpty(_SonnumField) || ivResult.GetValue<int>(_SonnumField) == 0)
                        continue;

                    if (UIUtils.CheckAlert(ivResult.GetValue<bool>("checked"), "有父节点已经被选中，不能进行查找！"))
                        return;
                }
            }

            string strFilterValue = this.Form.txtSearch.Text;

            //得到查询参数
            IHashObject Params = new HashObject();
            VchUtils_Data.CopyHashObject(Params, this.Form.grid.Pager.QueryParams, true);
            // Only the filter changes; every other query parameter, including the current parid,
            // carries over to the refresh.
            Params["filter"] = strFilterValue;

            //当前dataGrid刷新一下
            this.Form.grid.Pager.Refresh(Params);
        }

        /// <summary>
        /// 关闭窗口（确认）
        /// 多选时，是关闭后，将选中集合暴露。单选时，也是以集合暴露，集合长度为 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            //单选和双击时填充选中的列表
            if (bIsSelectMore)
            {
                //多选的时候没有点击，则为当前选中数据集合
                if (_lstSelected.Count == 0)
                {
                    // With nothing checked, the focused row becomes the single selection, subject
                    // to the same missing-row and leaf checks as single-select.
                    IHashObject objFocus = this.Form.grid.SelectedRowData;
                    if (objFocus == null)
                    {
                        UIUtils.CheckAlert(true, "请选择基本信息！");
                        return;
                    }
                    if (bIsVch && !string.IsNullOrEmpty(_SonnumField) && Convert.ToInt32(objFocus[_SonnumField].ToString()) > 0)
                    {
                        UIUtils.CheckAlert(true, "请选择末级基本信息！");
                        return;
                    }

                    _lstSelected.Add(objFocus);
                }
            }
            else
            {
                IHashObject objFocus = this.Form.grid.SelectedRowData;
                if (objFocus == null)
                {
                    UIUtils.CheckAlert(true, "请选择基本信息！");
                    return;
                }
                if (bIsVch && !string.IsNullOrEmpty(_SonnumField) && Convert.ToInt32(objFocus[_SonnumField].ToString()) > 0)
                {
                    UIUtils.CheckAlert(true, "请选择末级基本信息！");
                    return;
                }

                // Single-select replaces any earlier list, so exactly one row is returned.
                _lstSelected.Clear();
                _lstSelected.Add(objFocus);
            }

            string strTypeIdValue = "";
            string strFullNameValue = "";
            foreach (IHashObject objLoop in _lstSelected)
            {
                if (this.TypeFlag == "A")
                {
                    string strLoopDataField = objLoop.GetValue<string>(_ReturnDataField);
                    // For typeflag "A", a multi-select of more than one row is rejected if any
                    // entry's data field equals one of the four listed ids; the dialog then stays
                    // open.
                    if (this.bIsSelectMore
                        && _lstSelected.Count > 1
                        && (
                        strLoopDataField == "0000100005"
                        || strLoopDataField == "0000200001"
                        || strLoopDataField == "0000200888"
                        || strLoopDataField == "0000100888"))
                    {
                        UIUtils.CheckAlert(true, "会计科目多选不能选择预收/预付/应收/应付科目");
                        return;
                    }
                }

                // Builds comma-joined id and name strings with a leading comma, e.g. ",A,B"; the
                // list holds at least one row by now, so dropping the first character yields
                // "A,B".
                strTypeIdValue += "," + objLoop.GetValue<string>(_ReturnDataField);
                strFullNameValue += "," + objLoop.GetValue<string>(_ReturnDisplayField);
            }

            strTypeIdValue = strTypeIdValue.Substring(1);
            strFullNameValue = strFullNameValue.Substring(1);

            //终极回填
            this.Form.typeid.Value = strTypeIdValue;
            this.Form.fullname.Value = strFullNameValue;

            // Result hash read by AfterClosed: the field names in use, the row count, the row list
            // itself and the print checkbox state.
            _objClosedHanderReturn = new HashObject();
            _objClosedHanderReturn["typeidfield"] = _TypeidField;
            _objClosedHanderReturn["paridfield"] = _ParidField;
            _objClosedHanderReturn["sonnumfield"] = _SonnumField;
            _objClosedHanderReturn["returndatafield"] = _ReturnDataField;
            _objClosedHanderReturn["returndisplayfield"] = _ReturnDisplayField;
            _objClosedHanderReturn["returndatacount"] = _lstSelected.Count;
            _objClosedHanderReturn["returndata"] = _lstSelected;
            _objClosedHanderReturn["isprint"] = this.Form.IsPrint.IsChecked;

            //更新客户端缓存
            SetClientCache();

            //关闭窗体
            this.Form.DoOk();
        }

        /// <summary>
        /// 处理客户端缓存
        /// </summary>
        private void SetClientCache()
        {
            //更新选中记录：客户端基础资料缓存
            foreach (IHashObject objLoop in _lstSelected)
            {
                //客户端缓存，有选择过来的数据先登记起来
                if (this.TypeFlag == "P")
                {
                    // Each selected row's id is registered in the client cache under the table and
                    // key chosen by typeflag P, N or W; other flags register nothing.
                    XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", objLoop.GetValue<string>("ptypeid"));
                }
                if (this.TypeFlag == "N")
                {
                    XWClientBaseInfoCache.UpdateCache("pctype", "pctypeid", objLoop.GetValue<string>("pctypeid"));
                }
                if (this.TypeFlag == "W")
                {
                    XWClientBaseInfoCache.UpdateCache("pstype", "pstypeid", objLoop.GetValue<string>("pstypeid"));
                }
            }
        }

        /// <summary>
        /// 增加一条基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAdd(object sender, EventArgs e)
        {
            IHashObject NewParam = new HashObject();

            // Starts from a copy of the page parameters, then sets parid for the new record.
            VchUtils_Data.CopyHashObject(NewParam, PageParams, true);

            if (this.Form.grid.RecordCount > 0 && !string.IsNullOrEmpty(_ParidField))
            {
                IHashObject objFocus;
                // Uses the focused row, or the first row when none is focused, as the reference
                // for the new record's parent.
                if (this.Form.grid.SelectedRowData != null)
                    objFocus = this.Form.grid.SelectedRowData;
                else
                    objFocus = this.Form.grid.GetRowData(0);

                // The reference row's parent id becomes the new record's parid, so the new record
                // sits under the same parent as that row.
                NewParam["parid"] = objFocus.GetValue<string>(_ParidField);
                // parentcontrolid is taken from the reference row only when the page didn't supply
                // a non-empty one and a parent data field is configured.
                if ((!NewParam.ContainsKey("parentcontrolid") || string.IsNullOrEmpty(NewParam.GetValue<string>("parentcontrolid")))
                    && !string.IsNullOrEmpty(_ReturnParentDataField))
                    NewParam["parentcontrolid"] = objFocus.GetValue<string>(_ReturnParentDataField);
            }
            else
            {
                // With no rows or no parid field, the name of the parid field is read from the
                // query's paridfield entry and its value taken from the query, defaulting to
                // empty.
                string strPassParidField = ((IDictionary<string, object>)this.Form.grid.Pager.QueryParams)["paridfield"].ToString();
                NewParam["parid"] = this.Form.grid.Pager.QueryParams.GetValue<string>(strPassParidField, "");
            }

            // In multi-select, every checked parent row is unchecked and written back to the grid
            // before the add starts, and doSearch is passed as the callback for the add.
            if (bIsSelectMore && this.Form.grid.RecordCount > 0)
            {
                for (int i = 0; i < this.Form.grid.RecordCount; i++)
                {
                    IHashObject ivResult = this.Form.grid.GetRowData(i);
                    if (string.IsNullOrEmpty(_SonnumField) || ivResult.GetValue<int>(_SonnumField) == 0)
                        continue;

                    //判断如果存在，将存在的元素进行反注销操作
                    if (ivResult.GetValue<bool>("checked"))
                    {
                        ivResult["checked"] = false;
                        this.Form.grid.ModifyRowData(i, ivResult, true);
                    }
                }
            }

            //查看是否符合导航查找的搜索条件，如果符合，则会在执行查找操作
            SelectorUtils.AddBaseInfo(NewParam, new EventHandler(doSearch));
        }


    }
}

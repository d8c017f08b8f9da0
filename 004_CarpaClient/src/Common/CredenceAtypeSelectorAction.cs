/*
 * Drives a multi-tab selector that first lets the user pick a node from the account tree grid, and
 * then, for certain account nodes, switches to a second grid (tab 1) or a third grid (tab 2) to
 * pick a partner or other entry under that account. Single selections end in ReturnRowData, and
 * multi-select selections build up in ReturnBtypeRowDataList; each is handed back through
 * Form.DoOk. Rows picked from the second or third grid are stamped with the ntypeid, fullname,
 * usercode and nid of the row selected in the account grid, plus atypeflag 1, while leaf accounts
 * picked directly carry atypeflag 0. The filter handlers reset the shared list and strStockList,
 * then refresh paging with a new parameter set. Initialize must run before any checkbox or select
 * handler, because it creates the shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CarpaServer.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using Galbenia.Windows.Common;



namespace CarpaClient.Common
{
    public class CredenceAtypeSelectorAction :
        PageAction<CredenceAtypeSelectorForm, CredenceAtypeSelectorServiceProxy>,
        IXWBaseInfoSelectorPage
    {
        /// <summary>
        /// Running selection text that SelectorUtils updates by reference. The filter handlers
        /// reset it to empty whenever the result list is cleared.
        /// </summary>
        String strStockList = "";
        /// <summary>
        /// Starts true only when the page was opened with a non-empty "filter" parameter. dosFilter
        /// and doCreFilter set it to true; dobFilter does not.
        /// </summary>
        private Boolean flag;//点击查询文本框内数据标记。
        #region 公共属性

        /// <summary>
        /// Reports the search flag to callers through the selector interface.
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public String ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// Fixed type key that the selector interface asks for; it does not depend on any state.
        /// </summary>
        public String TypeName
        {
            get { return "credenceatypecolumn"; }
        }

        #endregion

        #region 构造方法
        public CredenceAtypeSelectorAction(CredenceAtypeSelectorForm form)
            : base(form)
        {
        }

        public CredenceAtypeSelectorAction()
            : base()
        {
        }

        #endregion

        #region BaseAction 公共方法

        #region 窗体初始化方法

        /// <summary>
        /// Builds the form from its gaml definition rather than in code.
        /// </summary>
        protected override CredenceAtypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CredenceAtypeSelectorForm>("Common/CredenceAtypeSelector.gaml");
        }

        /// <summary>
        /// Reads the add-button switches from the server context and shows the four balance
        /// columns. Each column needs both its limit and a non-empty "stypeid" page parameter, so
        /// with no stypeid every one of them stays hidden.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            btnAddBVisible = Convert.ToBoolean(ServerContext["AddBtypeVisible"]);
            btnAddSVisible = Convert.ToBoolean(ServerContext["AddStypeVisible"]);

            this.Form.btypegrid.FindColumn("sum_artotal").IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL
                && PageParams.GetValue<string>("stypeid", "") != "";
            this.Form.btypegrid.FindColumn("sum_aptotal").IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL
                && PageParams.GetValue<string>("stypeid", "") != "";

            this.Form.btypegrid.FindColumn("sum_ystotal").IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL
                && PageParams.GetValue<string>("stypeid", "") != "";
            this.Form.btypegrid.FindColumn("sum_yftotal").IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL
                && PageParams.GetValue<string>("stypeid", "") != "";

            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));

            // Creates the list shared by the second and third grids. Every checkbox, select and
            // filter handler uses it, so they must not run before Initialize.
            this.ReturnBtypeRowDataList = new HashObjectList();
        }

        /// <summary>
        /// Single-selection result. Leaf accounts chosen directly set atypeflag to 0, and rows from
        /// the second or third grid set it to 1.
        /// </summary>
        public IHashObject ReturnRowData { get; set; }

        /// <summary>
        /// Multi-selection results from both the second and the third grid go into this one list.
        /// </summary>
        public IList ReturnBtypeRowDataList { get; set; }

        #endregion

        #region 基本信息树型选择器相关方法

        /// <summary>
        /// Resolves a double-click on the account tree. A row with children opens its next layer. A
        /// leaf that is not one of the listed nid values, and does not have usercode "2122", is
        /// returned at once. The listed ones instead build paging parameters and try both tab
        /// switches.
        /// </summary>
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;

            if (row.GetValue<int>("sonnum") > 0)
            {
                Form.grid.NextLayer();
            }
            else
            {
                String ntypeid = row.GetValue<string>("nid","");
                // The sonnum test repeats the else condition and is always true here, so only the
                // nid and usercode values decide between returning the row and switching tabs.
                if (row.GetValue<int>("sonnum") <= 0 && ntypeid != "35" &&
                ntypeid != "33" && ntypeid != "59" &&
                row.GetValue<string>("usercode", "") != "2122" && 
                ntypeid != "39" &&
                ntypeid != "27" &&
                ntypeid != "28" 
                   )            
                {
                    row.Add("atypeflag", 0);
                    ReturnRowData = row;
                    Form.DoOk(); //调用窗体确定（将赋值与赋返回值，在窗体中实现）
                }
                else
                {
                    // One parameter object goes to both tab helpers. The Stype helper overwrites
                    // "parid" when it fires. A row excluded only by usercode "2122", with an nid
                    // neither helper matches, changes no tab and returns nothing.
                    HashObject param = new HashObject();
                    param.Add("typeatypeid", row["ntypeid"]);
                    param.Add("filter", "");
                    ChargeAndGoToBtype(ntypeid, param);

                    ChargeAndGoToStype(ntypeid, param);
                }
            }

        }



        /// <summary>
        /// 跳转并刷新
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="param"></param>
        private void ChargeAndGoToBtype(string typeid, HashObject param)
        {
            // Stays false unless typeid matches one of the two groups, so the "all" checkbox below
            // can change BTypeLx and the parameters without any navigation happening.
            bool needgo = false;
            if (typeid == "35" || typeid == "27" || typeid == "59" )//35或27或59,为往来单位(客户或供应商)的id
            {
                Form.BTypeLx.Value = 2;
                param.Add("btypelx", 2);
                param.Add("parid", "00002");               
                needgo = true;
            }
            if (typeid == "33" || typeid == "39")
            {
                Form.BTypeLx.Value =  1;
                param.Add("btypelx", 1);
                param.Add("parid", "00001"); 
                needgo = true;
            }

            //根据勾选全部转到其它树
            if ((bool)Form.IfBtypeAll.Value)
            {
               Form.BTypeLx.Value = 3;
               param["btypelx"] = 3;
               param["parid"] = "";
            }

            if (needgo)
            {
                // The grid refresh and title change are passed as a callback to the tab switch
                // instead of running right away.
                Form.PageControl.SetSelectedTabIndex(1, () =>
                {
                    Form.btypegrid.Pager.Refresh(param);
                    Form.Title = "基本信息树型选择表";
                });
            }
        }

        /// <summary>
        /// 跳转并刷新
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="param"></param>
        private void ChargeAndGoToStype(string typeid, HashObject param)
        {          
            // Acts only for typeid "28", and only when SysData.IfSType is set; in every other case
            // the call has no effect.
            if (typeid == "28" && SysData.IfSType)
            {
                param["parid"] = "00000";
                Form.PageControl.SetSelectedTabIndex(2, () =>
                {
                    Form.stypegrid.Pager.Refresh(param);
                    // Clears any drilled-in layer after the refresh so the third grid starts from
                    // the top.
                    Form.stypegrid.ClearLayer();
                    Form.Title = "基本信息树型选择表";
                });
            }
        }

        /// <summary>
        /// The select button behaves exactly like double-clicking the current account row.
        /// </summary>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        /// <summary>
        /// Opens an edit dialog to add an account under the selected row's parent. The first five
        /// characters of nparid choose a type letter, and the first ten can override it. Top-level
        /// "00000" rows are refused.
        /// </summary>
        public void doAddAtype(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "不能在该处添加信息");
            String parid = row.GetValue<string>("nparid", "00000");
            if (parid.Equals("00000"))
            {
                UIUtils.CheckError(true, "此层不能添加账户");
            }
            else
            {
                // Needs nparid to have at least five characters, or Substring throws. A prefix
                // outside the five listed leaves parname empty.
                String typename = parid.Substring(0, 5);
                String parname = string.Empty;
                if (typename.Equals("00001")) parname = "C";
                else if (typename.Equals("00002")) parname = "L";
                else if (typename.Equals("00003")) parname = "G";
                else if (typename.Equals("00004")) parname = "E";
                else if (typename.Equals("00005")) parname = "A"; //借方科目表

                string typename2 = string.Empty;
                int isbank = 0; //是否是银行账类,用于判断科目账类的分类
                bool iscash = false;
                // The ten-character prefixes refine the letter. For example, "0000100004..." gives
                // "B" with isbank 1, "0000100003..." gives "B" with iscash true, and
                // "0000100002..." gives "F".
                if (parid.Length >= 10)
                {
                    typename2 = parid.Substring(0, 10);
                    if (typename2.Equals("0000100004"))
                    {
                        parname = "B";
                        isbank = 1;
                    }
                    else if (typename2.Equals("0000100002")) parname = "F";
                    else if (typename2.Equals("0000100003"))
                    {
                        parname = "B";
                        isbank = 0;
                        iscash = true;
                    }
                }
                //检测权限是否不正确
                if (UserInfo.IsSuperAdmin == false)
                {
                    (new CarpaClient.Base.BaseUtilsClientForServer()).CheckLimitAddCopyCategory(parid, parname, 0 /*判断不是复制科目*/);
                }

                //克隆主业务弹出窗口相关参数
                PageAction editAction;
                // "F" opens the fixed-asset editor, bank or cash opens the bank-line editor, and
                // everything else opens the general items editor. For example, "0000100003..."
                // leads to the bank-line editor because iscash is true.
                if (parname == "F")
                {
                    editAction = ObjectFactory.Create<PageAction>(typeof(Ac_FixedAssetsEditAction));
                }
                else if (isbank == 1 || iscash == true)
                {
                    editAction = ObjectFactory.Create<PageAction>(typeof(Ac_BankLineEditAction));
                }
                else
                    editAction = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsEditAction));
                // The null test cannot be true because of the earlier check. An empty row gives an
                // empty code; any other row passes its usercode through BaseUtilsClient.AutoNumber
                // to suggest the next code.
                editAction.PageParams["usercode"] = row == null || row.Count <= 0 ? "" : BaseUtilsClient.AutoNumber(row.GetValue<string>("usercode", ""));
                editAction.PageParams["typename"] = parname;
                editAction.PageParams["isbank"] = isbank;
                editAction.PageParams["parid"] = row.GetValue<string>("nparid", "");

                // Runs as a modal dialog, so the refresh on the next line happens only after the
                // editor closes.
                editAction.ExecuteModal();

                new ActionFormEvent().doClosedRefreshPage(Form.grid, editAction);
            }
        }
        #region 往来单位列表双击
        /// <summary>
        /// Returns a leaf row from the second grid that is not one of the two group rows
        /// "00001"/"00002". Other rows move one level down through the Next button. In multi-select
        /// mode it hands off to the select button. It calls doBtypeBtnSelectClick only when ifmult
        /// is true, and that method calls back only when it is false, so the two cannot loop.
        /// </summary>
        public void doBtypeGridRowDblClick(object sender, EventArgs e)
        {
            IHashObject row = Form.btypegrid.SelectedRowData;
            if (null == row) return;

            if (row.GetValue<int>("sonnum") <= 0 && row.GetValue<string>("typeid") != "00001" && row.GetValue<string>("typeid") != "00002")
            {
                if (PageParams.GetValue<bool>("ifmult", false))
                {
                    doBtypeBtnSelectClick(sender, e);
                }
                else
                {
                    // Copies the chosen account's identity onto the returned row, so the caller
                    // gets both the account and the entry under it.
                    row.Add("typeatypeid", Form.grid.SelectedRowData["ntypeid"]);
                    row.Add("typefullname", Form.grid.SelectedRowData["fullname"]);
                    row.Add("typeusercode", Form.grid.SelectedRowData["usercode"]);
                    row.Add("nid", Form.grid.SelectedRowData["nid"]);
                    row.Add("atypeflag", 1);
                    ReturnRowData = row;
                    Form.DoOk(); //调用窗体确定（将赋值与赋返回值，在窗体中实现）
                }
            }
            else
            {
                Form.Next.DoClick();
            }
        }

        /// <summary>
        /// Passes strStockList by reference so SelectorUtils can update the running selection text.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }
        //前台列表判断能否选中搁置
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            string strerrseltypeid = "";
            IHashObject objvenchell = (IHashObject)e.RowData;
            if (objvenchell == null) return;
            if (objvenchell["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
            }
            else
            {
                AddMoveData(Form.btypegrid, ReturnBtypeRowDataList, e);
                SelectorUtils.AddToTempResultList(Form.btypegrid, e, ref strStockList, ref strerrseltypeid, objvenchell);
            }
        }

        /// <summary>
        /// Keeps the list in step with a checkbox change. A checked row is deep-cloned, annotated
        /// with the account identity and added if not already present. An unchecked row removes the
        /// first entry with the same typeid.
        /// </summary>
        public void AddMoveData(DataGrid grid, IList list, ColumnChangeEventArgs e)
        {
            if (grid.SelectedRowSelected)
            {
                // Annotations go onto a clone, so the grid's own row data is left unchanged.
                IHashObject row = ((HashObject)e.RowData).Clone(true);
                row.Add("typeatypeid", Form.grid.SelectedRowData["ntypeid"]);
                row.Add("typefullname", Form.grid.SelectedRowData["fullname"]);
                row.Add("typeusercode", Form.grid.SelectedRowData["usercode"]);
                row.Add("nid", Form.grid.SelectedRowData["nid"]);
                row.Add("atypeflag", 1);
                if (!list.Contains(row)) list.Add(row);
            }
            else
            {
                foreach (HashObject item in list)
                {
                    if (item["typeid"].ToString() == ((HashObject)e.RowData)["typeid"].ToString())
                    {
                        list.Remove(item);
                        // Stops right after Remove, so the foreach never continues over the
                        // changed list.
                        break;
                    }
                }
            }
        }
        #endregion
        #region 往来单位左移右移按钮

        /// <summary>
        /// In single mode it defers to the double-click handler. In multi mode it also adds the
        /// current row to the checked rows, if that row is an unchecked leaf outside the two
        /// groups, and then returns the whole list.
        /// </summary>
        public void doBtypeBtnSelectClick(object sender, EventArgs e)
        {
            //如果不是多选页面则按照双击方法执行
            if (!PageParams.GetValue<bool>("ifmult", false))
            {
                doBtypeGridRowDblClick(sender, e);
            }
            else
            {
                //如果是多选页面则双击只能选择当前行数据
                IHashObject row = Form.btypegrid.SelectedRowData;
                //如果是一条数据被选择并且该数据不属于已选择列表
                if (row != null && !row.GetValue<bool>("selected", false))
                {
                    //如果传入数据的子集为空并且选择的物料大类（id不等于“00001”或者“00002”）
                    if (!(row.GetValue<int>("sonnum") > 0) && row.GetValue<string>("typeid") != "00001" && row.GetValue<string>("typeid") != "00002")
                    {
                        //给加入行数据传值，以便回传页面的添加数据
                        row.Add("typeatypeid", Form.grid.SelectedRowData["ntypeid"]);
                        row.Add("typefullname", Form.grid.SelectedRowData["fullname"]);
                        row.Add("typeusercode", Form.grid.SelectedRowData["usercode"]);
                        row.Add("nid", Form.grid.SelectedRowData["nid"]);
                        row.Add("atypeflag", 1);
                        // Adds the grid's own row object, not a clone, unlike AddMoveData.
                        ReturnBtypeRowDataList.Add(row);
                    }

                }
                // An empty list keeps the dialog open with a message instead of returning nothing.
                if (ReturnBtypeRowDataList.Count == 0) MessageBox.Show("没选中任何信息。");
                else
                    Form.DoOk(); //调用窗体确定（将赋值与赋返回值，在窗体中实现）
            }

        }

        #endregion
        #region 往来单位搁置列表添加按钮
        /// <summary>
        /// Passes the current row of the second grid to the shared add routine with kind "Btype".
        /// </summary>
        public void doAddBtype(object sender, EventArgs e)
        {
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(Form, Form.btypegrid.SelectedRowData, "Btype");
        }

        /// <summary>
        /// Display hook for the total columns. It blanks an empty or "0" total only on rows with
        /// children, so leaf rows still show zero.
        /// </summary>
        public void doSetArapTotal(object sender, ColumnGetDisplayTextEventArgs e)
        {
            Int32 rowindex = e.RowIndex;
            // Relies on the sender being a Column whose owning grid is a DataGrid.
            DataGrid grid = (sender as Column).OwningGrid as DataGrid;

            var row = grid.FindRowData(rowindex);
            if (row == null) return;

            string total = e.Text;
            //如果金额为空或等于0,并且有子节点时搁置列表则显示空
            if ((String.IsNullOrEmpty(total) || total == "0")
                && row.GetValue<int>("sonnum", 0) != 0)
            {
                e.Text = "";
            }
        }
        #endregion

        #endregion
        #endregion

        #region 基本信息树型radio选择器相关方法

        #region 双击
        /// <summary>
        /// Same check rule as doCheckBox, but for the third grid. It writes into the same shared
        /// list.
        /// </summary>
        internal void doCheckSBox(object sender, ColumnChangeEventArgs e)
        {
            string strerrseltypeid = "";
            IHashObject objvenchell = (IHashObject)e.RowData;
            if (objvenchell == null) return;
            if (objvenchell["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
            }
            else
            {
                AddMoveData(Form.stypegrid, ReturnBtypeRowDataList, e);
                SelectorUtils.AddToTempResultList(Form.stypegrid, e, ref strStockList, ref strerrseltypeid, objvenchell);
            }
        }
        /// <summary>
        /// Counterpart of doBtypeGridRowDblClick for the third grid. The only group row excluded is
        /// "00000", and non-leaf rows move down through stypeNext.
        /// </summary>
        public void doStypeGridRowDblClick(object sender, EventArgs e)
        {
            IHashObject row = Form.stypegrid.SelectedRowData;
            if (null == row) return;
            if (row.GetValue<int>("sonnum") <= 0 && row.GetValue<string>("typeid") != "00000")
            {
                if (PageParams.GetValue<bool>("ifmult", false))
                {
                    doStypeBtnSelectClick(sender, e);
                }
                else
                {
                    row.Add("typeatypeid", Form.grid.SelectedRowData["ntypeid"]);
                    row.Add("typefullname", Form.grid.SelectedRowData["fullname"]);
                    row.Add("typeusercode", Form.grid.SelectedRowData["usercode"]);
                    row.Add("nid", Form.grid.SelectedRowData["nid"]);
                    row.Add("atypeflag", 1);
                    ReturnRowData = row;
                    Form.DoOk(); //调用窗体确定（将赋值与赋返回值，在窗体中实现）
                }
            }
            else
            {
                Form.stypeNext.DoClick();
            }
        }

        #endregion

        #region 搁置列表添加按钮
        /// <summary>
        /// Same add routine as doAddBtype, with kind "Stype".
        /// </summary>
        public void doAddStype(object sender, EventArgs e)
        {
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(Form, Form.stypegrid.SelectedRowData, "Stype");
        }

      
        #endregion

        #region 搁置列表左移右移按钮
        /// <summary>
        /// Same two-mode logic as doBtypeBtnSelectClick, except the leaf test has no typeid
        /// exclusions.
        /// </summary>
        public void doStypeBtnSelectClick(object sender, EventArgs e)
        {
            if (!PageParams.GetValue<bool>("ifmult", false))
            {
                doStypeGridRowDblClick(sender, e);
            }
            else
            {
                IHashObject row = Form.stypegrid.SelectedRowData;
                if (row != null && !row.GetValue<bool>("selected", false))
                {
                    if (!(row.GetValue<int>("sonnum") > 0))
                    {
                        row.Add("typeatypeid", Form.grid.SelectedRowData["ntypeid"]);
                        row.Add("typefullname", Form.grid.SelectedRowData["fullname"]);
                        row.Add("typeusercode", Form.grid.SelectedRowData["usercode"]);
                        row.Add("nid", Form.grid.SelectedRowData["nid"]);
                        row.Add("atypeflag", 1);
                        ReturnBtypeRowDataList.Add(row);
                    }
                }

                if (ReturnBtypeRowDataList.Count == 0) MessageBox.Show("没选中任何信息。");
                else
                    Form.DoOk(); //调用窗体确定（将赋值与赋返回值，在窗体中实现）
            }
        }
        #endregion

        #endregion

        #region 实现接口方法

        /// <summary>
        /// Both are replaced in Initialize by values from the server context.
        /// </summary>
        bool btnAddBVisible = true;
        bool btnAddSVisible= true;

       #region 往来单位添加 过滤、添加按钮相关方法
        /*
         * 输入过滤条件进行过滤
         * 输入为“”时显示 前、后按钮
         * 
         */
        public void dobFilter(object sender, EventArgs e)
        {
            ReturnBtypeRowDataList.Clear();
            strStockList = "";
            string filterstr = Form.bfilter.Value.ToString();
            bool argflag = string.IsNullOrEmpty(filterstr);
            Form.Next.IsVisible = argflag;
            Form.Pre.IsVisible = argflag;
            if (btnAddBVisible)
            {
                Form.addBtype.IsVisible = String.IsNullOrEmpty(filterstr);
            }

            HashObject param = new HashObject();
            param["parid"] = string.Empty;
            param["filter"] = filterstr;
            Form.btypegrid.Pager.Refresh(param);

            // Always clears the layer, unlike dosFilter, which clears it only for an empty filter.
            Form.btypegrid.ClearLayer();
        }
        #endregion

        #region 搁置列表 过滤相关方法
        /*
         * 输入过滤条件进行过滤
         * 输入为“”时显示 前、后按钮
         * 
         */
        public void dosFilter(object sender, EventArgs e)
        {
            ReturnBtypeRowDataList.Clear();
            strStockList = "";
            string filterstr = Form.sfilter.Value.ToString();
            bool argflag = string.IsNullOrEmpty(filterstr);
            Form.stypeNext.IsVisible = argflag;
            Form.stypePre.IsVisible = argflag;

            HashObject param = new HashObject();
            param["parid"] = string.Empty;
            param["filter"] = filterstr;
            Form.stypegrid.Pager.Refresh(param);
            if (string.IsNullOrEmpty(filterstr))
            {
                Form.stypegrid.ClearLayer();
            }
            flag = true;
        }
        #endregion

        #region 基本信息树型radio选择器中账户相关方法

        //层级改变触发的事件
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            if (Form.grid.RecordCount < 1)
            {
            }
            else
            {
                //获取搜索到的第1行数据
                IHashObject row = Form.grid.GetRowData(0) as HashObject;
                string parid = row["nparid"].ToString();//根据父id判断生成类型
                string type = PageParams.GetValue<string>("type");

                doCheckLimit(parid, type);//权限判断
            }
        }

        /// <summary>
        /// 权限判断
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="type"></param>
        private void doCheckLimit(string parid, string type)
        {
            //根据父id判断生成类型
            switch (AppUtils.Left(parid, 10))
            {
                case "0000100004"://借方科目
                    this.Form.btnAddNew.IsEnabled = Limit.LIMIT_BANK_BASE_ADDNEW && Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
                    break;
                case "0000300003"://贷方科目
                    this.Form.btnAddNew.IsEnabled = Limit.LIMIT_INCOME_BASE_ADDNEW && Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
                    break;
                case "0000400003"://损益科目
                    this.Form.btnAddNew.IsEnabled = Limit.LIMIT_EXPENSE_BASE_ADDNEW && Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
                    break;
                case "0000100002"://固定资产
                    this.Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDNEW && Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
                    break;
                default:
                    this.Form.btnAddNew.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
                    break;
            }
        }
        /// <summary>
        /// 过滤账户科目列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCreFilter(object sender, EventArgs e)
        {
            string filterstr = this.Form.Crefilter.Value.ToString();
            bool crevisible = string.IsNullOrEmpty(filterstr) && PageParams.GetValue<int>("isfilterflag", 0) == 0;
            bool addvisible = Limit.LIMIT_ITEMS_SUMMARY_ADDNEW && string.IsNullOrEmpty(filterstr) && PageParams.GetValue<int>("isfilterflag", 0) == 0;
            this.Form.CrePre.IsVisible = crevisible;
            this.Form.CreNext.IsVisible = crevisible;
            this.Form.CreSpacer.IsVisible = crevisible;
            this.Form.btnAddNew.IsVisible = addvisible;


            HashObject param = new HashObject();
            param["filter"] = filterstr;
            // "nparid" is reset to empty only when the filter is cleared. A non-empty filter sends
            // only the filter text.
            if(string.IsNullOrEmpty(filterstr))
                param["nparid"] = string.Empty;

            Form.grid.Pager.Refresh(param);
            Form.grid.ClearLayer();

            flag = true;
        }
        #endregion

        #endregion
    }
}

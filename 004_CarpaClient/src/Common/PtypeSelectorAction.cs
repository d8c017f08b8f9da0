/*
 * Drives a dialog for picking product records (ptype) from a grid that is loaded from a gaml
 * layout. Initialize sets column, checkbox and tip visibility from page parameters such as
 * billtype, ktypename and stockvisable. doQuery turns the filter fields into pager parameters; any
 * non-empty filter switches to a flat search mode that hides navigation and the left tree. In
 * single mode (ifmult not "True"), a leaf row (sonnum "0") is added to ReturnRowDataList before
 * Form.DoOk, and a row with children presses btnNext instead. In multi mode, rows are gathered by
 * doCheckSelect and doAddLeaf, and the handlers share ReturnRowDataList, strStockList, flag and
 * the PageParams keys parid and isfirstloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
namespace CarpaClient.Common
{
    /// <summary>
    /// 基本信息选择动作类
    /// </summary>
    public class PtypeSelectorAction : PageAction<PtypeSelectorForm, PtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// 记录的键值
        /// </summary>
        private int plusindex = 0;
        /// <summary>
        /// 记录当前存储单据信息
        /// </summary>
        private string strStockList = "";
        /// <summary>
        /// 表示是否有选择
        /// </summary>
        private bool ishave = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public PtypeSelectorAction(PtypeSelectorForm form) : base(form)
        {
        }

        public PtypeSelectorAction()
        {
        }
        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <returns></returns>
        protected override PtypeSelectorForm CreateForm()
        {
            // The controls used throughout this class (grid, isshowzero, isall, tree1, ShowType
            // and the buttons) are expected to be defined in this gaml layout.
            return GamlReader.LoadForm<PtypeSelectorForm>("Common/PtypeSelector.gaml");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Base initialisation runs first, and everything after it reads PageParams and Form
            // controls.
            base.Initialize();
            if (UserConfig.RecordLastSelectPtype)
            {
                // This only applies when RecordLastSelectPtype is on, which is the same switch
                // that SaveLastSelectedPtype and SetLastSelectedPtypePoint check before doing
                // anything.
                Form.grid.AllowSetSelectColum = true;
            }
            Form.isshowzero.IsChecked = false;
           
            Form.btnPre.IsVisible = true;
            Form.btnNext.IsVisible = true;
            // Three conditions must all hold: IfSType is set, billtype is not in the
            // BilltypeCheckVisable list, and ktypename is one of the four commission values. A
            // missing ktypename reads as "" and hides the field. For example, billtype "171" hides
            // it whatever ktypename is.
            Form.Hstype.IsVisible = (SysData.IfSType) 
                && !BilltypeCheckVisable()
                && (PageParams.GetValue<string>("ktypename", "") == "CommissionSTJS"
                || PageParams.GetValue<string>("ktypename", "") == "CommissionWTJS" || PageParams.GetValue<string>("ktypename", "") == "CommissionSTTJ" || PageParams.GetValue<string>("ktypename", "") == "CommissionWTTJ"); ;
            // The version string is upper-cased first, so the match ignores case, and these two
            // versions get a tip that leaves out the 代销库存 wording.
            if (AppUtilsClient.CruVer.ToUpper() == "QP_PJ" || AppUtilsClient.CruVer.ToUpper() == "QP_MR")
            {
                Form.RedTip.Text = "小提示：红色数字表示账面库存小于或等于0！";
            }
            else
            { 
                Form.RedTip.Text = "小提示：红色数字表示账面库存、代销库存小于或等于0！";
            }
            // Both lists start empty on each Initialize. DoFormLoading later replaces
            // ReturnRowDataList again, but it leaves AllReturnRowDataList alone.
            ReturnRowDataList = new HashObjectList();
            AllReturnRowDataList = new HashObjectList();
            //如果账面库存，实心库存为零，则不显示相应的列，并重新排列列的布局
            if (PageParams.GetValue<string>("billtype", "") == "162" || PageParams.GetValue<string>("billtype", "") == "163")
            {
                // For bill types 162 and 163, the stock, cost and real-stock columns and the red
                // tip are hidden.
                Form.grid.FindColumn("qty").IsVisible = false;
                Form.grid.FindColumn("costprice").IsVisible = false;
                Form.grid.FindColumn("factqty").IsVisible=false;
                Form.RedTip.IsVisible = false;
            }
            // If the parameter is missing, the default "true" is used. The ?? guards against a
            // stored null, and the comparison ignores case, so "True" and "TRUE" both count.
            bool stockvisable = (PageParams.GetValue<string>("stockvisable", "true") ?? "true").ToLower() == "true";
            // The flag is ANDed with the column's current visibility, so a qty column already
            // hidden for bill type 162/163 stays hidden even when stockvisable is true.
            Form.grid.FindColumn("qty").IsVisible = stockvisable && Form.grid.FindColumn("qty").IsVisible;
            // This has to run after qty visibility is settled, because QpIsVisible shows
            // isshowzero only when the qty column is visible.
            QpIsVisible();
            // Each layer change of the grid stores its direction in isnext.
            Form.grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(grid_LayerChanging);
            
            // The select-all box starts hidden and unchecked. doQuery shows it only in filtered
            // search mode.
            Form.isall.IsVisible = false;
            Form.isall.IsChecked = false;

            // isap is read as an int with no default, and only the value 1 hides the
            // recommended-price column.
            if (PageParams.GetValue<int>("isap") == 1)
                Form.grid.FindColumn("styperecprice").IsVisible = false;

            // This block runs last in Initialize, so for bill types 418–420 it overrides the
            // earlier settings: qty is hidden, factqty is renamed, the tip is replaced, and
            // isshowzero is forced visible even if QpIsVisible hid it.
            if (PageParams.GetValue<string>("billtype", "") == "418" || PageParams.GetValue<string>("billtype", "") == "419" || PageParams.GetValue<string>("billtype", "") == "420")
            {
                Form.grid.FindColumn("factqty").Caption = "实物库存";
                Form.grid.FindColumn("qty").IsVisible = false;
                Form.isshowzero.IsVisible = true;
                Form.isshowzero.Text = "不显示实物库存为零的商品";
                Form.RedTip.Text = "小提示：红色数字表示实物库存小于或等于0！";
            }
        }

        private void grid_LayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Stores whether the grid is moving to the next layer, as reported by the event
            // arguments.
            isnext = e.IsNext;
        }
        /// <summary>
        /// 是否已经进行过搜索
        /// </summary>
        public bool HasSearched
        {
            // doQuery sets this to true, DoFormLoading sets it from whether filterstr is
            // non-empty, and doQuery's unfiltered branch overwrites it with the isshowzero state.
            get { return flag; }
        }

        /// <summary>
        /// 获取用于选择的表格
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 获取用于选择的父ID参数名称
        /// </summary>
        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 获取当前选择的类型名称
        /// </summary>
        public string TypeName
        {
            // This is a fixed identifier and does not depend on the form state.
            get { return "ptypecolumn"; }
        }
        /// <summary>
        /// 不需要判断是否允许新增的单据类型
        /// </summary>
        /// <returns></returns>
        private bool BilltypeCheckVisable()
        {
            // billtype is compared as a string against ten codes. A missing billtype reads as ""
            // and matches none of them, so the method returns false.
            string[] allowbilltype = new string[] { "171", "184", "145", "141", "143", "147", "185", "204", "142", "146" };
            foreach (string item in allowbilltype)
            {
                if (PageParams.GetValue<string>("billtype", "") == item) return true;
            }
            return false;
        }
        /// <summary>
        /// 根据单据类型设置页面的控件显示事项
        /// </summary>
        private void QpIsVisible()
        {
            // The checkbox is re-enabled first. It is then shown only if the distributing-search
            // permission is granted, billtype is not 165, 171, 184, 185 or 204, and the qty column
            // is visible.
            Form.isshowzero.IsEnabled = true;
           Form.isshowzero.IsVisible = (Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH 
                    && !AppUtils.CheckExists(PageParams.GetValue<int>("billtype", 0).ToString(),"165,171,184,185,204"))
                && Form.grid.FindColumn("qty").IsVisible;
           //经销后台特别处理打开销售出货单，选择什么都没有的显示库存
           if (PageParams.GetValue<int>("billtype", 0).ToString() == "57" && PageParams.GetValue<string>("ktypeid", "00000") == "00000" && Form.isshowzero.IsVisible)
               Form.isshowzero.IsEnabled = false;
            // The two billtype lists on this line and on the following text check do not overlap,
            // so at most one of them replaces the checkbox caption.
            if (AppUtils.CheckExists(PageParams.GetValue<int>("billtype", 0).ToString(), "141,143,145,142,146,147"))
                Form.isshowzero.Text = "不显示代销库存为零的商品";
            if (AppUtils.CheckExists(PageParams.GetValue<int>("billtype", 0).ToString(), "165,166,167,168,169,170,172,173,174,175"))
                Form.isshowzero.Text = "不显示维修库存为零的商品";
            // For product "QP" the drawing-number and general-type filter fields stay visible. For
            // other products they are hidden, and doQuery still sends their values, falling back
            // to "" when a value is null.
            if (AppUtilsClient.produceName == "QP")
                return;
            Form.dwgno.IsVisible = false;
            Form.generaltype.IsVisible = false;
            Form.generaldwgno.IsVisible = false;
           

        }
        /// <summary>
        /// 添加基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddPtype(object sender, EventArgs e)
        {
            // The currently selected row is passed along, and it may be null when nothing is
            // selected.
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Ptype");
        }
        /// <summary>
        /// 返回首先要的行列表
        /// </summary>
        public IList ReturnRowDataList
        {
            // This is the result list that callers read after confirmation. The selection handlers
            // append to it, while doAddType and the select-all path replace it as a whole.
            get;
            set;
        }
        /// <summary>
        /// Rows are collected here only while isall is visible. doQuery does not clear this list,
        /// so rows checked in earlier searches stay in it.
        /// </summary>
        public IList AllReturnRowDataList
        {
            get;
            set;
        }
        /// <summary>
        /// Written only by grid_LayerChanging.
        /// </summary>
        bool isnext = false;

        
        /// <summary>
        /// 选择数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // ifmult must equal "True" exactly. Any other value, including a missing one, means
            // single-selection mode.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                // A non-"0" sonnum marks a category row. Pressing OK on it presses btnNext instead
                // of returning the row.
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                    Form.btnNext.DoClick();
                else
                {
                    IHashObject pt = Form.grid.SelectedRowData;
                    ReturnRowDataList.Add(pt);
                    SaveLastSelectedPtype();
                    Form.DoOk();
                }
            }
            else
            {
                // In multi mode the emptiness check depends on isall. If isall is hidden or
                // unchecked, ReturnRowDataList must have rows. If it is checked,
                // AllReturnRowDataList must have rows and becomes the result.
                if (!Form.isall.IsVisible)
                    UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                else
                {
                    if (Form.isall.IsChecked)
                    {
                        UIUtils.CheckError(AllReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                        // This assigns the same list object, so both properties now refer to one
                        // list and a change through either one is seen by both.
                        ReturnRowDataList = AllReturnRowDataList;
                    }
                    else
                        UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                }
                // The highlighted row is processed even if it is not in the list. ProcessDIYField
                // changes the row object itself, so any list that holds that row sees the
                // rewritten keys.
                IHashObject temp = Form.grid.SelectedRowData;
                if (temp != null)
                    ProcessDIYField(temp);
                for (int i = 0; i < ReturnRowDataList.Count; i++)
                {
                    IHashObject ptemp = (IHashObject)ReturnRowDataList[i];
                    ProcessDIYField(ptemp);
                }
                SaveLastSelectedPtype();
                Form.DoOk();
                // Only this multi-selection path clears the stock history string after
                // confirmation. The single-selection branch above leaves it unchanged.
                strStockList = "";
            }
        }

        /// <summary>
        /// 处理自定义基本信息
        /// </summary>
        /// <param name="data"></param>
        private void ProcessDIYField(IHashObject data)
        {
            // New keys are first gathered into temp, because data cannot be changed while it is
            // being enumerated. Worked example: key "ptypecostom1_basefullname1" becomes baseName
            // "costom1_basefullname1" with last character "1". That gives
            // "typeid_costom1_basefullname1", and removing "_basefullname1" leaves
            // "typeid_costom1", which receives the same value.
            HashObject temp = new HashObject();
            //把带有typeid的字段提取出来
            foreach (KeyValuePair<string, object> item in data)
            {
                if (item.Key.ToLower().IndexOf("costom") > -1 && item.Key.ToLower().IndexOf("_basefullname") > -1)
                {
                    string baseName = item.Key.Replace("ptype", "");
                    string interString = baseName.Substring(baseName.Length - 1, 1);
                    string replaceBeforeName = "typeid_" + baseName;
                    replaceBeforeName = replaceBeforeName.Replace("_basefullname" + interString, "");
                    temp.Add(replaceBeforeName, item.Value);
                }
            }
            // Second pass: if a key matching the new name (ignoring case) already exists, it is
            // removed before the pair is added. A row can therefore go through this method several
            // times without the add failing on a duplicate key.
            foreach (KeyValuePair<string, object> item in temp)
            {
                bool destory = false;
                foreach (KeyValuePair<string, object> iitem in data)
                {
                    if (((object)iitem.Key.ToLower()).ToString().Equals(((object)item.Key.ToLower()).ToString()))
                    {
                        destory = true;
                        break;
                    }
                }
                if (destory)
                {
                    data.Remove(item.Key);
                }
                data.Add(item);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            // Each query throws away the current selection and the stock history string.
            // AllReturnRowDataList is kept.
            flag = true;
            strStockList = "";
            ReturnRowDataList.Clear();
            // A clone is used, so the pager's own QueryParams stay unchanged until Refresh
            // receives the new values.
            IHashObject pageParams = this.Form.grid.Pager.QueryParams.Clone();
            pageParams["usercode"] = Form.usercode.Value??"";
            pageParams["fullname"] = Form.pfullname.Value ?? "";
            pageParams["entrycode"] = Form.entrycode.Value ?? "";
            pageParams["dwgno"] = Form.dwgno.Value ?? "";
            pageParams["area"] = Form.area.Value ?? "";
            pageParams["type"] = Form.type.Value ?? "";
            pageParams["generaltype"] = Form.generaltype.Value ?? "";
            pageParams["generaldwgno"] = Form.generaldwgno.Value ?? "";
            //如果不存在类型，则清空
            pageParams["stypeid"] = (PageParams["stypeid"] ?? "").ToString() == "" ? "" : Form.stype.Value ?? ""; 
            pageParams["isshowzero"] = Form.isshowzero.IsChecked?1:0;
            // Every query starts from the root parent "00000", whatever level the grid was
            // showing.
            pageParams["parid"] = "00000";
            pageParams["standard"] = Form.standard.Value;
            pageParams["selectptypecategory"] = Form.selectptypecategory.Value;
            pageParams["ispopup"] = "1";

            //展现形式由数据检索变成了数字的树形结构 未知原因设置visible=true因编辑器设置失效需要单独设置之
            if (!string.IsNullOrEmpty(pageParams.GetValue<string>("usercode"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("fullname"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("entrycode"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("dwgno"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("area"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("type"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("generaltype"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("generaldwgno"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("standard"))
                || !string.IsNullOrEmpty(pageParams.GetValue<string>("selectptypecategory")))
            {
                Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
                Form.isall.IsVisible = true;
                SetTreeVisible(false);
            }
            else
            {
                Form.isall.IsVisible = false;
                // The server context must hold a bool under AddPtypeVisible. A missing entry makes
                // this unboxing cast throw.
                Form.btnAdd.IsVisible = (bool)((GamlContext)ServerContext)["AddPtypeVisible"];
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                if (PageParams.GetValue<string>("ifmult") == "True")
                {
                    Form.btnAddLeaf.IsVisible = true;
                    Form.btnAddType.IsVisible = true;
                }
                // In unfiltered mode, HasSearched ends up equal to the show-zero checkbox. When it
                // is checked the tree is hidden. Otherwise, if the left tree is configured, the
                // tree is reloaded asynchronously in category mode (1).
                flag = Form.isshowzero.IsChecked;
                if (flag)
                {
                    SetTreeVisible(false);
                }
                else if (UserConfig.PtyeLeftTree)
                {
                    Service.getTreeViewData(1, delegate(IHashObject dataSource)
                    {
                        Form.tree1.DataSource = dataSource;
                        SetTreeVisible(true);
                        // showTree toggles tree1 and ShowType starting from the state that
                        // SetTreeVisible has just set, and then recomputes the button text and
                        // grid width.
                        showTree(null, null);
                    });
                }
            }
            if (Form.isall.IsVisible)
            {
                // Whenever search mode shows select-all, its initial checked state comes from the
                // system setting.
                Form.isall.IsChecked = SysData.recordmulptypeselector;
            }
            // The checkbox is disabled while the pager loads. The completion callback enables it
            // again, except in the same bill-57 / default-store case that QpIsVisible applies.
            Form.isshowzero.IsEnabled = false;
            Form.grid.Pager.Refresh(pageParams, () =>
              {   
                  Form.isshowzero.IsEnabled = true;
                  if (PageParams.GetValue<int>("billtype", 0).ToString() == "57" && PageParams.GetValue<string>("ktypeid", "00000") == "00000" && Form.isshowzero.IsVisible)
                      Form.isshowzero.IsEnabled = false;
              });
            Form.grid.ClearLayer();
        }

        /// <summary>
        /// 表格单元格绘制事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Colouring applies only to the qty and factqty cells. For example, qty 0 with
            // isservice "0" is shown red, while qty -2 with isservice "1" keeps the default
            // colour. A null stock value converts to 0 and is therefore red.
            IHashObject data = e.RowData as IHashObject;

            if (data == null)
                return;

            Column column = e.Column;
            if (column.DataField != "qty" && column.DataField != "factqty")
            {
                return;
            }
            if (column.DataField == "qty" && Convert.ToDouble(data["qty"]) <= 0
                && data.GetValue<string>("isservice") != "1")
            {
                e.TextColor = "red";
            }
            if (column.DataField == "factqty" && Convert.ToDouble(data["factqty"]) <= 0
                && data.GetValue<string>("isservice") != "1")
            {
                e.TextColor = "red";
            }
            return;
        }
        /// <summary>
        /// 复选除非最末级商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // strStock is a scratch value for the helper. Category rows (sonnum not "0") are
            // refused, and the check change is cancelled.
            string strStock = "";
            IHashObject pt = (IHashObject)e.RowData;
            if (pt == null)
                return;
            if (pt["sonnum"].ToString() != "0")
            {
                Galbenia.Windows.Common.MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
                return;
            }
            // The main result list is updated first, then the stock history string. The
            // all-results list is updated only while select-all is visible in search mode.
            SelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
            SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref strStock, pt);
            if (Form.isall.IsVisible)
                SelectorUtils.AddMoveData(Form.grid, AllReturnRowDataList, e);
        }
        /// <summary>
        /// 行双击事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single mode, doRowDbClick handles the row and may close the dialog; the code
            // below runs only in multi-select mode.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }

            // The row is rewritten here and again inside doRowDbClick. The second pass replaces
            // the keys the first pass added.
            IHashObject pt = Form.grid.SelectedRowData;
            if (pt == null)
                return;
            ProcessDIYField(pt);
            if (pt["sonnum"].ToString() != "0")
                Form.btnNext.DoClick();
            else
                doRowDbClick(sender, e);
        }
       
        /// <summary>
        /// 行双击事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Nothing happens without a highlighted row.
            if (Form.grid.SelectedRowData == null)
                return;
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                // In single mode a leaf row is returned at once. A category row presses btnNext
                // instead.
                if (Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    ProcessDIYField(Form.grid.SelectedRowData);
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    SaveLastSelectedPtype();
                    Form.DoOk();
                    return;
                }
                else
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }
            // In multi mode, the highlighted row and every collected row get their custom typeid
            // keys before the dialog is confirmed.
            IHashObject temp = Form.grid.SelectedRowData;
            if (temp == null)
                return;
            ProcessDIYField(temp);
            for (int i = 0; i < ReturnRowDataList.Count; i++)
            {
                IHashObject ptemp = (IHashObject)ReturnRowDataList[i];
                ProcessDIYField(ptemp);
            }
            // 考虑到业务需要任何阶含有子节点的商品都不要再添加了 
            if (temp["sonnum"].ToString() == "0")
            {
                // The row is appended only when it is not already marked selected. A row already
                // checked through doCheckSelect is therefore not added a second time.
                if (!Form.grid.SelectedRowSelected)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }
                SaveLastSelectedPtype();
                Form.DoOk();
                strStockList = "";
            }
            else
                Form.btnNext.DoClick();
        }
        
        //保存最后一次选择的商品
        private void SaveLastSelectedPtype()
        {
            // A missing or empty highlighted row, or the config switch being off, means nothing is
            // saved.
            if (Form.grid.SelectedRowData == null || Form.grid.SelectedRowData.Count <= 0)
                return;
            if (!UserConfig.RecordLastSelectPtype)
                return;
            // The row is copied into a new object, so adding billtype and isservice (default 1)
            // does not change the grid row itself.
            IHashObject entity = new HashObject();

            Form.grid.SelectedRowData.CopyTo(entity);
            entity["billtype"] = PageParams["billtype"];
            entity["isservice"] = PageParams.GetValue<int>("isservice", 1);

            Service.SaveLastSelectPtypeinfo(entity, 0);
        }
        //设定树形节点
        private void SetLastSelectedPtypePoint(string ptypeid)
        {
            // Selects the first bound row whose typeid equals ptypeid and clears isfirstloaded. If
            // no row matches, the selection stays as it is. Rows that are not HashObject instances
            // are skipped.
            if (!UserConfig.RecordLastSelectPtype)
                return;
            if (string.IsNullOrEmpty(ptypeid))
                return;
            IList dataList = Form.grid.SaveData();
            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject hash = dataList[i] as HashObject;
                if (hash == null)
                    continue;
                if (hash.GetValue<string>("typeid") == ptypeid)
                {
                    Form.grid.SelectedRowIndex = i;
                    Form.grid.SetSelectedRowIndex(i, true);
                    PageParams["isfirstloaded"] = false;
                    return;
                }
            }
        }

        /// <summary>
        /// 上次按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClickPre(object sender, EventArgs e)
        {
            // Saves the current row's parid so that DoGridAfterBind can highlight the parent
            // category after the grid rebinds. With no row selected, nothing is stored.
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData != null)
            {
                PageParams["selectIndex"] = -1;
                PageParams["parid"] = selectData.GetValue<string>("parid", string.Empty);
            }
        }
        /// <summary>
        /// 下次按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClickNext(object sender, EventArgs e)
        {
            // An empty parid gives DoGridAfterBind nothing to re-select after the next layer
            // binds.
            PageParams["parid"] = string.Empty;
        }
        /// <summary>
        /// 表格绑定以后的事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridAfterBind(object sender, System.EventArgs e)
        {
            // After a normal rebind, the row whose typeid equals the stored parid is highlighted.
            // For example, returning from a child whose parid is "00001" selects the row with
            // typeid "00001". On the first load, the last saved product from the service is
            // highlighted instead.
            if (!(PageParams.GetValue<bool>("isfirstloaded", false)))
            {
                SetLastSelectedPtypePoint(PageParams.GetValue<string>("parid", string.Empty));
               
            }
            else
            {
                // The flag is cleared before the service call, so only the first bind restores the
                // saved product.
                PageParams["isfirstloaded"] = false;

                IHashObject info = Service.GetLastSelectPtypeInfo();
                if (info != null && info.Count > 0)
                {
                    SetLastSelectedPtypePoint(info.GetValue<string>("typeid", string.Empty));
                }
            }
        }
        
        //绑定历史记录
        public void doBindHistoryData(object sender, EventArgs e)
        {
            // The history string is passed by reference, so the helper can change the field.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }
        /// <summary>
        /// Read through HasSearched.
        /// </summary>
        private bool flag; //标记是否已经进行过搜索

        public void doAddType(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // Only category rows are accepted here; a leaf row fails the check.
            UIUtils.CheckError(row["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            // parid is written into PageParams itself, so later queries and tree refreshes also
            // see it.
            PageParams["parid"] = row["typeid"];
            // An empty or null result leaves the dialog open. Otherwise the whole result replaces
            // ReturnRowDataList, dropping rows checked earlier, and the dialog is confirmed.
            Service.GetPtypeAll(PageParams, delegate(IList result)
            {
                if (result == null || result.Count == 0)
                    return ;
                ReturnRowDataList = result;
                Form.DoOk();
            });
        }
        //添加最底层级数据
        public void doAddLeaf(object sender, EventArgs e)
        {
            // A highlighted row is only required as a gate. The loop marks every leaf row on the
            // page that is not yet selected, which avoids duplicates through this path, and rows
            // with a null sonnum are skipped.
            if (Form.grid.SelectedRowData == null) return;
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                if (Form.grid.FindRowData(i) == null)
                    continue;
                string strStock = "";
                if (Form.grid.FindRowData(i)["sonnum"] != null)
                {
                    if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && Form.grid.GetRowSelected(i) == false)
                    {
                        //变色 然后保留
                        Form.grid.SetRowSelected(i, true);

                        ReturnRowDataList.Add(Form.grid.FindRowData(i));
                        SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strStock, Form.grid.FindRowData(i));
                    }
                }
            }
        }
        /// <summary>
        ///  窗口加载的事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // A non-empty filterstr page parameter makes the dialog count as already searched.
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filterstr"));
        }

        /// <summary>
        /// 鼠标放到行上事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Rows with sonnum above 0 get the "double-click to enter" tip, and all other rows get
            // the "double-click to select" tip.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        internal void doQueryTreePath(object sender, EventArgs e)
        {
            //层级显示优化
            IHashObject dataTemp = Form.grid.SelectedRowData;
            if (dataTemp == null)
                return;
            // The path comes back asynchronously. A path of length n shows its first n−1
            // characters, and an empty path stays empty.
            string typeID = dataTemp.GetValue<string>("typeid");
            Service.GetPath(typeID, delegate(string path)
           {
               Form.TreePath.Text = path.Length > 0 ? path.Substring(0, path.Length - 1) : path;
           });
        }
        //展开或收起左侧树
        internal void showTree(object sender, EventArgs e)
        {
            // With PtyeLeftTree off, the tree, ShowType, panel and button are all hidden. With it
            // on, the tree and ShowType flip visibility.
            TreeView tree = Form.tree1;
            SpeedButton btn = Form.showTree;
            tree.IsVisible = !tree.IsVisible && UserConfig.PtyeLeftTree; ;
            Form.ShowType.IsVisible = !Form.ShowType.IsVisible && UserConfig.PtyeLeftTree;
            Form.showTreePanel.IsVisible = UserConfig.PtyeLeftTree;
            btn.IsVisible = UserConfig.PtyeLeftTree;
            btn.Hint = tree.IsVisible ? "收起" : "展开";
            btn.Text = tree.IsVisible ? "《" : "》";
            //不要调isshowtreeview 重置会重置之前的选项
            Form.grid.Width = Form.mainPanel.Width - (tree.IsVisible ? (tree.Width + btn.Width + 6) : btn.Width);

        }
        //在treeview上加快捷点击事件自动更新右侧DataGrid
        internal void doRefreshGrid(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            TreeView tree = Form.tree1;
            TreeNode node111 = tree.SelectedNode;
            if (node111 == null) return;
            // Mode 1 filters by parent (parid); any other mode filters by category. The key for
            // the other mode is not cleared here, and the pager is refreshed with PageParams
            // directly.
            int show = (int)Form.ShowType.Value;
            if (show == 1)
                PageParams["parid"] = ((IHashObject)node111.Data)["typeid"];
            else
                PageParams["selectptypecategory"] = ((IHashObject)node111.Data)["typeid"];
            grid.Pager.Refresh(PageParams);
            grid.UpdateLayout();
        }
        //窗口装载完成
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // The tree view starts in category mode (1), and its visibility follows the config
            // before showTree toggles it and sizes the grid.
            Form.ShowType.Value = 1;
            Form.tree1.IsVisible = UserConfig.PtyeLeftTree;
            Form.ShowType.IsVisible = UserConfig.PtyeLeftTree;
            showTree(null, null);
            if (!UserConfig.PtyeLeftTree) return;
            // Tree data is loaded only when the left tree is configured, and it arrives
            // asynchronously.
            Service.getTreeViewData(1, delegate(IHashObject dataSource)
            {
                Form.tree1.DataSource = dataSource;
            });
        }

        private void SetTreeVisible(bool visiblity)
        {
            Form.tree1.IsVisible = visiblity;
            Form.ShowType.IsVisible = visiblity;
            Form.showTreePanel.IsVisible = visiblity;
            // When the tree is shown, the grid takes the panel width minus the tree panel's width.
            // When it is hidden, the grid takes the full width.
            Form.grid.Width = visiblity ? Form.mainPanel.Width - Form.showTreePanel.Width : Form.mainPanel.Width;
        }
        //切换展示方式 分类/树形
        internal void doShowTypeChange(object sender, EventArgs e)
        {
            // The tree is reloaded for the chosen mode. Only when it has nodes is the matching key
            // reset to root "00000", the other key cleared and the grid refreshed.
            int show = (int)Form.ShowType.Value;
            Service.getTreeViewData(show, delegate(IHashObject dataSource)
            {
                Form.tree1.DataSource = dataSource;
                DataGrid grid = Form.grid;
                TreeView tree = Form.tree1;
                if (tree.ChildNodes.Count > 0)
                {
                    if (show == 1)
                    {
                        PageParams["parid"] = "00000";
                        PageParams["selectptypecategory"] = "";
                    }
                    else
                    {
                        PageParams["selectptypecategory"] = "00000";
                        PageParams["parid"] = "";
                    }
                    grid.Pager.Refresh(PageParams);
                    grid.UpdateLayout();
                }
            });
        }
    }
}

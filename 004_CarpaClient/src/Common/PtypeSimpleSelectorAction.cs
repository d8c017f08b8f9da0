/*
 * Runs a product picker dialog that lists items by category layer or by search criteria, and hands
 * the chosen rows back to the caller through ReturnRowDataList when Form.DoOk is called. The
 * "ifmult" page parameter switches between single mode, where one leaf row is returned at once,
 * and multi mode, where rows are checked in the grid and confirmed together. The private flag
 * records whether the grid holds a criteria search or filter result rather than a category layer,
 * and it drives which buttons and checkbox columns are shown. strStockList is shared by reference
 * with SelectorUtils, which builds it up as rows are chosen; it is reset on load, on each query
 * and on confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Base;
using CarpaClient.Report;

namespace CarpaClient.Common
{
    public class PtypeSimpleSelectorAction : PageAction<PtypeSimpleSelectorForm, PtypeSimpleSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public PtypeSimpleSelectorAction(PtypeSimpleSelectorForm form)
            : base(form) { 
            
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PtypeSimpleSelectorAction() { 
        
        }
        #endregion

        #region 行为实现
        protected override  PtypeSimpleSelectorForm CreateForm()
        {
            // The layout is loaded from this gaml resource path; the base PageAction decides when
            // CreateForm is called.
            return GamlReader.LoadForm<PtypeSimpleSelectorForm>("Common/PtypeSimpleSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Both lists are recreated here, so each Initialize starts with no selections.
            this.ReturnRowDataList = new HashObjectList();
            this.AllReturnRowDataList = new HashObjectList();
            this.strStockList = "";
            // flag keeps whatever an earlier handler set, such as DoFormLoading for a non-empty
            // "filter"; when true, layer navigation and add buttons make no sense for a flat
            // result and are hidden.
            if (this.flag == true)
            {
                this.Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                this.Form.btnAddLeaf.IsVisible = false;
                this.Form.btnAddType.IsVisible = false;
            }

            // The "all" checkbox stays hidden until doQuery runs a search with at least one
            // criterion.
            this.Form.isall.IsVisible = false;
            this.Form.isall.IsChecked = false;
        }

        private bool BilltypeCheckVisable()
        { 
            // Returns true when the "billtype" page parameter equals one of these codes; a missing
            // parameter reads as "" and matches none.
            string[] strBilltypes ={"171","184","145","141","143","147","185","204"};
            foreach (string strBilltype in strBilltypes)
            {
                if (PageParams.GetValue<string>("billtype", "") == strBilltype)return true;
            }
            return false;
        }

        public bool HasSearched { get { return flag; } }

        public XWGrid XWGrid
        {
            get { return this.Form.grid; }
        }


        public string ParentIdParam
        {
            get { return this.Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 替身属性　获得商品类型名称
        /// </summary>
        public string TypeName
        {
            get { return "ptypesimplecolumn"; }
        }
        /// <summary>
        /// 选择后返回给调用方的数据
        /// </summary>
        public IList ReturnRowDataList { get; set; }

        /// <summary>
        /// all模式下把全部选择的结果返回
        /// </summary>
        public IList AllReturnRowDataList { get; set; }
        #endregion

        #region 事件处理

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddPtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(this.Form, this.Form.grid.SelectedRowData, "Ptype");
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Only the exact string "True" selects multi mode; a missing or differently cased
            // value falls into single mode.
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                if (this.Form.grid.SelectedRowData == null)
                    return;
                //如果选择的层不是叶子节点，就不能继续了
                if (this.Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                    this.Form.btnNext.DoClick();
                }
                else
                {
                    IHashObject dr = this.Form.grid.SelectedRowData;
                    this.ReturnRowDataList.Add(dr);
                    this.Form.DoOk();
                }
            }
            else
            {
                // In multi mode the isall checkbox is visible only after a criteria search; if it
                // is checked, the accumulated AllReturnRowDataList becomes the result, otherwise
                // the checked rows are used. Each branch passes its empty-list test to
                // UIUtils.CheckError with the same message before DoOk is reached.
                if (this.Form.isall.IsVisible == false)
                {
                    UIUtils.CheckError(this.ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                }
                else
                {
                    if (this.Form.isall.IsChecked == true)
                    {
                        UIUtils.CheckError(this.AllReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                        // This assigns the reference, so both properties then refer to one list.
                        this.ReturnRowDataList = this.AllReturnRowDataList;
                    }
                    else
                    {
                        UIUtils.CheckError(this.ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                    }
                }
                 
                this.Form.DoOk();
                this.strStockList = "";
            }
        }

        /// <summary>
        /// Built by SelectorUtils through ref parameters as rows are checked, added in bulk or
        /// picked from history.
        /// </summary>
        private string strStockList = "";

        public void doQuery(object sender, EventArgs e)
        {
            // flag is cleared first and set again only if a criterion is filled in, so an empty
            // query returns the page to layer mode.
            flag = false;
            this.strStockList = "";
            this.ReturnRowDataList.Clear();
            var param = this.Form.grid.Pager.QueryParams.Clone();
            param["usercode"] = this.Form.usercode.Value ?? "";
            param["fullname"] = this.Form.pfullname.Value ?? "";
            param["entrycode"] = this.Form.entrycode.Value ?? "";
           
            param["area"] = Form.area.Value??"";
            
            // Every query resets parid to "00000", whatever layer was shown before.
            param["ispopup"] = "1";
            param["parid"] = "00000";
            // Any non-empty criterion switches to search mode; for example, typing only a name
            // hides navigation, shows isall, and in multi mode swaps the selectedf column for
            // selectedt.
            if (!string.IsNullOrEmpty(param.GetValue<string>("usercode")) || !string.IsNullOrEmpty(param.GetValue<string>("fullname")) || !string.IsNullOrEmpty(param.GetValue<string>("entrycode")) || !string.IsNullOrEmpty(param.GetValue<string>("area")))
            {
                this.Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                this.Form.btnAddLeaf.IsVisible = false;
                this.Form.btnAddType.IsVisible = false;
                this.Form.isall.IsVisible = true;
               
                if (PageParams.GetValue<string>("ifmult") != "True")
                {
                    
                    this.Form.grid.FindColumn("selectedf").IsVisible = false;
                    this.Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    this.Form.grid.FindColumn("selectedf").IsVisible = false;
                    this.Form.grid.FindColumn("selectedt").IsVisible = true;
                }
                flag = true;
                
            }
            else
            {
                this.Form.isall.IsVisible = false;
                // The server context value must hold a bool; a null or non-bool value makes this
                // unboxing cast throw.
                this.Form.btnAdd.IsVisible = (bool)ServerContext["AddPtypeVisible"];
                this.Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                if (this.PageParams.GetValue<string>("ifmult") == "True")
                {
                    this.Form.btnAddLeaf.IsVisible = true;
                    this.Form.btnAddType.IsVisible = true;
                    this.Form.grid.FindColumn("selectedf").IsVisible = true;
                    this.Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    this.Form.btnAddLeaf.IsVisible = false;
                    this.Form.btnAddType.IsVisible = false;
                    this.Form.grid.FindColumn("selectedf").IsVisible = false;
                    this.Form.grid.FindColumn("selectedt").IsVisible = false;
                }
            }
            // The grid is refreshed with the new parameters and then its layer state is cleared.
            this.Form.grid.Pager.Refresh(param);
            this.Form.grid.ClearLayer();
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null)
                return;
            Column column = e.Column;
            if (column.DataField != "qty")
                return;
            if (Convert.ToDouble(row["qty"]) <= 0)
            {

                e.TextColor = "red";
            }
        }
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            //先检查是否超出了50条记录
            if (flag && (bool)e.Value && ReturnRowDataList.Count > 50)
            {
                // The limit applies only in search mode and only when the new value checks a row;
                // unchecking is never blocked.
                MessageBox.Show("只能选择最多50条记录");
                e.Cancel = true;
                return;
            }
            string strMsg = "";
            // A null RowData passes the cast and returns below; a non-null value of another type
            // makes the cast throw.
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
                return;
            //不允许选择大类
            if (row["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
            }
            else
            {
                // The check change is applied to ReturnRowDataList and logged into strStockList;
                // while isall is visible it is mirrored into AllReturnRowDataList too, so the
                // "all" result tracks the same edits.
                SelectorUtils.AddMoveData(ReturnRowDataList, e);
                SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref strMsg, row);
                if (this.Form.isall.IsVisible)
                    SelectorUtils.AddMoveData(Form.grid, this.AllReturnRowDataList, e);
            }
        }

        /// <summary>
        /// 双击行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbl_Click(object sender, EventArgs e)
        {
            //如果是选择模式
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                // Single mode hands the whole double-click to doRowDbClick, which does its own
                // leaf test.
                doRowDbClick(sender, e);
                return;
            }
            if (this.Form.grid.SelectedRowData == null)
                return;
            //如果选择的层不是叶子节点，就不能继续了
            if (this.Form.grid.SelectedRowData["sonnum"].ToString() != "0")
            {
                // In multi mode a double-clicked category row descends one layer instead of
                // confirming.
                this.Form.btnNext.DoClick();
            }
            else
            {
                doRowDbClick(sender, e);
            }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowData == null)//如果没有值，直接返回
                return;
            // Single mode returns a leaf at once, or steps into a category and stops there.
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                //如果选择的层不是叶子节点，就不能继续了
                if (this.Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    this.ReturnRowDataList.Add(this.Form.grid.SelectedRowData);
                    this.Form.DoOk();
                    return;
                }
                else
                {
                    this.Form.btnNext.DoClick();
                    return;
                }
            }
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (row["sonnum"].ToString() == "0")
            {
                // A row already checked is already in ReturnRowDataList, so adding it again would
                // duplicate it; the dialog then closes with every checked row plus this one.
                if (!this.Form.grid.SelectedRowSelected)
                {
                    this.ReturnRowDataList.Add(this.Form.grid.SelectedRowData);
                }
                this.Form.DoOk();
                this.strStockList = "";
            }
            else
            {
                this.Form.btnNext.DoClick();
            }
        }

        /// <summary>
        /// 双击历史选择行（已经选择过的）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            // The history handler updates strStockList through the ref parameter, keeping it in
            // step with the other selection paths.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        public void doAddType(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowData == null)
                return;
            // Only a category is accepted; its typeid is written into PageParams as parid, which
            // stays set afterwards, and the service fetches its products asynchronously into
            // onGetPtypeAll.
            UIUtils.CheckError(this.Form.grid.SelectedRowData["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            this.PageParams["parid"] = this.Form.grid.SelectedRowData["typeid"];
            this.Service.GetPtypeAll(this.PageParams, onGetPtypeAll);
        }

        public void doAddLeaf(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowData == null)
                return;
            // Walks every row currently in the grid and checks each leaf not yet checked;
            // categories are skipped. With rows [checked leaf, category, unchecked leaf], only the
            // third is added.
            for (int i = 0; i < this.Form.grid.RowCount; i++)
            {
                string strMsg = "";
                if (this.Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !this.Form.grid.GetRowSelected(i))
                {
                    this.Form.grid.SetRowSelected(i, true);
                    this.ReturnRowDataList.Add(this.Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strMsg, this.Form.grid.FindRowData(i));
                }
            }
        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            this.strStockList = "";
            this.ReturnRowDataList = new HashObjectList();
            // A non-empty "filter" parameter means the first result is a flat list, so the page
            // starts in search mode.
            flag = !string.IsNullOrEmpty(this.PageParams.GetValue<string>("filter"));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // sonnum greater than 0 shows the tip for entering a child layer, otherwise the tip
            // for choosing the row.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }
        /// <summary>
        /// 默认搜索1层数据的标记，默认为false
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// --新加入子界面隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterRest(object sender, EventArgs e)
        {

            // Restores the checkbox column that matches the current mode: selectedt for search
            // results, selectedf for layer browsing; single mode leaves both columns untouched.
            if (flag)
            {
                if (PageParams.GetValue<string>("ifmult") == "True")
                {
                    this.Form.grid.FindColumn("selectedf").IsVisible = false;
                    this.Form.grid.FindColumn("selectedt").IsVisible = true;
                }
            }
            else
            {
                if (this.PageParams.GetValue<string>("ifmult") == "True")
                {
                    this.Form.grid.FindColumn("selectedf").IsVisible = true;
                    this.Form.grid.FindColumn("selectedt").IsVisible = false;
                }
            }
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 调出根节点
        /// </summary>
        /// <param name="result"></param>
        private void onGetPtypeAll(IList result)
        {
            // An empty or null result keeps the dialog open and the selection unchanged; otherwise
            // the fetched list replaces all selections and is returned as is.
            if (result == null || result.Count == 0) return;
            this.ReturnRowDataList = result;
            this.Form.DoOk();
        }
        #endregion
    }
}

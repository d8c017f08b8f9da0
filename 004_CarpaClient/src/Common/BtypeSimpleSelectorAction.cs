/*
 * Runs a dialog for choosing business units from a layered grid, where rows with nonzero sonnum
 * are categories and sonnum "0" rows are leaves. In single mode (ifmult not "True"), choosing a
 * leaf returns it at once, and choosing a category opens its child layer. In multi mode, rows are
 * ticked in checkbox columns and collected in ReturnRowDataList, while strStockList is kept
 * alongside it through SelectorUtils. A search by code or name, or a filter page parameter, sets
 * flag and switches to a flat list where layer navigation and add buttons are hidden.
 * ReturnRowDataList is what the caller reads after DoOk.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using System;
using System.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 往来单位选择器（带供应商）
    /// </summary>
    public class BtypeSimpleSelectorAction : PageAction<BtypeSimpleSelectorForm, BtypeSimpleSelectorServiceProxy>
    {
        public BtypeSimpleSelectorAction(BtypeSimpleSelectorForm form)
            : base(form)
        {
        }

        public BtypeSimpleSelectorAction()
        {
        }

        protected override BtypeSimpleSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeSimpleSelectorForm>("Common/BtypeSimpleSelector.gaml");
        }

        #region 设置xws来的商品的子层

        /// <summary>
        /// True while the grid shows a flat search or filter result rather than a category layer;
        /// only doQuery and DoFormLoading set it.
        /// </summary>
        private bool flag = false;
        public override void Initialize()
        {
            base.Initialize();
            // Each initialization starts with an empty result list and empty stock string, so no
            // earlier selection leaks into the dialog.
            ReturnRowDataList = new HashObjectList();
            strStockList = "";
            // In flat mode there are no layers to move through and no category to add from, so
            // those buttons are hidden.
            if (flag)
            {
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
            }
        }

        /// <summary>
        /// 返回用的Object
        /// </summary>
        public IList ReturnRowDataList { get; set; }

        /// <summary>
        /// 是否查询过
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }
        /// <summary>
        /// Xwgrid句柄
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 父类参数
        /// </summary>
        public string ParentIdParam
        {
            get
            {
                return Form.grid.ParentIdParam;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string TypeName
        {
            get
            {
                // The key is fixed and does not depend on the form state.
                return "ktypeforpricecolumn";
            }
        }

        #endregion

        #region 确定
        /// <summary>
        /// 选择 
        /// </summary>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Anything but the exact string "True" counts as single mode, including a missing
            // parameter.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                // sonnum is compared as text, so a category is any row whose sonnum does not print
                // as "0".
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                    Form.btnNext.DoClick();
                }
                else
                {
                    IHashObject selectedrow = Form.grid.SelectedRowData;
                    ReturnRowDataList.Add(selectedrow);
                    Form.DoOk();
                }
            }
            else
            {
                // Multi mode closes with whatever has been ticked, and the check makes sure at
                // least one row was collected.
                UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                this.Form.DoOk();
                strStockList = "";
            }
        }
        #endregion
        #region 搜索按钮
        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            // A new query drops earlier ticks and the stock string, since the rows they refer to
            // may no longer be shown.
            flag = false;
            strStockList = "";
            ReturnRowDataList.Clear();
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["busercode"] = Form.usercode.Value ?? "";
            param["bfullname"] = Form.fullname.Value ?? "";
            // An empty parid starts the search from the top of the tree instead of the current
            // layer.
            param["parid"] = "";
            // Entering either code or name switches to flat search mode; leaving both empty
            // returns to layered browsing.
            if (!string.IsNullOrEmpty(param.GetValue<string>("busercode")) ||
                !string.IsNullOrEmpty(param.GetValue<string>("bfullname")))
            {
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
                // In search results only multi mode shows a checkbox, and it uses the selectedt
                // column; selectedf stays hidden.
                if (PageParams.GetValue<string>("ifmult") != "True")
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = true;
                }
                flag = true;
            }
            else
            {
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                // While browsing layers, multi mode shows the selectedf checkbox column and the
                // add buttons; single mode hides both.
                if (PageParams.GetValue<string>("ifmult") == "True")
                { Form.btnAddLeaf.IsVisible = true;
                 Form.btnAddType.IsVisible = true;
                Form.grid.FindColumn("selectedf").IsVisible = true;
                Form.grid.FindColumn("selectedt").IsVisible = false; }
                else
                {
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
                 Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = false; }
            }
            // The pager is refreshed with the new parameters before the layer stack is cleared.
            Form.grid.Pager.Refresh(param);
            this.Form.grid.ClearLayer();
        }
        #endregion
        #region 选中
        /// <summary>
        /// 选中多选
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // The limit is checked only in search mode and only when a box is being ticked, so
            // unticking is never blocked.
            if (flag && (bool)e.Value && ReturnRowDataList.Count > 50)//最多选择50个
            {
                MessageBox.Show("只能选择最多50条记录");
                e.Cancel = true;
                return;
            }
            string oldidlist = "";
            IHashObject newRowData = (IHashObject)e.RowData;
            if (newRowData == null)
                return;

            // Cancelling the edit leaves a category row unticked, so only leaves reach the result
            // list.
            if (newRowData["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类!");
                e.Cancel = true;
                return;
            }
            // The result list is updated first and the stock string second; oldidlist is scratch
            // space that is dropped afterwards.
            SelectorUtils.AddMoveData(ReturnRowDataList, e);
            SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref oldidlist, newRowData);

        }
        #endregion
        #region 双击

        /// <summary>
        /// 双击
        /// </summary>
        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single mode, doRowDbClick handles the row on its own.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }
            // In multi mode a category opens its child layer, while a leaf is passed to
            // doRowDbClick to be returned.
            IHashObject selectedrow = Form.grid.SelectedRowData;
            if (selectedrow == null)
                return;
            if (selectedrow["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
            }
            else
            {
                doRowDbClick(sender, e);
            }

        }
        #endregion

        #region 双击

        /// <summary>
        /// 双击
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            // In single mode a leaf is returned alone and the dialog closes, while a category
            // opens its child layer.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                    return;
                }
                Form.btnNext.DoClick();
                return;
            }
            IHashObject selectedrow = Form.grid.SelectedRowData;
            if (selectedrow == null)
                return;
            if (selectedrow["sonnum"].ToString() == "0")
            {
                // The row is added only when it is not already marked selected in the grid, then
                // the dialog closes with the whole list.
                if (!Form.grid.SelectedRowSelected)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }
                    Form.DoOk();
                    // The stock string is cleared once the multi-mode result has been handed over.
                    strStockList = "";
            }
            else
            {
                Form.btnNext.DoClick();
            }


        }
        #endregion
        #region 绑定历史数据
        /// <summary>
        /// 格式最后一个逗号
        /// </summary>
        string strStockList = "";
        /// <summary>
        /// 绑定历史数据
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            // The sender is handed to SelectorUtils together with the shared stock string.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        #endregion

        #region 新建类型
        /// <summary>
        /// 新建类型
        /// </summary>
        public void doAddType(object sender, EventArgs e)
        {
            IHashObject selectedrow = Form.grid.SelectedRowData;
            if (selectedrow == null)
                return;
            // This step works only from a category row.
            UIUtils.CheckError(selectedrow["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            // The category's typeid is written into PageParams as parid, so the change outlives
            // this call.
            PageParams["parid"] = selectedrow["typeid"];
            Service.GetBtypeAll(PageParams,
                                result =>
                                    {
                                        // An empty answer keeps the dialog open; otherwise the
                                        // fetched units replace any ticked rows as the result.
                                        if (result == null || result.Count == 0)
                                            return;
                                        ReturnRowDataList = result;
                                        Form.DoOk();
                                    }
                );
        }
        #endregion
        #region 新建末级类型
        /// <summary>
        /// 新建末级类型
        /// </summary>
        public void doAddLeaf(object sender, EventArgs e)
        {
            // A selected row is only a guard; the loop then works on every row of the current
            // grid.
            if (Form.grid.SelectedRowData == null)
                return;
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string oldidlist = "";
                // Each leaf row not yet ticked is ticked, added to the result and recorded in the
                // stock string; category rows and ticked rows are skipped.
                if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);
                    ReturnRowDataList.Add(Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref oldidlist, Form.grid.FindRowData(i));
                }
            }
        }
        #endregion
        /// <summary>
        /// 进入就调用
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            // A non-empty filter parameter opens the dialog in flat mode, and Initialize then
            // hides the navigation buttons.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));

        }
        #region 储存

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // sonnum is read as an int here, so a positive value gives the enter-layer tip and any
            // other value gives the select tip.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        #endregion

        /// <summary>
        /// 重置后，调整列
        /// </summary>
        public void doAfterRest(object sender, EventArgs e)
        {
            // After a reset the checkbox columns follow the same rule as doQuery: none in single
            // mode, selectedt for multi-mode search and selectedf for multi-mode browsing.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = false;
            }
            else
            {
                if (flag)
                {

                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = true;
                }
                else
                {
                    if (PageParams.GetValue<string>("ifmult") == "True")
                    {
                        Form.grid.FindColumn("selectedf").IsVisible = true;
                        Form.grid.FindColumn("selectedt").IsVisible = false;
                    }
                }
            }         
        }
    }


}

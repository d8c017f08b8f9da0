/*
 * Drives the employee picker page opened from bill edit fields, in single- or multi-select mode.
 * The mode depends on whether PageParams "ifmult" equals the string "True". Rows with sonnum "0"
 * are leaves, and any other sonnum marks a category that the user can enter. Chosen rows build up
 * in ReturnRowDataList. Confirming joins their typeid values with commas into ReturnTypeidStr and
 * their fullname values with semicolons into ReturnFullnameStr, then calls Form.DoOk so the owning
 * selector can read both strings. flag records whether a filtered search is active and decides
 * which of the selectedf and selectedt checkbox columns is shown.
 */
using System;
using System.Collections;
using CarpaClient.Base;
using CarpaClient.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    /// <summary>
    /// 单据职员选择器Page action。
    /// </summary>
    public class BillEtypeEditSelectorAction : PageAction<BillEtypeEditSelectorForm, BillEtypeEditSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// True after doQuery ran with at least one search field filled, or when the page was
        /// opened with a non-empty "filter" param.
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get
            {
                return Form.grid.ParentIdParam;
            }
        }

        public string TypeName
        { get { return "billetypeedit"; } }

        public IList ReturnRowDataList { get; set; }

        public string ReturnTypeidStr { get; set; }

        public string ReturnFullnameStr { get; set; }

        public BillEtypeEditSelectorAction(BillEtypeEditSelectorForm form)
            : base(form)
        {
        }

        public BillEtypeEditSelectorAction()
        {
        }

        protected override BillEtypeEditSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillEtypeEditSelectorForm>("Common/BillEtypeEditSelector.gaml");
        }

        /// <summary>
        /// Written by doQuery and DoFormLoading and read by doAfterRest to pick the visible
        /// checkbox column.
        /// </summary>
        bool flag = false;

        /// <summary>
        /// Running history string passed by ref to SelectorUtils. It is cleared on initialize,
        /// query, form load and confirm.
        /// </summary>
        string strStockList = "";

        public override void Initialize()
        {
            base.Initialize();
            ReturnRowDataList = new HashObjectList();
            strStockList = "";
        }

        #region 按钮事件
        /// <summary>
        /// 增加直属人员
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doAddEtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Employee");
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Any value other than the exact string "True", including a missing key, means
            // single-select.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                // In single-select, confirming on a category row does nothing. Only a leaf is
                // added and closes the form.
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                }
                else
                {
                    IHashObject selectedRowData = Form.grid.SelectedRowData;
                    ReturnRowDataList.Add(selectedRowData);
                    Form.DoOk();
                }
            }

            else
            {
                // Multi-select confirm guards against an empty selection with the shown message.
                UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                string usercodStr = string.Empty;
                string fullnameStr = string.Empty;
                foreach (IHashObject item in ReturnRowDataList)
                {
                    // For example, rows with typeid 3 and 7 and names A and B give "3,7" and "A;B"
                    // once the trailing separator is trimmed.
                    usercodStr += item.GetValue<string>("typeid", "") + ",";
                    fullnameStr += item.GetValue<string>("fullname", "") + ";";
                }
                ReturnTypeidStr = usercodStr.TrimEnd(',');
                ReturnFullnameStr = fullnameStr.TrimEnd(';');

                Form.DoOk();
                strStockList = "";
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doQuery(object sender, System.EventArgs e)
        {
            // A new query drops the previous selection and history before reloading.
            flag = false;
            strStockList = "";
            ReturnRowDataList = new HashObjectList();

            // par starts as a clone of the pager's current query params. Only usercode, fullname
            // and parid are overwritten here.
            IHashObject par = Form.grid.Pager.QueryParams.Clone();
            par["usercode"] = Form.usercode.Value ?? "";
            par["fullname"] = Form.fullname.Value ?? "";
            par["parid"] = "";
            // A search counts as active if any of these six fields is non-empty. The last four
            // come from the cloned pager params.
            if (!string.IsNullOrEmpty(par.GetValue<string>("usercode")) || !string.IsNullOrEmpty(par.GetValue<string>("fullname")) ||
                !string.IsNullOrEmpty(par.GetValue<string>("entrycode")) || !string.IsNullOrEmpty(par.GetValue<string>("dwgno")) ||
                !string.IsNullOrEmpty(par.GetValue<string>("area")) || !string.IsNullOrEmpty(par.GetValue<string>("type")))
            {
                // Search with single-select hides both checkbox columns. Search with multi-select
                // shows only selectedt. With no search, multi-select shows only selectedf and
                // single-select hides both.
                if (PageParams.GetValue<string>("ifmult") != "True")                //判断是否多选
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

                if (PageParams.GetValue<string>("ifmult") == "True")                //判断是否多选
                {
                    Form.grid.FindColumn("selectedf").IsVisible = true;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
            }
            Form.grid.Pager.Refresh(par);
            // The layer is cleared after the refresh is requested.
            Form.grid.ClearLayer();
        }

        #endregion

        #region 表体事件

        /// <summary>
        /// 选中事件
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only checking a box is handled. The whole selection is replaced with the grid's
            // SequenceSelectedItems. If that exceeds 50 rows, for example when a 51st box is
            // checked, a message is shown and the check is cancelled.
            if ((bool)e.Value)
            {
                DataGrid grid = Form.grid;

                ReturnRowDataList = grid.SequenceSelectedItems;
                if (ReturnRowDataList.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 双击进入
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // Single-select: a leaf row is returned and the form closed here, and the code below
            // is skipped.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }

            // In multi-select, double-clicking a category does nothing here. A leaf goes on to
            // doRowDbClick, which adds it and closes the form.
            IHashObject selData = Form.grid.SelectedRowData;
            if (selData == null)
                return;
            if (selData["sonnum"].ToString() != "0")
            {
            }
            else
            {
                doRowDbClick(sender, e);
            }
        }

        /// <summary>
        /// 基本信息选择
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doRowDbClick(object sender, System.EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;

            if (PageParams.GetValue<string>("ifmult") != "True")
            {

                // In single-select, a leaf is returned and the form closes. A category falls
                // through and is ignored by the leaf check below.
                if (Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                    return;

                }
            }

            IHashObject selData = Form.grid.SelectedRowData;
            if (selData == null)
                return;
            if (selData["sonnum"].ToString() == "0")
            {
                // A leaf that is already checked is in the list through doCheckSelect. An
                // unchecked one is appended, so the double-clicked row is not added twice.
                if (!Form.grid.SelectedRowSelected)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }


                string usercodStr = string.Empty;
                string fullnameStr = string.Empty;
                foreach (IHashObject item in ReturnRowDataList)
                {
                    usercodStr += item.GetValue<string>("typeid", "") + ",";
                    fullnameStr += item.GetValue<string>("fullname", "") + ";";
                }
                ReturnTypeidStr = usercodStr.TrimEnd(',');
                ReturnFullnameStr = fullnameStr.TrimEnd(';');

                Form.DoOk();
                strStockList = "";

            }
        }

        /// <summary>
        /// 绑定基本信息的历史数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBindHistoryData(object sender, System.EventArgs e)
        {
            // Passes strStockList by ref so SelectorUtils can update the history string.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }
        #endregion

        /// <summary>
        /// 选择类别
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doAddType(object sender, System.EventArgs e)
        {
            IHashObject hoRow = Form.grid.SelectedRowData;
            if (hoRow == null)
                return;

            // Stops unless the selected row is a category, meaning its sonnum is not "0".
            UIUtils.CheckError(hoRow["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");

            // The category's typeid is written into PageParams as parid and stays there after this
            // call.
            PageParams["parid"] = hoRow["typeid"];

            Service.GetEtypeAll(PageParams, delegate(IList result)
            {
                // A null or empty result leaves the form open and the earlier selection untouched.
                // Otherwise the result replaces ReturnRowDataList and is returned at once.
                if (result == null || result.Count == 0) return;
                ReturnRowDataList = result;

                string usercodStr = string.Empty;
                string fullnameStr = string.Empty;
                foreach (IHashObject item in ReturnRowDataList)
                {
                    usercodStr += item.GetValue<string>("typeid", "") + ",";
                    fullnameStr += item.GetValue<string>("fullname", "") + ";";
                }
                ReturnTypeidStr = usercodStr.TrimEnd(',');
                ReturnFullnameStr = fullnameStr.TrimEnd(';');

                Form.DoOk();

            });
        }

        /// <summary>
        /// 选择子类选择单一树结构的最后一级
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doAddLeaf(object sender, System.EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            // Checks and appends every unchecked leaf in the grid. Rows already checked are
            // skipped so they are not added twice. The form stays open.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string strAdd = "";
                if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);
                    ReturnRowDataList.Add(Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strAdd, Form.grid.FindRowData(i));
                }
            }
        }


        public void DoFormLoading(object sender, System.EventArgs e)
        {
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            // Opening with a non-empty filter, such as text typed into BillEtypeEidtSelector,
            // counts as a search already done.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));
        }


        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // sonnum is read as an int here. Any value above 0 gets the "enter child layer" hint,
            // and 0 gets the "select" hint.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 重置事件
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        public void doAfterRest(object sender, EventArgs e)
        {
            // Single-select hides both columns. Multi-select shows selectedt after a search (flag
            // true) and selectedf otherwise.
            if (PageParams.GetValue<string>("ifmult") != "True")                //判断是否多选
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
                    if (PageParams.GetValue<string>("ifmult") == "True")                //判断是否多选
                    {
                        Form.grid.FindColumn("selectedf").IsVisible = true;
                        Form.grid.FindColumn("selectedt").IsVisible = false;
                    }
                }
            }
        }
    }
}

/*
 * Drives a multi-select picker over a grid whose rows carry receivable and payable total columns.
 * Initialize empties selectedData and sets column visibility from ServerContext flags. doFilter
 * reloads the grid by filter text. doCheckSelect caps how many rows can be checked. doBtnOkClick,
 * also reached by Enter and double-click, fills selectedData from the checked rows or else from
 * the focused row, then closes with OK. flag is set on load from the "filter" page parameter and
 * is forced true after each filter run, and HasSearched exposes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 客户选择器页面行为
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class MultBtypeSelectorAction : PageAction<MultBtypeSelectorForm, MultBtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        #region 实现IBaseInfoSelectorPage接口
        private bool flag = false;
        /// <summary>
        /// 已经有搜索过
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        /// <summary>
        /// 获取用于在界面显示的客户列表。
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 父编码Id参数的名称
        /// </summary>
        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 用于获取客户的XML数据的服务名编码
        /// </summary>
        public string TypeName
        {
            get { return "btypecolumn"; }
        }
        #endregion


        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Emptying the list here keeps rows from an earlier use of the page out of the
            // fallback check in doBtnOkClick.
            selectedData.Clear();
            SetColumnsVisable();
        }

        /// <summary>
        /// 加载
        /// </summary>
        public void onLoading(object sender, EventArgs e)
        {
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));
        }

        /// <summary>
        /// 设置可见性
        /// </summary>
        private void SetColumnsVisable()
        {
            // Convert.ToBoolean turns a missing (null) context value into false, so the matching
            // column is hidden.
            bool isVisibleArtatal = Convert.ToBoolean(ServerContext["isVisibleArtatal"]);
            bool isVisibleAptotal = Convert.ToBoolean(ServerContext["isVisibleAptotal"]);
            bool isVisibleYstotal = Convert.ToBoolean(ServerContext["isVisibleYstotal"]);
            bool isVisibleYftotal = Convert.ToBoolean(ServerContext["isVisibleYftotal"]);
            // ConfigVisible null counts as true, so the permission overrides IsVisible only when
            // the configuration has not explicitly hidden the column; a configured-hidden column
            // stays hidden.
            if (Form.grid.FindColumn("sum_artotal").ConfigVisible ?? true)
                Form.grid.FindColumn("sum_artotal").IsVisible = isVisibleArtatal;
            if (Form.grid.FindColumn("sum_aptotal").ConfigVisible ?? true)
                Form.grid.FindColumn("sum_aptotal").IsVisible = isVisibleAptotal;
            if (Form.grid.FindColumn("sum_ystotal").ConfigVisible ?? true)
                Form.grid.FindColumn("sum_ystotal").IsVisible = isVisibleYstotal;
            if (Form.grid.FindColumn("sum_yftotal").ConfigVisible ?? true)
                Form.grid.FindColumn("sum_yftotal").IsVisible = isVisibleYftotal;
            //这两行代码用于解决控制权限后，设计页面显示的问题
            Form.grid.FindColumn("sum_artotal").DesignVisible = isVisibleArtatal;
            Form.grid.FindColumn("sum_aptotal").DesignVisible = isVisibleAptotal;
            Form.grid.FindColumn("sum_ystotal").DesignVisible = isVisibleYstotal;
            Form.grid.FindColumn("sum_yftotal").DesignVisible = isVisibleYftotal;
            //--反应收减去期初
            Form.grid.FindColumn("yeaptotal").IsVisible = !isVisibleArtatal?false:isVisibleAptotal;
        }

        /// <summary>
        /// 当在文本框中回车时触发。
        /// </summary>
        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doBtnOkClick(sender, e);
        }


        /// <summary>
        /// 选择行的时候验证设置的只能选择不超过50条记录
        /// </summary> 
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only checking a row is tested; unchecking is always allowed.
            if ((bool)e.Value)
            {
                DataGrid dataGrid = Form.grid;
                IList ilist = dataGrid.SequenceSelectedItems;
                // The check is cancelled once the selection list's count goes past 50, for example
                // at 51.
                if (ilist.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录!");
                    e.Cancel = true; 
                }
            }
        }

        /// <summary>
        /// 当点击了确定按钮时触发。
        /// </summary>
        public void doBtnOkClick(object sender, System.EventArgs e)
        {
            //如果选择行为空，则退出
            IHashObject data = Form.grid.SelectedRowData;
            // With no focused row the method leaves before OK, even if rows are checked.
            if (data == null) return;
            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                // selectedData is reassigned to the list the grid returns, replacing the previous
                // contents.
                selectedData = Form.grid.SequenceSelectedItems;
            }
            if (selectedData == null || selectedData.Count <= 0)
            {
                // When nothing is checked, the focused row is added only if SelectedRowSelected is
                // false.
                if (!Form.grid.SelectedRowSelected)
                    selectedData.Add(Form.grid.SelectedRowData);
            }
            Form.DoOk();
        }

        /// <summary>
        /// 过滤器改变事件。
        /// </summary>
        public void doFilter(object sender, System.EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);

            IHashObject param = new HashObject();
            param["filter"] = filter;
            // The mode value is fixed and sent on every filter refresh.
            param["mode"] = "FullNameOrUserCode";
            Form.grid.Pager.Refresh(param);
            flag = true;
        }

        /// <summary>
        /// 设置应收/应付款总额为空
        /// </summary>
        public void doSetArapTotal(object sender, ColumnGetDisplayTextEventArgs e)
        {
            int rowIndex = e.RowIndex;
            Column column = (sender as Column);
            DataGrid grid = column.OwningGrid;
            IHashObject row = grid.FindRowData(rowIndex);
            if (row == null) return;
            var text = e.Text;
            // Blank or "0" totals are shown as empty only on rows whose sonnum is non-zero, with 0
            // used when sonnum is absent. For example, "0" with sonnum 2 becomes "", while "0"
            // with sonnum 0 stays "0".
            if ((string.IsNullOrEmpty(text) || text == "0") && row.GetValue<int>("sonnum", 0) != 0)
            {
                e.Text = "";
            }
        }

        #region 用于选择的客户数据类型
        /// <summary>
        /// 选中的多条数据
        /// </summary>
        public IList selectedData = new HashObjectList();
        #endregion

        /// <summary>
        /// 当grid一行数据被双击时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click takes the same path as the OK button.
            doBtnOkClick(sender, e);
        }

        #region 构造函数

        public MultBtypeSelectorAction(MultBtypeSelectorForm form)
            : base(form)
        {
        }

        public MultBtypeSelectorAction()
        {
        }
        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override MultBtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<MultBtypeSelectorForm>("Common/MultBtypeSelector.gaml");
        }

        #endregion

    }
}

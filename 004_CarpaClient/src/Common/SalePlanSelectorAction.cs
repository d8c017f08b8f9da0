/*
 * Runs a selector dialog for sale plans. Initialize fills the filter box from a non-empty filter
 * page parameter. doFilter writes the box back to PageParams and refreshes the form, so the filter
 * makes a round trip through the page parameters. Both a double-click and the select button put
 * the selected row in ReturnRowData and close with OK. The selector interface members expose the
 * grid, the grid's ParentIdParam, the type name saleplan, and HasSearched taken from the flag
 * field.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// 销售方案处理类
    /// </summary>
    public class SalePlanSelectorAction : PageAction<SalePlanSelectorForm, CarpaServer.Common.Proxy.SalePlanSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// 查询标志
        /// </summary>
        private bool flag;
        /// <summary>
        /// 返回行数据
        /// </summary>
        public IHashObject ReturnRowData { get; set; }
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();            

            // Whether the key is missing or holds an empty string, the filter box keeps its
            // default text.
            if (PageParams.ContainsKey("filter")
                 && !string.IsNullOrEmpty(PageParams.GetValue<string>("filter")))
            {
                Form.filter.Text = PageParams.GetValue<string>("filter");
            }
        }      
        /// <summary>
        /// 双击返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            // With no selected row, the dialog stays open and ReturnRowData keeps its previous
            // value.
            if (rowData == null) return;
            // ReturnRowData holds the object that SelectedRowData returned, with no copy made.
            this.ReturnRowData = rowData;
            Form.DoOk();
        }
        /// <summary>
        /// 区域过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // The parameter is set before Form.Refresh, so the refresh runs with the new filter
            // text, including an empty one.
            PageParams["filter"] = Form.filter.Text;
            Form.Refresh();
        }
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectClick(object sender, EventArgs e)
        {
            // The select button reuses the double-click path, so both follow the same null check
            // and return the same data.
            doRowDoubleClick(sender, e);
        }

        #region IBaseInfoSelectorPage 成员
        /// <summary>
        /// 表格
        /// </summary>
        public XWGrid XWGrid
        {
            get
            {
                return this.Form.Grid;
            }
        }

        /// <summary>
        /// 是否已经搜索
        /// </summary>
        public bool HasSearched { get { return flag; } }
        /// <summary>
        /// 父节点参数
        /// </summary>
        public string ParentIdParam
        {
            get
            {
                // Passes through whatever parent id parameter the grid defines.
                return this.Form.Grid.ParentIdParam;
            }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName
        {
            get { return "saleplan"; }
        }


        #endregion

        public SalePlanSelectorAction(SalePlanSelectorForm form)
            : base(form)
        {
        }

        public SalePlanSelectorAction()
            : base()
        {
        }

        protected override SalePlanSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SalePlanSelectorForm>("Common/SalePlanSelector.gaml");
        }
    }
}

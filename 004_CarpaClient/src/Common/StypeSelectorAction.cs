/*
 * Lets the user pick an "stype" record from a grid, returning it only when the chosen row has no
 * children and otherwise stepping down a level. Picking a row copies its fields into PageParams
 * and closes the form with OK. Fuzzy filter text drives both the grid refresh and whether the
 * Pre/Next level buttons are shown. A private flag records whether a search has happened and is
 * exposed through HasSearched.
 */
using System;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
	public class StypeSelectorAction
		: PageAction<StypeSelectorForm,StypeSelectorServiceProxy>,IXWBaseInfoSelectorPage,IBaseInfoSelectorPage
	{
        /// <summary>
        /// Backs HasSearched; onLoading sets it from whether an external FilterStr was passed in,
        /// and doFilter sets it to true after every refresh.
        /// </summary>
        private bool flag = false;

        private IHashObject _ReturnRowData;
        /// <summary>
        /// 数据选择的类型
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return _ReturnRowData; }
            set
            {
                _ReturnRowData = value;
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //取得外部传过来的模糊查询条件
            var filterStr = PageParams.GetValue<string>("FilterStr");
            // The level-navigation buttons are shown only when no fuzzy filter string was passed
            // in (null or empty), and hidden otherwise.
            var isVisible = string.IsNullOrEmpty(filterStr);
            this.Form.btnPre.IsVisible = isVisible;
            this.Form.btnNext.IsVisible = isVisible;
        }
        /// <summary>
        /// 是否已处于过搜索
        /// </summary>
        public bool HasSearched { get { return flag; } }

        #region IXWBaseInfoSelectorPage 成员
        public XWGrid XWGrid
        {
            get { return this.Form.grid; }

        }
        public string ParentIdParam
        {
            get { return this.Form.grid.ParentIdParam; }
        }
        public string TypeName
        {
            get { return "stype"; }
        }
        #endregion
        /// <summary>
        /// 双击datagrid相当于点选一行，然后再点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDblClick(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // A row is accepted only when sonnum is zero or less and typeid is not "00000"; a row
            // with sonnum 3 instead triggers the Next button, going one level down rather than
            // returning.
            if (data.GetValue<int>("sonnum") <= 0 && data.GetValue<string>("typeid") != "00000")
            {
                ReturnRowData = data;
                // Copying the row into PageParams lets the caller read the selected fields after
                // DoOk closes the form.
                ReturnRowData.CopyTo(PageParams);
                this.Form.DoOk();
            }
            else
            {
                this.Form.btnNext.DoClick();
            }

        }

        /// <summary>
        /// 进入下一级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The select button applies the same leaf-or-descend rule as a double-click.
            this.doRowDblClick(sender, e);
        }

        /// <summary>
        /// 进行数据模糊查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            var filterStr = Convert.ToString(this.Form.filter.Value);
            var isVisible = string.IsNullOrEmpty(filterStr);
            // Filtering and level navigation exclude each other: any non-empty filter hides both
            // Pre and Next, and clearing the filter shows them again.
            this.Form.btnPre.IsVisible = this.Form.btnNext.IsVisible = isVisible;
            if (string.IsNullOrEmpty(filterStr))
                this.Form.grid.ClearLayer();
            IHashObject PageParam = new HashObject();
            // parid is sent empty, so the filtered query is not limited to the children of one
            // parent row.
            PageParam["parid"] = string.Empty;
            PageParam["filter"] = filterStr;
            this.Form.grid.Pager.Refresh(PageParam);
            flag = true;
        }
        /// <summary>
        /// 加载视图前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onLoading(object sender, EventArgs e)
        {
            //取得外部传过来的模糊查询条件
            var filterStr = PageParams.GetValue<string>("FilterStr");
            // A search counts as already done when the page was opened with a non-empty FilterStr.
            this.flag = !string.IsNullOrEmpty(filterStr);         
        }
        public StypeSelectorAction(StypeSelectorForm form)
			: base(form)
		{
		}
        public StypeSelectorAction()
        {
        }

        protected override StypeSelectorForm CreateForm()
		{
            // The view is built from its GAML definition rather than in code.
            return GamlReader.LoadForm<StypeSelectorForm>("Common/StypeSelector.gaml");
		}
	}
}

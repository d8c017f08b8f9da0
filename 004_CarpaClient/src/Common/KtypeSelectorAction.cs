/*
 * Runs the ktype selector dialog, a tree-shaped grid of entries. The user can drill into child
 * levels, search across all levels, add an entry, or pick a leaf row. Initialize hides the
 * navigation buttons when the page was opened with a FilterStr, and it sets the add button from a
 * permission. doFilter switches between searching and browsing by level. doRowDblClick either
 * returns the chosen row in ReturnRowData and closes the dialog with OK, or drills one level down.
 * HasSearched reports whether the grid is showing search results.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using Carpa.Collections;

using CarpaServer.Common.Proxy;
using CarpaClient.Base;
using CarpaClient.QP.Base;

namespace CarpaClient.Common
{
    public class KtypeSelectorAction : PageAction<KtypeSelectorForm, KtypeSelectorServiceProxy>
        , IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// Holds the add button's visibility as set by the permission in Initialize. doFilter reads
        /// it so that clearing a search never shows the add button to a user without that
        /// permission.
        /// </summary>
        private bool btnAddVisible = true;
        public IHashObject ReturnRowData { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            Form.btnPre.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
            Form.btnNext.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
            Form.btnAdd.IsVisible = Limit.LIMIT_STOCK_BASE_ADDNEW;
            Form.HSpacerAdd.IsVisible = Limit.LIMIT_STOCK_BASE_ADDNEW;
            btnAddVisible = Form.btnAdd.IsVisible;
        }

        /// <summary>
        /// Backs HasSearched. onLoading sets it when a FilterStr page parameter is present, and
        /// doFilter always sets it to true.
        /// </summary>
        private bool flag;

        public bool HasSearched
        {
            get { return flag; }
        }

        /// <summary>
        /// 返回数据网格
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 返回业务类型名称
        /// </summary>
        public string TypeName
        {
            get { return "ktype"; }
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            var ht = Form.grid.SelectedRowData;
            if (ht == null)
                return;
            // A row with a sonnum of zero or less has no children, so it is returned as the
            // selection. Any other row, for example one with a sonnum of 3, is opened one level
            // down through the next-level button.
            if (ht.GetValue<int>("sonnum") <= 0)//没有下级级时
            {
                ReturnRowData = ht;
                Form.DoOk();
                return;
            }
            Form.btnNext.DoClick();
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void doAddKtype(object sender, EventArgs e)
        {//点击增加按钮
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Stock");
        }

        public void doFilter(object sender, EventArgs e)
        {
            // When the text is not empty, the hierarchy buttons are hidden and the query runs with
            // an empty parid, so it is not limited to one level. When the text is empty, the
            // buttons come back and ClearLayer resets the grid before it reloads.
            string searchText = Convert.ToString(Form.filter.Value);
            bool isBool = (searchText != null && searchText.Length > 0);
            Form.btnNext.IsVisible = !isBool;
            Form.btnPre.IsVisible = !isBool;
            if (btnAddVisible) Form.btnAdd.IsVisible = !isBool;
            if (!isBool) Form.grid.ClearLayer();
            var para = new HashObject();
            para["parid"] = "";
            para["filter"] = searchText;
            Form.grid.Pager.Refresh(para);
            flag = true;
        }

        public void onLoading(object sender, EventArgs e)
        {
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }

        public KtypeSelectorAction(KtypeSelectorForm form) : base(form)
        {
        }

        public KtypeSelectorAction()
        {
        }

        protected override KtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<KtypeSelectorForm>("Common/KtypeSelector.gaml");
        }
    }

}

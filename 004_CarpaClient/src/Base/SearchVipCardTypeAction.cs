/*
 * Lets the user search member card types by text and return one or more chosen rows. doSelect
 * stores the trimmed search text as the filter page parameter and refreshes the grid, and doOK
 * collects the selection into selectedData and closes with OK for the caller to read.
 */
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System;
using Galbenia.Windows.Common;
using System.Collections.Generic;
using System.Collections;
namespace CarpaClient.Base {
    /// <summary>
    /// 查询会员卡类型
    /// </summary>
    public class SearchVipCardTypeAction :
        PageAction<SearchVipCardTypeForm,
        SearchVipCardTypeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        #region 选择并关闭窗口
        /// <summary>
        /// 选择并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public IList selectedData = new HashObjectList();
        public void doOK(object sender, System.EventArgs e) {
            IHashObject result = Form.grid.SelectedRowData;

            if (result == null)
                return;

            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0) {
                selectedData = Form.grid.SequenceSelectedItems;
            }
            // When the current row is not itself ticked it is added as well, so a focused but
            // unticked row is returned along with any ticked ones.
            if (!Form.grid.SelectedRowSelected)
                selectedData.Add(Form.grid.SelectedRowData);
            Form.DoOk();

        }
        #endregion
        #region 搜索
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelect(object sender, System.EventArgs e) {
            if (Form.txtSearch.Text.Trim() != "") {
                PageParams["filter"] = Form.txtSearch.Text.Trim();   //往pageParams中添加参数，注意GRID已经有方法
            }
            else {
                // A blank box sets the filter to null, so the refresh is not narrowed by any text.
                PageParams["filter"] = null;   //往pageParams中添加参数，注意GRID已经有方法
            }
            Form.grid.Pager.Refresh(PageParams);  //刷新GRID
        }
        #endregion
        #region 默认构造方法
        public SearchVipCardTypeAction(SearchVipCardTypeForm form) : base(form) {
        }
        public SearchVipCardTypeAction() {
        }
        #endregion
        protected override SearchVipCardTypeForm CreateForm() {
            return GamlReader.LoadForm<SearchVipCardTypeForm>("Base/SearchVipCardType.gaml");
        }
    }
}

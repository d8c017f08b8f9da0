/*
 * Shows a searchable grid of price base data and returns the one highlighted row in the public
 * selectRow field. Pressing Enter in the search box and the search button share doSearchData,
 * which stores the trimmed text as the "filter" page parameter and reloads the grid's pager. doOK
 * closes the form only when a row with at least one field is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class SearchPriceBaseDataInfoAction : Galbenia.Windows.Controls.PageAction<SearchPriceBaseDataInfoForm, SearchPriceBaseDataInfoServiceProxy>
    {
        public IHashObject selectRow;
		/// <summary>
		/// 初始化。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
        public void doSearch(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // doSearchData reads neither argument, so passing null is enough.
            doSearchData(null, null);
        }
        public void doSearchData(object sender, EventArgs e)
        {
            // The indexer overwrites an existing filter; Add is used only for a new key.
            if (this.PageParams.ContainsKey("filter"))
                this.PageParams["filter"] = this.Form.txtSearch.Text.Trim();
            else
                this.PageParams.Add("filter", this.Form.txtSearch.Text.Trim());
            this.Form.grid.Pager.Refresh(this.PageParams);
        }

        public void doOK(object sender, EventArgs e)
        {
            // Stored on the field even when empty, so after a refused Ok it still reflects the
            // last attempt.
            selectRow = this.Form.grid.SelectedRowData;
            // A missing row and a row without fields get the same prompt, and DoOk is not called
            // in either case.
            if (selectRow == null)
            {
                MessageBox.Show("请先选择一项数据!");
            }
            else if (selectRow.Count == 0)
            {
                MessageBox.Show("请先选择一项数据!");
            }
            else
                this.Form.DoOk();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchPriceBaseDataInfoAction(SearchPriceBaseDataInfoForm form)
            : base(form)
        {            
        }
        public SearchPriceBaseDataInfoAction() : base() { }

        /// <summary>
        /// 创建窗体类。
        /// </summary>
        protected override SearchPriceBaseDataInfoForm CreateForm()
        {
            // Builds the form from the GAML layout at this path.
            return GamlReader.LoadForm<SearchPriceBaseDataInfoForm>("Base/SearchPriceBaseDataInfo.gaml");
            
        }
    }
}

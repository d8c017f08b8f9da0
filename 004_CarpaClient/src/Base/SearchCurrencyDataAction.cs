/*
 * Lets the user pick currency rows from a grid, filtered by a search box, and hands the choice
 * back through the public selectedData list. DoSelect writes the trimmed search text into
 * PageParams under "filter" and reloads the grid's pager, and doOk collects the checked rows
 * before closing the form through DoOk.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class SearchCurrencyDataAction : Galbenia.Windows.Controls.PageAction<SearchCurrencyDataForm, SearchCurrencyDataServiceProxy>
    {
        /// <summary>
        /// 定义传参
        /// </summary>
        public IList selectedData = new HashObjectList();
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

        }

        public void doOk(object sender, EventArgs e)
        {
            // Stops the handler when CheckAlert returns true for an empty checked list, so
            // selectedData is left as it was.
            if (UIUtils.CheckAlert(this.Form.CurrencyList.SequenceSelectedItems.Count == 0, "请选择币种信息！")) return;
            
            if ((this.Form.CurrencyList.SequenceSelectedItems != null) && (this.Form.CurrencyList.SequenceSelectedItems.Count != 0))
            {
                // selectedData becomes the grid's own checked-row list, so the Add below goes into
                // that same list.
                selectedData = this.Form.CurrencyList.SequenceSelectedItems;
            }
            // When the highlighted row is not flagged by SelectedRowSelected, it is appended, so
            // the result holds the checked rows plus the focused one.
            if (!this.Form.CurrencyList.SelectedRowSelected)
                selectedData.Add(this.Form.CurrencyList.SelectedRowData);
            this.Form.DoOk();
        }

        public void DoSelect(object sender, EventArgs e)
        {
            // The key is removed and added again so that PageParams holds exactly one "filter"
            // entry, e.g. "  abc " is stored as "abc".
            if (this.PageParams.ContainsKey("filter"))
            {
                this.PageParams.Remove("filter");
                this.PageParams.Add("filter", this.Form.txtSearch.Text.Trim());
            }
            else
                this.PageParams.Add("filter", this.Form.txtSearch.Text.Trim());
            this.Form.CurrencyList.Pager.Refresh(this.PageParams);
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchCurrencyDataAction(SearchCurrencyDataForm form)
            : base(form)
        {
        }
        public SearchCurrencyDataAction() : base() { }

        /// <summary>
        /// 创建窗体类。
        /// </summary>
        protected override SearchCurrencyDataForm CreateForm()
        {
            // Builds the form from the GAML layout at this path.
            return GamlReader.LoadForm<SearchCurrencyDataForm>("Base/SearchCurrencyData.gaml");
        }
    }
}

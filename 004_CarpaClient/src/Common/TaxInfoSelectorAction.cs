/*
 * Lets the user search tax info rows and pick one. HasSearched reports whether a search has taken
 * place: onLoading sets it when a FilterStr page parameter was passed, and doFilter sets it after
 * every query. The select button and a row double-click both store the selected row in
 * ReturnRowData and close the dialog with OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class TaxInfoSelectorAction : PageAction<TaxInfoSelectorForm, CarpaServer.Common.Proxy.TaxInfoSelectorServiceProxy>
    {
        #region Properties
        public IHashObject ReturnRowData { get; set; }
        #endregion
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Backing value for HasSearched. It stays false until onLoading finds a non-empty
        /// FilterStr or doFilter runs.
        /// </summary>
        bool flag = false;
        public bool HasSearched
        {
            get { return flag; }
        }

        #region 初始化数据

        public void onLoading(object sender, EventArgs e)
        {
            // A missing or empty FilterStr leaves the flag false.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }
        #endregion

        #region 过滤
        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null value into an empty string, so the query always
            // carries a filter entry.
            string filter = Convert.ToString(Form.filter.Value);//输入的值
            IHashObject query = new HashObject();

            query["filter"] = filter;
            Form.grid.Pager.Refresh(query);
            flag = true;
        }
        #endregion

        #region 双击记录选中

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject changeRow = Form.grid.SelectedRowData;
            // With no selected row nothing is returned and the dialog stays open.
            if (changeRow == null) return;
            ReturnRowData = changeRow;
            Form.DoOk();
        }
        #endregion

        #region Constengries, 构造函数
        public TaxInfoSelectorAction(TaxInfoSelectorForm form)
            : base(form)
        {

        }

        public TaxInfoSelectorAction()
        {
            
        }

        protected override TaxInfoSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<TaxInfoSelectorForm>("Common/TaxInfoSelector.gaml");
        }

        #endregion
    }
}

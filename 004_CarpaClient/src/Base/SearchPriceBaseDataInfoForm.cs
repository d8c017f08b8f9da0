/*
 * Connects a search text box, its panel and a grid to a SearchPriceBaseDataInfoAction.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class SearchPriceBaseDataInfoForm : Form
    {
        #region 设计器生成的代码
        internal HPanel SearchPnl;
        internal TextEdit txtSearch;
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.SearchPnl = this.GetControl<HPanel>("SearchPnl");

            this.txtSearch = this.GetControl<TextEdit>("txtSearch");

            Button __button1 = this.GetControl<Button>("__button1");

            this.grid = this.GetControl<XWGrid>("grid");

            Button __button2 = this.GetControl<Button>("__button2");

            var action = (SearchPriceBaseDataInfoAction)this.Action;

            // Pressing Enter in txtSearch calls doSearch, while __button1 calls doSearchData, so
            // the two search routes run different handlers.
            this.txtSearch.EnterPress += action.doSearch;
            __button1.Click += action.doSearchData;
            // Double-clicking a row and clicking __button2 both call doOK.
            this.grid.RowDoubleClick += action.doOK;
            __button2.Click += action.doOK;

        }
        #endregion
    }
}

/*
 * Fetches two selector edits, a search button and a grid, then sends the search click to doSearch
 * on a UQueryCustExchangelAction. The assignments leave out the this. qualifier but still set the
 * same fields.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class UQueryCustExchangelForm : Form
    {
        internal XWSelectorEdit BCtype;
        internal XWSelectorEdit PType;
        internal Button btnSearch;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            BCtype = GetControl<XWSelectorEdit>("BCtype");
            PType = GetControl<XWSelectorEdit>("PType");
            btnSearch = GetControl<Button>("btnSearch");
            grid = GetControl<XWGrid>("grid");
            UQueryCustExchangelAction mAction = (UQueryCustExchangelAction)Action;
            btnSearch.Click += new EventHandler(mAction.doSearch);
        }

    }
}

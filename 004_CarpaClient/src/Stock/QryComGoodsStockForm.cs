/*
 * Connects a stock query form to its action. The selectors, the Showzero check box, the Pgroup
 * selector and the grid become internal fields. sPtype changes, Pgroup selection and change, and
 * the two numbered buttons are routed to action handlers.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class QryComGoodsStockForm : Form
    {
        #region InitializeAction Method

        internal XWSelectorEdit Branch;
        internal XWSelectorEdit mKtype;
        internal CheckBox Showzero;
        internal XWSelectorEdit sPtype;
        internal SelectorEdit Pgroup;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Branch = GetControl<XWSelectorEdit>("Branch");
            mKtype = GetControl<XWSelectorEdit>("mKtype");
            Showzero = GetControl<CheckBox>("Showzero");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            Pgroup = GetControl<SelectorEdit>("Pgroup");
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button ShowDetail = GetControl<Button>("__button2");
            QryComGoodsStockAction action = (QryComGoodsStockAction)Action;
            // Of the XW selectors, only sPtype has a change handler.
            sPtype.Change += new EventHandler(action.PtypeChange);
            // Pgroup has two handlers: SelectorSelected passes SelectorSelectedEventArgs to
            // SelectPgrop, while a plain Change goes to PgroupChange.
            Pgroup.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.SelectPgrop);
            Pgroup.Change += new EventHandler(action.PgroupChange);
            doStat.Click += new EventHandler(action.ShowData);
            ShowDetail.Click += new EventHandler(action.ShowDetail);
        }
        #endregion
    }
}

/*
 * Binds a bill management screen to its action. Every control, including all nine buttons, is kept
 * in an internal field, so other code can reach each one after setup. The three query-condition
 * editors share one change handler, and btnQuery runs OnQuery. The grid's double-click and eight
 * bill buttons each go to their own action method.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock.PanDian
{
    public class AutoProfitLossForm : Form
    {
        #region InitializeAction Method

        internal XWSelectorEdit Ktype;
        internal DateEdit BeginDate;
        internal DateEdit EndDate;
        internal Button btnQuery;
        internal XWGrid Grid;
        internal Button btnShowBill;
        internal Button btnNewBill;
        internal Button btnEditBill;
        internal Button btnDelBill;
        internal Button btnPdPress;
        internal Button btnPdCount;
        internal Button btnShowBCBill;
        internal Button btnShowBYBill;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Ktype = GetControl<XWSelectorEdit>("Ktype");
            BeginDate = GetControl<DateEdit>("BeginDate");
            EndDate = GetControl<DateEdit>("EndDate");
            btnQuery = GetControl<Button>("btnQuery");
            Grid = GetControl<XWGrid>("Grid");
            btnShowBill = GetControl<Button>("btnShowBill");
            btnNewBill = GetControl<Button>("btnNewBill");
            btnEditBill = GetControl<Button>("btnEditBill");
            btnDelBill = GetControl<Button>("btnDelBill");
            btnPdPress = GetControl<Button>("btnPdPress");
            btnPdCount = GetControl<Button>("btnPdCount");
            btnShowBCBill = GetControl<Button>("btnShowBCBill");
            btnShowBYBill = GetControl<Button>("btnShowBYBill");
            // btnClose is a CloseButton and gets no subscription in this method.
            btnClose = GetControl<CloseButton>("btnClose");
            AutoProfitLossAction action = (AutoProfitLossAction)Action;
            // Ktype, BeginDate and EndDate all call OnChangeQueryCondition. The handler gets the
            // same call whichever of the three changed, and only the sender tells them apart.
            Ktype.Change += new EventHandler(action.OnChangeQueryCondition);
            BeginDate.Change += new EventHandler(action.OnChangeQueryCondition);
            EndDate.Change += new EventHandler(action.OnChangeQueryCondition);
            btnQuery.Click += new EventHandler(action.OnQuery);
            // A row double-click goes to OnRowDoubleClick, a separate method from the OnShowBill
            // button handler.
            Grid.RowDoubleClick += new EventHandler(action.OnRowDoubleClick);
            btnShowBill.Click += new EventHandler(action.OnShowBill);
            btnNewBill.Click += new EventHandler(action.OnNewBill);
            btnEditBill.Click += new EventHandler(action.OnEditBill);
            btnDelBill.Click += new EventHandler(action.OnDelBill);
            btnPdPress.Click += new EventHandler(action.OnPdPress);
            btnPdCount.Click += new EventHandler(action.OnPdCount);
            btnShowBCBill.Click += new EventHandler(action.OnShowBCBill);
            btnShowBYBill.Click += new EventHandler(action.OnShowBYBill);
        }
        #endregion
    }
}

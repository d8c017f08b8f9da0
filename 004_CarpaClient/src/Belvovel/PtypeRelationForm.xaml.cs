/*
 * Binds the product relation screen to its action: InitializeAction fetches the grid and five
 * buttons by name into internal fields, then subscribes methods of a PtypeRelationAction to their
 * events. Every field must be assigned before the subscriptions run, because each += reads the
 * field it attaches to.
 */
namespace CarpaClient.Belvovel
{
    using Galbenia.Windows.Controls;
    using System;

    public class PtypeRelationForm : Form
    {
        internal XWGrid grid;
        internal Button btnSearch;
        internal Button doLoadAndCreateP;
        internal Button LoadBtypeP;
        internal Button RelationBtype;
        internal Button AutoRelationPtype;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnSearch = base.GetControl<Button>("btnSearch");
            this.doLoadAndCreateP = base.GetControl<Button>("doLoadAndCreateP");
            this.LoadBtypeP = base.GetControl<Button>("LoadBtypeP");
            this.RelationBtype = base.GetControl<Button>("RelationBtype");
            this.AutoRelationPtype = base.GetControl<Button>("AutoRelationPtype");
            // The explicit cast throws InvalidCastException if Action is any other type, and it
            // does so before any handler is attached.
            PtypeRelationAction action = (PtypeRelationAction) base.Action;
            // Double-clicking a grid row and clicking RelationBtype both invoke doRelationPtype,
            // so a change to that handler affects both gestures.
            this.grid.RowDoubleClick += new System.EventHandler(action.doRelationPtype);
            this.btnSearch.Click += new System.EventHandler(action.DoSearch);
            this.doLoadAndCreateP.Click += new System.EventHandler(action.doLoadAndCreateP);
            this.LoadBtypeP.Click += new System.EventHandler(action.doLoadPtypeP);
            this.RelationBtype.Click += new System.EventHandler(action.doRelationPtype);
            this.AutoRelationPtype.Click += new System.EventHandler(action.doAutoRelationPtype);
        }
    }
}

/*
 * Connects a notepad list form to NotePadListAction. It fetches the grid and seven buttons by
 * name, then hands each grid and button event to a matching action method. The class holds no
 * other logic; all behaviour lives in the action.
 */
namespace CarpaClient.Help
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;


    public class NotePadListForm : Form
    {
        internal XWGrid grid;
        internal Button btnSearch;
        internal Button btnAdd;
        internal Button btnMod;
        internal Button btnDel;
        internal Button btnAddKey;
        internal Button btnDeleteKey;
        internal Button schedulerbtn;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnSearch = base.GetControl<Button>("btnSearch");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.btnMod = base.GetControl<Button>("btnMod");
            this.btnDel = base.GetControl<Button>("btnDel");
            this.btnAddKey = base.GetControl<Button>("btnAddKey");
            this.btnDeleteKey = base.GetControl<Button>("btnDeleteKey");
            this.schedulerbtn = base.GetControl<Button>("schedulerbtn");
            // The direct cast throws InvalidCastException if the form's action is any type other
            // than NotePadListAction, and no handler is attached in that case.
            NotePadListAction action = (NotePadListAction)base.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
            // RowRendering passes DataGridRowRenderingEventArgs to rowRender; it is the only
            // handler here that takes a typed argument.
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.rowRender);
            this.btnSearch.Click += new EventHandler(action.DoSearch);
            this.btnAdd.Click += new EventHandler(action.DoAdd);
            this.btnMod.Click += new EventHandler(action.DoMod);
            this.btnDel.Click += new EventHandler(action.DoDel);
            this.btnAddKey.Click += new EventHandler(action.AddKey);
            this.btnDeleteKey.Click += new EventHandler(action.DeleteKey);
            // Subscriptions to different controls are independent, so their order does not change
            // which handler each event reaches.
            this.schedulerbtn.Click += new EventHandler(action.doScheduler);
        }
    }
}

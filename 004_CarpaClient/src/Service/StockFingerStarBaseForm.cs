/*
 * Binds a stock base list form to StockFingerStarBaseAction. It fetches the hidden ptypeid,
 * ktypeid and costing fields, a grid with print controls, and the add, delete, edit and close
 * buttons. The grid's events and the buttons' clicks go to action handlers.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class StockFingerStarBaseForm : Form
    {
        internal HiddenField ptypeid;
        internal HiddenField ktypeid;
        internal HiddenField costing;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnAdd;
        internal Button btnDel;
        internal Button btnEdit;

        protected override void InitializeAction()
        {
            this.ptypeid = base.GetControl<HiddenField>("ptypeid");
            this.ktypeid = base.GetControl<HiddenField>("ktypeid");
            this.costing = base.GetControl<HiddenField>("costing");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.btnDel = base.GetControl<Button>("btnDel");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            // __closeButton1 is kept local; its Click is wired to doClose on the action.
            CloseButton __closeButton1 = base.GetControl<CloseButton>("__closeButton1");
            StockFingerStarBaseAction action = (StockFingerStarBaseAction)base.Action;
            // NonNextLayerDoubleClick and btnEdit both call doEdit, so editing by double-click and
            // editing by button share one handler.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doEdit);
            // RowMouseEnter passes DataGridRowMouseEnterEventArgs to doRowMouseEnter.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnAdd.Click += new EventHandler(action.doAdd);
            this.btnDel.Click += new EventHandler(action.doDel);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            __closeButton1.Click += new EventHandler(action.doClose);
        }


    }
}

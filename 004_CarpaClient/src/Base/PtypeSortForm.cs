/*
 * Binds the product sort form's controls, which include six hidden fields, a path label, a tree, a
 * grid and up/down/save buttons. It routes tree selection, grid row rendering and the three button
 * clicks to PtypeSortAction. The hidden fields carry values the action can read or set, and they
 * have no events. A change of tree selection refreshes the grid through doRefreshGrid. Each row
 * the grid then renders passes through doRending.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class PtypeSortForm : Form
    {
        /// <summary>
        /// These six hidden fields get no handlers. They act only as stores the action can reach
        /// through these references.
        /// </summary>
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField inicanmodify;
        internal HiddenField operaterid;
        internal HiddenField Custom;
        internal HiddenField ptypeid;
        internal Label typePath;
        internal TreeView tree1;
        internal SpeedButton showTree;
        internal XWGrid grid;
        internal HSpacer printPannel;
        internal XWNextLayerButton layername;
        internal Button btnUp;
        internal Button btnDown;
        internal Button btnSortSave;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.parid = base.GetControl<HiddenField>("parid");
            this.inicanmodify = base.GetControl<HiddenField>("inicanmodify");
            this.operaterid = base.GetControl<HiddenField>("operaterid");
            this.Custom = base.GetControl<HiddenField>("Custom");
            this.ptypeid = base.GetControl<HiddenField>("ptypeid");
            this.typePath = base.GetControl<Label>("typePath");
            this.tree1 = base.GetControl<TreeView>("tree1");
            this.showTree = base.GetControl<SpeedButton>("showTree");
            this.grid = base.GetControl<XWGrid>("grid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.layername = base.GetControl<XWNextLayerButton>("layername");
            this.btnUp = base.GetControl<Button>("btnUp");
            this.btnDown = base.GetControl<Button>("btnDown");
            this.btnSortSave = base.GetControl<Button>("btnSortSave");
            PtypeSortAction action = (PtypeSortAction)base.Action;
            // Selecting a tree node is the only path shown here that refreshes the grid.
            this.tree1.SelectionChanged += new System.EventHandler(action.doRefreshGrid);
            // RowRendering uses DataGridRowRenderingEventArgs, so doRending is called per rendered
            // row.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            // btnUp, btnDown and btnSortSave each map to their own handler. showTree and layername
            // are bound but not wired here.
            this.btnUp.Click += new System.EventHandler(action.doUp);
            this.btnDown.Click += new System.EventHandler(action.doDown);
            this.btnSortSave.Click += new System.EventHandler(action.doSortSave);
        }
    }
}

/*
 * Gathers a hidden type id, the title and path labels, the category grid, a report action with its
 * print spacer, and four buttons. Grid hover and double-click and the type-change, add, edit and
 * delete buttons are then wired to the AssetsCategoryListAction. Each button gets its own handler,
 * and none is shared with the grid. The hidden field, labels, report action and spacer are stored
 * without handlers.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class AssetsCategoryListForm : Form
    {
        protected override void InitializeAction()
        {
            this.lblStypeId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("lblStypeId");
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.typePath = base.GetControl<Galbenia.Windows.Controls.TextLabel>("typePath");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.AssetsCategory = base.GetControl<Galbenia.Windows.Controls.ReportAction>("AssetsCategory");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnStypeChange = base.GetControl<Galbenia.Windows.Controls.Button>("btnStypeChange");
            this.btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // The cast pins Action to AssetsCategoryListAction; a form built with any other action
            // type throws here before a handler is attached.
            AssetsCategoryListAction _action_local = (AssetsCategoryListAction)this.Action;
            // RowMouseEnter may fire many times as the pointer crosses rows, whereas doDoubleClick
            // runs only on an explicit double-click.
            this.grid.RowMouseEnter += _action_local.doRowMouseEnter;
            this.grid.RowDoubleClick += _action_local.doDoubleClick;
            this.btnStypeChange.Click += _action_local.doStypeChange;
            this.btnAddNew.Click += _action_local.doAdd;
            this.btnEdit.Click += _action_local.doEdit;
            this.btnDelete.Click += _action_local.doDelete;
        }
        
        internal Galbenia.Windows.Controls.HiddenField lblStypeId;
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.TextLabel typePath;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.ReportAction AssetsCategory;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnStypeChange;
        
        internal Galbenia.Windows.Controls.Button btnAddNew;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
    }
}

namespace CarpaClient.Base
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class OM_UserManageForm : Form
    {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
        
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            OM_UserManageAction action = ((OM_UserManageAction)(this.Action));
            grid.RowDoubleClick += new EventHandler(action.DoDoubleClick);
            btnAdd.Click += new EventHandler(action.btnAdd);
            btnEdit.Click += new EventHandler(action.btnEdit);
            btnDelete.Click += new EventHandler(action.btnDelete);
        }
    }
}

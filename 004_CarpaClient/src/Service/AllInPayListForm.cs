// Written after AliPayForm (SelneFen/Service) for AllInPayListAction: the list and its buttons.
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    /// <summary>
    /// The pay accounts' list with add, modify and delete buttons.
    /// </summary>
    public class AllInPayListForm : Form
    {
        internal XWGrid grid;

        internal Button btnAddNew;

        internal Button btnModify;

        internal Button btnDelete;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnAddNew = base.GetControl<Button>("btnAddNew");
            this.btnModify = base.GetControl<Button>("btnModify");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            AllInPayListAction action = (AllInPayListAction)this.Action;
            this.grid.RowDoubleClick += action.doRowDbClick;
            this.btnAddNew.Click += action.doAdd;
            this.btnModify.Click += action.doModify;
            this.btnDelete.Click += action.doDelete;
        }
    }
}

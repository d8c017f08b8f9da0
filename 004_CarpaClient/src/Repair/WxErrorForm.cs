/*
 * Looks up the fault-category list's grid, print button and view, add, edit and delete buttons,
 * then routes grid double-click and row hover plus each of the four plain buttons' clicks to the
 * cast WxErrorAction. The print button gets no handler in this class.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    
    
    /// <summary>
    /// 故障分类
    /// </summary>
    public class WxErrorForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button view;
        internal Galbenia.Windows.Controls.Button add;
        internal Galbenia.Windows.Controls.Button edit;
        internal Galbenia.Windows.Controls.Button del;

        protected override void InitializeAction()
        {
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.view = base.GetControl<Galbenia.Windows.Controls.Button>("view");
			this.add = base.GetControl<Galbenia.Windows.Controls.Button>("add");
			this.edit = base.GetControl<Galbenia.Windows.Controls.Button>("edit");
			this.del = base.GetControl<Galbenia.Windows.Controls.Button>("del");

            WxErrorAction action = ((WxErrorAction)(this.Action));
            // Double-clicking a row runs doEdit, the same handler as the edit button, not doView,
            // which only the view button reaches.
            this.grid.RowDoubleClick += new System.EventHandler(action.doEdit);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.view.Click += new System.EventHandler(action.doView);
            this.add.Click += new System.EventHandler(action.doAdd);
            this.edit.Click += new System.EventHandler(action.doEdit);
            this.del.Click += new System.EventHandler(action.doDel);
        }
    }
}

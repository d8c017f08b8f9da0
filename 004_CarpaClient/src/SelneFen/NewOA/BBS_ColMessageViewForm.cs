/*
 * Wires a message view form to a BBS_ColMessageViewAction. InitializeAction fetches five
 * HiddenField controls, the showTypeList drop-down, the grid with its row-delete column, and
 * filterBtn. A change in showTypeList runs DoChange, and a row double-click runs DoClick. The
 * delete column's Click runs DoDel, and filterBtn runs DoFilter.
 */
using CarpaClient.NewOA;
namespace SelneFen.NewOA
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class BBS_ColMessageViewForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The five HiddenField controls are stored in fields but have no events attached in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField szmessagetype;
        internal Galbenia.Windows.Controls.HiddenField szmessagertypeid;
        internal Galbenia.Windows.Controls.HiddenField szFilteID;
        internal Galbenia.Windows.Controls.HiddenField szFilteFullName;
        internal Galbenia.Windows.Controls.HiddenField szContent;
        internal Galbenia.Windows.Controls.DropDownEdit showTypeList;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button filterBtn;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.szmessagetype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("szmessagetype");
            this.szmessagertypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("szmessagertypeid");
            this.szFilteID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("szFilteID");
            this.szFilteFullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("szFilteFullName");
            this.szContent = this.GetControl<Galbenia.Windows.Controls.HiddenField>("szContent");
            this.showTypeList = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("showTypeList");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The row-delete column is found by its own compound key and kept only in a local for
            // its Click subscription.
            Galbenia.Windows.Controls.RowDeleteColumn __rowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            this.filterBtn = this.GetControl<Galbenia.Windows.Controls.Button>("filterBtn");
            BBS_ColMessageViewAction __action = (BBS_ColMessageViewAction)this.Action;
            ((Galbenia.Windows.Controls.EditBase)(this.showTypeList)).Change += new System.EventHandler(__action.DoChange);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(__action.DoClick);
            // No cast is used here; Click is subscribed directly on the RowDeleteColumn and passes
            // RowDeleteColumnClickEventArgs to DoDel.
            __rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__action.DoDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.filterBtn)).Click += new System.EventHandler(__action.DoFilter);
        }
    }
}

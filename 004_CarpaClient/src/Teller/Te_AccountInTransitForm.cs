/*
 * Binds a form with a bank-account selector, two text boxes, a drop-down, a hidden field and a
 * grid to Te_AccountInTransitAction. Three events cross into the action: a change of the selected
 * account, the start of a grid cell edit, and the okbtn click that calls Save. The other controls
 * are fetched into fields only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Teller
{
    public class Te_AccountInTransitForm : Form
    {
        protected override void InitializeAction()
        {
            // stype is a HiddenField; it is looked up like the visible controls and gets no
            // handler.
            this.stype = (global::Galbenia.Windows.Controls.HiddenField)base.GetControl("stype");
            this.bankaccount = (global::Galbenia.Windows.Controls.XWSelectorEdit)base.GetControl("bankaccount");
            this.bankname = (global::Galbenia.Windows.Controls.TextEdit)base.GetControl("bankname");
            this.bankatypeid = (global::Galbenia.Windows.Controls.TextEdit)base.GetControl("bankatypeid");
            this.scid = (global::Galbenia.Windows.Controls.DropDownEdit)base.GetControl("scid");
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            this.okbtn = (global::Galbenia.Windows.Controls.Button)base.GetControl("okbtn");
            Te_AccountInTransitAction action = ((Te_AccountInTransitAction)(this.Action));
            // BankChange is attached with the plain EventHandler signature, so it receives no
            // column-specific arguments.
            this.bankaccount.Change += new System.EventHandler(action.BankChange);
            // OnCellBeginEdit must accept DataGridCellBeginEditEventArgs for this generic
            // EventHandler subscription to compile.
            this.grid.CellBeginEdit += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.OnCellBeginEdit);
            this.okbtn.Click += new System.EventHandler(action.Save);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.HiddenField stype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit bankaccount;

        internal global::Galbenia.Windows.Controls.TextEdit bankname;

        internal global::Galbenia.Windows.Controls.TextEdit bankatypeid;

        internal global::Galbenia.Windows.Controls.DropDownEdit scid;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.Button okbtn;

        #endregion
   }
}

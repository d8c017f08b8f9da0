/*
 * Fetches the code and name text boxes and the OK and close buttons of the Ptype find form. It
 * then routes Enter in FullName and the OK click to BillGridFindPtypeAction.doFind.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class BillGridFindPtypeForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit UserCode;
        internal Galbenia.Windows.Controls.TextEdit FullName;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction()
        {
            UserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
            FullName = GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // Enter in UserCode has no handler; only Enter in FullName and the OK click run
            // doFind, and both paths share that one method.
            FullName.EnterPress += (FullName.Action as BillGridFindPtypeAction).doFind;
            btnOk.Click += (btnOk.Action as BillGridFindPtypeAction).doFind;

        }
        /// <summary>
        /// The constructor does no setup of its own; control lookup and event wiring sit in
        /// InitializeAction.
        /// </summary>
        public BillGridFindPtypeForm()
        {
        }
    }
}

/*
 * Binds a test query form to ArApQueryTestAction. A grid and the usercode and fullname text
 * editors are stored in fields, and btnAdd's click calls doAdd.
 */
namespace CarpaClient.Test
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class ArApQueryTestForm : Form
    {
        internal XWGrid grid;
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal Button btnAdd;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            ArApQueryTestAction action = (ArApQueryTestAction)base.Action;
            // btnAdd is the only control with a handler; the grid and the editors get none here.
            this.btnAdd.Click += new EventHandler(action.doAdd);
        }
    }
}

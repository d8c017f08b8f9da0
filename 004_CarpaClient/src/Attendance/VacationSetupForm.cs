/*
 * Wires the vacation setup list so that its add, copy and delete buttons and a modify path reach
 * VacationSetupAction. Modifying starts either from a grid row double-click or from the __button1
 * control, and both are bound to doModify.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Attendance {
    public class VacationSetupForm : Form {
        internal XWGrid grid;
        internal Button btnadd;
        internal Button btncopy;
        internal Button btndel;

        protected override void InitializeAction() {
            grid = GetControl<XWGrid>("grid");
            btnadd = GetControl<Button>("btnadd");
            btncopy = GetControl<Button>("btncopy");
            // Held only in a local, unlike the other three buttons.
            Button modifyButton = GetControl<Button>("__button1");
            btndel = GetControl<Button>("btndel");
            VacationSetupAction action = (VacationSetupAction)Action;
            grid.RowDoubleClick += action.doModify;
            btnadd.Click += action.doAdd;
            btncopy.Click += action.doeplicate;
            modifyButton.Click += action.doModify;
            btndel.Click += action.doDel;
        }
    }
}

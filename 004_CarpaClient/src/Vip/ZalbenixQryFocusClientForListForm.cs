/*
 * Connects a list query form to its action. The branch panel, several selectors, btnLoad and the
 * grid are stored in internal fields. btnLoad clicks go to btnLoadClick, and clicks on a numbered
 * query button go to doStat.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    public class ZalbenixQryFocusClientForListForm : Form
    {
        #region InitializeAction Method

        internal HPanel BranchGroup;
        internal XWSelectorEdit sOtype;
        internal XWSelectorEdit vipcardno;
        internal Button btnLoad;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BranchGroup = GetControl<HPanel>("BranchGroup");
            sOtype = GetControl<XWSelectorEdit>("sOtype");
            // vipcardno is a selector edit, not a text box, and has no change handler here.
            vipcardno = GetControl<XWSelectorEdit>("vipcardno");
            btnLoad = GetControl<Button>("btnLoad");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
            sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
            Button doStat = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            // The cast ties this form to one action type; any other type throws
            // InvalidCastException before either handler is attached.
            ZalbenixQryFocusClientForListAction action = (ZalbenixQryFocusClientForListAction)Action;
            btnLoad.Click += new EventHandler(action.btnLoadClick);
            doStat.Click += new EventHandler(action.doStat);
        }
        #endregion
    }
}

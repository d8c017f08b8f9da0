/*
 * Binds a unit radio list and an OK button; clicking OK calls UnitSelectAction.doOK, the only
 * event wired here. rblUnitList gets no handler, so only the button reaches the action.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch
{
    public class UnitSelectForm : Form
    {
        internal RadioButtonList rblUnitList;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            rblUnitList = GetControl<RadioButtonList>("rblUnitList");
            btnOk = GetControl<Button>("btnOk");
            UnitSelectAction Action = (UnitSelectAction)base.Action;
            btnOk.Click += new EventHandler(Action.doOK);
        }
    }
} 

/*
 * Binds the user price limit window's user label, enable check box, employee and price grids, and
 * buttons. It routes a close hotkey, the check box change, employee grid selection changes and the
 * Select, SelectAll, Clear and help clicks to UserPriceLimitAction.
 */
using SelneFen.Other;
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    /// <summary>
    /// UserPriceLimitAction 编辑窗体生成类
    /// </summary>
    public class UserPriceLimitForm : Form
    {
        internal Label UserName;
        internal CheckBox chkStart;
        internal XWGrid GridEmploye;
        internal XWGrid GridPrice;
        internal GraspButton Select;
        internal GraspButton SelectAll;
        internal GraspButton Clear;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Hotkey closeHotkey = GetControl<Hotkey>("__hotkey1");
            UserName = GetControl<Label>("UserName");
            chkStart = GetControl<CheckBox>("chkStart");
            GridEmploye = GetControl<XWGrid>("GridEmploye");
            GridPrice = GetControl<XWGrid>("GridPrice");
            Select = GetControl<GraspButton>("Select");
            SelectAll = GetControl<GraspButton>("SelectAll");
            Clear = GetControl<GraspButton>("Clear");
            // The help button, like the close hotkey, exists only as a local and is reachable
            // through its handler alone.
            GraspButton helpButton = GetControl<GraspButton>("__graspButton1");
            UserPriceLimitAction action = (UserPriceLimitAction)base.Action;
            closeHotkey.Execute += action.DoClose;
            chkStart.Change += action.DoChange;
            // Only GridEmploye has a selection handler; GridPrice has none attached in this form.
            GridEmploye.SelectionChanged += action.DoSelectChange;
            Select.Click += action.DoSelectClick;
            SelectAll.Click += action.DoSelectAllClick;
            Clear.Click += action.DoClearClick;
            helpButton.Click += action.DoHelp;
        }
    }
}

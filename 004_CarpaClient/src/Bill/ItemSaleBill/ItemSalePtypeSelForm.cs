/*
 * Connects the item sale bill's product selection grid and OK button to ItemSalePtypeSelAction.
 * That action receives the form's Loading event, four grid events (row deletion, cell edit start,
 * data binding and selection change) and the OK click.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.ItemSaleBill
{
    /// <summary>
    /// ItemSalePtypeSelAction 编辑窗体生成类
    /// </summary>
    public class ItemSalePtypeSelForm : Form
    {
        internal GraspGrid Grid;
        internal GraspButton BtnOk;
        internal GraspCancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Grid = GetControl<GraspGrid>("Grid");
            BtnOk = GetControl<GraspButton>("BtnOk");
            Cancel = GetControl<GraspCancelButton>("Cancel");
            // Every field must be assigned before this point, because subscribing to an event
            // through a null field throws.
            ItemSalePtypeSelAction action = (ItemSalePtypeSelAction)base.Action;
            base.Loading += action.FormLoading;
            Grid.SelectedRowDeleting += action.DoDeleting;
            Grid.CellBeginEdit += action.DoCellBeginEdit;
            Grid.BeforeDataBind += action.DoBeforeDataBind;
            Grid.SelectionBeforeChanged += action.DoSelectionBeforeChanged;
            BtnOk.Click += action.DoOK;
        }
    }
}

/*
 * Binds the window's Ktype label, main grid and Select, Detail and Save buttons. It routes grid
 * selection changes, double clicks on two of the grid's text columns and the three button clicks
 * to PtypeEditInputAction.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Init
{
    public class PtypeEditInputForm : Form
    {
        internal Label Ktype;
        internal XWGrid MainGrid;
        internal GraspButton Select;
        internal GraspButton Detail;
        internal GraspButton Save;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Ktype = GetControl<Label>("Ktype");
            MainGrid = GetControl<XWGrid>("MainGrid");
            // The two text columns are looked up by composite names that include the grid name.
            // Both feed DoChangeData, so a double click in either column runs the same handler.
            TextColumn firstColumn = GetControl<TextColumn>("__卍MainGrid卍textColumn1");
            TextColumn secondColumn = GetControl<TextColumn>("__卍MainGrid卍textColumn2");
            Select = GetControl<GraspButton>("Select");
            Detail = GetControl<GraspButton>("Detail");
            Save = GetControl<GraspButton>("Save");
            PtypeEditInputAction action = (PtypeEditInputAction)base.Action;
            MainGrid.SelectionBeforeChanged += action.DoSelectionBeforeChanged;
            firstColumn.DoubleClick += action.DoChangeData;
            secondColumn.DoubleClick += action.DoChangeData;
            Select.Click += action.DoSelect;
            Detail.Click += action.DoDetail;
            Save.Click += action.DoSave;
        }
    }
}

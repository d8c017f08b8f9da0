/*
 * Connects a barcode-editing form to its BarcodeSetAction. It looks up a grid and two buttons by
 * their layout names and stores them in fields. It then routes the form's Loaded event, the grid's
 * row-enter, row-deleting and cell-begin-edit events, and both button clicks to the action's
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class BarcodeSetForm : Form
    {
        internal XWGrid BarcodeGrid;
        internal GraspControls.GraspButton Delete;
        internal GraspControls.GraspButton Confirm;
        protected override void InitializeAction()
        {
            this.BarcodeGrid = GetControl<XWGrid>("BarcodeGrid");
            this.Delete = GetControl<GraspControls.GraspButton>("Delete");
            this.Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            // The cast throws InvalidCastException unless Action is a BarcodeSetAction, so the
            // form must be paired with that action type before this runs.
            BarcodeSetAction action = (BarcodeSetAction)Action;
            this.Loaded += new EventHandler(action.OnLoaded);
            this.BarcodeGrid.RowEnterPress += new EventHandler<CancelEventArgs>(action.DoGridRowEnter);
            this.BarcodeGrid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(action.DoSelectedRowDeleting);
            this.BarcodeGrid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoBarcodeGridCellBeginEdit);
            this.Delete.Click += new EventHandler(action.DoDeleteClick);
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}

/*
 * Grid picker form: the grid, button panel and OK button are bound by name, and load, OK and
 * cancel go to a FrmGetBatchPtypeAction. Unlike btnOK, the cancel button is looked up by its
 * generated name and kept only in a local.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class FrmGetBatchPtypeForm : Form
    {
        internal GraspControls.GraspGrid Grid;
        internal HPanel btnPanel;
        internal GraspControls.GraspButton btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Grid = GetControl<GraspControls.GraspGrid>("Grid");
            btnPanel = GetControl<HPanel>("btnPanel");
            btnOK = GetControl<GraspControls.GraspButton>("btnOK");
            GraspControls.GraspButton cancelButton = GetControl<GraspControls.GraspButton>("__graspButton1");

            FrmGetBatchPtypeAction action = (FrmGetBatchPtypeAction)Action;
            Loaded += action.DoFormLoad;
            btnOK.Click += action.DoOK;
            cancelButton.Click += action.DoCancel;
        }

        public FrmGetBatchPtypeForm()
        {
        }
    }
}

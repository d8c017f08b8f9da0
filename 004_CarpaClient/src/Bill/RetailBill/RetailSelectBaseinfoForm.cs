/*
 * Wires a retail base-info picker, a titled grid with confirm and cancel buttons, to
 * RetailSelectBaseinfoAction. FormLoading runs on the form's Loading event and DoBeforeDataBind on
 * the grid's BeforeDataBind. Pressing Enter on a row, double-clicking a row and clicking the
 * confirm button all reach DoOK.
 */
namespace CarpaClient.Bill.RetailBill
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;

    public class RetailSelectBaseinfoForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspCancelButton btnCancel;

        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            var graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.btnCancel = this.GetControl<GraspControls.GraspCancelButton>("btnCancel");

            #region event
            var action = (RetailSelectBaseinfoAction)this.Action;
            Loading += new EventHandler(action.FormLoading);
            Grid.BeforeDataBind += new EventHandler(action.DoBeforeDataBind);
            // RowEnterPress uses EventHandler<CancelEventArgs>. C# method-group variance lets one
            // (object, EventArgs) method serve both delegate types, and an overload would work
            // too. The CancelEventArgs give DoOK a Cancel flag it can set on this path.
            Grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoOK);
            Grid.RowDoubleClick += new EventHandler(action.DoOK);
            graspButton1.Click += new EventHandler(action.DoOK);
            btnCancel.Click += new EventHandler(action.DoCancel);
            #endregion
        }
    }
}

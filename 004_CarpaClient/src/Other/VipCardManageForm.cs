#pragma warning disable 108

namespace CarpaClient.Other
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 会员管理.
    /// </summary>
    public class VipCardManageForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Cast to DataGrid to reach SelectionChanged, which goes to DoMainGridSelectChange, and
        /// RowDoubleClick, which goes to DoEditClick.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid MainGrid;
        internal GraspControls.GraspButton Add;
        /// <summary>
        /// Shares DoEditClick with the grid's row double-click.
        /// </summary>
        internal GraspControls.GraspButton Edit;
        /// <summary>
        /// Del, StopUse, LoseCard, Clear, LsSavePassword, ClearPassword, Pay, PayDetail and
        /// BatchCard each route to their own Do...Click handler.
        /// </summary>
        internal GraspControls.GraspButton Del;
        internal GraspControls.GraspButton StopUse;
        internal GraspControls.GraspButton LoseCard;
        internal GraspControls.GraspButton Clear;
        internal GraspControls.GraspButton LsSavePassword;
        internal GraspControls.GraspButton ClearPassword;
        internal GraspControls.GraspButton Pay;
        internal GraspControls.GraspButton PayDetail;
        internal GraspControls.GraspButton BatchCard;
        /// <summary>
        /// Help and Print are stored but have no Click subscription in this form.
        /// </summary>
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspButton Print;
        /// <summary>
        /// A CancelButton with no handler attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.CancelButton Close;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // MainGrid
            MainGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("MainGrid");
            // Add
            Add = this.GetControl<GraspControls.GraspButton>("Add");
            // Edit
            Edit = this.GetControl<GraspControls.GraspButton>("Edit");
            // Del
            Del = this.GetControl<GraspControls.GraspButton>("Del");
            // StopUse
            StopUse = this.GetControl<GraspControls.GraspButton>("StopUse");
            // LoseCard
            LoseCard = this.GetControl<GraspControls.GraspButton>("LoseCard");
            // Clear
            Clear = this.GetControl<GraspControls.GraspButton>("Clear");
            // LsSavePassword
            LsSavePassword = this.GetControl<GraspControls.GraspButton>("LsSavePassword");
            // ClearPassword
            ClearPassword = this.GetControl<GraspControls.GraspButton>("ClearPassword");
            // Pay
            Pay = this.GetControl<GraspControls.GraspButton>("Pay");
            // PayDetail
            PayDetail = this.GetControl<GraspControls.GraspButton>("PayDetail");
            // BatchCard
            BatchCard = this.GetControl<GraspControls.GraspButton>("BatchCard");
            // Help
            Help = this.GetControl<GraspControls.GraspButton>("Help");
            // Print
            Print = this.GetControl<GraspControls.GraspButton>("Print");
            // Close
            Close = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Close");

            // Action must already be a VipCardManageAction; any other type makes this cast throw
            // before the grid or any button is wired.
            VipCardManageAction action = (VipCardManageAction)this.Action;
            ((Galbenia.Windows.Controls.DataGrid)this.MainGrid).SelectionChanged += new EventHandler(action.DoMainGridSelectChange);
            ((Galbenia.Windows.Controls.DataGrid)this.MainGrid).RowDoubleClick += new EventHandler(action.DoEditClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Add).Click += new EventHandler(action.DoAddClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Edit).Click += new EventHandler(action.DoEditClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Del).Click += new EventHandler(action.DoDelClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.StopUse).Click += new EventHandler(action.DoStopUseClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoseCard).Click += new EventHandler(action.DoLoseCardClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Clear).Click += new EventHandler(action.DoClearClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.LsSavePassword).Click += new EventHandler(action.DoLsSavePasswordClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.ClearPassword).Click += new EventHandler(action.DoClearPasswordClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Pay).Click += new EventHandler(action.DoPayClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.PayDetail).Click += new EventHandler(action.DoPayDetailClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.BatchCard).Click += new EventHandler(action.DoBatchCardClick);
        }
        #endregion
    }
}

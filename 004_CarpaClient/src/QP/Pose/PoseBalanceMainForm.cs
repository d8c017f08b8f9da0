/*
 * Connects a search form to a PoseBalanceMainAction. The date editors, selector and name box are
 * kept in internal fields and get no handlers here; ___button1 starts doSearch, the grid reports
 * mouse-enter to doRowMouseEnter, and the other two buttons call doInput and doPassVch.
 */
namespace CarpaClient.QP.Pose
{
    using System;
    using Galbenia.Windows.Controls;

    #region PoseBalanceMainForm
    public class PoseBalanceMainForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// StartDate and EndDate are separate editors with no handlers of their own, so nothing in
        /// this method checks that one precedes the other.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit StartDate;

        internal Galbenia.Windows.Controls.DateEdit EndDate;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal Galbenia.Windows.Controls.TextEdit PosName;

        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.StartDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.PosName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PosName");
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button ___button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // The explicit cast throws InvalidCastException unless Action is a
            // PoseBalanceMainAction, so that type must be set before this runs.
            CarpaClient.QP.Pose.PoseBalanceMainAction thisAction = ((CarpaClient.QP.Pose.PoseBalanceMainAction)(this.Action));
            ___button1.Click += new System.EventHandler(thisAction.doSearch);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(thisAction.doRowMouseEnter);
            ___button2.Click += new System.EventHandler(thisAction.doInput);
            ___button3.Click += new System.EventHandler(thisAction.doPassVch);
        }

        public PoseBalanceMainForm()
        {
        }
    }
    #endregion
}

/*
 * Binds a restore dialog's controls to fields, looking each one up by name through GetControl, and
 * routes their events to the HHRestorDataBaseAction held in the form's Action property. Every
 * field is filled before any handler is attached, because each subscription reads a field. Both
 * radio buttons share one click handler. The grid's row double click and two of the buttons each
 * get their own handler. The remaining controls have no handler here and can only be reached
 * through these internal fields.
 */
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{

    public class HHRestorDataBaseForm : Form
    {
        internal Galbenia.Windows.Controls.RadioButton rbService;
        internal Galbenia.Windows.Controls.RadioButton rbLocal;
        internal Galbenia.Windows.Controls.VBlock ServerVB;
        internal Galbenia.Windows.Controls.TextEdit backupName;
        internal Galbenia.Windows.Controls.GridBlock ServerGB;
        internal Galbenia.Windows.Controls.XWGrid CommissionGrid;
        internal Galbenia.Windows.Controls.VBlock LocalData;
        internal Galbenia.Windows.Controls.FileEdit localPath;
        internal GraspControls.GraspButton DeleteBack;
        internal GraspControls.GraspButton ServerBackup;
        /// <summary>
        /// No handler is attached to Cancel in this method.
        /// </summary>
        internal GraspControls.GraspCancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.rbService = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rbService");
            this.rbLocal = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rbLocal");
            this.ServerVB = this.GetControl<Galbenia.Windows.Controls.VBlock>("ServerVB");
            this.backupName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("backupName");
            this.ServerGB = this.GetControl<Galbenia.Windows.Controls.GridBlock>("ServerGB");
            this.CommissionGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("CommissionGrid");
            this.LocalData = this.GetControl<Galbenia.Windows.Controls.VBlock>("LocalData");
            this.localPath = this.GetControl<Galbenia.Windows.Controls.FileEdit>("localPath");
            this.DeleteBack = this.GetControl<GraspControls.GraspButton>("DeleteBack");
            this.ServerBackup = this.GetControl<GraspControls.GraspButton>("ServerBackup");
            this.Cancel = this.GetControl<GraspControls.GraspCancelButton>("Cancel");

            // The cast throws InvalidCastException if Action holds any other action type, and it
            // runs before any handler is attached.
            HHRestorDataBaseAction action = (HHRestorDataBaseAction)this.Action;
            // rbService and rbLocal both call DoRbChange, so that handler has to tell the two
            // apart itself.
            this.rbService.Click += new System.EventHandler(action.DoRbChange);
            this.rbLocal.Click += new System.EventHandler(action.DoRbChange);
            this.CommissionGrid.RowDoubleClick += new System.EventHandler(action.DoDataGridDoubleClick);
            DeleteBack.Click += new System.EventHandler(action.DoDelete);
            ServerBackup.Click += new System.EventHandler(action.DoServerRestor);            
        }

    }
}

/*
 * Binds a FileUpload control and btnOk, and sends btnOk clicks to doConfirm on the
 * PosUpLoadPicAction cast from this.Action.
 */
using CarpaClient.Pos;
namespace SelneFen.Pos
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class PosUpLoadPicForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// No event is attached to fileUpload here; it is only stored as a field.
        /// </summary>
        internal Galbenia.Windows.Controls.FileUpload fileUpload;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.fileUpload = this.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // If Action has the wrong type, this cast fails.
            PosUpLoadPicAction __action = (PosUpLoadPicAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

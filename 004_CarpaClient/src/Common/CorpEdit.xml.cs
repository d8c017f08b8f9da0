/*
 * Looks up a form's image viewer, start-date label and three buttons, stores them in fields, and
 * sends the upload, delete and confirm clicks to handlers on CorpEditAction, which holds the
 * logic.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class CorpEditForm : Form
    {
        internal ImageViewer imglist;
        internal Button btnUpImg;
        internal Button btnDelImg;
        internal Label lblstartdate;
        internal Button btnOk;

        public CorpEditForm()
        {
        }

        protected override void InitializeAction()
        {
            imglist = GetControl<ImageViewer>("imglist");
            btnUpImg = GetControl<Button>("btnUpImg");
            btnDelImg = GetControl<Button>("btnDelImg");
            lblstartdate = GetControl<Label>("lblstartdate");
            btnOk = GetControl<Button>("btnOk");

            // The cast throws InvalidCastException if the form's action is another type. The
            // controls are fetched above first so that the handlers attach to assigned buttons.
            CorpEditAction mAction= (CorpEditAction)Action;
            this.btnUpImg.Click+=mAction.doUpImg;
            this.btnDelImg.Click+=mAction.doDelImg;
            this.btnOk.Click+=mAction.doConfirm;
        }
    }
}

/*
 * Binds an upload form: a hidden id field, a file upload control and a file path edit are stored
 * in fields, and btnOk's Click is routed to UFO_TempletUpLoadAction.doOk.
 */
namespace CarpaClient.UFO
{
    using Galbenia.Windows.Controls;

    public class UFO_TempletUpLoadForm : Form
    {
        internal HiddenField id;
        internal FileUpload fileUpload;
        internal FileEdit FilePath;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.id = base.GetControl<HiddenField>("id");
            this.fileUpload = base.GetControl<FileUpload>("fileUpload");
            this.FilePath = base.GetControl<FileEdit>("FilePath");
            this.btnOk = base.GetControl<Button>("btnOk");
            UFO_TempletUpLoadAction action = (UFO_TempletUpLoadAction) base.Action;
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}

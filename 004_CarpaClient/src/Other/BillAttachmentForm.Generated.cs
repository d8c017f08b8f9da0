/*
 * Binds the attachment dialog's upload control, file editor, hidden info field, grid and four
 * buttons to fields, then routes the four buttons' clicks to a BillAttachmentAction.
 */
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class BillAttachmentForm : Form
    {
        #pragma warning disable 169
		internal FileUpload fileUpload;
		internal FileEdit edit;
		internal HiddenField AttachmentInfo;
		internal GraspButton AddAttachment;
		internal GraspButton DeleteAttachment;
		internal GraspButton UpdateAttachment;
		internal GraspButton OpenAttachment;
        internal Galbenia.Windows.Controls.XWGrid grid;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.fileUpload = this.GetControl<FileUpload>("fileUpload");
			this.edit = this.GetControl<Galbenia.Windows.Controls.FileEdit>("edit");
			this.AttachmentInfo = this.GetControl<HiddenField>("AttachmentInfo");
			this.AddAttachment = this.GetControl<GraspButton>("AddAttachment");
			this.DeleteAttachment = this.GetControl<GraspButton>("DeleteAttachment");
			this.UpdateAttachment = this.GetControl<GraspButton>("UpdateAttachment");
			this.OpenAttachment = this.GetControl<GraspButton>("OpenAttachment");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");

            // The cast throws if Action is not a BillAttachmentAction; the button fields must
            // already be set above, since each += reads them.
            BillAttachmentAction action = ((BillAttachmentAction)this.Action);
			this.AddAttachment.Click += action.Add;
            this.DeleteAttachment.Click += action.Delete;
			this.UpdateAttachment.Click += action.Modify;
			this.OpenAttachment.Click += action.Open;
        }
    }
}

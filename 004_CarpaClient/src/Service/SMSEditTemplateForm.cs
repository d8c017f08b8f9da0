/*
 * Edits an SMS template through code and name text boxes, type and bill-type drop-downs, content
 * and comment memos, a parameters button, and save and close buttons. SMSEditTemplateAction runs
 * DoLoad once the form has loaded, TemplateChange when the type drop-down changes, btnShowPram for
 * the parameters button, and btnSave for save.
 */
namespace CarpaClient.Service
{
	public class SMSEditTemplateForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.TextEdit SMSTemplateUserCode, SMSTemplateFullName;
		/// <summary>
		/// Only SMSTemplateType gets a Change handler; SMSTemplateBillType is fetched but is not
		/// wired here.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit SMSTemplateType, SMSTemplateBillType;
		internal Galbenia.Windows.Controls.Button BtnParems;
		internal Galbenia.Windows.Controls.MemoEdit SMSTemplateContent, SMSTemplateComment;
		/// <summary>
		/// btnClose gets no handler here, and its CloseButton type differs from the plain Button
		/// used for save.
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		protected override void InitializeAction() {
			this.SMSTemplateUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("SMSTemplateUserCode");
			this.SMSTemplateFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("SMSTemplateFullName");
			this.SMSTemplateType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SMSTemplateType");
			this.SMSTemplateBillType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SMSTemplateBillType");
			this.BtnParems = this.GetControl<Galbenia.Windows.Controls.Button>("BtnParems");
			this.SMSTemplateContent = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("SMSTemplateContent");
			this.SMSTemplateComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("SMSTemplateComment");
			Galbenia.Windows.Controls.Button btnSave = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			
			SMSEditTemplateAction action = (SMSEditTemplateAction)this.Action;
			this.Loaded += new System.EventHandler(action.DoLoad);
			this.SMSTemplateType.Change += new System.EventHandler(action.TemplateChange);
			this.BtnParems.Click += new System.EventHandler(action.btnShowPram);
			btnSave.Click += new System.EventHandler(action.btnSave);
		}
		#endregion
	}
}

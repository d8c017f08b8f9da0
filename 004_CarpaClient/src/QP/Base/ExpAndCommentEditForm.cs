/*
 * Binds an edit form with a tab page, code and content text boxes and a save button, and sends the
 * form's Loaded event and the button's Click to the action object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Base
{
    // 表单类：ExpAndCommentEdit
	public class ExpAndCommentEditForm : Form
	{
        internal global::Galbenia.Windows.Controls.TabPage infoName;

        internal global::Galbenia.Windows.Controls.TextEdit usercode;

        internal global::Galbenia.Windows.Controls.TextEdit content;

        internal global::Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
			this.infoName = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("infoName");
			this.usercode = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("usercode");
			this.content = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("content");
			this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            ExpAndCommentEditAction action = (ExpAndCommentEditAction)this.Action;
            // Loaded is the only form-level event wired here, and the text boxes have no handlers
            // of their own in this method.
            this.Loaded += action.doFormLoaded;
            this.btnOk.Click += action.doSave;
        }
	}
}

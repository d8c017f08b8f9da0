/*
 * Looks up four hidden fields and an OK button by name; the click calls
 * BBS_DeleteArticleAction.DoDelete. The hidden fields carry no handlers and only hold values that
 * the action can read.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;

namespace CarpaClient.NewOA
{
	public class BBS_DeleteArticleForm : Form
	{
		internal HiddenField id;
		internal HiddenField F;
		internal HiddenField pid;
		internal HiddenField aid;
		internal Button btnOk;

		#region ctor & load event 窗体工作逻辑的入口。

		protected override void InitializeAction()
		{
			this.id = this.GetControl<HiddenField>("id");
			this.F = this.GetControl<HiddenField>("F");
			this.pid = this.GetControl<HiddenField>("pid");
			this.aid = this.GetControl<HiddenField>("aid");
			this.btnOk = this.GetControl<Button>("btnOk");

			// This click is the only trigger for deletion in this form.
			this.btnOk.Click += new EventHandler(((BBS_DeleteArticleAction)this.Action).DoDelete);
		}
		#endregion
	}
}

using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
using Image = Galbenia.Windows.Controls.Image;

namespace CarpaClient.NewOA {
    public class CPCX_LunTanEditForm : Form {

		internal HiddenField sznewnumber;

		internal HiddenField szmode;

		internal HiddenField szusercode;

		internal HiddenField right;

		internal HiddenField id;

		internal TextEdit edUserCode;

		internal TextEdit edFullName;

		internal NumberEdit saleprice;

		internal MemoEdit edComment;

		internal Image img;

		internal Button btnOk;

		internal Button btnModify;

		internal Button btnDel;

		internal Button btnUpImg;

		internal Button btnDelImg;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.sznewnumber = this.GetControl<HiddenField>("sznewnumber");
			this.szmode = this.GetControl<HiddenField>("szmode");
			this.szusercode = this.GetControl<HiddenField>("szusercode");
			this.right = this.GetControl<HiddenField>("right");
			this.id = this.GetControl<HiddenField>("id");
			this.edUserCode = this.GetControl<TextEdit>("edUserCode");
			this.edFullName = this.GetControl<TextEdit>("edFullName");
			this.saleprice = this.GetControl<NumberEdit>("saleprice");
			this.edComment = this.GetControl<MemoEdit>("edComment");
			this.img = this.GetControl<Image>("img");
			this.btnOk = this.GetControl<Button>("btnOk");
			this.btnModify = this.GetControl<Button>("btnModify");
			this.btnDel = this.GetControl<Button>("btnDel");
			this.btnUpImg = this.GetControl<Button>("btnUpImg");
			this.btnDelImg = this.GetControl<Button>("btnDelImg");
			var act = (CPCX_LunTanEditAction)this.Action;
			this.Loaded += new System.EventHandler(act.doLoad);
			this.img.Click += new System.EventHandler(act.doUpImg);
			this.btnOk.Click += new System.EventHandler(act.doOk);
			this.btnModify.Click += new System.EventHandler(act.doModify);
			this.btnDel.Click += new System.EventHandler(act.doDel);
			this.btnUpImg.Click += new System.EventHandler(act.doUpImg);
			this.btnDelImg.Click += new System.EventHandler(act.doDelImg);
		}
		#endregion
	}
}

#pragma warning disable 1591

namespace CarpaClient.Common
{
	public class oftenUsingFuncForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __sourceData 
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField sourceData;
		/// <summary>
		/// __tree 
		/// </summary>
		internal Galbenia.Windows.Controls.TreeView tree;
		/// <summary>
		/// __gridData 
		/// </summary>
		internal Galbenia.Windows.Controls.DataGrid gridData;
		/// <summary>
		/// __btnSub 
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnSub;
		/// <summary>
		/// __btnClose 
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnClose;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.sourceData = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sourceData");
			this.tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
			Galbenia.Windows.Controls.ImageButton imageButton1 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton1");
			Galbenia.Windows.Controls.ImageButton imageButton2 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton2");
			Galbenia.Windows.Controls.ImageButton imageButton3 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton3");
			Galbenia.Windows.Controls.ImageButton imageButton4 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton4");
			this.gridData = this.GetControl<Galbenia.Windows.Controls.DataGrid>("gridData");
			this.btnSub = this.GetControl<Galbenia.Windows.Controls.Button>("btnSub");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.Button>("btnClose");
			oftenUsingFuncAction action = (oftenUsingFuncAction)this.Action;
			this.tree.TreeNodeIsCheckedChanged += action.DoNodeChanged;
			imageButton1.Click += action.DoAddMenu;
			imageButton2.Click += action.DoRemoveMenu;
			imageButton3.Click += action.DoMoveMenu;
			imageButton4.Click += action.DoMoveMenu;
			this.btnSub.Click += action.DoBtnClick;
			this.btnClose.Click += action.DoCloseClick;
		}
	}
}
#pragma warning restore 1591

/*
 * Resolves the edit form's controls by name into internal fields, so other code in the assembly
 * can read the selector, text, number and memo inputs. It then attaches the form's single event:
 * clicking btnOk calls the action's doOk. Every control is fetched before the cast and the
 * subscription, so all fields are already set by the time a click can reach doOk.
 */
namespace CarpaClient.QP.Pose
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class PosRetailCashEditForm : global::Galbenia.Windows.Controls.Form
	{
		
		internal global::Galbenia.Windows.Controls.HiddenField Stypeid;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit branch;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Cash;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit atype;
		
		internal global::Galbenia.Windows.Controls.TextEdit YS;
		
		internal global::Galbenia.Windows.Controls.TextEdit StoreCard;
		
		internal global::Galbenia.Windows.Controls.NumberEdit Tax;
		
		internal global::Galbenia.Windows.Controls.MemoEdit edComment;
		
		internal global::Galbenia.Windows.Controls.Button btnOk;
		
		internal global::Galbenia.Windows.Controls.HSpacer hsp;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.Stypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Stypeid");
			this.branch = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("branch");
			this.Cash = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Cash");
			this.atype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("atype");
			this.YS = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("YS");
			this.StoreCard = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("StoreCard");
			this.Tax = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("Tax");
			this.edComment = this.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("edComment");
			this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			this.hsp = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("hsp");
			// Casting this.Action requires the form to have been given a PosRetailCashEditAction;
			// otherwise InvalidCastException is thrown and btnOk stays unwired. Stypeid, hsp and
			// the input editors carry no handlers of their own.
			PosRetailCashEditAction action = ((PosRetailCashEditAction)(this.Action));
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(action.doOk);
		}
		
		#endregion
	}
}

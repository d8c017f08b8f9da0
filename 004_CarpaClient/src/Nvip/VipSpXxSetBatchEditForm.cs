/*
 * Binds a batch-edit form of hidden fields and numbered editor rows to VipSpXxSetBatchEditAction.
 * Rows one to four each pair a DropDownEdit l with a NumberEdit y. Rows five to nine add a
 * DropDownEdit d in front of those two, and a final DropDownEdit jf stands alone. Every y editor's
 * Change event goes to the single doChangeValue handler, and an unnamed button's Click goes to
 * doConfirm. No drop-down has a handler here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
	public class VipSpXxSetBatchEditForm : Form
	{
		internal HiddenField ptypeid;
		internal HiddenField usercode;
		internal HiddenField fullname;
		internal DropDownEdit l1;
		internal NumberEdit y1;
		internal DropDownEdit l2;
		internal NumberEdit y2;
		internal DropDownEdit l3;
		internal NumberEdit y3;
		internal DropDownEdit l4;
		internal NumberEdit y4;
		/// <summary>
		/// From row five on, each row gains a d drop-down, so rows one to four have two editors and
		/// rows five to nine have three.
		/// </summary>
		internal DropDownEdit d5;
		internal DropDownEdit l5;
		internal NumberEdit y5;
		internal DropDownEdit d6;
		internal DropDownEdit l6;
		internal NumberEdit y6;
		internal DropDownEdit d7;
		internal DropDownEdit l7;
		internal NumberEdit y7;
		internal DropDownEdit d8;
		internal DropDownEdit l8;
		internal NumberEdit y8;
		internal DropDownEdit d9;
		internal DropDownEdit l9;
		internal NumberEdit y9;
		/// <summary>
		/// jf has no numbered partner and no event hooked here.
		/// </summary>
		internal DropDownEdit jf;
		protected override void InitializeAction()
		{
			this.ptypeid = (base.GetControl<HiddenField>("ptypeid"));
			this.usercode = (base.GetControl<HiddenField>("usercode"));
			this.fullname = (base.GetControl<HiddenField>("fullname"));
			this.l1 = (base.GetControl<DropDownEdit>("l1"));
			this.y1 = (base.GetControl<NumberEdit>("y1"));
			this.l2 = (base.GetControl<DropDownEdit>("l2"));
			this.y2 = (base.GetControl<NumberEdit>("y2"));
			this.l3 = (base.GetControl<DropDownEdit>("l3"));
			this.y3 = (base.GetControl<NumberEdit>("y3"));
			this.l4 = (base.GetControl<DropDownEdit>("l4"));
			this.y4 = (base.GetControl<NumberEdit>("y4"));
			this.d5 = (base.GetControl<DropDownEdit>("d5"));
			this.l5 = (base.GetControl<DropDownEdit>("l5"));
			this.y5 = (base.GetControl<NumberEdit>("y5"));
			this.d6 = (base.GetControl<DropDownEdit>("d6"));
			this.l6 = (base.GetControl<DropDownEdit>("l6"));
			this.y6 = (base.GetControl<NumberEdit>("y6"));
			this.d7 = (base.GetControl<DropDownEdit>("d7"));
			this.l7 = (base.GetControl<DropDownEdit>("l7"));
			this.y7 = (base.GetControl<NumberEdit>("y7"));
			this.d8 = (base.GetControl<DropDownEdit>("d8"));
			this.l8 = (base.GetControl<DropDownEdit>("l8"));
			this.y8 = (base.GetControl<NumberEdit>("y8"));
			this.d9 = (base.GetControl<DropDownEdit>("d9"));
			this.l9 = (base.GetControl<DropDownEdit>("l9"));
			this.y9 = (base.GetControl<NumberEdit>("y9"));
			this.jf = (base.GetControl<DropDownEdit>("jf"));
			Button button = base.GetControl<Button>("__button1");
			VipSpXxSetBatchEditAction action = (VipSpXxSetBatchEditAction)base.Action;
			// All nine y editors share doChangeValue, so the handler learns which editor changed
			// only from its sender. Adding a tenth row means adding its field, its lookup and a
			// hookup like these.
			this.y1.Change += new System.EventHandler(action.doChangeValue);
			this.y2.Change += new System.EventHandler(action.doChangeValue);
			this.y3.Change += new System.EventHandler(action.doChangeValue);
			this.y4.Change += new System.EventHandler(action.doChangeValue);
			this.y5.Change += new System.EventHandler(action.doChangeValue);
			this.y6.Change += new System.EventHandler(action.doChangeValue);
			this.y7.Change += new System.EventHandler(action.doChangeValue);
			this.y8.Change += new System.EventHandler(action.doChangeValue);
			this.y9.Change += new System.EventHandler(action.doChangeValue);
			button.Click += new System.EventHandler(action.doConfirm);
		}
	}
}

/*
 * Lets the user pick bill types by ticking check boxes on a form loaded from a gaml file, and
 * hands the choice back as one comma-separated string. Initialize hides some boxes according to
 * system settings. doAllCheckChange copies the sender's checked state onto the visible boxes.
 * doConfirm collects the tags of the visible, ticked boxes through setBillTypes, checks that the
 * result is not empty, then sets it as the form's data source and closes the form with OK.
 */
namespace CarpaClient.Account
{
	/// 单据结算操作
	public class BillJsConfigAction : 
		Galbenia.Windows.Controls.PageAction<BillJsConfigForm, CarpaServer.Account.Proxy.BillJsConfigServiceProxy >
	{		
		/// 窗体设置
		public override void Initialize()
		{
			base.Initialize();
			// When invoicing is off, the invoice-related boxes are hidden, and setBillTypes skips
			// hidden boxes, so their types can never be selected.
			if(SysData.IsInvoice == false){
				this.Form.buyreceipt.IsVisible = false;
				this.Form.salereceipt.IsVisible = false;
			}
			this.Form.xscombine.IsVisible=SysData.CombinAtionProduct;
		}
		
		/// 构建单据类型
		private string setBillTypes()
		{
			string tmpTypeStr = "";
			foreach (System.Windows.FrameworkElement control in this.Form.Controls)
			{
				// Only check boxes with a non-empty Tag count, because the Tag is the value
				// written into the result.
				if (control is Galbenia.Windows.Controls.CheckBox && control.Tag != null && control.Tag.ToString() != "")
				{
					Galbenia.Windows.Controls.CheckBox cbox = control as Galbenia.Windows.Controls.CheckBox;
					if (cbox.IsVisible && cbox.IsChecked)
					{
						// Each tag is followed by a comma, so tags "A" and "B" give "A,B,".
						tmpTypeStr += ((System.Windows.FrameworkElement)cbox).Tag.ToString() + ",";
					}
				}
			}
			return tmpTypeStr;
		}

		/// 确认配置方案
		public void doConfirm(object sender, System.EventArgs e)
		{
			Carpa.Collections.IHashObject data = this.Form.PageParams.Clone();
			//构建单据类型
			string tmpTypeStr = setBillTypes();
			// The trailing comma is removed, so "A,B," becomes "A,B".
			if (tmpTypeStr != "")
				tmpTypeStr = tmpTypeStr.Substring(0, tmpTypeStr.Length - 1);
			// The check runs on the trimmed string, so an empty selection triggers the prompt.
			Galbenia.Windows.Common.UIUtils.CheckError(tmpTypeStr == "", "请选择单据！");

			Carpa.Collections.IHashObject source = new Carpa.Collections.HashObject();
			// The selection is returned under the key "billtypes".
			source["billtypes"] = tmpTypeStr;
			this.Form.DataSource = source;
			this.Form.DoOk();
		}
		
		/// 全部核选
		public void doAllCheckChange(object sender, System.EventArgs e)
		{
			foreach (Galbenia.Windows.Controls.IControl control in this.Form.Controls)
			{
				// Hidden boxes keep their state, which matches setBillTypes ignoring them.
				if (control is Galbenia.Windows.Controls.CheckBox && control.IsVisible)
				{
					(control as Galbenia.Windows.Controls.CheckBox).IsChecked = (sender as Galbenia.Windows.Controls.CheckBox).IsChecked;
				}
			}

		}
		
		/// 构造函数
		public BillJsConfigAction(BillJsConfigForm form) : 
			base(form)
		{
		}
        /// 默认构造函数
		public BillJsConfigAction() : base()
		{
		}
        /// 生成主窗体
        protected override BillJsConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillJsConfigForm>("Account/BillJsConfig.gaml");
        }	
	}
}

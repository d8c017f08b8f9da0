/*
 * Runs a card edit dialog. doConfirm checks the entered consumption amount and accepts the form.
 * The validity handlers switch between a years dropdown, a days box, a date picker or no expiry.
 * TimeLimitDropChange only toggles which inputs are shown, while TimeCount reads the same
 * selection and writes the resulting expiry date into the Date control.
 */
using System;

namespace CarpaClient.Nvip
{
   
    public class VipCardJfEditAction : Galbenia.Windows.Controls.PageAction<VipCardJfEditForm, CarpaServer.Nvip.Proxy.VipCardJfEditServiceProxy>
    {
    	#region
   	    public override void Initialize()
			{
				 base.Initialize();
   	     }
			#endregion
			#region 按钮动作
				public void doConfirm(object sender, EventArgs e)
			{
				// The amount is converted to an integer before the check, so any value that
				// converts to zero or less fails it and raises the prompt to enter an amount above
				// 0.
				Galbenia.Windows.Common.UIUtils.CheckError(Convert.ToInt32(this.Form.xf.Value) <= 0, "请输入大于0的消费金额");              
				base.Form.DoOk();
			}  
			public void TimeLimitDropChange(object sender, EventArgs e)
			{			
				string StrSelect= this.Form.TimeLimitDrop.Text;
				switch(StrSelect)
				{ 
				case "有效年限":
				  this.Form.Date.IsVisible=false;
				  this.Form.TextDay.IsVisible=false;
				  this.Form.ValueDrop.IsVisible=true;	
					break; 
				case "有效天数":
				  this.Form.Date.IsVisible=false;
				  this.Form.ValueDrop.IsVisible=false;
				  this.Form.TextDay.IsEnabled=true;
				  this.Form.TextDay.IsVisible = true;  
					break;
				case "永久有效":
				  this.Form.ValueDrop.IsVisible = false;
				  this.Form.Date.IsVisible=false;
				  this.Form.TextDay.IsEnabled=false;
				  this.Form.TextDay.IsVisible = false;
					break;
				case "有效期至":
				  this.Form.TextDay.IsVisible = false;
				  this.Form.ValueDrop.IsVisible = false;
				  this.Form.Date.IsVisible=true;
					break;
				default:
					break;
				}
			}
			public void TimeCount()
			{
				DateTime dt = DateTime.Now;
				string StrSelect= this.Form.TimeLimitDrop.Text;
				switch(StrSelect)
				{ 
				case "有效年限":
					// SelectedIndex is zero-based, so the first dropdown entry adds 1 year and the
					// third adds 3 years.
					dt=dt.AddYears(Convert.ToInt32(this.Form.ValueDrop.SelectedIndex+1));
					break;
				case "有效天数":
					dt=dt.AddDays(Convert.ToDouble(this.Form.TextDay.Value));  
					break;				
				case "永久有效":
					// No expiry is stored as a date 999 years ahead. Any choice not matched here,
					// including a fixed end date, leaves today's date.
					dt=dt.AddYears(999);
				  break;
				default:
					break;
				}
				this.Form.Date.Text=dt.ToShortDateString();
			}
			#endregion
			
			#region 生成函数
			public VipCardJfEditAction(VipCardJfEditForm form) : base(form) { }
			public VipCardJfEditAction() {}
			#endregion
			#region
			protected override VipCardJfEditForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipCardJfEditForm>("Nvip/VipCardJfEdit.gaml");
			}
			
			#endregion 
   }
}

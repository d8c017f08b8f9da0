/*
 * Records a top-up to an all-purpose stored-value card. Both confirm handlers read the form
 * through SaveData and close at once when the amount je is zero. Otherwise they attach the account
 * name as zh, send the data to the service asynchronously, and accept the dialog only after the
 * success message is dismissed. The account selector resolves a typed code through the service,
 * and doChangeMoney keeps the after-top-up balance equal to the previous balance plus the amount.
 */
using System;

namespace CarpaClient.Nvip
{
    // 全能充值卡
    public class VipCardSignCzAction : Galbenia.Windows.Controls.PageAction<VipCardSignCzForm, CarpaServer.Nvip.Proxy.VipCardSignCzServiceProxy>
    {
    	#region
   	    public override void Initialize()
			{
				 base.Initialize();
				
   	     }
			#endregion
			#region 按钮动作
			/// <summary>
        /// 保存并打印
        /// </summary>
        public void doConfirmPrint(object sender, EventArgs e)
        {
        	Carpa.Collections.IHashObject json = base.Form.SaveData();
            if (Convert.ToDecimal(json["je"]) == 0) 
            {
            		base.Form.DoOk();
            }
            else
            {
            	json["zh"] = this.Form.atypeFullName.Text;
	            ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting(Form, "请稍候...");
	            base.Service.SaveCzData(json, delegate(int r)
	            {
	            		// After the message is dismissed, the print button is clicked first and
	            		// DoOk runs second.
	            		Galbenia.Windows.Common.MessageBox.Show("信息保存成功！",delegate{this.Form.btnSavePrint.DoClick();base.Form.DoOk();});
	            });
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
        	Carpa.Collections.IHashObject json = base.Form.SaveData();
            if (Convert.ToDecimal(json["je"]) == 0) 
            {
            	base.Form.DoOk();
            }
            else
            {
            	json["zh"] = this.Form.atypeFullName.Text;
	            ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting(Form, "请稍候...");
	            base.Service.SaveCzData(json, delegate(int r)
	            {
	            		Galbenia.Windows.Common.MessageBox.Show("信息保存成功！",delegate{base.Form.DoOk();});
	            });
            }    
        }
        /// <summary>
        /// 账户回车代码
        /// </summary>
        public void doATypeEnterPress(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
			Galbenia.Windows.Controls.SelectorEdit selector = (Galbenia.Windows.Controls.SelectorEdit)sender;
			// A non-empty entry the user has not edited since it was last set is already resolved,
			// so Enter is swallowed without another lookup.
			if (selector.Text != "" && selector.IsTextChanged == false)
			{
				e.Cancel = true;
				return;
			}
			string StrBarCode = selector.Text;
			if (StrBarCode != "")
			{
				Carpa.Collections.IHashObject data = base.Service.Search(StrBarCode);
				// Only a result with a non-empty typeid is applied. The value, the display text
				// and the bound data field are all set so they agree, and the event is cancelled.
				// Otherwise e.Cancel is left as it was.
				if (data != null && data["typeid"].ToString() != "")
				{
					selector.Value = data["typeid"].ToString();
					selector.Text = data["fullname"].ToString();
					base.Form.DataController.SetValue(selector.DataField, data["typeid"]);
					e.Cancel = true;
				}
			}
        }
        /// <summary>
        /// 初始化选择列表(单选)。
        /// </summary>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            new SearchOneTreeSingleBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
        }
        /// <summary>
        /// 选取完成后向文本框中赋值
        /// </summary>
        public void doBillDataSelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        
        public void doChangeMoney(object sender, EventArgs e)
        {
        	base.Form.je.Value=AppUtils.FormatNumberZeroQty(base.Form.je.Value,2);

        	// Example: a previous balance of 100.5 and an amount of 20 sum to 120.5, which is
        	// rounded and formatted to two decimals for czhje.
        	decimal result=Math.roundTo(Convert.ToDecimal(this.Form.czqje.Text)+Convert.ToDecimal(this.Form.je.Text),2);
        	this.Form.czhje.Text = AppUtils.FormatNumberZero(Convert.ToString(result), 2);
        	
        }
			#endregion
			
			#region 生成函数
			public VipCardSignCzAction(VipCardSignCzForm form) : base(form) { }
			public VipCardSignCzAction() {}
			#endregion
			#region
			protected override VipCardSignCzForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipCardSignCzForm>("Nvip/VipCardSignCz.gaml");
			}
			
			#endregion  
    }
}

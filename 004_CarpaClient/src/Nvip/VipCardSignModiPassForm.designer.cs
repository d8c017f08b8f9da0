using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Nvip
{	
	public class VipCardSignModiPassForm: Form
	{
		
		internal HiddenField pass;
		
		internal HiddenField VipCardId;
		
		internal TextEdit VipCardCode;
		
		internal Button ReadCard;
		
		internal TextEdit BName;
		
		internal PasswordEdit sp;
		
		internal PasswordEdit np;
		
		internal PasswordEdit rp;
		
		protected override void InitializeAction() {
			this.pass = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pass");
			this.VipCardId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardId");
			this.VipCardCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("VipCardCode");
			this.ReadCard = base.GetControl<Galbenia.Windows.Controls.Button>("ReadCard");
			this.BName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BName");
			this.sp = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("sp");
			this.np = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("np");
			this.rp = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("rp");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			VipCardSignModiPassAction action = ((VipCardSignModiPassAction)(base.Action));
			ReadCard.Click += new System.EventHandler(action.doReadVipCard);
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}

/*
 * Hosts the card top-up query page. Its only action, doInput, builds the VipCzCxInputAction dialog
 * through ObjectFactory and runs it modally, so a top-up bill can be opened by its number.
 */
using System;
using SelneFen.Nvip;

namespace CarpaClient.Nvip
{
    public class VipCzCxAction : Galbenia.Windows.Controls.PageAction<VipCzCxForm, CarpaServer.Nvip.Proxy.VipCzCxServiceProxy>
    {
    	#region
   	    public override void Initialize()
			{
			     base.Initialize();
   	     }
			#endregion
			#region 按钮动作
			        /// <summary>
        /// 输入单号打开充值卡单据
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            // Created through ObjectFactory rather than with new, and typed as the base
            // PageAction.
            Galbenia.Windows.Controls.PageAction act = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(VipCzCxInputAction));
            act.ExecuteModal();
        }
			#endregion
			
			#region 生成函数
			public VipCzCxAction(VipCzCxForm form) : base(form) { }
			public VipCzCxAction() {}
			#endregion
			#region
			protected override VipCzCxForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipCzCxForm>("Nvip/VipCzCx.gaml");
			}
			
			#endregion  
    }
}

#pragma warning disable 1591
namespace CarpaClient.Common {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class BillAccountDetailAction : Galbenia.Windows.Controls.PageAction<BillAccountDetailForm, CarpaServer.Common.Proxy.BillAccountDetailServiceProxy> {
        
        /// <summary>
        /// 详细内容文本
        /// </summary>

        public string textLbl = string.Empty;

        public bool AutoShowBorder;
        
        public override void Initialize() {
            base.Initialize();;
     
			if(this.AutoShowBorder)
			{
				this.Form.TextPanel.Height = 600;
			}
			this.Form.LblText.Text = this.textLbl; //设置详细类容文本框
        }

        internal void FoK(object sender, System.EventArgs e) {
            this.Form.DoOk();
        }

        public BillAccountDetailAction(BillAccountDetailForm form) : 
                base(form) {
        }
        
        public BillAccountDetailAction() {
        }

        protected override BillAccountDetailForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillAccountDetailForm>("Common/BillAccountDetail.gaml");
        }
    }
}
#pragma warning restore 1591

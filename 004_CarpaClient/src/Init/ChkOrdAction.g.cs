#pragma warning disable 1591
namespace CarpaClient.Init {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class ChkOrdAction : Galbenia.Windows.Controls.PageAction<ChkOrdForm, CarpaServer.Init.Proxy.ChkOrdServiceProxy> {
        
        public override void Initialize() {
            base.Initialize();;
     
			  //兼容 客户端单据样式切换标记 (0 传统 1 新易用性),  将参数showMode 赋值ListStyle
			 string showMode = this.PageParams.GetValue<string>("showMode");
			 this.Form.ListStyle.Value = string.IsNullOrEmpty(showMode) || showMode == "0" ? "0": "1";
        }
        
        
        internal void Confirm(object sender, System.EventArgs e) {
            this.Form.DoOk();
        }

        
        public ChkOrdAction(ChkOrdForm form) : 
                base(form) {
        }
        
        public ChkOrdAction() {
        }

        protected override ChkOrdForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ChkOrdForm>("Init/ChkOrd.gaml");
        }
    }
}
#pragma warning restore 1591

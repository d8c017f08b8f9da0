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
    
    
    public class GridSelectAction : Galbenia.Windows.Controls.PageAction<GridSelectForm, CarpaServer.Common.Proxy.GridSelectServiceProxy> {
        
        /// <summary>
        /// 商品表基本页面操作类型
        /// </summary>
        public CarpaClient.Bill.GoodsBasePageAction baseAction { get; set; }

        public override void Initialize() {
            base.Initialize();;
     
			if (this.baseAction.Form.Grid2.IsVisible)
			{
				this.Form.gridSelect.SelectedIndex = this.baseAction.GoodsBillState.SelectGridName == "Grid2" ? 1 : 0;
			}
        }
        
        
        internal void DoOK(object sender, System.EventArgs e) {
            this.Form.DoOk();
        }

        public GridSelectAction(GridSelectForm form) : 
                base(form) {
        }
        
        public GridSelectAction() {
        }

        protected override GridSelectForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GridSelectForm>("Common/GridSelect.gaml");
        }
    }
}
#pragma warning restore 1591

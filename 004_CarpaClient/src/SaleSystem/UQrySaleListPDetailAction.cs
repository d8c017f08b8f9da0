/*
 * Drives the by-product sales detail query page. The page layout is loaded from its gaml
 * definition, and the date range passed in by the opening page is written into a caption. The
 * grid's display mode follows the display-mode radio list, which starts at Standard.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;


namespace CarpaClient.SaleSystem {
    /// <summary>
    ///按商品查询销售 明细查询动作
    /// </summary>
	public class UQrySaleListPDetailAction : PageAction<UQrySaleListPDetailForm, UQrySaleListPDetailServiceProxy> {
        public UQrySaleListPDetailAction(UQrySaleListPDetailForm form) : base(form) {
        }

        public UQrySaleListPDetailAction() {
        }

        protected override UQrySaleListPDetailForm CreateForm() {
            return GamlReader.LoadForm<UQrySaleListPDetailForm>("SaleSystem/UQrySaleListPDetail.gaml");
        }

		public override void Initialize() {
            base.Initialize();
            Init();
            //默认显示明细
            ((EditControl)Form.rblDisplayMode).Value = DressDisplayMode.Standard;
            // Reading the mode back from the control, as DoChangeDisplayMode does on each change,
            // keeps the grid and the radio list equal from the start.
            Form.grid.DisplayMode = (DressDisplayMode)((EditControl)Form.rblDisplayMode).Value;
		}

        private void Init()
        {
            // Both dates come straight from the parameters set by the page that opened this one,
            // and their ToString text is shown as is.
            Form.txtShowDate.Text = string.Format("查询日期:从{0}到{1}", PageParams["startdate"].ToString(), PageParams["enddate"].ToString());
        }
       
        /// <summary>
        /// 切换显示方式
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)((EditControl)Form.rblDisplayMode).Value;
        }
	}
	
}

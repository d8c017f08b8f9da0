/*
 * Collects the conditions for the combination stock list. It shows the stype panel only when
 * SysData.IfSType is on. On confirm it saves the default scheme when UserConfig.saveinput is set.
 * It then either closes with OK, or opens the stock list in MDI with the form's values before
 * closing.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Vch.Combination.Proxy;

namespace CarpaClient.Vch.Combination {
    public class CombinationStockInputAction : ReportBasePager<CombinationStockInputForm, CombinationStockInputServiceProxy> {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e) {
            //保存方案
            if (UserConfig.saveinput) {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            //打开子窗体
            if (PageParams.ContainsKey("flag")) {
                // When PageParams holds "flag", the form closes with OK without reading its data
                // or opening the list.
                Form.DoOk();
                return;
            }

            IHashObject result = Form.SaveData(false, true);

            PageAction child = null;
            child = ObjectFactory.Create<PageAction>(typeof(CombinationStockListAction));
            result.CopyTo(child.PageParams);
            child.ExecuteMDI();
            // The dialog closes only after the list has been launched with the copied values.
            Form.DoOk();
        }

		#region  构造函数

		public CombinationStockInputAction(CombinationStockInputForm form) : base(form) {}
		
		public CombinationStockInputAction() {}

		protected override CombinationStockInputForm CreateForm() {
			return GamlReader.LoadForm<CombinationStockInputForm>("Vch/Combination/CombinationStockInput.gaml");
		}
		
		#endregion

    }
}

/*
 * Collects the query conditions for the combined sale-order summary. The date range defaults to
 * the month's first day through the current date, and the stype panel follows SysData.IfSType. On
 * confirm, both dates must be set and "includestop" is turned into "1" or "0". The values are then
 * copied into this action's PageParams, and the default scheme is saved when UserConfig.saveinput
 * is on.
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
using Galbenia.Windows.Common;

namespace CarpaClient.Vch.Combination {
    public class CombinationSaleOrderCollectInputAction : ReportBasePager<CombinationSaleOrderCollectInputForm, CombinationSaleOrderCollectInputServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            Form.startData.Value = SysData.MothFirstDay; 
            Form.endData.Value = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e) {
            IHashObject result = Form.SaveData();
            //检查起止日期
            if (UIUtils.CheckAlert(Form.startData.Value == null || Form.endData.Value == null, "无效日期！")) {
                return;
            }
            //设置参数，弹出查询窗口
            PageAction child = ObjectFactory.Create<PageAction>(typeof(CombinationSaleOrderCollectAction));
            // A true flag becomes "1" and anything else becomes "0".
            result["includestop"] = Convert.ToBoolean(result["includestop"]) ? "1" : "0";
            result.CopyTo(PageParams);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // With "notre" equal to 1 the form only closes with OK, leaving the values in
            // PageParams for its opener. Otherwise the summary opens in MDI with them and this
            // form closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                result.CopyTo(child.PageParams);
                child.ExecuteMDI();
                Form.Close();
            }
        }

		#region  构造函数

		public CombinationSaleOrderCollectInputAction(CombinationSaleOrderCollectInputForm form) : base(form) {}
		
		public CombinationSaleOrderCollectInputAction() {}

		protected override CombinationSaleOrderCollectInputForm CreateForm() {
			return GamlReader.LoadForm<CombinationSaleOrderCollectInputForm>("Vch/Combination/CombinationSaleOrderCollectInput.gaml");
		}
		
		#endregion

    }
}

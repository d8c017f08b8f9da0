/*
 * Collects the filter conditions for the fixed-asset change history report, checks them, and
 * either opens FixedAssetsChangedHistoryListAction with them or ends through the form's OK path.
 */
using System;
using Carpa.Collections;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch{
	public class FixedAssetsChangedHistoryConditionAction : ReportBasePager<FixedAssetsChangedHistoryConditionForm, FixedAssetsChangedHistoryConditionServiceProxy>  {
		
		public override void Initialize() {
			base.Initialize();
			// The business end date starts at SysData.CruDate.
			Form.End_B_Date.Value = SysData.CruDate;
		}

		public void doConfirm(object sender, EventArgs e){
			IHashObject data = Form.SaveData(true,false);
            // At least one change type is required. A date range is checked only when both ends
            // are filled in, and equal dates pass.
            UIUtils.CheckError((Form.dChangeType.IsChecked != true && Form.pChangeType.IsChecked != true && Form.zChangeType.IsChecked != true), "请选择变更类型!");
            UIUtils.CheckError(data.GetValue<string>("start_o_date") != "" && data.GetValue<string>("end_o_date") != "" && data.GetValue<DateTime>("end_o_date") < data.GetValue<DateTime>("start_o_date"), "操作结束日期必须大于开始日期！");
            UIUtils.CheckError(data.GetValue<string>("start_b_date") != "" && data.GetValue<string>("end_b_date") != "" && data.GetValue<DateTime>("end_b_date") < data.GetValue<DateTime>("start_b_date"), "业务结束日期必须大于开始日期！");
            // The checkbox states are stored as 1 or 0 in the conditions.
            data["dchangetype"] = Form.dChangeType.IsChecked ? 1 : 0;
            data["pchangetype"] = Form.pChangeType.IsChecked ? 1 : 0;
            data["zchangetype"] = Form.zChangeType.IsChecked ? 1 : 0;
			if(UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // When notre is 1, the form ends through DoOk instead of opening the list action with
            // data.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk(); 
            }
            else
            {
                ActionFormEvent afe = new ActionFormEvent();
                afe.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(FixedAssetsChangedHistoryListAction)), data, Form);
            }
		}

        public FixedAssetsChangedHistoryConditionAction(FixedAssetsChangedHistoryConditionForm form) : base(form) {
		}
		public FixedAssetsChangedHistoryConditionAction() : base() {
		}

		protected override FixedAssetsChangedHistoryConditionForm CreateForm(){
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<FixedAssetsChangedHistoryConditionForm>("Vch/FixedAssetsChangedHistoryCondition.gaml");
		}
	}
}

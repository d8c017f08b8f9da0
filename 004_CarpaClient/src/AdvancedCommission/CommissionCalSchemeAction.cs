/*
 * Lets the user pick a commission scheme, fills in that scheme's sales plan and stype, and runs a
 * commission calculation. The stype panel shows only when SysData.IfSType is set. doOnChange
 * clears the dependent fields, then fills them from Service.GetData when the callback returns.
 * doCal sends the saved form data to Service.CommissionCal and closes the form with DoOk only
 * after the success message is dismissed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.AdvancedCommission.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 提成计算-提成方案
    /// </summary>
    [PunchHole]
	public class CommissionCalSchemeAction: PageAction<CommissionCalSchemeForm, CommissionCalServiceProxy>
	{
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.StypePanel.IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 计算
        /// </summary>
        internal void doCal(object sender, EventArgs e)
        {
            var hashData = Form.SaveData();
            // Set after SaveData, so it replaces any commissiontype value that came from the form
            // data.
            hashData["commissiontype"] = 2;
            Service.CommissionCal(hashData, (billCode)=>{
                MessageBox.Show("提成计算成功！",()=>{
                    Form.DoOk();
                });
            });
        }
        /// <summary>
        /// 提成方案变更
        /// </summary>
        internal void doOnChange(object sender, EventArgs e)
        {
            // A null scheme becomes an empty string, so the check below covers both "no value" and
            // "empty".
            var schemeId = (Form.Scheme.Value??"").ToString();
            Form.SalePlan.Value = "";
            Form.SalePlan.Text = "";
            // The DataController is cleared as well as the control, so saved form data does not
            // keep the old plan id.
            Form.DataController.SetValue(Form.SalePlan.DataField, "");
            Form.Stype.Value = "";
            Form.Stype.Text = "";
            Form.DataController.SetValue(Form.Stype.DataField, "");
            Form.SaleTime.Value = "";
            Form.SaleTime.Text = "";

            // Empty, "0" and "-1" all count as no scheme: the dependent fields stay cleared and
            // the server is not called.
            if (string.IsNullOrEmpty(schemeId) || schemeId=="0" || schemeId=="-1")
                return;

            // The callback runs when the server replies, so the fields stay blank until then.
            Service.GetData(schemeId, result =>
            {
                Form.SalePlan.Value = result.GetValue<string>("planid");
                Form.SalePlan.Text = result.GetValue<string>("planfullname");
                Form.DataController.SetValue(Form.SalePlan.DataField, result.GetValue<string>("planid"));
                Form.Stype.Value = result.GetValue<string>("stypeid");
                Form.Stype.Text = result.GetValue<string>("sfullname");
                Form.DataController.SetValue(Form.Stype.DataField, result.GetValue<string>("stypeid"));
            });
        }
		#region 构造方法
		public CommissionCalSchemeAction(CommissionCalSchemeForm form): base(form)
		{
		}

		public CommissionCalSchemeAction()
		{
		}
		#endregion

		#region 重写方法
		protected override CommissionCalSchemeForm CreateForm()
		{
			return GamlReader.LoadForm<CommissionCalSchemeForm>("AdvancedCommission/CommissionCalScheme.gaml");
		}

		#endregion
	}
}

/*
 * Drives the auditing business-bill entry report page: the form is loaded from a GAML layout, its
 * date range defaults to the current system date, and confirming saves the default scheme only
 * when the user's input-saving setting is on.
 */
using System;

using CarpaServer.Auditing.Proxy;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Auditing
{
	/// <summary>
	/// AuditingBillPlateInputAction 控制器类代码:
	/// 审核审批-业务单据录入
	/// </summary>
	public class AuditingBillPlateInputAction : ReportBasePager<AuditingBillPlateInputForm, AuditingBillPlateInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Start and end both take the same current date, so the initial range covers a single
			// day.
			Form.startdate.Text=(SysData.CruDate);
			Form.enddate.Text=(SysData.CruDate);
			Form.stypePanel.IsVisible=(SysData.IfSType);
		}

		public void doConfirm(object sender, EventArgs e)
		{
			if(UserConfig.saveinput)  schemeEvent.DefaultSchemeRegClick(true);
		}

		public AuditingBillPlateInputAction(AuditingBillPlateInputForm form):base(form) {}

		public AuditingBillPlateInputAction() {}

		protected override AuditingBillPlateInputForm CreateForm()
		{
			return GamlReader.LoadForm<AuditingBillPlateInputForm>("Auditing/AuditingBillPlateInput.gaml");
		}
	}
}

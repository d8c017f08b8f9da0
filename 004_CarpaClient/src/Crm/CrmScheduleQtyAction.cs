/*
 * Runs a date-range dialog. DoOKClick rejects a begin date later than the end date, then passes
 * the SaveData checkbox state, the current user ID and both date texts to SavaData, and closes the
 * form in its completion callback.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Crm;
using CarpaServer.Crm.Proxy;
using System;
using System.Windows;

namespace CarpaClient.Crm
{
	public class CrmScheduleQtyAction : PageAction<CrmScheduleQtyForm, CrmScheduleQtyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		/// <summary>
		/// 确定
		/// </summary>
		internal void DoOKClick(object sender, EventArgs e)
		{
            DateTime? dTimeBegin = Form.CreateBeginDate.Date;
            DateTime? dTimeEnd = Form.CreateEndDate.Date;
            // With nullable DateTime the comparison is false when either date is null, so an empty
            // date passes this check.
            UIUtils.CheckError(dTimeBegin > dTimeEnd, "开始时间不能大于结束时间！");

            // The raw text of the date fields is sent rather than the parsed DateTime values.
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.CreateBeginDate.Text, Form.CreateEndDate.Text, () =>
            {
                Form.DoOk();
            });
		}
		public CrmScheduleQtyAction(CrmScheduleQtyForm form) : base(form)
		{ }
		public CrmScheduleQtyAction()
		{ }
		protected override CrmScheduleQtyForm CreateForm()
		{
			return GamlReader.LoadForm<CrmScheduleQtyForm>("Crm/CrmScheduleQty.gaml");
		}
	}
}

/*
 * Shows the attendance query input form, prefilled with the month's first day and the current
 * date, and on confirm either returns to its caller or opens AttendanceCXAction with the entered
 * data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Attendance
{
	/// <summary>
	/// AttendanceCXInputAction 的摘要说明
	/// </summary>
	public partial class AttendanceCXInputAction : ReportBasePager<AttendanceCXInputForm, CarpaServer.Attendance.Proxy.AttendanceCXInputServiceProxy>
	{
        public AttendanceCXInputAction(AttendanceCXInputForm form)
            : base(form)
        {
		}

        public AttendanceCXInputAction()
        {
        }

		protected override AttendanceCXInputForm CreateForm()
		{
            return GamlReader.LoadForm<AttendanceCXInputForm>("Attendance/AttendanceCXInput.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
		}
        /// <summary>
        /// With page parameter notre equal to 1 the form just closes with OK for the caller to
        /// read; otherwise the data goes to a new AttendanceCXAction through doExecuteMdiClose.
        /// When UserConfig.saveinput is on, the input is first saved as the default scheme.
        /// </summary>
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent formEvent = new ActionFormEvent();
                formEvent.doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AttendanceCXAction)), data, Form);
            }
        }
	}
}

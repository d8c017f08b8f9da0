/*
 * Takes the date range and conditions for staff commission entry and asks the service whether
 * reference data exists. Only when the count is non-zero does it pass the conditions to the
 * commission reference page and close itself.
 */
using CarpaClient.Service;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{
	/// <summary>
	/// 员工提成录入
	/// </summary>
	public class StaffCommissionInputAction : ReportBasePager<StaffCommissionInputForm, StaffCommissionInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doConfirm(object sender,System.EventArgs e)
		{
			IHashObject data = Form.SaveData();
			// Either date being empty shows an alert and stops before any service call.
			if(UIUtils.CheckAlert(Form.startdate.Value==null||Form.enddate.Value==null,"无效日期！")) return;
			Service.QueryData(data,delegate(int result)
			{
			    // A zero result raises an error, which ends the callback before a reference page
			    // is created.
			    UIUtils.CheckError(result==0,"没有参考值!");
			    PageAction action = ObjectFactory.Create<PageAction>(typeof(StaffCommissionReferenceAction));
			    // The reference page receives the entered conditions through its PageParams.
			    data.CopyTo(action.PageParams);
			    if(UserConfig.saveinput)
			        this.schemeEvent.DefaultSchemeRegClick(true);
			    // When "notre" is 1 the form only closes; otherwise the reference page opens in
			    // the MDI area and then this form closes.
			    if(PageParams.GetValue<int>("notre") == 1)
			    {
			        Form.DoOk();
			    }
			    else
			    {
			        action.ExecuteMDI();
			        Form.DoOk();
			    }
			
			});
		}

        public StaffCommissionInputAction(StaffCommissionInputForm form) : base(form) { }
        public StaffCommissionInputAction() {}
        protected override StaffCommissionInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StaffCommissionInputForm>("Stat/StaffCommissionInput.gaml");
        }
    }
}

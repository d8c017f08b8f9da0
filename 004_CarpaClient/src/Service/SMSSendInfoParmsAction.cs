/*
 * Collects SMS send-log query criteria and passes them to the send-info report. When opened with
 * PageParams show set to 1, it only closes with Ok, and the caller listening on Form.Ok reads the
 * entered data. Otherwise it opens a new SMSShowSendInfoAction as an MDI page seeded with that
 * data, then closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
	
	[PageModule("SMSSendInfoParms")]
	public class SMSSendInfoParmsAction : ReportBasePager<SMSSendInfoParmsForm, SMSSendInfoParmsServiceProxy> 
	{
		public override void Initialize()
        {
            base.Initialize(); 
            // Both ends of the date range default to today, written as a short date string.
            Form.startdate.Text=System.DateTime.Now.ToShortDateString();
            Form.enddate.Text=System.DateTime.Now.ToShortDateString();
        }
        #region 点击查询
        internal void doConfirm(object sender, EventArgs e)
        {
            var data = this.Form.SaveData();
            if (UserConfig.saveinput)
            {
                // When the user setting saveinput is on, the entered values are registered as the
                // default scheme before the query proceeds.
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            if (this.PageParams.GetValue<string>("show") == "1")
            {
                this.Form.DoOk();
            }
            else
            {
                Galbenia.Windows.Controls.PageAction action1 = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SMSShowSendInfoAction));
                // The form values are copied into the new page's parameters before it executes, so
                // they are in place when it loads.
                data.CopyTo(action1.PageParams);
                action1.ExecuteMDI();
                this.Form.DoOk();
            }
        }
        #endregion
        #region load
        internal void DoLoad(object sender, EventArgs e)
        {
              var data = this.Form.SaveData();
              // A phone value of "0" is treated as no number, and the phone box is cleared.
              if (data.GetValue<string>("phone") == "0") this.Form.PhoneNum.Value = null;
        }
        #endregion
        #region constructure
        public SMSSendInfoParmsAction(SMSSendInfoParmsForm form) : base(form) { }
        
		public SMSSendInfoParmsAction(){}

		protected override SMSSendInfoParmsForm CreateForm(){
			return GamlReader.LoadForm<SMSSendInfoParmsForm>("Service/SMSSendInfoParms.gaml");
		}
        #endregion


        
    }
}

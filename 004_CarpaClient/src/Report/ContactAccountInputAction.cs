/*
 * Handles the OK and Cancel buttons of the contact account entry form. OK reads the form's data
 * and asks the service to save it with the checkbox state, user ID and date range. In the
 * service's completion callback it builds the parameters for a ContactAccountReport, opens that
 * report unless this page was given a "search" parameter, and then finishes the form through DoOk.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Tc;
using GraspControls;

namespace CarpaClient.Report
{
    //往来账录入/管理
    public class ContactAccountInputAction : PageAction<ContactAccountInputForm, ContactAccountInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 确定按钮触发的动作
        internal void DoOk(object sender, EventArgs e)
        {
            // Read before the service call, so the callback below builds the report from these
            // values.
            IHashObject data = Form.SaveData();
            this.Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, delegate()
            {
                ContactAccountReport cc = new ContactAccountReport();
                HashObject pp = new HashObject();
                // An empty id is sent as "00000", and any other value passes through unchanged.
                // The same substitution applies to etypeid and vchtype below.
                pp["szbtypeid"] = (data.GetValue<string>("btypeid") != "" ? data.GetValue<string>("btypeid") : "00000");
                pp["btypename"] = data.GetValue<string>("bfullname");
                pp["startdate"] = data.GetValue<string>("begindate");
                pp["enddate"] = data.GetValue<string>("enddate");
                pp["invoceTag"] = "DoNotCare";
                pp["etypeid"] = (data.GetValue<string>("etypeid") != "" ? data.GetValue<string>("etypeid") : "00000");
                pp["vchtype"] = (data.GetValue<string>("vtypeid") != "" ? data.GetValue<string>("vtypeid") : "00000");
                pp["operator"] = UserInfo.UserID;
                pp["cmode"] = "S"; 
                pp["filter"] = 0;
                pp["order"] = 0;

                // With a "search" key in the page parameters the report gets its parameters but is
                // not opened. Form.DoOk runs in both cases.
                cc.PageParams = pp; if (!this.PageParams.ContainsKey("search")) cc.ExecuteMDI();


                Form.DoOk();
            })
;

        }
        #endregion

        #region 取消按钮触发的动作
        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.Close();
        }
        #endregion

        public ContactAccountInputAction(ContactAccountInputForm form) : base(form)
        {
        }

        public ContactAccountInputAction()
        {
        }

        protected override ContactAccountInputForm CreateForm()
        {
            return GamlReader.LoadForm<ContactAccountInputForm>("Report/ContactAccountInput.gaml");
        }
    }
}

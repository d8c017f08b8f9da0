/*
 * Hosts the call-board query dialog. It loads its layout from a gaml file. On OK it checks that
 * the start date is not after the end date, sends the save-data checkbox, the current user ID and
 * both date texts to the service, then closes through DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
namespace CarpaClient.Crm
{
    public class CallBoardQryAction : PageAction<CallBoardQryForm, CallBoardQryServiceProxy>
    {
        public CallBoardQryAction(CallBoardQryForm form)
            : base(form)
        {
        }

        public CallBoardQryAction() { }

        protected override CallBoardQryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CallBoardQryForm>("Crm/CallBoardQry.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();   
        }
        internal void DoOKClick(object sender, EventArgs e)
        {
            DateTime? beg = Form.CreateBeginDate.Date;
            DateTime? end = Form.CreateEndDate.Date;
            // The order is checked only when both dates are filled; an empty date on either side
            // skips this check.
            UIUtils.CheckError(beg.HasValue && end.HasValue && beg.Value>end.Value, "开始时间不能大于结束时间！");           
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.CreateBeginDate.Text, Form.CreateEndDate.Text, delegate() { });
            Form.DoOk();
        }
    }
}

/*
 * Drives a receipt-flow query dialog. It fills default date and time bounds and keeps the two
 * time-basis checkboxes opposite. On confirm it turns the form's inputs into a parameter hash for
 * a PosFlowReceiptMainAction page. The notre page parameter decides whether that page is opened.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 小票流水点菜查询
    /// </summary>
    public  class PosFlowReceiptQueryAction : ReportBasePager<PosFlowReceiptQueryForm, CarpaServer.QP.Pose.Proxy.PosFlowReceiptQueryServiceProxy>
    {
        public PosFlowReceiptQueryAction(PosFlowReceiptQueryForm form)
            : base(form)
        {
        }

        public PosFlowReceiptQueryAction()
        {

        }

        protected override PosFlowReceiptQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosFlowReceiptQueryForm>("QP/Pose/PosFlowReceiptQuery.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            var dt=Convert.ToDateTime(SysData.CruDate);
            // During the first six days of the month the start is the month's first day; otherwise
            // it is six days back, so on the 20th the start is the 14th, a seven-day range.
            Form.startdate.Text = dt.Day < 7 ? SysData.MothFirstDay : Convert.ToDateTime(SysData.CruDate).AddDays(-6).ToShortDateString();
            Form.enddate.Text = SysData.CruDate;
            Form.Loaded += (sender, e) =>
                {
                    Form.starttime.Value = "00:00:00";
                    Form.endtime.Value = "23:59:59";
                };
            
            Form.ByBuisnessTime.IsChecked = true;         

        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            IHashObject hash = Form.SaveData(false, true);
            // jcall takes precedence over jcok: jcall checked gives 2, only jcok gives 1, neither
            // gives 0. Both values must be bools or the casts throw.
            hash["balanceState"] = (bool)hash["jcall"] ? 2 : ((bool)hash["jcok"] ? 1 : 0);

            DateTime start = hash.GetValue<DateTime>("startdate");
            DateTime end = hash.GetValue<DateTime>("enddate");
            DateTime starttime = hash.GetValue<DateTime>("starttime");
            DateTime endtime = hash.GetValue<DateTime>("endtime");
            // Date and time come from separate fields and are joined into "yyyy-MM-dd HH:mm:ss"
            // strings that replace the DateTime values under the same keys.
            hash["startdate"] = start.ToString("yyyy-MM-dd") + " " + starttime.ToString("HH:mm:ss");
            hash["enddate"] = end.ToString("yyyy-MM-dd") + " " + endtime.ToString("HH:mm:ss");  
            
            hash["bybilltime"]=Form.ByBillTime.IsChecked?1:0;

            PageAction page = ObjectFactory.Create<PageAction>(typeof(PosFlowReceiptMainAction));
            // When notre is 1 the page gets the hash but is never executed. Only this action's own
            // PageParams receive the operator and cash type before the dialog closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                page.PageParams = hash;

                PageParams["OperatorID"] = UserInfo.UserID;
                PageParams["ecashtypeid"] = PageParams["etypeid"];
                Form.DoOk();
            }
            else
            {
                page.PageParams = hash;

                page.ExecuteMDI();
                Form.DoOk();
            }

        }

        internal void OnBuisnessTimeChange(object sender, EventArgs e)
        {
            // Each handler sets the other checkbox to the opposite state, so the two stay
            // opposite.
            Form.ByBillTime.IsChecked = !Form.ByBuisnessTime.IsChecked;
        }
        internal void OnBillTimeChange(object sender, EventArgs e)
        {
            Form.ByBuisnessTime.IsChecked = !Form.ByBillTime.IsChecked;
        }
        private void gfs(object sender, EventArgs e)
        {
            Form.starttime.Value = "00:00:00";
            Form.endtime.Value = "23:59:59";
        }
    }
}

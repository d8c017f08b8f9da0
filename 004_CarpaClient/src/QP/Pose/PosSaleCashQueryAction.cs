using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS提现查询 condition dialog (menu LIMIT_POS_GETMONEY_FLOWDATA_QUERY): opens the cash
    /// withdrawal list with the entered conditions, or only confirms when opened with notre = 1.
    /// </summary>
    public class PosSaleCashQueryAction : PageAction<PosSaleCashQueryForm, PosSaleCashQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.DrpBillType.SelectedIndex = 0;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject qdata = Form.SaveData();
            qdata["posbilltype"] = Form.DrpBillType.Value;
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PosSaleCashMainAction)), qdata, Form);
            }
        }

        public PosSaleCashQueryAction(PosSaleCashQueryForm form) : base(form) { }
        public PosSaleCashQueryAction() { }

        protected override PosSaleCashQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleCashQueryForm>("QP/Pose/PosSaleCashQuery.gaml");
        }
    }
}

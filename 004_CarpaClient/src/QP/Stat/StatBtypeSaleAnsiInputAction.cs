using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// The conditions of the sale analysis by business partner: the menu opens it, and OK opens
    /// the analysis with them; the analysis opens it again with page parameter "notre" 1, and then
    /// OK only returns the conditions. The dates start at this month, as in the other inputs.
    /// </summary>
    public class StatBtypeSaleAnsiInputAction : ReportBasePager<StatBtypeSaleAnsiInputForm, StatBtypeSaleAnsiInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            if (Form.startdate.Value == null) Form.startdate.Value = SysData.MothFirstDay;
            if (Form.enddate.Value == null) Form.enddate.Value = SysData.CruDate;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StatBtypeSaleAnsiAction)), data, Form);
        }

        public StatBtypeSaleAnsiInputAction(StatBtypeSaleAnsiInputForm form) : base(form) { }

        public StatBtypeSaleAnsiInputAction() { }

        protected override StatBtypeSaleAnsiInputForm CreateForm()
        {
            return GamlReader.LoadForm<StatBtypeSaleAnsiInputForm>("QP/Stat/StatBtypeSaleAnsiInput.gaml");
        }
    }
}

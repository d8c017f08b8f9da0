using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 职员销售类型分析 - 条件输入: the menu opens it; confirm opens the analysis list
    /// (EmployerSaletypeAnalysisDisplay_ListAction) with the dates, branch and unit and closes.
    /// Reopened from that list (notre = 1), it only closes with Ok and the list refreshes itself.
    /// </summary>
    public class EmployerSaletypeAnalysisInputAction : ReportBasePager<EmployerSaletypeAnalysisInputForm, CarpaServer.Sale.Proxy.EmployerSaletypeAnalysisInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stype.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(EmployerSaletypeAnalysisDisplay_ListAction)), data, Form);
        }

        public EmployerSaletypeAnalysisInputAction(EmployerSaletypeAnalysisInputForm form)
            : base(form)
        {
        }

        public EmployerSaletypeAnalysisInputAction()
        {
        }

        protected override EmployerSaletypeAnalysisInputForm CreateForm()
        {
            return GamlReader.LoadForm<EmployerSaletypeAnalysisInputForm>("Sale/EmployerSaletypeAnalysisInput.gaml");
        }
    }
}

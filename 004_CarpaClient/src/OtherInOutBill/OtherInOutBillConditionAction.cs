/*
 * Handles the query-condition form for other in/out bills. The dates default to the first day of
 * the month through today. Confirming either returns the entered conditions to a caller that
 * opened the form modally, or opens the bill tree view with them.
 */
using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.OtherInOutBill
{
    public class OtherInOutBillConditionAction : ReportBasePager<OtherInOutBillConditionForm, CarpaServer.OtherInOutBill.Proxy.OtherInOutBillConditionServiceProxy>
    {
        public OtherInOutBillConditionAction(OtherInOutBillConditionForm form)
            : base(form)
        {
        }

        public OtherInOutBillConditionAction()
        {
        }

        protected override OtherInOutBillConditionForm CreateForm()
        {
            return GamlReader.LoadForm<OtherInOutBillConditionForm>("OtherInOutBill/OtherInOutBillCondition.gaml");
        }

        //初始化
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;            
        }
        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject value = Form.SaveData();
            // When the user config asks to keep input, the entries are saved as the default scheme
            // before the form closes.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // notre = 1 marks a modal open from an existing report. DoOk lets that caller read the
            // conditions in its Ok handler, as EmployerSaletypeAnalysisDisplay_ListAction does.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SearchOtherInOutBillTreeAction)), value, Form);
            }
        }
       
    }   
}

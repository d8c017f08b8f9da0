/*
 * Gathers the rebate summary query from the input form and either hands it back to the caller or
 * opens the report. When PageParams notre is 1, the form just completes with DoOk. Otherwise the
 * data goes to ActionFormEvent.doExecuteMdiClose together with a new RebatesDetailAction.
 */
using System;
using CarpaServer.Account.Proxy;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    /// <summary>
    /// 分包商返利汇总表查询表单
    /// </summary>
    public class RebatesDetailInputAction : ReportBasePager<RebatesDetailInputForm, RebatesDetailInputServiceProxy>
    {
        public RebatesDetailInputAction(RebatesDetailInputForm form) : base(form) { }
        public RebatesDetailInputAction() { }

        /// <summary>
        /// Defaults the range to SysData.MonthProcDate through the current date; the branch panel
        /// shows only when SysData.IfSType is set.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Saves the form values, and the default scheme is registered before either branch
            // runs when UserConfig.saveinput is set.
            IHashObject data =Form.SaveData(false, true);

            //如果为true时执行保存键
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<RebatesDetailAction>(), data,Form);
            }
        }

        protected override RebatesDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<RebatesDetailInputForm>("Account/RebatesDetailInput.gaml");
        }


    }

}

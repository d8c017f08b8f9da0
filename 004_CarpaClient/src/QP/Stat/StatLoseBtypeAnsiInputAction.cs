/*
 * Input step for a report. doConfirm reads the form values, requires ts above zero, and saves them
 * as the default scheme when the user setting asks for it. It then passes the values and this form
 * to doExecuteMdiClose together with a new StatLoseBtypeAnsiAction.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// PageAction: QP.Stat.StatLoseBtypeAnsiInputAction
    /// </summary>
    public class StatLoseBtypeAnsiInputAction : ReportBasePager<StatLoseBtypeAnsiInputForm, StatLoseBtypeAnsiInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData();
            // ts goes through Convert.ToDecimal, so 0 or a negative number fails the check while a
            // fraction such as 2.5 passes.
            UIUtils.CheckError(Convert.ToDecimal(queryParams["ts"]) <= 0, "超过天数必须是大于0的整数！");
            //保存输入方案
            if(UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StatLoseBtypeAnsiAction)), queryParams, Form);
        }

        #region Contructor
        public StatLoseBtypeAnsiInputAction(StatLoseBtypeAnsiInputForm form) : base(form)
        {
        }

        public StatLoseBtypeAnsiInputAction()
        {
        }
        #endregion
        protected override StatLoseBtypeAnsiInputForm CreateForm()
        {
            return GamlReader.LoadForm<StatLoseBtypeAnsiInputForm>("QP/Stat/StatLoseBtypeAnsiInput.gaml");
        }
    }
}

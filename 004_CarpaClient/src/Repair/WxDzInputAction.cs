/*
 * Collects parameters for a reconciliation query and opens the result page. Initialize defaults
 * both dates to SysData.CruDate and shows the stype panel only when SysData.IfSType is set.
 * doConfirm can first save the input as the default scheme. It then joins the checked bill-type
 * boxes into a comma list under billtype and passes the form data to a new WxDzCxAction.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaServer.Common;
using CarpaClient.Repair;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Repair
{
    /// <remarks>
    /// 均衡对账参数录入
    /// </remarks>
    public class WxDzInputAction : ReportBasePager<WxDzInputForm,WxDzInputServiceProxy>
    {
        #region ReportBasePager

        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        #endregion

        #region OK事件

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                // With UserConfig.saveinput on, the current inputs are registered as the default
                // scheme before the query runs.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject param = Form.SaveData();

            string temp = "";
            // Example: checking xs and xh builds "167,172,", and the trailing comma is cut below
            // to give "167,172".
            if (Form.xs.IsChecked) temp += "167,";
            if (Form.xt.IsChecked) temp += "168,";
            if (Form.xh.IsChecked) temp += "172,";

            if (temp != "")
            {
                param["billtype"] = temp.Substring(0, temp.Length - 1);
            }
            else
            {
                // With no box checked, billtype is not set and an error asking for a bill type is
                // reported.
                UIUtils.CheckError(true, "请选择需要对账的单据类型！");
            }

            ActionFormEvent af = new ActionFormEvent();
            // The result page receives the whole SaveData output plus billtype, together with this
            // form.
            af.doExecuteMdiClose(ObjectFactory.Create<WxDzCxAction>(), param, Form);
        }


        #endregion

        #region 构造函数

        public WxDzInputAction(WxDzInputForm form)
            : base(form)
        {
        }

        public WxDzInputAction()
            : base()
        {
        }

        #endregion 构造函数


        #region 抽象方法实现
        protected override WxDzInputForm CreateForm()
        {
            return GamlReader.LoadForm<WxDzInputForm>("Repair/WxDzInput.gaml");
        }

        #endregion

    }
}

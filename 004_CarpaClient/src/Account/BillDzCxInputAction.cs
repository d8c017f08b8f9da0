/*
 * Drives the input dialog for a reconciliation query. Initialize reads the inputtype page
 * parameter and uses SysData flags to decide which controls show. doConfirm turns the form's
 * entries into query parameters, including a comma-separated list of bill type codes taken from
 * whichever checkbox group ntype selects. It then either hands the parameters back to the calling
 * page through DoOk, or opens BillDzCxAction in an MDI window and closes this dialog.
 */
using System;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Utils;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class BillDzCxInputAction : ReportBasePager<BillDzCxInputForm, BillDzCxInputServiceProxy>
    {
        public BillDzCxInputAction(BillDzCxInputForm form) : base(form)
        {
        }

        public BillDzCxInputAction()
        {
        }

        protected override BillDzCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillDzCxInputForm>("Account/BillDzCxInput.gaml");
        }

        public override void Initialize()
        {
            // Read before base.Initialize(), so the value is already in place for the base
            // initialization; a missing parameter becomes an empty string.
            inputtype = PageParams.GetValue<string>("inputtype", "");
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.accurrency.SelectedIndex = 0;
            Form.cgfp.IsVisible = SysData.IsInvoice;
            Form.xsfp.IsVisible = SysData.IsInvoice;
            Form.combinbill.IsVisible = SysData.CombinAtionProduct;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject pageParams = Form.SaveData(false, true);
            pageParams["startdate"] = DateUtils.DateToStr(pageParams["startdate"]);
            pageParams["enddate"] = DateUtils.DateToStr(pageParams["enddate"]);
            pageParams["IncludeQc"] = Form.IncludeQc.IsChecked ? 1 : 0;

            //单据类型
            string billtype = "";
            // An ntype of "0" reads the first checkbox group; any other value reads the second
            // group, whose cgfp box is visible only when SysData.IsInvoice is set.
            if (Form.ntype.Value.ToString()=="0")
            {
                if (Form.xs.IsChecked) billtype += "11,";
                if (Form.xt.IsChecked) billtype += "45,";
                if (Form.xh.IsChecked) billtype += "160,";
                if (Form.wj.IsChecked) billtype += "141,";
                if (Form.ls.IsChecked) billtype += "305,";
                if (Form.saleback.IsChecked) billtype += "215,";
                if (Form.xsfp.IsChecked) billtype += "405,";
                if (Form.zhxs.IsChecked) billtype += "12,";
                if (Form.zhxsth.IsChecked) billtype += "46,";
            }
            else
            {
                if (Form.cg.IsChecked) billtype += "34,";
                if (Form.ct.IsChecked) billtype += "6,";
                if (Form.ch.IsChecked) billtype += "161,";
                if (Form.sj.IsChecked) billtype += "145,";
                if (Form.cgfp.IsChecked) billtype += "404,";
            }
            // The trailing comma is cut off: for example, checking xs and xh builds "11,160," and
            // stores "11,160".
            if (billtype != "")
            {
                pageParams["billtype"] = billtype.Substring(0, billtype.Length - 1);
            }
            else
            {
                UIUtils.CheckError(true, "请选择需要对账的单据类型！");
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillDzCxAction));
            action.PageParams["inputtype"] = PageParams.GetValue<string>("inputtype", "");
            pageParams.CopyTo(action.PageParams);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // With notre set to 1, the parameters go back through Form.PageParams and DoOk, and no
            // report window is opened.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.PageParams = pageParams;
                this.Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
        }
    }
}

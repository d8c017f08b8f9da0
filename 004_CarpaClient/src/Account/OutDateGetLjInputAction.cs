/*
 * Gathers query filters and hands them to a detail page. Initialization fills in default dates,
 * then builds the comma-separated list of bill type codes for the bill type picker, adding codes
 * according to system settings. On confirm the data is normalised and the two proximity fields are
 * checked as a pair. The result then opens OutDateGetDetailAction as an MDI page, and this form
 * closes.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class OutDateGetLjInputAction : PageAction<OutDateGetLjInputForm, OutDateGetLjInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.btypeall.Value = 3;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // Extra codes are appended with a leading comma; for example, with IsInvoice true and
            // expensetoar equal to 1, the list ends in ...,116,405,36.
            string psstring = "11,160,141,93,85,167,168,172,181,312,45,148,149,450,115,116";
            if (SysData.Assets != "0") psstring += ",213";
            if (SysData.IsInvoice) { psstring += ",405"; }
            if (SysData.expensetoar == 1) psstring = psstring + ",36";//增加其他费用单
            //combination_product
            if (SysData.CombinAtionProduct)
            {
                psstring = psstring + ",12,46";
            }
            Form.billTypeName.Params = psstring;   
        }


        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["ntype"] = "2";
          // IncludeQc is read as a bool, defaulting to false when absent, and is passed on as 1 or
          // 0.
          data["IncludeQc"] =  data.GetValue<bool>("IncludeQc", false) ? 1 : 0;
            // qx1 and qx2 must be both filled or both empty; if exactly one is filled, the error
            // is raised.
            if (data["qx1"] == null)
            {
                if (data["qx2"] != null)
                    UIUtils.CheckError(true, "请录入完整的临近程度！");
            }
            if (data["qx2"] == null)
            {
                if (data["qx1"] != null)
                    UIUtils.CheckError(true, "请录入完整的临近程度！");
            }

            // An empty pair is passed on as empty strings rather than nulls.
            data["qx1"] = data["qx1"] == null ? "" : data["qx1"];
            data["qx2"] = data["qx2"] == null ? "" : data["qx2"];


            PageAction action2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(OutDateGetDetailAction));
            // The parameters are copied before ExecuteMDI, so the detail page starts with the full
            // filter.
            data.CopyTo(action2.PageParams);
            action2.ExecuteMDI();

            Form.Close();


        }

        public OutDateGetLjInputAction(OutDateGetLjInputForm form) : base(form) { }
        public OutDateGetLjInputAction() { }
        protected override OutDateGetLjInputForm CreateForm()
        {
            OutDateGetLjInputForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<OutDateGetLjInputForm>("Account/OutDateGetLjInput.gaml");
            return form;
        }
    }
}

/*
 * Collects and checks the input for a query page. Initialize presets the date range, the btypeall
 * value, the stype panel and the allowed bill type list from system settings. doConfirm validates
 * the qx1/qx2 range, normalises the values and passes them on. Both doBeforeSchemeDataBind and
 * doConfirm replace missing or null qx1, qx2 and tqyj with empty strings, so bound schemes and
 * outgoing parameters hold those keys. The notre page parameter decides whether the input is
 * returned through DoOk or sent to a newly opened detail page.
 */
using System;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using CarpaClient.Account;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class OutDateGetInputAction : ReportBasePager<OutDateGetInputForm, OutDateGetInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            Form.btypeall.Value = 3;
            Form.stypePanel.IsVisible = SysData.IfSType;
            //单据类型
            string billtypename = "11,160,141,93,85,167,168,172,181,312,45,148,149,450,115,116";
            if (SysData.Assets != "0")
            {
                billtypename = billtypename + ",213";//折旧单
            }
            if (SysData.IsInvoice)
            {
                billtypename = billtypename + ",405";//开票单
            }
            if (SysData.expensetoar == 1)
            {
                billtypename = billtypename + ",36";//代垫费用确认单
            }
            if (SysData.CombinAtionProduct)
            {
                billtypename = billtypename + ",12,46";//组装领料单 组装入库单
            }
            Form.billTypeName.Params = billtypename;
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            // Ensures each of the three keys exists with at least an empty value before a saved
            // scheme is bound to the form.
            if (!e.DataSource.ContainsKey("qx1") || e.DataSource["qx1"] == null) e.DataSource["qx1"] = "";
            if (!e.DataSource.ContainsKey("qx2") || e.DataSource["qx2"] == null) e.DataSource["qx2"] = "";
            if (!e.DataSource.ContainsKey("tqyj") || e.DataSource["tqyj"] == null) e.DataSource["tqyj"] = "";
        }

        //界面入口:超限额查询
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputData = Form.SaveData(false, true);
            // A missing IncludeQc counts as false, and the flag is sent as 1 or 0.
            inputData["IncludeQc"] = inputData.GetValue<bool>("IncludeQc", false) ? 1 : 0;
            inputData["startdate"] = DateUtils.DateToStr(inputData["startdate"]);
            inputData["enddate"] = DateUtils.DateToStr(inputData["enddate"]);
            inputData["ntype"] = "1";
            // Each check passes the invalid case with its message. Filling only one of qx1 and qx2
            // is rejected. When either is filled, both must be positive and qx1 may not exceed
            // qx2, so 30 and 60 pass while 60 and 30 fail. Leaving both empty skips the range
            // checks.
            if (inputData["qx1"] == null)
            {
                UIUtils.CheckError((inputData["qx2"] != null), "请录入完整的超限程度！");
            }
            if (inputData["qx2"] == null)
            {
                UIUtils.CheckError((inputData["qx1"] != null), "请录入完整的超限程度！");
            }
            if (inputData["qx1"] != null || inputData["qx2"] != null)
            {
                UIUtils.CheckError((Convert.ToInt32(inputData["qx1"]) <= 0) || (Convert.ToInt32(inputData["qx2"]) <= 0), "期限只能录入正整数！");
                UIUtils.CheckError((Convert.ToInt32(inputData["qx1"]) > Convert.ToInt32(inputData["qx2"])), "请录入完整的超限程度！");
            }

            // Blank fields become empty strings rather than null, so whichever page receives the
            // input gets every key.
            inputData["qx1"] = inputData.GetValue<string>("qx1") == null ? "" : inputData["qx1"];
            inputData["qx2"] = inputData.GetValue<string>("qx2") == null ? "" : inputData["qx2"];
            inputData["tqyj"] = inputData.GetValue<string>("tqyj") == null ? "" : inputData["tqyj"];


            // Registering the default scheme runs before the branch below, so it happens whichever
            // way the input is passed on.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // When notre is 1, the input is merged into this page's own PageParams and DoOk is
            // called. Otherwise a detail page is opened with the input and this form is closed.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                inputData.CopyTo(PageParams);
                Form.DoOk();
            }
            else
            {
                PageAction newAct = ObjectFactory.Create<PageAction>(typeof(OutDateGetDetailAction));
                // Parameters are copied before ExecuteMDI, so the detail page has them when it
                // starts.
                inputData.CopyTo(newAct.PageParams);
                newAct.ExecuteMDI();
                Form.Close();
            }
        }


        public OutDateGetInputAction(OutDateGetInputForm form) : base(form)
        {
        }
        public OutDateGetInputAction() { }

        protected override OutDateGetInputForm CreateForm()
        {
            return GamlReader.LoadForm<OutDateGetInputForm>("Account/OutDateGetInput.gaml");
        }
    }

}

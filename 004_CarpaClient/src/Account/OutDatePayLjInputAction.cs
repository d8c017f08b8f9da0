/*
 * Collects filters for the overdue payment detail query. Initialize sets the default date range
 * from the month's first day to the current date and sets btypeall to 3. It also sets the unit
 * panel's visibility and builds the bill type list for the billTypeName picker. doConfirm converts
 * the dates, fixes ntype to "2", checks that qx1 and qx2 are filled together, copies everything
 * into OutDatePayDetailAction's parameters, opens that page in MDI and closes this form.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Carpa.Collections;

namespace CarpaClient.Account
{
    public class OutDatePayLjInputAction : PageAction<OutDatePayLjInputForm, OutDatePayLjInputServiceProxy>
    {
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.btypeall.Value = 3;
            Form.stypePanel.IsVisible = SysData.IfSType;

            // Base list of bill type codes offered in the picker. Code 212 is appended only when
            // SysData.Assets is not "0", and 404 only when SysData.IsInvoice is true.
            string strClauseTypes = "34,6,161,145,151,150,36,84,170,128,129,450";
            if (SysData.Assets != "0")
            {
                strClauseTypes += ",212";
            }
            if (SysData.IsInvoice)
            {
                strClauseTypes += ",404";
            }

            Form.billTypeName.Params = strClauseTypes;
        }

        #endregion

    

        #region 查询

        public void doConfirm(object sender, EventArgs e)
        {
            // The saved form values are adjusted in place, and then every entry is copied to the
            // detail page.
            IHashObject data = Form.SaveData();
            //处理日期

            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            // Both dates are converted by DateUtils.DateToStr before they are passed on.
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["ntype"] = "2";
            // IncludeQc is sent as 1 or 0 from the checkbox.
            data["IncludeQc"] = Form.IncludeQc.IsChecked ? 1 : 0;

            // qx1 and qx2 must both be filled or both be empty; a lone value gives the message for
            // the missing one.
            if (data["qx1"] == null)
            {
                if (data["qx2"] != null)
                    UIUtils.CheckError(true, "请录入完整的超限程度！");
            }
            if (data["qx2"] == null)
            {
                if (data["qx1"] != null)
                    UIUtils.CheckError(true, "请录入完整的临近程度！");
            }
            // Empty bounds become empty strings, so the detail page always receives both keys.
            data["qx1"] = data["qx1"] == null ? "" : data["qx1"];
            data["qx2"] = data["qx2"] == null ? "" : data["qx2"];

            PageAction action = ObjectFactory.Create<PageAction>(typeof(OutDatePayDetailAction));
            // Every entry in data, including the fixed ntype, is copied into the new action's
            // parameters.
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();

            Form.Close();
        }
        #endregion



        #region 构造

        public OutDatePayLjInputAction(OutDatePayLjInputForm form)
            : base(form)
        {
        }

        public OutDatePayLjInputAction()
        {
        }

        #endregion
        #region 窗体

        protected override OutDatePayLjInputForm CreateForm()
        {
            return GamlReader.LoadForm<OutDatePayLjInputForm>("Account/OutDatePayLjInput.gaml");
        }

        #endregion
    }
}

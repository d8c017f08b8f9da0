/*
 * Collects query conditions from an input form and either just closes or opens
 * ArApAuditAccountDetailAction with them in an MDI window. Initialize sets both dates to
 * SysData.CruDate and shows the branch, currency and invoice options only when the matching
 * SysData flags are on. doConfirm adds fixed flags and a comma-separated list of bill type codes,
 * and that list depends on SysData settings.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Account;

namespace CarpaClient.QP.Stat
{
    public class ArApAnsiDetailInputAction : ReportBasePager<ArApAnsiDetailInputForm, ArApAnsiDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.CruDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.CPanel.IsVisible = SysData.IsForeignCurrency;
            Form.accurrency.SelectedIndex = 0;
            Form.queryinvoice.IsVisible = SysData.IsInvoice;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputdata = Form.SaveData();
            // Empty currency text is replaced by the fixed name for the combined base currency, so
            // cfullname is never empty.
            inputdata["cfullname"] = string.IsNullOrEmpty(Form.accurrency.Text) ? "综合本位币" : Form.accurrency.Text;
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            string billType = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,148,150,149,151,450,36,93,84,85,159,167,168,170,172,181,312,213,212,305,423,424,426";
            // When ProInfo is "4", the shorter list replaces the full one. Invoice and combination
            // codes are appended afterwards in either case; for example, with IsInvoice and
            // CombinAtionProduct both on, the list ends ",404,405,12,46".
            if (SysData.ProInfo == "4") billType = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,450,36,93,84,85,159,181,312,305,423,424,426";
            if (SysData.IsInvoice) billType += ",404,405";
            if (SysData.CombinAtionProduct)
            {
                billType += ",12,46";
            }
            inputdata["cid"] = Form.accurrency.Value; //外币币种代码
            // IsChecked is nullable, so comparing with true turns both unchecked and undetermined
            // into 0; the same holds for the next three flags.
            inputdata["noarapbill"] = Form.noarapbill.IsChecked == true ? 1 : 0;
            inputdata["IsAccountDate"] = Form.IsAccountDate.IsChecked == true ? 1 : 0;
            inputdata["queryinvoice"] = Form.queryinvoice.IsChecked == true ? 1 : 0;
            inputdata["containysyf"] = Form.containysyf.IsChecked == true ? 1 : 0;
            inputdata["isLoginHit"] = 0;
            inputdata["queryaccountdate"] = 0;
            inputdata["IsMenu"] = PageParams.GetValue<bool>("IsMenu", false);
            inputdata["IsDetail"] = true;
            inputdata["BillType"] = billType;
            inputdata["WhichDetail"] = "B";
            inputdata["btypeid"] = Form.Denominated.Value;
            // Here notre is read from the form's saved data, not from PageParams. When it is 1,
            // the form only closes with DoOk; otherwise the detail report opens with inputdata
            // through doExecuteMdiClose, which also receives this Form.
            if ((inputdata).GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountDetailAction)), inputdata, Form);
            }
        }

      

        #region "构造函数"

        public ArApAnsiDetailInputAction(ArApAnsiDetailInputForm form)
            : base(form)
        {

        }
        

        public ArApAnsiDetailInputAction()
            : base()
        {

        }

        #endregion

        #region 实现抽象方法

        protected override ArApAnsiDetailInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAnsiDetailInputForm>("QP/Stat/ArApAnsiDetailInput.gaml");
        }
        #endregion
    }
}

/*
 * Query-input page for audited receivable and payable accounts. Initialization sets both dates to
 * the current system date and shows the sub-unit, currency and invoice panels according to system
 * settings. On confirm the entered data either closes the page with OK or is handed to the tree
 * report, which opens while this page closes.
 */
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using System;
using System.IO;

namespace CarpaClient.Account
{
    /// <summary>
    /// 「ArApAuditAccountInput页面Action类」
    /// </summary>
    public class ArApAuditAccountInputAction : ReportBasePager<ArApAuditAccountInputForm, ArApAuditAccountInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.CruDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;

            this.Form.CPanel.IsVisible = SysData.IsForeignCurrency;
            // The first currency entry is preselected. On confirm, empty currency text is sent as
            // the combined base-currency name.
            this.Form.accurrency.SelectedIndex = 0;

            Form.queryinvoice.IsVisible = SysData.IsInvoice;
        }

        #region 方法
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject pageParams = base.Form.SaveData(false, true);
            pageParams["cfullname"] = string.IsNullOrEmpty(Form.accurrency.Text) ? "综合本位币" : Form.accurrency.Text;
            // When the user config saves inputs, the current entry is registered as the default
            // scheme before the page is left.
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // When "notre" is 1 the page just closes with OK. Otherwise the saved form data, plus
            // cfullname, becomes the tree report's parameters.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountTreeAction)), pageParams, base.Form);
            }

        }
        public ArApAuditAccountInputAction(ArApAuditAccountInputForm form)
            : base(form)
        {
        }
        public ArApAuditAccountInputAction()
        { }
        protected override ArApAuditAccountInputForm CreateForm()
        {
            return GamlReader.LoadForm<ArApAuditAccountInputForm>("Account/ArApAuditAccountInput.gaml");
        }
        #endregion
    }
}

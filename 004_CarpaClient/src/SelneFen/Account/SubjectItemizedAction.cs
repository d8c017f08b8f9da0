/*
 * Shows a subject detail ledger whose header labels and grid rows are filled from ServerContext,
 * with PageParams choosing which date field stays visible. DoQuery lets the user re-query through
 * a modal query dialog whose Ok refreshes this form with the new input.
 */
using CarpaClient;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaServer.Account.Proxy;
using SelneFen;
using Galbenia.Common;
using CarpaClient.Plug;
using SelneFen.Utils;
using System.ComponentModel;
using Carpa.Silverlight;
using CarpaClient.Account;
namespace SelneFen.Account
{
    /// <summary>
    ///  科目明细账
    /// </summary>
    public class SubjectItemizedAction : ReportBasePager<SubjectItemizedForm, SubjectItemizedServiceProxy>
    {
        public SubjectItemizedAction(SubjectItemizedForm form) : base(form)
        {
        }

        public SubjectItemizedAction()
        {
        }

        protected override SubjectItemizedForm CreateForm()
        {
            return GamlReader.LoadForm<SubjectItemizedForm>("Account/SubjectItemized.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.VoucherTotal.Text = ServerContext["VoucherTotal"].ToString();
            // Initialize expects ServerContext to hold VoucherTotal, list, vouchername,
            // vouchernumber, period and billdatetime, plus branch unless produceName is "V3"; a
            // null value makes ToString throw.
            Form.grid.DataSource = (IList)ServerContext["list"];
            Form.VoucherName.Text = ServerContext["vouchername"].ToString();
            Form.VoucherNumber.Text = ServerContext["vouchernumber"].ToString();
            if(AppUtilsClient.produceName == "V3") Form.branch.IsVisible = false;
            else Form.branch.Text = ServerContext["branch"].ToString();
            Form.period.Text = ServerContext["period"].ToString();
            Form.billdatetime.Text = ServerContext["billdatetime"].ToString();
            // A true "period" parameter keeps the period label and hides the bill date, and false
            // does the reverse, so exactly one of the two stays visible.
            if (PageParams.GetValue<bool>("period")) Form.billdatetime.IsVisible = false;
            else Form.period.IsVisible = false;

        }
        public void DoQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SubjectItemizedQueryAction));
            // Setting notre to 1 matches the flag that the other input actions in this document
            // check to finish through DoOk rather than open a list window.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2) {
                IHashObject inputParams = action.Form.SaveData();
                // The current year is carried into the new query parameters before the form
                // refreshes from its same Url.
                inputParams["year"] = this.PageParams["year"];
                Form.Refresh(Form.Url, inputParams);
            };
        }
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_SUBJECT_GATHER_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_SUBJECT_GATHER_PRINT;
        }


        public void doRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject item = e.RowData as IHashObject;
            if (item == null) return;
            // Rows whose usercode is null or empty are painted yellow; rows that are not
            // IHashObject are left unchanged.
            if (string.IsNullOrEmpty(item.GetValue<string>("usercode"))) e.BackColor = "Yellow";
        }
    }
}

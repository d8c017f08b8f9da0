/*
 * Drives the brand/company expense details report page. Initialize applies the user's rights: one
 * export right controls exporting from both the grid and the details control, and a separate print
 * right controls printing from the details control. doShowBill opens the bill behind the selected
 * grid row in audit mode.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class BrandCompanyExpenseDetailsAction : PageAction<BrandCompanyExpenseDetailsForm, BrandCompanyExpenseDetailsServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();
            Form.grid.AllowExport = Limit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_EXPORT;
            Form.BrandCompanyExpenseDetails.AllowExport = Limit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_EXPORT;
            Form.BrandCompanyExpenseDetails.AllowPrint = Limit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_PRINT;
        }

        #endregion

        internal void doShowBill(object sender, EventArgs e)
        {
            // With no row selected the handler returns without opening anything; the row data
            // itself is used only for this check.
            IHashObject controlData = Form.grid.SelectedRowData;
            if (controlData == null)
            {
                return;
            }

            (new ShowBillTraveler(EShowBillModel.AuditBill)).ShowBill(Form.grid, 0);
        }

        #region 构造函数
        public BrandCompanyExpenseDetailsAction(BrandCompanyExpenseDetailsForm form)
            : base(form)
        { }

        public BrandCompanyExpenseDetailsAction() : base() { }
        #endregion

        protected override BrandCompanyExpenseDetailsForm CreateForm()
        {
            return GamlReader.LoadForm<BrandCompanyExpenseDetailsForm>("Account/BrandCompanyExpenseDetails.gaml");
        }
    }
}

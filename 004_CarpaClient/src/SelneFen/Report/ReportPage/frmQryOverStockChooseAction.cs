/*
 * Backs a query-options dialog. Initialize prepares the base-value input and the end date.
 * DoBacklogChange shows the base-value input only for the fifth Backlog option. DoOK copies the
 * chosen mode, ktype, date, option text and baseline into PageParams.
 */
using CarpaServer.Report.ReportPage.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using SelneFen;
using CarpaClient.Report.ReportPage;


namespace SelneFen.Report.ReportPage
{
    public class frmQryOverStockChooseAction : PageAction<frmQryOverStockChooseForm, frmQryOverStockChooseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The input allows 22 digits in total, with as many decimal places as the quantity
            // setting in DitDefInfo.
            Form.BaseValue.DecimalPrecision = 22;
            Form.BaseValue.DecimalScale = DitDefInfo.DitQty;
            Form.EndDate.Text = UserInfo.LoginDate;
        }

        internal void DoOK(object sender, System.EventArgs e)
        {
            // lmode is one-based, so the first Backlog item sends 1. The baseline is taken from
            // BaseValue only at index 4 and is "0" otherwise.
            PageParams["lmode"] = Form.Backlog.SelectedIndex + 1;
            PageParams["ktypeid"] = Form.Ktype.Value.ToString();
            PageParams["date"] = Form.EndDate.Value;
            PageParams["typeitem"] = Form.Backlog.Items[Form.Backlog.SelectedIndex].Text;
            PageParams["baseline"] = Form.Backlog.SelectedIndex == 4 ? Form.BaseValue.Value : "0";
        }

        internal void DoBacklogChange(object sender, System.EventArgs e)
        {
            if (Form.Backlog.SelectedIndex == 4)
            {
                // Builds the smallest positive step for the quantity scale, which becomes both the
                // default text and the minimum. For example, with DitQty 3 the loop adds two
                // zeros, giving "0.001". With DitQty 1 or less the loop does not run and the
                // result is "0.1".
                System.Text.StringBuilder ditStrb = new System.Text.StringBuilder("0.");
                for (int i = 0; i < DitDefInfo.DitQty - 1; i++)
                {
                    ditStrb.Append("0");
                }
                ditStrb.Append("1");
                Form.BaseValue.Text = ditStrb.ToString();
                Form.BaseValue.MinValue = System.Convert.ToDecimal(ditStrb.ToString());
                Form.BaseValue.IsVisible = true;
            }
            else
            {
                Form.BaseValue.IsVisible = false;
            }
        }

        public frmQryOverStockChooseAction(frmQryOverStockChooseForm form)
            : base(form)
        { }

        public frmQryOverStockChooseAction()
            : base()
        { }

        protected override frmQryOverStockChooseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<frmQryOverStockChooseForm>("Report/ReportPage/frmQryOverStockChoose.gaml");
        }
    }
}

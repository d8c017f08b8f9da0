/*
 * Shows a period-comparison report whose rows, header values and extra column names all come from
 * ServerContext rather than from a query made here. Initialize fills the header labels and binds
 * the row list. AddCol then appends one numeric column per dynamic entry, so the grid already has
 * its data source when those columns appear. doView passes the selected row's cid, plus the
 * account and currency text shown on the form, to a view page opened as an MDI window.
 */
using System;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaServer.Proxy;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.AC
{
	public class AcComparePeriodAction : ReportBasePager<AcComparePeriodForm,AcComparePeriodServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            // For the V3 product the branch label is hidden instead of filled, so the branch entry
            // of ServerContext is not read in that case.
            if (AppUtilsClient.produceName == "V3")
            {
                Form.branch.IsVisible = false;
            }
            else
            {
                Form.branch.Text = ServerContext["branch"].ToString();
            }
            // ServerContext must hold atypeid, currency, list and dyncol, because each is read
            // directly with ToString or a cast.
            Form.atypeid.Text = ServerContext["atypeid"].ToString();
            Form.currency.Text = ServerContext["currency"].ToString();
            Form.grid.DataSource = (System.Collections.IList)ServerContext["list"];
            AddCol();
		}

        private void AddCol()
        { 
           IHashObject dyncol=(IHashObject)ServerContext["dyncol"];
           // Each dynamic entry's value is both the caption and the DataField, so rows in the
           // bound list must carry a key equal to that value. Zero amounts are still printed
           // because DisplayEmptyForZero is off.
           foreach (var item in dyncol)
           {
               string value = item.Value.ToString();
               XWNumberColumn column = new XWNumberColumn();
               column.TypeName = "total";
               column.DisplayEmptyForZero = false;
               column.Caption = value;
               column.DataField = value;

               Form.grid.Columns.Add(column);
           }
        }

		public override bool ExportLimit()
		{
            return Limit.LIMIT_GENERAL_LEDGER_EXPORT;
		}

		public override bool PrintLimit()
		{
            return Limit.LIMIT_GENERAL_LEDGER_PRINT;
		}

		public void doView(object sender, EventArgs e)
		{
			IHashObject selectedData = Form.grid.SelectedRowData;
			if (selectedData == null) return;

			IHashObject param = new HashObject();
			// Copying the page's own parameters first carries the report's query settings over to
			// the view page. The row and header values set below then overwrite any keys with the
			// same names.
			this.PageParams.CopyTo(param);

			param["cid"] = selectedData["cid"];
			param["atypename"] = Form.atypeid.Text;
			param["currency"] = Form.currency.Text;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AcComparePeriodViewAction));
			action.PageParams = param;
			action.ExecuteMDI();
		}

		public AcComparePeriodAction(AcComparePeriodForm form)
            :
            base(form)
		{
		}
        public AcComparePeriodAction() { }
		protected override AcComparePeriodForm CreateForm() 
		{
            return GamlReader.LoadForm<AcComparePeriodForm>("AC/AcComparePeriod.gaml");
        }
	}
}
